/*
 * Static handlers that apply or undo one-shot buff effects on a battle object, all sharing one
 * signature: isRevert picks apply (false) or undo (true), and of para1..para5 only para1 to para3
 * are read. Every handler does nothing when IS_PVP() is true. The slow handlers add a percentage
 * overlap keyed by the buff's Effect_Type_Level and remove it by the same key. ChangeStatus adds
 * computed values to UnitStatus multiples and stores them on the buff through SetSaveArgsForOnce,
 * so revert takes off exactly what was added; apply must therefore run before revert on the same
 * buff. The character handlers switch conditions or the awake timer on and off.
 */
using UnityEngine;

public class BSSkillFunctionBuffOnce
{
	public static void SlowMove(ComBSObject src, BSBuff buff, bool isRevert, float para1, float para2, float para3, float para4, float para5)
	{
		if (DefineNGCGamePlay.IS_PVP())
		{
			return;
		}
		// Objects that are not units are ignored without error.
		ComBSUnit comBSUnit = src as ComBSUnit;
		if (comBSUnit == null)
		{
			return;
		}
		if (isRevert)
		{
			// Removal needs only the type and the level key, so para1 is not read on revert.
			comBSUnit.UnitStatus.DelOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.MOVE_SPEED, buff.DBBuffInfo.Effect_Type_Level);
		}
		else
		{
			// para1 is the percentage amount, registered under this buff's level so the revert
			// call can find and remove it.
			comBSUnit.UnitStatus.AddOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.MOVE_SPEED, buff.DBBuffInfo.Effect_Type_Level, para1);
		}
	}

	/// <summary>
	/// Same pattern as SlowMove, applied to attack speed.
	/// </summary>
	public static void SlowAttk(ComBSObject src, BSBuff buff, bool isRevert, float para1, float para2, float para3, float para4, float para5)
	{
		if (DefineNGCGamePlay.IS_PVP())
		{
			return;
		}
		ComBSUnit comBSUnit = src as ComBSUnit;
		if (comBSUnit == null)
		{
			return;
		}
		if (isRevert)
		{
			comBSUnit.UnitStatus.DelOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.ATTK_SPEED, buff.DBBuffInfo.Effect_Type_Level);
		}
		else
		{
			comBSUnit.UnitStatus.AddOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.ATTK_SPEED, buff.DBBuffInfo.Effect_Type_Level, para1);
		}
	}

	public static void ChangeStatus(ComBSObject src, BSBuff buff, bool isRevert, float para1, float para2, float para3, float para4, float para5)
	{
		if (DefineNGCGamePlay.IS_PVP())
		{
			return;
		}
		ComBSUnit comBSUnit = src as ComBSUnit;
		if (comBSUnit == null)
		{
			return;
		}
		if (isRevert)
		{
			// para1, cast to int, selects the stat; the cast of SaveArgsForOnce in each case
			// relies on the same para1 having been used at apply time, because CRITICAL stores two
			// values and the others store one. Unknown types do nothing.
			switch ((DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE)((int)para1))
			{
			case DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE.ATTACK:
			{
				NGCArgsOneValue<int> savedArgs = (NGCArgsOneValue<int>)buff.SaveArgsForOnce;
				comBSUnit.UnitStatus.AttackBuffMultiple -= savedArgs.val1;
				// Clamps at zero so the multiple cannot go negative after the subtraction.
				if (comBSUnit.UnitStatus.AttackBuffMultiple < 0)
				{
					comBSUnit.UnitStatus.AttackBuffMultiple = 0;
				}
				break;
			}
			case DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE.GUARD:
			{
				NGCArgsOneValue<int> savedArgs = (NGCArgsOneValue<int>)buff.SaveArgsForOnce;
				comBSUnit.UnitStatus.DefenceBuffMultiple -= savedArgs.val1;
				if (comBSUnit.UnitStatus.DefenceBuffMultiple < 0)
				{
					comBSUnit.UnitStatus.DefenceBuffMultiple = 0;
				}
				break;
			}
			case DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE.CRITICAL:
			{
				NGCArgsTwoValue<int> savedArgs = (NGCArgsTwoValue<int>)buff.SaveArgsForOnce;
				comBSUnit.UnitStatus.CriticalProbabilityBuffMultiple -= savedArgs.val1;
				comBSUnit.UnitStatus.CriticalBuffMultiple -= savedArgs.val2;
				if (comBSUnit.UnitStatus.CriticalProbabilityBuffMultiple < 0)
				{
					comBSUnit.UnitStatus.CriticalProbabilityBuffMultiple = 0;
				}
				if (comBSUnit.UnitStatus.CriticalBuffMultiple < 0)
				{
					comBSUnit.UnitStatus.CriticalBuffMultiple = 0;
				}
				break;
			}
			case DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE.RESTORE_LIFE_PRE_SECOND:
			{
				NGCArgsOneValue<int> savedArgs = (NGCArgsOneValue<int>)buff.SaveArgsForOnce;
				comBSUnit.UnitStatus.RestoreLifeBuffMultiple -= savedArgs.val1;
				if (comBSUnit.UnitStatus.RestoreLifeBuffMultiple < 0)
				{
					comBSUnit.UnitStatus.RestoreLifeBuffMultiple = 0;
				}
				break;
			}
			case DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE.ADD_MAX_HEALTH:
			{
				NGCArgsOneValue<int> savedArgs = (NGCArgsOneValue<int>)buff.SaveArgsForOnce;
				comBSUnit.UnitStatus.MaxHealthBuffMultiple -= savedArgs.val1;
				// The health buff is reapplied before the clamp below, so it sees the value before
				// clamping.
				comBSUnit.UnitStatus.ApplyMaxHealthBuff(false, true);
				if (comBSUnit.UnitStatus.MaxHealthBuffMultiple < 0)
				{
					comBSUnit.UnitStatus.MaxHealthBuffMultiple = 0;
				}
				break;
			}
			}
		}
		else
		{
			DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE changeType = (DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE)((int)para1);
			int jinnBonus = 0;
			int skillPointBonus = 0;
			// Jinn and skill-point bonuses are added only for skills of BUFF type; any other type
			// keeps both bonuses at 0.
			if (buff.Skill.SkillLink.DBSkillLink.Skill_Type == DefineNGCGamePlay.SKILL_TYPE.BUFF)
			{
				// Checks jinn slots 2 through 5 on the local character's equipment
				// (NGCCharacterMgr.Instance), whatever unit receives the buff; empty slots add
				// nothing.
				for (int i = 2; i <= 5; i++)
				{
					NGCItemJinn jinn = NGCCharacterMgr.Instance.ChaEquip.GetJinn((DefineNGCGamePlay.EQUIP_JINN_TYPE)i);
					if (jinn != null)
					{
						jinnBonus += jinn.GetBuffValueFormOrder(buff.Skill.SkillLink.DBSkillLink.Order);
					}
				}
				// Looks up the skill-point row keyed by (2, skill order, enchant level); a missing
				// row gives a bonus of 0.
				DBSkillPoint dBSkillPoint = NGCDataMgr.Instance.DBNSkillPointListB.Get(new DBSkillPoint(2, buff.Skill.SkillLink.DBSkillLink.Order, buff.Skill.SkillLink.EnchantLevel), new DBSkillPointComparer());
				skillPointBonus = ((dBSkillPoint == null) ? 0 : dBSkillPoint.SkillUpRate);
			}
			switch (changeType)
			{
			case DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE.ATTACK:
			{
				// para2 is a fraction scaled to ten-thousandths and truncated. For example, para2
				// 0.25 gives 2500; with jinnBonus 200 and skillPointBonus 300 the value is 3000,
				// which is stored so revert subtracts the same 3000.
				int value = (int)(para2 * 10000f) + jinnBonus + skillPointBonus;
				NGCArgsOneValue<int> saveArgsForOnce = new NGCArgsOneValue<int>(value);
				comBSUnit.UnitStatus.AttackBuffMultiple += value;
				buff.SetSaveArgsForOnce(saveArgsForOnce);
				break;
			}
			case DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE.GUARD:
			{
				int value = (int)(para2 * 10000f) + jinnBonus + skillPointBonus;
				NGCArgsOneValue<int> saveArgsForOnce = new NGCArgsOneValue<int>(value);
				comBSUnit.UnitStatus.DefenceBuffMultiple += value;
				buff.SetSaveArgsForOnce(saveArgsForOnce);
				break;
			}
			case DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE.CRITICAL:
			{
				int probabilityValue = (int)(para2 * 10000f) + jinnBonus + skillPointBonus;
				// Both critical values get the full jinn and skill-point bonus, not a split share;
				// para3 scales the critical amount the same way para2 scales the probability.
				int criticalValue = (int)(para3 * 10000f) + jinnBonus + skillPointBonus;
				NGCArgsTwoValue<int> saveArgsForOnce = new NGCArgsTwoValue<int>(probabilityValue, criticalValue);
				comBSUnit.UnitStatus.CriticalProbabilityBuffMultiple += probabilityValue;
				comBSUnit.UnitStatus.CriticalBuffMultiple += criticalValue;
				buff.SetSaveArgsForOnce(saveArgsForOnce);
				break;
			}
			case DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE.RESTORE_LIFE_PRE_SECOND:
			{
				int value = (int)(para2 * 10000f) + jinnBonus + skillPointBonus;
				NGCArgsOneValue<int> saveArgsForOnce = new NGCArgsOneValue<int>(value);
				comBSUnit.UnitStatus.RestoreLifeBuffMultiple += value;
				buff.SetSaveArgsForOnce(saveArgsForOnce);
				break;
			}
			case DefineNGCGamePlay.BUFF_CHANGE_STATUS_TYPE.ADD_MAX_HEALTH:
			{
				int value = (int)(para2 * 10000f) + jinnBonus + skillPointBonus;
				NGCArgsOneValue<int> saveArgsForOnce = new NGCArgsOneValue<int>(value);
				comBSUnit.UnitStatus.MaxHealthBuffMultiple += value;
				// Unlike other stats, max health needs an explicit reapply after the multiple
				// changes; apply and revert pass opposite flag pairs.
				comBSUnit.UnitStatus.ApplyMaxHealthBuff(true, false);
				buff.SetSaveArgsForOnce(saveArgsForOnce);
				break;
			}
			}
		}
	}

	public static void StopAwakeTime(ComBSObject src, BSBuff buff, bool isRevert, float para1, float para2, float para3, float para4, float para5)
	{
		if (DefineNGCGamePlay.IS_PVP())
		{
			return;
		}
		// src is expected to be a ComBSCharacter here, unlike the unit handlers above, which check
		// for null.
		ComBSCharacter comBSCharacter = src as ComBSCharacter;
		if (isRevert)
		{
			// Resume undoes the Stop done at apply time.
			comBSCharacter.ChaAwake.Resume();
		}
		else
		{
			comBSCharacter.ChaAwake.Stop();
		}
	}

	public static void Invincibility(ComBSObject src, BSBuff buff, bool isRevert, float para1, float para2, float para3, float para4, float para5)
	{
		if (DefineNGCGamePlay.IS_PVP())
		{
			return;
		}
		ComBSCharacter comBSCharacter = src as ComBSCharacter;
		if (isRevert)
		{
			// Only the INVINCIBLE condition is cleared; other conditions stay as they are.
			comBSCharacter.ClearCondition(DefineGamePlay.UNIT_CONDITION_TYPE.INVINCIBLE);
		}
		else
		{
			comBSCharacter.SetCondition(DefineGamePlay.UNIT_CONDITION_TYPE.INVINCIBLE);
		}
	}

	public static void Revival(ComBSObject src, BSBuff buff, bool isRevert, float para1, float para2, float para3, float para4, float para5)
	{
		if (DefineNGCGamePlay.IS_PVP())
		{
			return;
		}
		ComBSCharacter comBSCharacter = src as ComBSCharacter;
		if (isRevert)
		{
			comBSCharacter.ClearCondition(DefineGamePlay.UNIT_CONDITION_TYPE.REVIVAL_INVINCIBLE);
		}
		else
		{
			// RevivalProc runs before the revival invincibility is set; revert clears only the
			// condition and does not undo the revival.
			comBSCharacter.RevivalProc();
			comBSCharacter.SetCondition(DefineGamePlay.UNIT_CONDITION_TYPE.REVIVAL_INVINCIBLE);
		}
	}
}
