/*
 * Runs one timed buff on a unit and tells the caller when it has run out. Initialize and
 * Reset(...) both pass through SetValue, which picks a one-shot or repeating mode, applies the
 * effect right away through BSSkillFunction, and for character units on the play panel starts a UI
 * icon whose time can be extended. The owner then calls UpdateTick every frame until it returns
 * true. A one-shot buff is applied with flag false and undone with flag true at expiry or on
 * Reset(). A repeating buff is applied again each period.
 */
using UnityEngine;

public class BSBuffAttackerArgs
{
	// ---------------------------------------------------------
	// variable
	public object args = null;
}

public class BSBuff
{
	// ---------------------------------------------------------
	// variable
    private ComBSUnit unit = null;
    private BSSkill bsSkill = null;
    private BSDBBuffInfo dbBuffInfo = null;
    private BSBuffAttackerArgs attkerArgs = null;

	public delegate bool DelegateUpdateFunc(float elapsedTime) ;
    private DelegateUpdateFunc updateFunc = null;

	/// <summary>
	/// Any object can be stored here through SetSaveArgsForOnce; it is cleared each time a one-shot
	/// buff is set up.
	/// </summary>
	private object saveArgsForOnce = null;

	/// <summary>
	/// Lifetime in seconds that expiry is measured against: one Time for one-shot buffs, Time times
	/// Repeat_Count for repeating ones, possibly scaled for Effect_ID 7.
	/// </summary>
	private float totalTime = 0.0f ;
	/// <summary>
	/// Time since the last periodic application; only the repeating mode uses it.
	/// </summary>
	private float curRepeatElapsedTime = 0.0f;
	private float curTotalElapsedTime = 0.0f;

	/// <summary>
	/// Records whether any periodic application fired during this lifetime, so expiry can add one
	/// if none did.
	/// </summary>
	private bool isApplyFunction = false ;

	/// <summary>
	/// Icon from the play panel; it stays null for non-character units and for effects other than 6
	/// and 7.
	/// </summary>
	private NGCUIBtnPlayBuff uiBuff = null ;

	// ---------------------------------------------------------
	// property

	public BSSkill Skill
	{
		get { return bsSkill ; }
	}

	public BSDBBuffInfo DBBuffInfo
	{
		get { return dbBuffInfo ; }
	}
	
	public object SaveArgsForOnce
	{
		get { return saveArgsForOnce; }
	}

    public BSBuffAttackerArgs AttkerArgs
	{
		get { return attkerArgs ; }
	}

	public float TotalTime
	{
		get { return totalTime; }
	}
	// ---------------------------------------------------------
	// function
	public void Initialize(ComBSUnit unit, BSSkill bsSkill, BSBuffAttackerArgs attkerArgs, BSDBBuffInfo dbBuffInfo)
	{
		// 값 셋팅 
		SetValue(unit, bsSkill, attkerArgs, dbBuffInfo) ;

	}

	private void SetValue(ComBSUnit unit, BSSkill bsSkill, BSBuffAttackerArgs attkerArgs, BSDBBuffInfo dbBuffInfo) 
	{
		this.unit = unit ;
		this.bsSkill = bsSkill ;
		this.dbBuffInfo = dbBuffInfo ;
		this.attkerArgs = attkerArgs ;

		// One-shot: apply now with flag false. saveArgsForOnce is cleared before the call, so
		// whatever it holds afterwards belongs to this application.
		if ( dbBuffInfo.Apply_Type == DefineGamePlay.SKILL_BUFF_APPLY_TYPE.ONCE )
		{
			totalTime = dbBuffInfo.Time ;
			saveArgsForOnce = null ;
			BSSkillFunction.ApplyBuffForOnce(unit, this, false) ;
			updateFunc = UpdateOnce;
		}
		else
		{
			// Repeating: for example Time 2 and Repeat_Count 3 give totalTime 6. The first
			// application happens here and the rest come from UpdateRepeat every 2 s.
			totalTime = dbBuffInfo.Time * dbBuffInfo.Repeat_Count;
			BSSkillFunction.ApplyBuffForRepeat(unit, this) ;
			updateFunc = UpdateRepeat;
		}

		// Counters are zeroed on every SetValue, so Reset(...) restarts the whole lifetime.
		curRepeatElapsedTime = 0.0f;
		curTotalElapsedTime = 0.0f ;

		isApplyFunction = false ;

		if(NGCUIInGamePanelPlay.root != null && unit.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
		{
			if(dbBuffInfo.Effect_ID == 6)
			{
				// Efffect_Para1 picks the icon. A value the switch does not list keeps ATTACK_UP.
				DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE e = (DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE)dbBuffInfo.Efffect_Para1;
				DefineNGCGamePlay.BUFF_EFFECT_ID effectId = DefineNGCGamePlay.BUFF_EFFECT_ID.ATTACK_UP;

				switch(e)
				{
				case DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE.ATTACK:					effectId = DefineNGCGamePlay.BUFF_EFFECT_ID.ATTACK_UP;			break;
				case DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE.GUARD:					effectId = DefineNGCGamePlay.BUFF_EFFECT_ID.GUARD_UP;			break;
				case DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE.CRITICAL:				effectId = DefineNGCGamePlay.BUFF_EFFECT_ID.CRITICAL;				break;
				case DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE.RESTORE_LIFE_PRE_SECOND:	effectId = DefineNGCGamePlay.BUFF_EFFECT_ID.RESTORE_HP;			break;
				case DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE.ADD_MAX_HEALTH:			effectId = DefineNGCGamePlay.BUFF_EFFECT_ID.MAX_HP;				break;
				}
				uiBuff = NGCUIInGamePanelPlay.root.GetPlayBuff();
				uiBuff.Play(effectId, totalTime);
			}
			else if(dbBuffInfo.Effect_ID == 7)
			{
				// Both bonuses stay 0 unless the skill link is a BUFF skill.
				int jinnValue = 0;
				int skillUpTow = 0;

				if(bsSkill.SkillLink != null && bsSkill.SkillLink.DBSkillLink.Skill_Type == DefineNGCGamePlay.SKILL_TYPE.BUFF)
				{
					// Adds up the value for this skill's order from every equipped jinn in the
					// slots FRIEND through SUB_2, counting both ends; empty slots add nothing.
					for(int i = (int)DefineNGCGamePlay.EQUIP_JINN_TYPE.FRIEND ; i <= (int)DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2 ; i++)
					{
						NGCItemJinn jinnInfo = NGCCharacterMgr.Instance.ChaEquip.GetJinn((DefineNGCGamePlay.EQUIP_JINN_TYPE)i);
						if(jinnInfo != null)
						{
							if(bsSkill.SkillLink != null)
							{
								int upvalue = jinnInfo.GetActiveValueFormOrder(bsSkill.SkillLink.DBSkillLink.Order);
								jinnValue += upvalue;
							}
						}
					}

					// Looks up the skill point entry by type BUFF, the link's order and its
					// enchant level. If there is no entry, the rate is 0.
					DBSkillPoint sinfo = NGCDataMgr.Instance.DBNSkillPointListB.Get(new DBSkillPoint(DefineNGCGamePlay.SKILL_POINT_TYPE.BUFF, bsSkill.SkillLink.DBSkillLink.Order, bsSkill.SkillLink.EnchantLevel), new DBSkillPointComparer());

					skillUpTow = sinfo != null ? sinfo.SkillUpRate : 0;
				}

				// Bonuses are in units of 1/10000. With jinnValue 1500 and skillUpTow 500, a 10 s
				// buff becomes 10 × 1.2 = 12 s. This also moves expiry, because both update modes
				// compare against totalTime.
				totalTime *= 1.0f + (float)(jinnValue + skillUpTow)/10000.0f;

				DefineNGCGamePlay.BUFF_EFFECT_ID effectId = DefineNGCGamePlay.BUFF_EFFECT_ID.AWAKE;
				uiBuff = NGCUIInGamePanelPlay.root.GetPlayBuff();
				uiBuff.Play(effectId, totalTime);
			}
		}
	}

	/// <summary>
	/// For a one-shot buff, the current application is undone first (flag true, the same as at
	/// expiry) and then SetValue applies it again.
	/// </summary>
	public void Reset(ComBSUnit unit, BSSkill bsSkill, BSBuffAttackerArgs attkerArgs, BSDBBuffInfo dbBuffInfo)
	{
		if ( dbBuffInfo.Apply_Type == DefineGamePlay.SKILL_BUFF_APPLY_TYPE.ONCE )
		{
			BSSkillFunction.ApplyBuffForOnce(unit, this, true) ;
		}

		// 값 셋팅 
		SetValue(unit, bsSkill, attkerArgs, dbBuffInfo) ;
	}

	/// <summary>
	/// Ends the buff early: undoes a one-shot effect and closes the icon, except in PvP, where
	/// RestUIForPvP closes it.
	/// </summary>
	public void Reset()
	{
		if ( dbBuffInfo.Apply_Type == DefineGamePlay.SKILL_BUFF_APPLY_TYPE.ONCE )
		{
			BSSkillFunction.ApplyBuffForOnce(unit, this, true) ;
		}
		if(!DefineNGCGamePlay.IS_PVP() && uiBuff != null)
			uiBuff.End();
	}

	public void RestUIForPvP()
	{
		if(uiBuff != null)
			uiBuff.End();
	}


	/// <summary>
	/// Shows the remaining time on the icon each tick. When the lifetime is used up, it undoes the
	/// effect and returns true.
	/// </summary>
	private bool UpdateOnce(float elapsedTime)
	{
		curTotalElapsedTime += elapsedTime ;

		if(uiBuff != null)
		{
			uiBuff.SetValue(totalTime - curTotalElapsedTime);
		}

		if ( curTotalElapsedTime >= totalTime  )
		{
			BSSkillFunction.ApplyBuffForOnce(unit, this, true) ;
			if(!DefineNGCGamePlay.IS_PVP() && uiBuff != null)
				uiBuff.End();

			return true;
		}

		return false;
	}

	/// <summary>
	/// When the period is reached, Time is subtracted rather than zeroing the counter, so any
	/// overshoot carries over. With Time 2, reaching 2.3 applies the buff and leaves 0.3. Only one
	/// application happens per call, even if a frame spans several periods.
	/// </summary>
	private bool UpdateRepeat(float elapsedTime)
	{
		curRepeatElapsedTime += elapsedTime ;
		curTotalElapsedTime += elapsedTime ;

		if(uiBuff != null)
		{
			uiBuff.SetValue(totalTime - curTotalElapsedTime);
		}

		if ( curRepeatElapsedTime >= dbBuffInfo.Time  )
        {
        	curRepeatElapsedTime -= dbBuffInfo.Time;
        	BSSkillFunction.ApplyBuffForRepeat(unit, this) ;
            isApplyFunction = true ;
        }

		// The periodic check runs first, so when both thresholds are crossed in the same call the
		// buff is not applied twice.
		if ( curTotalElapsedTime >= totalTime  )
		{
			if ( isApplyFunction == false )
			{
				BSSkillFunction.ApplyBuffForRepeat(unit, this) ;
			}
			if(!DefineNGCGamePlay.IS_PVP() && uiBuff != null)
				uiBuff.End();

			return true;
		}

		return false;
	}

	public void RemoveUI()
	{
		if(uiBuff != null)
			uiBuff.End();
	}


	/// <summary>
	/// updateFunc is null until Initialize or Reset(...) has run SetValue.
	/// </summary>
	public bool UpdateTick(float elapsedTime)
	{
		return updateFunc(elapsedTime);
	}


	
	public void SetSaveArgsForOnce(object arg)
	{
		saveArgsForOnce = arg ;
	}
	

}
