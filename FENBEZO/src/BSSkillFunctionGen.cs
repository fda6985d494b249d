/*
 * Skill effect handlers for battle units. Each public static method takes a source, a destination,
 * the skill, a revert flag, a self flag and five numeric parameters, picks the affected unit from
 * src or dest, and applies one effect. Control effects (hit, stun, push, pull, hit-up, knockdown
 * and the stop variants) move the unit's state machine into a state chosen by unit type and by
 * DefineNGCGamePlay.IS_PVP(), usually after a CanChangeBeAttackedState gate. Stat effects add an
 * overlapping percentage to UnitStatus, or delete it again when isRevert is true. Most handlers
 * return false only when the target can't be resolved, and return true even when no state changes.
 */
using UnityEngine;

/// <summary>
/// Auto gen by Tools.
/// </summary>
public class BSSkillFunctionGen
{
	/// <summary>
	/// Holds no state; every handler is static, so the constructor does nothing.
	/// </summary>
	public BSSkillFunctionGen()
	{
	}
	
	// 基础攻击
	public static bool BaseAttack(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
		// The result is whatever the source's Attack returns for this destination and skill;
		// isSelf, isRevert and the numeric parameters are ignored.
		return src.Attack(dest, bsSkill);
	}
	
	// 改变受击状态
	public static bool ChangeHitState(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
        bool isPvp = DefineNGCGamePlay.IS_PVP();

        // In PVP the destination is cast to a character, and if it is not the main player it goes
        // straight to PVP_HIT and returns, ignoring isSelf and the gate; the main player falls
        // through to the ordinary path below.
        if(isPvp)
        {
            ComBSCharacter pvpCha = (ComBSCharacter)dest;
            if(!pvpCha.IsMainPlayer)
            {
                pvpCha.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.PVP_HIT);
                return true;
            }
        }

		ComBSUnit targetUnit = null;
		// isSelf makes src the affected unit, otherwise dest is affected; the same choice is
		// repeated in every handler below.
		if (isSelf)
		{
			targetUnit = (ComBSUnit)src;
		}
		else
		{
			targetUnit = (ComBSUnit)dest;
		}
		
		// The explicit cast throws on an object that is not a ComBSUnit, so this check only
		// catches a null argument, which is reported as false.
		if (targetUnit == null)
		{
			return false;
		}

		// A dead target is left unchanged but still counts as handled.
		if (targetUnit.ConditionMask.TestBit((int)DefineGamePlay.UNIT_CONDITION_MASK_TYPE.DEAD))
		{//死亡volatile，直接返回
			return true;
		}
		
		// The overload is chosen at compile time by the as-cast: characters use the character gate
		// and enter HIT, anything else is tried as a monster and enters BERSERK; a unit that is
		// neither makes the as-cast null, the monster gate refuses, and nothing changes.
		if (targetUnit.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
		{
			if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSCharacter))
			{
				targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.HIT);
			}
		}
		else
		{
			if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSMonster))
			{
				targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.BERSERK);
			}		
		}
		
		return true;
	}
	
	// 改变眩晕状态
	public static bool ChangeStunState(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{    
        bool isPvp = DefineNGCGamePlay.IS_PVP();

        //pvp状态下，不触发
        if(isPvp)
        {
            // In PVP stun has no effect at all, yet reports true as if applied.
            return true;
        }

		ComBSUnit targetUnit = null;
		if (isSelf)
		{
			targetUnit = (ComBSUnit)src;
		}
		else
		{
			targetUnit = (ComBSUnit)dest;
		}
		
		if (targetUnit == null)
		{
			return false;
		}
		
		if (targetUnit.ConditionMask.TestBit((int)DefineGamePlay.UNIT_CONDITION_MASK_TYPE.DEAD))
		{//死亡volatile，直接返回
			return true;
		}
		
		if (targetUnit.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
		{
			if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSCharacter))
			{
				// para1 is handed to the STUN state change unchanged; monsters receive the same
				// value with MON_STUN.
				targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.STUN, para1);
			}
		}
		else
		{
			if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSMonster))
			{
				targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.MON_STUN, para1);
			}		
		}
		
		return true;
	}
	
	// 改变被击退状态
	public static bool ChangeBePushedState(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
        bool isPvp = DefineNGCGamePlay.IS_PVP();

        // Same PVP shortcut as ChangeHitState, but into PVP_REPELED without push arguments.
        if(isPvp)
        {
            ComBSCharacter pvpCha = (ComBSCharacter)dest;
            if(!pvpCha.IsMainPlayer)
            {
                pvpCha.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.PVP_REPELED);
                return true;
            }
        }

		ComBSUnit targetUnit = null;
		if (isSelf)
		{
			targetUnit = (ComBSUnit)src;
		}
		else
		{
			targetUnit = (ComBSUnit)dest;
		}
		
		if (targetUnit == null)
		{
			return false;
		}
		
		// The push direction points from the other party to the target, away from the attacker;
		// with src at (0,0,0) and target at (3,0,4) it normalises to (0.6,0,0.8). When isSelf is
		// set, dest is the other party.
		Vector3 dir = Vector3.zero;
		if (isSelf)
		{
			dir = targetUnit.transform.position - dest.transform.position;			
		}
		else
		{
			dir = targetUnit.transform.position - src.transform.position;
		}
		dir.Normalize();
        // Outside PVP a dead target is skipped; in PVP the death check is bypassed and the state
        // change below still runs.
        if (!isPvp && targetUnit.ConditionMask.TestBit((int)DefineGamePlay.UNIT_CONDITION_MASK_TYPE.DEAD))
        {//死亡volatile，直接返回
			return true;
		}
		
		int pushedSpeed = 0;
		// para1 truncated to int selects the speed mode. A positive value picks a random integer
		// from para2 to para3 inclusive, since Unity's integer Random.Range excludes its upper
		// bound, hence the +1: para2 3 and para3 5 yield 3, 4 or 5. Zero or less, including 0.9
		// which truncates to 0, uses para2 as a fixed speed.
		if ((int)para1 > 0)
		{
			int speedMin = (int)para2;
			int speedMax = (int)para3;
			pushedSpeed = Random.Range(speedMin, speedMax + 1);
		}
		else
		{
			pushedSpeed = (int)para2;
		}
		
		BSStateBePushedArgs args = new BSStateBePushedArgs(dir, pushedSpeed);
		
		if (targetUnit.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
		{
            // Characters enter PVP_REPELED both in and out of PVP; only outside PVP is the gate
            // applied and are the two extra flags passed.
            if (isPvp)
            {
                targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.PVP_REPELED, args);
            }
            else if(BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSCharacter))
            {//替代当前状态考虑到结束依然是站立，需要效果结束后的动作
                targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.PVP_REPELED, args, false, true);
            }
		}
		else
		{
			if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSMonster))
			{
				targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.MON_REPELED, args, false, true);
			}		
		}
		
		return true;
	}
	
	// 改变被吸行状态
	public static bool ChangeBePulledState(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
        bool isPvp = DefineNGCGamePlay.IS_PVP();

        //pvp
        if(isPvp)
        {
            ComBSCharacter pvpCha = (ComBSCharacter)dest;
            if(!pvpCha.IsMainPlayer)
            {
                pvpCha.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.PVP_ATTRACT);
                return true;
            }
        }

		ComBSUnit targetUnit = null;
		if (isSelf)
		{
			targetUnit = (ComBSUnit)src;
		}
		else
		{
			targetUnit = (ComBSUnit)dest;
		}
		
		if (targetUnit == null)
		{
			return false;
		}

        // Monsters whose data marks them IS_BOSS are never pulled and report true before any
        // direction is computed.
        ComBSMonster monster = targetUnit as ComBSMonster;
        if (null != monster && monster.DBMonster.IS_BOSS)
        {
            return true;
        }
		
		Vector3 dir = Vector3.zero;
		Vector3 center = Vector3.zero;
		// The pull direction runs from the target toward the other party, whose position is also
		// the centre passed in the args; with src at (0,0,0) and target at (3,0,4), dir is
		// (-0.6,0,-0.8) and center is the origin.
		if (isSelf)
		{
			dir = dest.transform.position - targetUnit.transform.position;
			center = dest.transform.position;
		}
		else
		{
			dir = src.transform.position - targetUnit.transform.position;
			center = src.transform.position;
		}
		dir.Normalize();
		
		if (!isPvp && targetUnit.ConditionMask.TestBit((int)DefineGamePlay.UNIT_CONDITION_MASK_TYPE.DEAD))
		{//死亡，直接返回
			return true;
		}
		
		// para1 is truncated to int while para2 to para5 are passed through unchanged.
		BSStateBePulledArgs args = new BSStateBePulledArgs(dir, center, (int)para1, para2, para3, para4, para5);
		
		if (targetUnit.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
		{
            if (isPvp)
            {
                targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.PVP_ATTRACT, args, false, false);
            }
            else if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSCharacter))
			{
				targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.PVP_ATTRACT, args, false, true);
			}
		}
		else
		{
			if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSMonster))
			{
				targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.MON_ATTRACT, args, false, true);
			}		
		}
		
		return true;
	}
	
	// 改变空中受击状态
	public static bool ChangeHitUpState(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
        bool isPvp = DefineNGCGamePlay.IS_PVP();

        // Same PVP shortcut as the other control handlers, into PVP_BUMP_BACK.
        if(isPvp)
        {
            ComBSCharacter pvpCha = (ComBSCharacter)dest;
            if(!pvpCha.IsMainPlayer)
            {
                pvpCha.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.PVP_BUMP_BACK);
                return true;
            }
        }

		ComBSUnit targetUnit = null;
		if (isSelf == true)
		{
			targetUnit = (ComBSUnit)src;
		}
		else
		{
			targetUnit = (ComBSUnit)dest;
		}
		
		if (targetUnit == null)
		{
			return false;
		}
		
		// Direction is computed as for a push, from the other party toward the target.
		Vector3 dir = Vector3.zero;
		if (isSelf)
		{
			dir = targetUnit.transform.position - dest.transform.position;
		}
		else
		{
			dir = targetUnit.transform.position - src.transform.position;
		}
		dir.Normalize();
		
		if (!isPvp && targetUnit.ConditionMask.TestBit((int)DefineGamePlay.UNIT_CONDITION_MASK_TYPE.DEAD))
		{
			return true;
		}
		
		BSStateHitUpArgs args = new BSStateHitUpArgs(dir, (int)para1);
		
		// Monster is tested before character here, so a unit of any other object type gets no
		// state change, unlike the handlers above where every non-character falls into the monster
		// branch.
		if (targetUnit.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.MONSTER)
		{
			if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSMonster))
			{
                targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.MON_AIRHIT, args, true, true);
			}
		}
		else if(targetUnit.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
		{
            if (isPvp)
            {
                targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.PVP_BUMP_BACK, args);
            }
            else if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSCharacter))
			{
                targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.PVP_BUMP_BACK, args, true, true);
			}
		}

		return true;
	}
	
	// 改变减速状态
	public static bool ApplySlow(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
		ComBSUnit targetUnit = null;
		if (isSelf)
		{
			targetUnit = (ComBSUnit)src;			
		}
		else
		{
			targetUnit = (ComBSUnit)dest;
		}
		if (targetUnit == null)
		{
			return false;
		}
		

		// Apply and revert pass the same second argument to UnitStatus, so the two must stay in
		// step; revert ignores para1, which only supplies the amount when applying. No PVP or
		// death check is made for stat effects.
		if (isRevert)
		{
			targetUnit.UnitStatus.DelOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.MOVE_SPEED, -998);
		}
		else
		{
			targetUnit.UnitStatus.AddOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.MOVE_SPEED, -998, para1);
		}

		
		return true;
	}
	
	// 攻击力提升
	public static bool ApplyIncAttack(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
		ComBSUnit targetUnit = null;
		if (isSelf)
		{
			targetUnit = (ComBSUnit)src;			
		}
		else
		{
			targetUnit = (ComBSUnit)dest;
		}
		if (targetUnit == null)
		{
			return false;
		}
		

		if (isRevert)
		{
            // Revert removes both the INC_P_ATTACK and INC_M_ATTACK entries; applying gives para1
            // to the first and para2 to the second.
            targetUnit.UnitStatus.DelOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.INC_P_ATTACK, 0);
            targetUnit.UnitStatus.DelOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.INC_M_ATTACK, 0);
		}
		else
		{
			targetUnit.UnitStatus.AddOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.INC_P_ATTACK, 0, para1);
            targetUnit.UnitStatus.AddOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.INC_M_ATTACK, 0, para2);
		}

		
		return true;		
	}
	
	// 防御力提升
	public static bool ApplyIncDefense(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
		ComBSUnit targetUnit = null;
		if (isSelf)
		{
			targetUnit = (ComBSUnit)src;			
		}
		else
		{
			targetUnit = (ComBSUnit)dest;
		}
		if (targetUnit == null)
		{
			return false;
		}
		

		if (isRevert)
		{
            // Mirrors ApplyIncAttack: para1 feeds INC_P_DEFENSE and para2 feeds INC_M_DEFENSE, and
            // revert removes both.
            targetUnit.UnitStatus.DelOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.INC_P_DEFENSE, 0);
            targetUnit.UnitStatus.DelOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.INC_M_DEFENSE, 0);
		}
		else
		{
			targetUnit.UnitStatus.AddOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.INC_P_DEFENSE, 0, para1);
            targetUnit.UnitStatus.AddOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.INC_M_DEFENSE, 0, para2);
		}

		
		return true;
	}
	
	// 应用加速和冷却时间减免
	public static bool ApplyFastAndSkillCoolTime(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
		ComBSUnit targetUnit = null;
		if (isSelf)
		{
			targetUnit = (ComBSUnit)src;			
		}
		else
		{
			targetUnit = (ComBSUnit)dest;
		}
		if (targetUnit == null)
		{
			return false;
		}

		if (isRevert)
		{
			// The MOVE_SPEED entry here uses a different second argument from ApplySlow's, and
			// each revert must repeat the argument its apply used; para1 sets move speed and para2
			// the SKILL_GLB_COOL amount.
			targetUnit.UnitStatus.DelOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.MOVE_SPEED, -997);
			targetUnit.UnitStatus.DelOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.SKILL_GLB_COOL, 0);
		}
		else
		{
			targetUnit.UnitStatus.AddOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.MOVE_SPEED, -997, para1);
			targetUnit.UnitStatus.AddOverlapPer(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE.SKILL_GLB_COOL, 0, para2);
		}
		
		
		return true;
	}
	
	// 应用冰冻
	public static bool StopIce(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
		ComBSUnit targetUnit = null;
		if (isSelf)
		{
			targetUnit = (ComBSUnit)src;			
		}
		else
		{
			targetUnit = (ComBSUnit)dest;
		}
		if (targetUnit == null)
		{
			return false;
		}
		
		// Characters enter STOP_ICE and monsters MON_STOP, with para1 as the args value.
		// StopBlood, Stop and StopColor reuse the same two states and differ only in the args
		// TYPE, STOP_ICE_TIME here. None of the four checks PVP or death.
		if (targetUnit.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
		{
			if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSCharacter))
			{
				BSStateStopIceArgs args = new BSStateStopIceArgs(BSStateStopIceArgs.TYPE.STOP_ICE_TIME, para1);
				targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.STOP_ICE, args);
			}
		}
		else
		{
			if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSMonster))
			{
				BSStateStopIceArgs args = new BSStateStopIceArgs(BSStateStopIceArgs.TYPE.STOP_ICE_TIME, para1);
				targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.MON_STOP, args);
			}		
		}
		
		return true;
	}
	
	// 应用中毒
	public static bool StopBlood(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
		ComBSUnit targetUnit = null;
		if (isSelf)
		{
			targetUnit = (ComBSUnit)src;			
		}
		else
		{
			targetUnit = (ComBSUnit)dest;
		}
		if (targetUnit == null)
		{
			return false;
		}
		
		// Same states as StopIce, distinguished only by the STOP_BLOOD_TIME args type.
		if (targetUnit.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
		{
			if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSCharacter))
			{
				BSStateStopIceArgs args = new BSStateStopIceArgs(BSStateStopIceArgs.TYPE.STOP_BLOOD_TIME, para1);
				targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.STOP_ICE, args);
			}
		}
		else
		{
			if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSMonster))
			{
				BSStateStopIceArgs args = new BSStateStopIceArgs(BSStateStopIceArgs.TYPE.STOP_BLOOD_TIME, para1);
				targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.MON_STOP, args);
			}		
		}
		
		return true;
	}	
	
	// 应用定时
	public static bool Stop(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
		ComBSUnit targetUnit = null;
		if (isSelf)
		{
			targetUnit = (ComBSUnit)src;			
		}
		else
		{
			targetUnit = (ComBSUnit)dest;
		}
		if (targetUnit == null)
		{
			return false;
		}
		
		// Same states as StopIce, distinguished only by the STOP_TIME args type.
		if (targetUnit.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
		{
			if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSCharacter))
			{
				BSStateStopIceArgs args = new BSStateStopIceArgs(BSStateStopIceArgs.TYPE.STOP_TIME, para1);
				targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.STOP_ICE, args);
			}
		}
		else
		{
			if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSMonster))
			{
				BSStateStopIceArgs args = new BSStateStopIceArgs(BSStateStopIceArgs.TYPE.STOP_TIME, para1);
				targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.MON_STOP, args);
			}		
		}
		
		return true;
	}		
	
	// 应用定时和颜色
	public static bool StopColor(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
		ComBSUnit targetUnit = null;
		if (isSelf)
		{
			targetUnit = (ComBSUnit)src;			
		}
		else
		{
			targetUnit = (ComBSUnit)dest;
		}
		if (targetUnit == null)
		{
			return false;
		}
		
		if (targetUnit.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
		{
			// Before the state change, effect para2 is spawned on the target's own object. para3
			// to para5 are 0 to 255 channel values divided into Unity's 0 to 1 range: 255, 128, 0
			// gives (1, about 0.502, 0), and alpha keeps the Color default.
			if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSCharacter))
			{
				// 冰冻感叹号
				SolriRel.FLEffectMgr.Instance.MakeEffect((int)para2, targetUnit.gameObject, targetUnit.gameObject, null, null);
				BSStateStopIceArgs args = new BSStateStopIceArgs(BSStateStopIceArgs.TYPE.STOP_TIME_COLOR, para1, new Color(para3/255, para4/255, para5/255));
				targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.STOP_ICE, args);
			}
		}
		else
		{
			if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSMonster))
			{
				// 冰冻感叹号
				SolriRel.FLEffectMgr.Instance.MakeEffect((int)para2, targetUnit.gameObject, targetUnit.gameObject, null, null);
				//冰冻
				BSStateStopIceArgs args = new BSStateStopIceArgs(BSStateStopIceArgs.TYPE.STOP_TIME_COLOR, para1, new Color(para3/255, para4/255, para5/255));
				targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.MON_STOP, args);
			}		
		}
		
		return true;
	}	
	
	// 无敌
	public static bool Invincibility(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
		ComBSUnit targetUnit = null;
		
		// Both src and dest must be units even though only one gets the buff, because both are
		// handed to AddBuff as the two parties.
		ComBSUnit meUnit = (ComBSUnit)src;
		ComBSUnit otherUnit = (ComBSUnit)dest;
		if (meUnit == null || otherUnit == null)
		{
			return false;
		}
		
		if (isSelf)
		{
			targetUnit = meUnit;
		}
		else
		{
			targetUnit = otherUnit;
		}
	
		if (targetUnit == null)
		{
			return false;
		}
		
		// The buff comes from the skill's DBBuffInfo. Its visual effect plays only when AddBuff
		// reports success and Buff_Effect_ID is positive, and it is bound to the target's current
		// skill. A refused buff still reports true.
		if (targetUnit.UnitBuff.AddBuff(meUnit,otherUnit, bsSkill, bsSkill.DBBuffInfo, null))
		{//特效				
			if (bsSkill.DBSkill.Buff_Effect_ID > 0)
			{
			  SolriRel.FLEffectMgr.Instance.MakeEffect(bsSkill.DBSkill.Buff_Effect_ID, targetUnit.gameObject, targetUnit.gameObject, targetUnit.UnitSkill.CurSkill);
			}
		}
		
		return true;
	}	
	
	// 范围攻击
	public static bool AttackArea(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{	
		// Only a null src fails; dest, isSelf and para2 to para5 are ignored.
		if (src!= null)
		{
			int layerMask = 0;
			// A character source searches the MONSTER layer and every other source the PLAYER
			// layer, so the sweep only finds the opposing side.
			if (src.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
			{
				 layerMask = (int)DefineSystem.LAYER_MASK_TYPE.MONSTER;
			}
			else
			{
				 layerMask = (int)DefineSystem.LAYER_MASK_TYPE.PLAYER;
			}
			// para1 is the sphere radius around the source's position.
			Collider[] aroundCols = Physics.OverlapSphere(src.gameObject.transform.position, para1, layerMask);
			foreach (Collider c in aroundCols)
			{
				// Colliders whose height differs from the source's by one unit or more are skipped
				// even inside the sphere. BSJudge.Judge then decides for each remaining collider
				// whether damage is made.
				if (Mathf.Abs(c.gameObject.transform.position.y - src.gameObject.transform.position.y) < 1.0f)
				{
					if (BSJudge.Judge(src.gameObject, c.gameObject, bsSkill))
					{
						BSUtilGamePlay.MakeDmgEffect(src.gameObject, c.gameObject, null, bsSkill);
					}		
				}										
			}		
			// Reports true even when no collider was found or damaged.
			return true;
		}
		return false;
	}
	
	// 改变倒地状态
	public static bool ChangeKnockdownState(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
        bool isPvp = DefineNGCGamePlay.IS_PVP();

        // Same PVP shortcut as the other control handlers, into PVP_DOWN without arguments.
        if(isPvp)
        {
            ComBSCharacter pvpCha = (ComBSCharacter)dest;
            if(!pvpCha.IsMainPlayer)
            {
                pvpCha.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.PVP_DOWN);
                return true;
            }
        }

		ComBSUnit targetUnit = null;
		if (isSelf)
		{
			targetUnit = (ComBSUnit)src;
		}
		else
		{
			targetUnit = (ComBSUnit)dest;
		}
		
		if (targetUnit == null)
		{
			return false;
		}

        ComBSMonster monster = targetUnit as ComBSMonster;
        // The Mon_Temp_D_01 monster type is exempt from knockdown and reports true.
        if (null != monster && monster.monTypeID == DefineGamePlay.MONSTER_TYPE.Mon_Temp_D_01)
        {
            return true;
        }
		
		Vector3 dir = Vector3.zero;
		if (isSelf)
		{
			dir = targetUnit.transform.position - dest.transform.position;			
		}
		else
		{
			dir = targetUnit.transform.position - src.transform.position;
		}
		dir.Normalize();
		
        if (!isPvp && targetUnit.ConditionMask.TestBit((int)DefineGamePlay.UNIT_CONDITION_MASK_TYPE.DEAD))
        {
			return true;
		}
		
		int pushedSpeed = 0;
		// The speed is chosen by the same para1, para2 and para3 rule as in ChangeBePushedState.
		if ((int)para1 > 0)
		{
			int speedMin = (int)para2;
			int speedMax = (int)para3;
			pushedSpeed = Random.Range(speedMin, speedMax + 1);
		}
		else
		{
			pushedSpeed = (int)para2;
		}
		
		BSStateKnockdownArgs args = new BSStateKnockdownArgs(dir, pushedSpeed);
		
		if (targetUnit.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
		{
            // In PVP characters enter PVP_DOWN with both extra flags false and no gate; outside
            // PVP the gate applies and the shorter overload is used.
            if (isPvp)
            {
                targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.PVP_DOWN, args, false, false);
            }
            else if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSCharacter))
			{
				targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.PVP_DOWN, args);	
			}
		}
		else
		{
			if (BSSkillFunctionGen.CanChangeBeAttackedState(targetUnit as ComBSMonster))
			{
				targetUnit.MyFsm.Fsm.ChangeState(DefineGamePlay.BS_STATE_TYPE.MON_DOWN, args);
			}		
		}
		
		return true;
	}
	
	// 生成铺油纸地面
	public static bool CreateFloorCoveredWithOilPaper(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
		ComBSUnit targetUnit = null;
		if (isSelf)
		{
			targetUnit = (ComBSUnit)src;			
		}
		else
		{
			targetUnit = (ComBSUnit)dest;
		}
		if (targetUnit == null)
		{
			return false;
		}
		
		// para1 is truncated to int and para2 to para4 are forwarded; para5 is unused.
		targetUnit.CreateFloorCoveredWithOilPaper(bsSkill, (int)para1, para2, para3, para4);
		
		return true;
	}
	
	// 从上往下攻击
	public static bool AttackDescent(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
		ComBSUnit targetUnit = null;
		if (isSelf)
		{
			targetUnit = (ComBSUnit)src;			
		}
		else
		{
			targetUnit = (ComBSUnit)dest;
		}
		if (targetUnit == null)
		{
			return false;
		}
		
		// Only monsters can take a descent attack; any other unit reports false.
		ComBSMonster targetMon = targetUnit as ComBSMonster;
		if (targetMon != null)
		{
			targetMon.SetSpecialAttackDescent(bsSkill, (int)para1, (int)para2, para3, para4, para5);
			return true;
		}
		else 
		{
			return false;
		}
	}
		
	// 冲刺攻击
	public static bool AttackDash(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert,  bool isSelf, float para1, float para2, float para3, float para4, float para5)
	{
		ComBSUnit targetUnit = null;
		if (isSelf)
		{
			targetUnit = (ComBSUnit)src;			
		}
		else
		{
			targetUnit = (ComBSUnit)dest;
		}
		if (targetUnit == null)
		{
			return false;
		}
		
		ComBSMonster targetMon = targetUnit as ComBSMonster;
		if (targetMon != null)
		{
			// Like AttackDescent this only accepts monsters, and para1 to para3 are all truncated
			// to int.
			targetMon.SetSpecialAttackDash(bsSkill, (int)para1, (int)para2, (int)para3);
			return true;
		}
		else 
		{
			return false;
		}
	}
	
	/// <summary>
    /// 通过Unit获得是否能改变该Monster的被攻击状态
	/// </summary>
	/// <returns>
	/// The change be attacked state from unit.
	/// </returns>
	/// <param name='bsMon'>
	/// If set to <c>true</c> bs mon.
	/// </param>
	private static bool CanChangeBeAttackedState(ComBSMonster bsMon)
	{
		// A null monster, or one using a reserved skill, is refused before its BE_ATTACKED_TYPE is
		// consulted.
		if (bsMon != null)
		{
			if (bsMon.MonSkill.IsUsingReservedSkill)
			{//在使用技能，不能改变状态
				return false;
			}

			// APPLY_EFFECT_ALWAYS always allows; ONLY_DAMAGE_WHEN_ATTACK allows unless the
			// monster's current state is ATTACK; any other value refuses.
			if (bsMon.DBMonster.BE_ATTACKED_TYPE == DefineNGCGamePlay.MON_DATA_BE_ATTACKED_TYPE.APPLY_EFFECT_ALWAYS)
			{
				return true;					
			}
			else if (bsMon.DBMonster.BE_ATTACKED_TYPE == DefineNGCGamePlay.MON_DATA_BE_ATTACKED_TYPE.ONLY_DAMAGE_WHEN_ATTACK)
			{
				if (bsMon.MyFsm.Fsm.CurState.TypeID == DefineGamePlay.BS_STATE_TYPE.ATTACK)
				{
					return false;
				}
				else
				{
					return true;
				}
				
			}
			else 
			{
				return false;
			}
		}
		else
		{
			return false;
		}		
	}
	
	/// <summary>
    /// 通过Unit获得是否能改变该Character的被攻击状态
	/// </summary>
	/// <returns>
	/// The change be attacked state from unit.
	/// </returns>
	/// <param name='bsCha'>
	/// The character.
	/// </param>
	private static bool CanChangeBeAttackedState(ComBSCharacter bsCha)
	{
		// Characters are allowed by default and refused only when the IGNORE_ACTION_EFFECT
		// condition is set; a null character returns true, unlike the monster overload.
		if (bsCha != null)
		{
			if (bsCha.CheckCondition(DefineGamePlay.UNIT_CONDITION_MASK_TYPE.IGNORE_ACTION_EFFECT))
			{
				return false;
			}
		}
		
		return true;
	}	
}
