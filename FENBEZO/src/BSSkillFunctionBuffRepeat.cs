/*
 * Computes and applies bleeding damage in two steps. SetArgsBleeding runs the source character's
 * or monster's damage calculation and stores the result in attkerArgs.args. Bleeding later reads
 * that stored value back from buff.AttkerArgs, scales it by para1 and subtracts it from the unit's
 * hit points. Both methods return immediately in PvP.
 */
using UnityEngine;

public class BSSkillFunctionBuffRepeat
{
	public static void SetArgsBleeding(ComBSObject src, ComBSObject dest, BSSkill bsSkill, BSDBBuffInfo info, ref BSBuffAttackerArgs attkerArgs)
	{
		if (DefineNGCGamePlay.IS_PVP())
		{
			return;
		}
		ComBSUnit comBSUnit = src as ComBSUnit;
		ComBSUnit comBSUnit2 = dest as ComBSUnit;
		if (comBSUnit != null && comBSUnit2 != null)
		{
			// A fresh args object is set only when both sides are units; a source that is neither
			// character nor monster still gets args of 0.
			attkerArgs = new BSBuffAttackerArgs();
			int damage = 0;
			if (src.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
			{
				int subDamage = 0;
				bool aPPlus = false;
				bool useFunctionPara = false;
				// The function parameter is used only when the first function info's Efffect_Para1
				// truncates to nonzero.
				if (bsSkill.DBSkillFunctionInfoList != null && bsSkill.DBSkillFunctionInfoList.Count > 0 && (int)bsSkill.DBSkillFunctionInfoList[0].Efffect_Para1 != 0)
				{
					useFunctionPara = true;
				}
				ComBSCharacter comBSCharacter = comBSUnit as ComBSCharacter;
				comBSCharacter.CalcDamage(comBSUnit2, bsSkill, useFunctionPara, info.Efffect_Para1, ref damage, ref subDamage, ref aPPlus);
			}
			else if (src.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.MONSTER)
			{
				ComBSMonster comBSMonster = comBSUnit as ComBSMonster;
				comBSMonster.CalcDamage(comBSUnit2, bsSkill, info.Efffect_Para1, ref damage);
			}
			attkerArgs.args = damage;
		}
	}

	public static void Bleeding(ComBSObject src, BSBuff buff, float para1, float para2, float para3, float para4, float para5)
	{
		if (DefineNGCGamePlay.IS_PVP())
		{
			return;
		}
		ComBSUnit comBSUnit = src as ComBSUnit;
		if (comBSUnit != null)
		{
			if (buff.AttkerArgs == null)
			{
				return;
			}
			if (comBSUnit.CheckConditionInvincible())
			{
				return;
			}
			int baseDamage = (int)buff.AttkerArgs.args;
			// Truncates, then floors at 1: base 50 with para1 0.3 gives 15; base 2 gives 0, raised
			// to 1.
			int damage = Mathf.Max(1, (int)((float)baseDamage * para1));
			// In world boss mode, damage to a boss monster is also added to the mode's accumulated
			// total.
			if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.WORLD_BOSS)
			{
				ComBSMonster comBSMonster = comBSUnit as ComBSMonster;
				if (comBSMonster != null && comBSMonster.DBMonster.IS_BOSS)
				{
					NGCInGameWorldBossModeMgr.Instance.AccumDamgae(damage);
				}
			}
			comBSUnit.ChangeHitPoint(-damage, false, 1);
			if (comBSUnit.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.MONSTER && comBSUnit.HitText != null)
			{
				NGCUIInGamePanelPlay.CreateHudTextEnemyDmg(comBSUnit, damage);
			}
		}
	}
}
