/*
 * Keeps a unit's stats in six layered NGCStatus slots indexed by STATUS_BIND_TYPE. DEFAULT is
 * built from level and character data or from monster data, and the other slots collect added
 * values. Refresh sums only DEFAULT, EQUIP_ITEM and BUFF into RESULT and, outside PvP, recomputes
 * max HP and pushes it to the attached unit. CASH_BUFF is read separately by the HP and speed
 * formulas. Stacked percentage effects from AddOverlapPer become TOTEM offsets in DEFAULT or go
 * straight to the unit's animation speed, move speed or monster AI cooldown.
 */
using UnityEngine;

public class NGCUnitStatus
{
    public NGCUnitStatus(DBLevel dbLevel, DBCharacter dbCharacter)
    {
        // The array size of six must cover RESULT's index or the loop overruns. The loop gives
        // every slot from just after DEFAULT through RESULT an empty NGCStatus, so sums and
        // lookups never meet null there.
        bindStatus = new NGCStatus[6];
        bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT] = new NGCStatus(dbLevel, dbCharacter);

        for (int i = (int)(DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT) + 1; i <= (int)(DefineNGCGamePlay.STATUS_BIND_TYPE.RESULT); i++)
            bindStatus[i] = new NGCStatus();

        // The object type picks the HP formula in CalculateDefaultHP and CalculateMaxHP. The
        // constructor does not store dbCharacter; speed caps need SetDBCharacter.
        bsOBType = DefineGamePlay.BS_OBJECT_TYPE.CHARCTER;
    }

    public NGCUnitStatus(NGCDBMonster monster)
    {
        bindStatus = new NGCStatus[6];
        bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT] = new NGCStatus(monster);

        for (int i = (int)(DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT) + 1; i <= (int)(DefineNGCGamePlay.STATUS_BIND_TYPE.RESULT); i++)
            bindStatus[i] = new NGCStatus();

        // For MONSTER, max HP is the raw DEFAULT HP with no equipment or percentage terms.
        bsOBType = DefineGamePlay.BS_OBJECT_TYPE.MONSTER;
    }

    #region public API

    public int MaxHP { get { return maxHP;  } }
    /// <summary>
    /// Returns -1 as a marker while no unit is attached, so callers must not treat the value as
    /// real HP before SetUnit.
    /// </summary>
    public int CurHP
    {
        get
        {
            if (unit == null)
                return -1;

            return unit.curHitPoint;
        }
    }

    /// <summary>
    /// The buff multiples are integers scaled by 10000. The matching ToRate properties divide by
    /// 10000f, so 2500 becomes 0.25. ClearBuffMutiple zeroes all six.
    /// </summary>
    public int AttackBuffMultiple { get { return attackBuffMultiple; } set { attackBuffMultiple = value; } }
    public int DefenceBuffMultiple { get { return defenceBuffMultiple; } set { defenceBuffMultiple = value; } }
    public int CriticalBuffMultiple { get { return criticalBuffMultiple; } set { criticalBuffMultiple = value; } }
    public int CriticalProbabilityBuffMultiple { get { return criticalProbabilityBuffMultiple; } set { criticalProbabilityBuffMultiple = value; } }
    public int RestoreLifeBuffMultiple { get { return restoreLifeBuffMultiple; } set { restoreLifeBuffMultiple = value; } }
    public int MaxHealthBuffMultiple { get { return maxHealthBuffMultiple; } set { maxHealthBuffMultiple = value; } }
    public float AttackBuffMultipleToRate { get { return attackBuffMultiple / 10000f; } }
    public float DefenceBuffMultipleToRate { get { return defenceBuffMultiple / 10000f; } }
    public float CriticalBuffMultipleToRate { get { return criticalBuffMultiple / 10000f;  } }
    public float CriticalProbabilityBuffMultipleToRate { get { return criticalProbabilityBuffMultiple / 10000f; } }
    public float RestoreLifeBuffMultipleToRate { get { return restoreLifeBuffMultiple / 10000f; } }
    public float MaxHealthBuffMultipleToRate { get { return maxHealthBuffMultiple / 10000f; } }

    /// <summary>
    /// The RESULT slot, which is only as current as the last Refresh call.
    /// </summary>
    public NGCStatus Status { get { return bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.RESULT]; } }
    /// <summary>
    /// Returns the array itself, so element writes by callers replace this unit's slots directly.
    /// </summary>
    public NGCStatus[] BindStatus { get { return bindStatus; } }

    /// <summary>
    /// Empties the stacked percentage effects but does not reapply speeds or totem offsets.
    /// isRefresh additionally rebuilds RESULT and max HP. The method always returns true.
    /// </summary>
    public bool Initialize(bool isRefresh)
    {
        overlapPer.Initialize();
        isInit = true;

        if (isRefresh)
        {
            Refresh();
        }

        return true;
    }

    public void SetUnit(ComBSUnit unit)
    {
        this.unit = unit;
    }

    public void SetDBCharacter(DBCharacter dbCharacter)
    {
        this.dbCharacter = dbCharacter;
    }

    public void SetChaEquip(NGCChaEquip chaEquip)
    {
        this.chaEquip = chaEquip;
    }

    public void ClearBuffMutiple()
    {
        attackBuffMultiple = 0;
        defenceBuffMultiple = 0;
        criticalBuffMultiple = 0;
        criticalProbabilityBuffMultiple = 0;
        restoreLifeBuffMultiple = 0;
        maxHealthBuffMultiple = 0;
    }

    /// <summary>
    /// Rebuilds DEFAULT from new level data and empties BUFF, AWAKE and CASH_BUFF plus the integer
    /// buff multiples. EQUIP_ITEM is left as it was before the refresh.
    /// </summary>
    public void RefreshExceptEquipItem(DBLevel dbLevel, DBCharacter dbCharacter)
    {
        ClearBuffMutiple();

        this.bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT] = new NGCStatus(dbLevel, dbCharacter);
        this.bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.BUFF] = new NGCStatus();
        this.bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.AWAKE] = new NGCStatus();
        this.bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.CASH_BUFF] = new NGCStatus();

        Refresh();
    }

    /// <summary>
    /// Replaces only the DEFAULT slot and keeps every other layer.
    /// </summary>
    public void ApplyLevel(DBLevel dbLevel, DBCharacter dbCharacter)
    {
        bindStatus[(int )DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT] = new NGCStatus(dbLevel, dbCharacter);
        Refresh();
    }

    public NGCStatus GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE bindType)
    {
        return bindStatus[(int)bindType];
    }

    public void AddOption(DefineNGCGamePlay.STATUS_BIND_TYPE ut, DefineNGCGamePlay.STATUS_TYPE type, int val)
    {
        AddOption(ut, type, val, false);
    }

    /// <summary>
    /// AddValue adds into the chosen slot. Without isRefresh, RESULT and max HP stay stale until a
    /// later Refresh, which lets several additions be batched.
    /// </summary>
    public void AddOption(DefineNGCGamePlay.STATUS_BIND_TYPE ut, DefineNGCGamePlay.STATUS_TYPE type, int val, bool isRefresh)
    {
        bindStatus[(int)ut].AddValue(type, val);

        if (isRefresh)
            Refresh();
    }

    /// <summary>
    /// RESULT is rebuilt from scratch on every call, so values added directly to RESULT are lost
    /// here. In PvP the method returns after this step, leaving maxHP and the unit's max HP
    /// untouched.
    /// </summary>
    public void Refresh()
    {
        bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.RESULT] = bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT] + bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.EQUIP_ITEM] + bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.BUFF];

        if (DefineNGCGamePlay.IS_PVP())
            return;

        maxHP = CalculateMaxHP();

        if (unit != null)
            unit.SetMaxHP(maxHP, false);
    }

    /// <summary>
    /// Without a unit nothing happens. With isCurHP and isApply, current HP becomes the new max:
    /// 700 with a new max of 1200 gives 1200. With isCurHP and removal, HP is clamped: 1200 against
    /// a new max of 1000 gives 1000, while 800 stays 800. Without isCurHP the old current HP is
    /// written back unchanged. In PvP Refresh leaves maxHP as it was, so the comparison uses the
    /// previous value.
    /// </summary>
    public void ApplyMaxHealthBuff(bool isApply, bool isCurHP)
    {
        if(unit != null)
        {
            int beforeCurHP = unit.CurHitPoint;

            Refresh();

            if(isCurHP)
            {
                if(isApply == true)
                    beforeCurHP += maxHP - beforeCurHP;
                else
                {
                    if(beforeCurHP >= maxHP)
                        beforeCurHP = maxHP;
                }
            }

            unit.CurHitPoint = beforeCurHP;

            Refresh();
        }
    }

    /// <summary>
    /// Base HP for display. A character gets DEFAULT HP × (1 + DEFAULT's ADD_MAX_HEALTH_PER rate),
    /// truncated, so 1000 at a rate of 0.25 gives 1250. A monster gets raw HP, and any other type
    /// gets 0.
    /// </summary>
    public int CalculateDefaultHP()
    {
        NGCStatus defaultStatus = GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT);

        float hpVal = defaultStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.HP);
        int resultHP = 0;

        if (bsOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
        {
            resultHP = (int)(hpVal * (1f + defaultStatus.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.ADD_MAX_HEALTH_PER)));
        }
        else if (bsOBType == DefineGamePlay.BS_OBJECT_TYPE.MONSTER)
        {
            resultHP = (int)hpVal;
        }

        return resultHP;
    }

    /// <summary>
    /// A character without chaEquip gets 0. Otherwise DEFAULT HP plus each equipped item's HP is
    /// multiplied by (1 + RESULT's ADD_MAX_HEALTH_PER rate) and by (1 + buff-multiple rate +
    /// CASH_BUFF rate), then truncated. For example, 1000 + 200 = 1200, × 1.5 = 1800, and with a
    /// buff multiple of 2500 and no cash buff, × 1.25 = 2250.
    /// </summary>
    public int CalculateMaxHP()
    {
        NGCStatus defaultStatus = GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT);
        NGCStatus resultStatus = GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.RESULT);
        float hpVal = defaultStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.HP);

        int resultHP = 0;

        if (bsOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
        {
            if (chaEquip != null)
            {
                // Casts 0 through 5 to EQUIP_TYPE, so only equipment types with those values add
                // HP.
                for (int i = 0; i < 6; ++i )
                {
                    NGCItemEquip equip = chaEquip.GetEquipItem((DefineNGCGamePlay.EQUIP_TYPE)i);

                    if (equip != null)
                    {
                        hpVal += equip.HP;
                    }
                }

                NGCStatus cashStatus = GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.CASH_BUFF);
                float cashBuffHealthRate = (float)cashStatus.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.ADD_MAX_HEALTH_PER);

                resultHP = (int)(hpVal * (1f + resultStatus.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.ADD_MAX_HEALTH_PER)) * (1f + MaxHealthBuffMultipleToRate + cashBuffHealthRate));
            }
        }
        else if (bsOBType == DefineGamePlay.BS_OBJECT_TYPE.MONSTER)
        {
            resultHP = (int)hpVal;
        }

        return resultHP;
    }

    /// <summary>
    /// Fills the caller's status with unbuffed values. HP comes from CalculateDefaultHP, so
    /// equipment and buffs are excluded, and every other entry is copied from DEFAULT.
    /// </summary>
    public void GetUIDefaultStatus(NGCStatus status)
    {
        NGCStatus defaultStatus = GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT);

        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.HP, CalculateDefaultHP());
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_ATTACK, defaultStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_ATTACK));
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_DEFENSE, defaultStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_DEFENSE));
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.MAGICAL_ATTACK, defaultStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.MAGICAL_ATTACK));
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.MAGICAL_DEFENSE, defaultStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.MAGICAL_DEFENSE));

        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.CRITICAL_ABSORB_LIFE_PER, defaultStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.CRITICAL_ABSORB_LIFE_PER));
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.ATTACK_SPEED_PER, defaultStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.ATTACK_SPEED_PER));
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.MOVE_SPEED_PER, defaultStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.MOVE_SPEED_PER));

        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.RESTORE_LIFE_PER_SECOND_PER, defaultStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.RESTORE_LIFE_PER_SECOND_PER));
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.CRITICAL_PROBABILITY_PER, defaultStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.CRITICAL_PROBABILITY_PER));
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.AWAKE_ADD_ABSORB_RATE_PER, defaultStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.AWAKE_ADD_ABSORB_RATE_PER));
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.DECREASE_SKILL_COOL_TIME_PER, defaultStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.DECREASE_SKILL_COOL_TIME_PER));
    }

    /// <summary>
    /// chaEquip must be set before this call. Attack and defence are DEFAULT plus weapon, armor and
    /// each jinn from FRIEND through SUB_2, truncated to int, so BUFF and EQUIP_ITEM slot amounts
    /// do not enter them. HP and the percentage stats come from CalculateMaxHP and RESULT instead.
    /// </summary>
    public void GetUIStatus(NGCStatus status)
    {
        NGCStatus defaultStatus = GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT);

        float pAttack = defaultStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_ATTACK);
        float mAttack = defaultStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.MAGICAL_ATTACK);
        float pDefense = defaultStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_DEFENSE);
        float mDefense = defaultStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.MAGICAL_DEFENSE);

        NGCItemWeapon weapon = chaEquip.Weapon;

        if (weapon != null)
        {
            pAttack += weapon.PAttack;
            mAttack += weapon.MAttack;
        }

        NGCItemArmor armor = chaEquip.Armor;

        if (armor != null)
        {
            pDefense += armor.PDefense;
            mDefense += armor.MDefense;
        }

        for (int i = (int)DefineNGCGamePlay.EQUIP_JINN_TYPE.FRIEND; i <= (int)DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2; i++)
        {
            NGCItemJinn jinn = chaEquip.GetJinn((DefineNGCGamePlay.EQUIP_JINN_TYPE)i);

            if (jinn != null)
            {
                pAttack += jinn.PAttack;
                mAttack += jinn.MAttack;
                pDefense += jinn.PDefense;
                mDefense += jinn.MDefense;
            }
        }

        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.HP, CalculateMaxHP());
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_ATTACK, (int)pAttack);
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_DEFENSE, (int)pDefense);
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.MAGICAL_ATTACK, (int)mAttack);
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.MAGICAL_DEFENSE, (int)mDefense);

        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.CRITICAL_ABSORB_LIFE_PER, Status.GetValue(DefineNGCGamePlay.STATUS_TYPE.CRITICAL_ABSORB_LIFE_PER));
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.ATTACK_SPEED_PER, Status.GetValue(DefineNGCGamePlay.STATUS_TYPE.ATTACK_SPEED_PER));
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.MOVE_SPEED_PER, Status.GetValue(DefineNGCGamePlay.STATUS_TYPE.MOVE_SPEED_PER));

        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.RESTORE_LIFE_PER_SECOND_PER, Status.GetValue(DefineNGCGamePlay.STATUS_TYPE.RESTORE_LIFE_PER_SECOND_PER));
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.CRITICAL_PROBABILITY_PER, Status.GetValue(DefineNGCGamePlay.STATUS_TYPE.CRITICAL_PROBABILITY_PER));
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.AWAKE_ADD_ABSORB_RATE_PER, Status.GetValue(DefineNGCGamePlay.STATUS_TYPE.AWAKE_ADD_ABSORB_RATE_PER));
        status.SetValue(DefineNGCGamePlay.STATUS_TYPE.DECREASE_SKILL_COOL_TIME_PER, Status.GetValue(DefineNGCGamePlay.STATUS_TYPE.DECREASE_SKILL_COOL_TIME_PER));
    }

    /// <summary>
    /// Records the value under the type and id, then recalculates only that type. refInc is passed
    /// to overlapPer unchanged.
    /// </summary>
    public void AddOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE type, int id, float val, bool refInc)
    {
        overlapPer.AddValue(type, id, val, refInc);
        CalculateOverlapPer(type);
    }

    /// <summary>
    /// Same as the four-argument overload with refInc set to true.
    /// </summary>
    public void AddOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE type, int id, float val)
    {
        AddOverlapPer(type, id, val, true);
    }

    /// <summary>
    /// Recalculates only when DelValue reports a removal, so an unknown id changes nothing.
    /// </summary>
    public void DelOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE type, int id)
    {
        if (overlapPer.DelValue(type, id))
        {
            CalculateOverlapPer(type);
        }
    }

    /// <summary>
    /// Recomputes the seven type values 0 through 6 after clearing, which resets totem offsets and
    /// pushes unstacked speeds back to the unit. Values without a case in CalculateOverlapPer do
    /// nothing.
    /// </summary>
    public void DelOverlapPerAll()
    {
        overlapPer.DeleteAll();

        for (int i = 0; i < 7; ++i)
        {
            CalculateOverlapPer((DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE)i);
        }
    }

	/// <summary>
	/// RESULT and maxHP are not recomputed here; a later Refresh or speed recalculation picks up
	/// the emptied cash buff.
	/// </summary>
	public void initCashBuffStatus()
	{
		bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.CASH_BUFF].init ();
	}

    #endregion

    #region private member methods

    /// <summary>
    /// For the four stat types, the base stat in DEFAULT is kept and only the difference goes into
    /// the matching TOTEM stat, overwritten rather than accumulated. For example, a base physical
    /// attack of 400 that Calculate raises to 460 stores 60. RESULT is not refreshed here.
    /// </summary>
    private void CalculateOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE type)
    {
        switch(type)
        {
            case DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.INC_P_ATTACK:
            {
                int pAttack = bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT].GetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_ATTACK);

                float addVal = overlapPer.Calculate(type, pAttack);
                bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT].SetValue(DefineNGCGamePlay.STATUS_TYPE.TOTEM_P_ATTACK, (int)(addVal - pAttack));
            }
            break;

            case DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.INC_M_ATTACK:
            {
                int mAttack = bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT].GetValue(DefineNGCGamePlay.STATUS_TYPE.MAGICAL_ATTACK);

                float addVal = overlapPer.Calculate(type, mAttack);
                bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT].SetValue(DefineNGCGamePlay.STATUS_TYPE.TOTEM_M_ATTACK, (int)(addVal - mAttack));
            }
            break;

            case DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.INC_P_DEFENSE:
            {
                int pDefense = bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT].GetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_DEFENSE);

                float addVal = overlapPer.Calculate(type, pDefense);
                bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT].SetValue(DefineNGCGamePlay.STATUS_TYPE.TOTEM_P_DEFENSE, (int)(addVal - pDefense));
            }
            break;

            case DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.INC_M_DEFENSE:
            {
                int mDefense = bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT].GetValue(DefineNGCGamePlay.STATUS_TYPE.MAGICAL_DEFENSE);

                float addVal = overlapPer.Calculate(type, mDefense);
                bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT].SetValue(DefineNGCGamePlay.STATUS_TYPE.TOTEM_M_DEFENSE, (int)(addVal - mDefense));
            }
            break;

            // Applies only to monster units. It starts from the AI's base cooldown each time, so
            // repeated recalculation does not compound.
            case DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.SKILL_GLB_COOL:
            {
                ComBSMonster com = unit as ComBSMonster;
                if(com != null)
                {
                    float originalVal = com.MonAI.AIData.GetBaseValueF(NGCMonAIData.VAR_TYPE.SKILL_GLB_COOL);
                    
                    float addVal = overlapPer.Calculate(type, originalVal);
                    com.MonAI.AIData.SetValueF(NGCMonAIData.VAR_TYPE.SKILL_GLB_COOL, addVal);
                }
            }
            break;

            // The stacked RESULT rate is capped at LimitAttSpeed / 10000 when dbCharacter is set,
            // and the CASH_BUFF rate is added after the cap, so it can exceed the limit. For
            // example, 0.5 capped at 0.4 plus a cash rate of 0.1 gives 0.5 for the attack
            // animation.
            case DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.ATTK_SPEED:
            {
                float originalVal = bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.RESULT].GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.ATTACK_SPEED_PER);

                float addVal = overlapPer.Calculate(type, originalVal);

                float capVal = addVal;
                if(dbCharacter != null)
                {
                    capVal = Mathf.Min(dbCharacter.LimitAttSpeed / 10000f, addVal);
                }
                
                float cashVal = bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.CASH_BUFF].GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.ATTACK_SPEED_PER);

                float result = capVal + cashVal;

                if(unit != null)
                    unit.BSAnimation.ChangeAniSpeed(DefineGamePlay.ANIMATION_TYPE.ATTACK, result);
            }
            break;

            // Same order as attack speed: stack, cap at LimitMoveSpeed / 10000 when dbCharacter is
            // set, then add the cash rate before setting move speed on the unit.
            case DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.MOVE_SPEED:
            {
                float originalVal = bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.RESULT].GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.MOVE_SPEED_PER);
                
                float addVal = overlapPer.Calculate(type, originalVal);

                float capVal = addVal;
                if (dbCharacter != null)
                {
                    capVal = Mathf.Min(dbCharacter.LimitMoveSpeed / 10000f, addVal);
                }

                float cashVal = bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.CASH_BUFF].GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.MOVE_SPEED_PER);

                float result = capVal + cashVal;

                if(unit != null)
                    unit.SetMoveSpeedNormalize(result);
            }
            break;
        }
    }

    /// <summary>
    /// Needs an attached unit. Without isRevert, move speed becomes DEFAULT's rate alone, ignoring
    /// stacks, caps and cash. With isRevert, the full MOVE_SPEED calculation is reapplied.
    /// </summary>
    public void ApplyDefaultSpeedForSkill(bool isRevert)
    {
        if (isRevert == false)
        {
            float result = bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT].GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.MOVE_SPEED_PER);

            unit.SetMoveSpeedNormalize(result);
        }
        else
        {
            CalculateOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.MOVE_SPEED);
        }
    }

    /// <summary>
    /// Writes move speed into DEFAULT and rebuilds RESULT, which in PvP skips HP. DelOverlapPerAll
    /// then drops every stacked effect and pushes the new unstacked speeds to the unit.
    /// </summary>
    public void SetMoveSpeedOnPvP(int val)
    {
        bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT].SetValue(DefineNGCGamePlay.STATUS_TYPE.MOVE_SPEED_PER, val);
        Refresh();
        DelOverlapPerAll();
    }

    /// <summary>
    /// Sets the attack animation speed directly, bypassing every stat layer and cap. It needs an
    /// attached unit.
    /// </summary>
    public void SetAttkSpeedOnPvP(float speed)
    {
        unit.BSAnimation.ChangeAniSpeed(DefineGamePlay.ANIMATION_TYPE.ATTACK, speed);
    }

    /// <summary>
    /// Refresh never reads AWAKE, so emptying it needs no refresh.
    /// </summary>
    public void ClearAwakeStatus()
    {
        bindStatus[(int)DefineNGCGamePlay.STATUS_BIND_TYPE.AWAKE].init();
    }

    #endregion

    #region private member variable

    /// <summary>
    /// Null until SetUnit. While null, HP and speed results are only stored and never pushed to a
    /// unit.
    /// </summary>
    private ComBSUnit unit;
    /// <summary>
    /// Set only by SetDBCharacter; while null, attack and move speed are left uncapped.
    /// </summary>
    private DBCharacter dbCharacter;
    /// <summary>
    /// Set by SetChaEquip. While null, a character's CalculateMaxHP returns 0, and GetUIStatus
    /// cannot be used.
    /// </summary>
    private NGCChaEquip chaEquip;

    private NGCStatus[] bindStatus;
    private BSUnitStatusOverlapPer overlapPer = new BSUnitStatusOverlapPer();

    /// <summary>
    /// Stays 0 until the first Refresh outside PvP.
    /// </summary>
    private int maxHP;
    private int attackBuffMultiple;
    private int defenceBuffMultiple;
    private int criticalBuffMultiple;
    private int criticalProbabilityBuffMultiple;
    private int restoreLifeBuffMultiple;
    private int maxHealthBuffMultiple;

    private bool isInit = false;

    #endregion

    /// <summary>
    /// Fixed by the constructor that built this status.
    /// </summary>
    DefineGamePlay.BS_OBJECT_TYPE bsOBType;
}
