/*
 * Dispatches skill and buff effects by numeric effect ID. Initialize fills static delegate tables
 * once, and the Apply methods index them with Effect_ID values from a skill's database rows,
 * passing each row's five parameters. ApplyActionFunction runs a skill's single action function,
 * its self buff and an immediate tower projectile. ApplyFunction runs the skill's function list on
 * a target, with an avoid roll against monsters outside PvP, and then the skill's buff. The PvP
 * methods apply functions and buffs from a list of function IDs with arguments. In PvP,
 * ApplyActionFunction and ApplyFunction run an entry only if NGCPvPSkillFunctionCheck contains it.
 */
using System;
using System.Collections.Generic;

using static DefineGamePlay;
using SolriRel;

using UnityEngine;
 

public class BSSkillFunction{
  private static DelegateSkillForPassiveFunc[] skillForPassiveFuncList = new DelegateSkillForPassiveFunc[2];
  /// <summary>
  /// Each table is indexed by an effect ID cast to int, so its length bounds the accepted IDs. This
  /// one takes 0 to 20; an ID at or past the length throws IndexOutOfRangeException.
  /// </summary>
  private static DelegateSkillFunc[] skillFuncList = new DelegateSkillFunc[21];
  private static DelegateBuffForOnceFunc[] buffForOnceFuncList = new DelegateBuffForOnceFunc[9]; 
  private static DelegateBuffForRepeatFunc[] buffForRepeatFuncList = new DelegateBuffForRepeatFunc[1];
  private static DelegateArgsBuffForOnceFunc[] argsBuffForOnceFuncList = new DelegateArgsBuffForOnceFunc[9];
  private static DelegateArgsBuffForRepeatFunc[] argsBuffForRepeatFuncList = new DelegateArgsBuffForRepeatFunc[1];
  
  /// <summary>
  /// Must run before any Apply method, because unfilled slots are null and most dispatches call the
  /// slot directly. Calling it again overwrites the same slots with the same delegates.
  /// </summary>
  public static void Initialize()
  {
    ReigsterSkillFunction();
    ReigsterBuffForOnceFunction();
    ReigsterBuffForRepeatFunction();
    ReigsterArgsBuffForOnce();
    ReigsterArgsBuffForRepeat();
    NGCPvPSkillFunctionCheck.Register();
  }

  
  /// <summary>
  /// Maps each listed SKILL_FUNCTION_TYPE value to its handler. Any enum value not listed keeps a
  /// null slot, so function rows must use only the IDs registered here.
  /// </summary>
  private static void ReigsterSkillFunction()
  {
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.BASE_ATTACK] = BSSkillFunctionGen.BaseAttack;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.KNOCK_DOWN] = BSSkillFunctionGen.ChangeKnockdownState;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.STUN] = BSSkillFunctionGen.ChangeStunState;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.BE_PUSHED] = BSSkillFunctionGen.ChangeBePushedState;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.BE_PULLED] = BSSkillFunctionGen.ChangeBePulledState;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.CREATE_FLOOR] = BSSkillFunctionGen.CreateFloorCoveredWithOilPaper;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.ATTACK_DESCENT] = BSSkillFunctionGen.AttackDescent;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.ATTACK_DASH] = BSSkillFunctionGen.AttackDash;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.HIT_UP] = BSSkillFunctionGen.ChangeHitUpState;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.SLOW] = BSSkillFunctionGen.ApplySlow;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.STOP_ICE] = BSSkillFunctionGen.StopIce;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.STOP_BLOOD] = BSSkillFunctionGen.StopBlood;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.STOP] = BSSkillFunctionGen.Stop;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.STOP_COLOR] = BSSkillFunctionGen.StopColor;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.INVINCIBLIITY] = BSSkillFunctionGen.Invincibility;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.ATTACK_AREA] = BSSkillFunctionGen.AttackArea;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.INC_ATTACK] = BSSkillFunctionGen.ApplyIncAttack;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.INC_DEFENSE] = BSSkillFunctionGen.ApplyIncDefense;
    skillFuncList[ (int)SKILL_FUNCTION_TYPE.TOTEM_FAST_AND_SKILL_GLB_COOL] = BSSkillFunctionGen.ApplyFastAndSkillCoolTime;

  }

  
  private static void ReigsterBuffForRepeatFunction()
  {
    buffForRepeatFuncList[ (int)SKILL_BUFF_FUNCTION_FOR_REPEAT_TYPE.BLEEDING] = BSSkillFunctionBuffRepeat.Bleeding;
  }
  
  
  private static void ReigsterBuffForOnceFunction()
  {
    buffForOnceFuncList[ (int)SKILL_BUFF_FUNCTION_FOR_ONCE_TYPE.INVINCIBLIITY] = BSSkillFunctionBuffOnce.Invincibility;
    buffForOnceFuncList[ (int)SKILL_BUFF_FUNCTION_FOR_ONCE_TYPE.SLOW_MOVE] = BSSkillFunctionBuffOnce.SlowMove;
    buffForOnceFuncList[ (int)SKILL_BUFF_FUNCTION_FOR_ONCE_TYPE.SLOW_ATTACK] = BSSkillFunctionBuffOnce.SlowAttk;
    buffForOnceFuncList[ (int)SKILL_BUFF_FUNCTION_FOR_ONCE_TYPE.CHANGE_STATUS] = BSSkillFunctionBuffOnce.ChangeStatus;
    buffForOnceFuncList[ (int)SKILL_BUFF_FUNCTION_FOR_ONCE_TYPE.STOP_AWAKE_TIME] = BSSkillFunctionBuffOnce.StopAwakeTime;
    buffForOnceFuncList[ (int)SKILL_BUFF_FUNCTION_FOR_ONCE_TYPE.REVIVAL] = BSSkillFunctionBuffOnce.Revival;
  }
  

  private static void ReigsterArgsBuffForOnce()
  {
    
  }

  
  private static void ReigsterArgsBuffForRepeat()
  {
    argsBuffForRepeatFuncList[ (int)SKILL_BUFF_FUNCTION_FOR_REPEAT_TYPE.BLEEDING] = BSSkillFunctionBuffRepeat.SetArgsBleeding;
  }


  /// <summary>
  /// ONCE counterpart of the overload below: it looks up argsBuffForOnceFuncList and, for a
  /// registered hook, lets it replace attkerArgs through the ref.
  /// </summary>
  private static void SetArgs(SKILL_BUFF_FUNCTION_FOR_ONCE_TYPE type, ComBSObject src, ComBSObject dest, BSSkill bsSkill, BSDBBuffInfo info, ref BSBuffAttackerArgs attkerArgs)
  {
    if (argsBuffForOnceFuncList[ (int)type] != null) {

      argsBuffForOnceFuncList[ (int)type](src, dest, bsSkill, info, ref attkerArgs);
    }
  }
  /// <summary>
  /// Calls the registered args hook for the type, which may replace attkerArgs through the ref.
  /// With no hook, attkerArgs keeps the value passed in, which is null at both call sites in this
  /// file.
  /// </summary>
  private static void SetArgs(SKILL_BUFF_FUNCTION_FOR_REPEAT_TYPE type, ComBSObject src, ComBSObject dest, BSSkill bsSkill, BSDBBuffInfo info, ref BSBuffAttackerArgs attkerArgs)
  {
    if (argsBuffForRepeatFuncList[ (int)type] != null) {

      argsBuffForRepeatFuncList[ (int)type](src, dest, bsSkill, info, ref attkerArgs);
    }
  }

  /// <summary>
  /// Applies a function for passive.
  ///  패시브 스킬 능력을 적용 시킨다.
  /// </summary>
  /// <param name="src">Source.</param>
  /// <param name="bsSkill">Bs skill.</param>
  public static void ApplyFunctionForPassive(ComBSObject src,BSSkill bsSkill)
  {
    // Calls the passive handler for each function row whose slot is registered and skips null
    // slots. Each row's Effect_ID must be below the passive table's length of two.
    if (bsSkill.DBSkillFunctionInfoList != null && bsSkill.DBSkillFunctionInfoList != null) {
      foreach (BSDBSkillFunctionInfo info in bsSkill.DBSkillFunctionInfoList) {
        if (skillForPassiveFuncList[info.Effect_ID] != null) {
          skillForPassiveFuncList[info.Effect_ID](src, bsSkill, info.Efffect_Para1, info.Efffect_Para2, info.Efffect_Para3, info.Efffect_Para4, info.Efffect_Para5);
        }
      }
    }
  }



  /// <summary>
  /// Applies the action function.
  ///  일반적인 스킬 능력과 적용 버프 능력을 적용시킨다.
  /// </summary>
  /// <param name="src">Source.</param>
  /// <param name="dest">Destination.</param>
  /// <param name="bsSkill">Bs skill.</param>
  public static void ApplyActionFunction(ComBSObject src, ComBSObject dest, BSSkill bsSkill) 
  {
    // Forward application, with isRevert false.
    ApplyActionFunction(src, dest, bsSkill, false);
  }


  /// <summary>
  /// Applies the action function.
  ///  일반적인 스킬 능력과 적용 버프 능력을 적용시킨다.
  /// </summary>
  /// <param name="src">Source.</param>
  /// <param name="dest">Destination.</param>
  /// <param name="bsSkill">Bs skill.</param>
  /// <param name="isRevert">If set to <c>true</c> is revert.</param>
  public static void ApplyActionFunction(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert) {

    if (bsSkill == null) {
      return;
    }

    // Read once, so the action function and the self buff are filtered under the same PvP
    // decision.
    bool isPvP = DefineNGCGamePlay.IS_PVP(); 
    if (bsSkill.DBSkillActionFunctionInfo != null) {

      BSDBSkillFunctionInfo actInfo = bsSkill.DBSkillActionFunctionInfo;
      // Outside PvP every action function runs; in PvP only IDs that NGCPvPSkillFunctionCheck
      // contains run. The handler's bool result is ignored here, unlike in ApplyFunction.
      if (!isPvP || (isPvP && NGCPvPSkillFunctionCheck.IsContainFunction(actInfo.Effect_ID))) {
        skillFuncList[ actInfo.Effect_ID](src, dest, bsSkill, isRevert, actInfo.Is_Self, actInfo.Efffect_Para1, actInfo.Efffect_Para2, actInfo.Efffect_Para3, actInfo.Efffect_Para4, actInfo.Efffect_Para5);
      }
    }

    // 등록된 자기 자신에게 적용 시키는 버프를 적용 시킨다 
    if (bsSkill.DBSkillInfo != null && bsSkill.DBActionBuffInfo != null) {

      // The action buff goes only on the source. A source that is not a ComBSUnit gets neither the
      // buff nor its visual effect, and AddBuff receives the source as both attacker and holder.
      ComBSUnit tempUnit = src as ComBSUnit;
      
      if (tempUnit != null) {

        if (!isPvP || (isPvP && NGCPvPSkillFunctionCheck.IsContainBuff(bsSkill.DBActionBuffInfo.Apply_Type, bsSkill.DBActionBuffInfo.Effect_ID))) {
          
          // Args are prepared only for REPEAT buffs; for any other apply type attkrArgs stays null
          // when passed to AddBuff.
          BSBuffAttackerArgs attkrArgs = null;
          // 버프를 적용 시킨다  
          if (bsSkill.DBActionBuffInfo.Apply_Type == DefineGamePlay.SKILL_BUFF_APPLY_TYPE.REPEAT) {
            
            // Effect_ID is reinterpreted as the REPEAT enum, and it then indexes the one-slot
            // repeat args table.
            DefineGamePlay.SKILL_BUFF_FUNCTION_FOR_REPEAT_TYPE repeType = (DefineGamePlay.SKILL_BUFF_FUNCTION_FOR_REPEAT_TYPE)bsSkill.DBActionBuffInfo.Effect_ID;
            
            SetArgs(repeType , tempUnit, tempUnit, bsSkill, bsSkill.DBActionBuffInfo, ref attkrArgs);
          }

          tempUnit.UnitBuff.AddBuff(tempUnit, tempUnit, bsSkill, bsSkill.DBActionBuffInfo, attkrArgs);
        }


        // The buff's visual effect is made even when the PvP check above filtered out the buff. It
        // is tied to the unit's current skill rather than to bsSkill.
        if(bsSkill.DBSkill.Buff_Effect_ID > 0)
        {
          FLEffectMgr.Instance.MakeEffect(bsSkill.DBSkill.Buff_Effect_ID, tempUnit.gameObject, tempUnit.gameObject, tempUnit.UnitSkill.CurSkill);
        }

        
      }

    }
    
    
    // A projectile fires here only when the skill's apply type is NOW and the source is a tower
    // object. It targets the tower's Enemy, and dest plays no part.
    if (bsSkill.DBSkill.Projectile_ID > 0 && bsSkill.DBSkill.Projectile_Apply_Type == SKILL_PROJECTILE_APPLY_TYPE.NOW) {

      ComBSTowerObject owner = src as ComBSTowerObject;

      if (owner != null) {

        ApplyProjectile(owner, owner.Enemy, bsSkill);
      }

    }

  }

  /// <summary>
  /// Applies the PVP function.
  /// </summary>
  /// <param name="src">Source.</param>
  /// <param name="target">Target.</param>
  /// <param name="bsSkill">Bs skill.</param>
  /// <param name="functionIDList">Function identifier list.</param>
  public static void ApplyPvPFunction(ComBSUnit src, ComBSUnit target, BSSkill bsSkill, List<torromex.ApplyFunctionInfos> functionIDList) {

    // Each entry names a function row by ID, and IDs missing from DBSkillFunctionInfoHash are
    // skipped. No PvP membership check is made here, and handler results are ignored.
    foreach (torromex.ApplyFunctionInfos info in functionIDList) {

      if (BSSkillMgr.Instance.DBSkillFunctionInfoHash.ContainsKey((int)info.ApplyFunctionID)) {

        BSDBSkillFunctionInfo skillFuncInfo = BSSkillMgr.Instance.DBSkillFunctionInfoHash[(int)info.ApplyFunctionID];

        // For a push whose Para1 is EVERY_ATTACK, or a knockdown whose Para1 is RANGE, the entry's
        // arg1 replaces the row's Para2. For example, a BE_PUSHED row with stored Para2 3.0,
        // received with arg1 5, is applied with Para2 5.0. All other rows use their stored
        // parameters.
        if ((skillFuncInfo.Effect_ID == (int)SKILL_FUNCTION_TYPE.BE_PUSHED 
             && (int)skillFuncInfo.Efffect_Para1 == (int)AFFECT_SLOW_TYPE.EVERY_ATTACK)
            || (skillFuncInfo.Effect_ID == (int)SKILL_FUNCTION_TYPE.KNOCK_DOWN && (int)skillFuncInfo.Efffect_Para1 == (int)ATTACK_TYPE_KIND.RANGE)) {

          skillFuncList[skillFuncInfo.Effect_ID](src, target, bsSkill, false, skillFuncInfo.Is_Self, skillFuncInfo.Efffect_Para1, (float)info.arg1, skillFuncInfo.Efffect_Para3, skillFuncInfo.Efffect_Para4, skillFuncInfo.Efffect_Para5);
        }
        else {

          skillFuncList[skillFuncInfo.Effect_ID](src, target, bsSkill, false, skillFuncInfo.Is_Self, skillFuncInfo.Efffect_Para1, skillFuncInfo.Efffect_Para2, skillFuncInfo.Efffect_Para3, skillFuncInfo.Efffect_Para4, skillFuncInfo.Efffect_Para5);
        }
      }
    }
    
  }


  /// <summary>
  /// Applies the PVP debuff.
  /// </summary>
  /// <param name="target">Target.</param>
  /// <param name="bsSkill">Bs skill.</param>
  /// <param name="buffID">Buff identifier.</param>
  public static void ApplyPvPDeBuff(ComBSUnit target, BSSkill bsSkill, int buffID) {

    // buffID only has to exist in DBBuffInfoHash. The buff actually added is bsSkill.DBBuffInfo,
    // with the target as both attacker and holder.
    if (BSSkillMgr.Instance.DBBuffInfoHash.ContainsKey(buffID) && bsSkill.DBBuffInfo != null) {
      
      target.UnitBuff.AddBuff(target, target, bsSkill, bsSkill.DBBuffInfo);

      if(bsSkill.DBSkill.Buff_Effect_ID > 0)
      {
        FLEffectMgr.Instance.MakeEffect(bsSkill.DBSkill.Buff_Effect_ID, target.gameObject, target.gameObject, bsSkill);
      }
    }
    
  }


  /// <summary>
  /// Applies the PVP buff.
  /// </summary>
  /// <param name="target">Target.</param>
  /// <param name="bsSkill">Bs skill.</param>
  /// <param name="isMine">If set to <c>true</c> is mine.</param>
  public static void ApplyPvPBuff(ComBSUnit target, BSSkill bsSkill, bool isMine) { 

    // With isMine false, only the visual effect is made and no buff is added. With isMine true,
    // the buff is added when the skill has one, and the effect plays in both cases.
    if (isMine) {

      if (bsSkill.DBBuffInfo != null) {
        target.UnitBuff.AddBuff(target, target, bsSkill, bsSkill.DBBuffInfo);
      }

      if(bsSkill.DBSkill.Buff_Effect_ID > 0)
      {
        FLEffectMgr.Instance.MakeEffect(bsSkill.DBSkill.Buff_Effect_ID, target.gameObject, target.gameObject, bsSkill);
      }
    }
    else {

      if(bsSkill.DBSkill.Buff_Effect_ID > 0)
      {
        FLEffectMgr.Instance.MakeEffect(bsSkill.DBSkill.Buff_Effect_ID, target.gameObject, target.gameObject, bsSkill);
      }
    }
  }


  /// <summary>
  /// Applies the function.
  /// 일반적인 스킬 능력 기능 적용
  /// </summary>
  /// <returns>The function.</returns>
  /// <param name="src">Source.</param>
  /// <param name="dest">Destination.</param>
  /// <param name="bsSkill">Bs skill.</param>
  public static void ApplyFunction(ComBSObject src, ComBSObject dest, BSSkill bsSkill) 
  {
    // Forward application, with isRevert false.
    ApplyFunction(src, dest, bsSkill, false);
  }


  /// <summary>
  /// Applies the function.
  /// 일반적인 스킬 능력 기능 적용
  /// </summary>
  /// <returns>The function.</returns>
  /// <param name="src">Source.</param>
  /// <param name="dest">Destination.</param>
  /// <param name="bsSkill">Bs skill.</param>
  /// <param name="isRevert">If set to <c>true</c> is revert.</param>
  public static void ApplyFunction(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert) 
  {

    if (bsSkill == null) {
      return;
    }

    // isOwnMiss is true when the avoid roll succeeds. isMissText is later set to its inverse, so
    // isMissText true means the hit lands and handlers run. isCreateHudText limits the OwnMiss
    // text from the function loop to one per call.
    bool isOwnMiss = false;
    bool isMissText = false;
    bool isCreateHudText = false;
    bool isPvP = DefineNGCGamePlay.IS_PVP();

    // 몬스터이며 동작 상태가 클라이언트에게 선공권인 경우 플레이어가 저항한 경우
    if (!isPvP && dest.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.MONSTER && bsSkill.IsHaveEffectForChangeMotionState){ 
      // The roll uses the player's PASSIVE_1 skill link, which must not be null. Its DBSkillPoint
      // row is looked up by the key (3, link order, enchant level).
      BSSkillLink link = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink(DefineNGCGamePlay.SKILL_PASSIVE_TYPE.PASSIVE_1);
      DBSkillPoint point = NGCDataMgr.Instance.DBNSkillPointListB.Get(new DBSkillPoint(3, link.DBSkillLink.Order, link.EnchantLevel), new DBSkillPointComparer() );
      if (point != null) {
        // The rate adds the character's base confused-state avoid, the skill point's SkillUpRate
        // and the cash-buff avoid status, on a scale of 10000.
        int tempAvoidRate = NGCCharacterMgr.Instance.ChaInfo.DBCharacter.DefConfusedStateAvoid + point.SkillUpRate + NGCCharacterMgr.Instance.ChaInfo.UnitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.CASH_BUFF).GetValue(DefineNGCGamePlay.STATUS_TYPE.CASH_BUFF_AVOID_MEZ_PER);
        // Integer Random.Range excludes the upper bound, so draws run from 0 to 9999. A rate of
        // 1500 (for example 1000 base, 500 skill, 0 cash) avoids 15 percent of the time, and 10000
        // or more always avoids. With no point row, no roll is made and the hit lands.
        isOwnMiss = UnityEngine.Random.Range(0,10000) < tempAvoidRate;
      }
    }
    


    bool isUseBuff = true;

    // 등록된 효과들을 들 적용 시킨다.
    if (bsSkill.DBSkillFunctionInfoList != null && bsSkill.DBSkillFunctionInfoList != null) {
      // In PvP each function is filtered through NGCPvPSkillFunctionCheck, and its result is
      // ignored.
      foreach (BSDBSkillFunctionInfo info in bsSkill.DBSkillFunctionInfoList) {

        if(isPvP) {
          if (NGCPvPSkillFunctionCheck.IsContainFunction(info.Effect_ID)) {
            skillFuncList[info.Effect_ID](src, dest, bsSkill, isRevert, info.Is_Self, info.Efffect_Para1, info.Efffect_Para2, info.Efffect_Para3, info.Efffect_Para4, info.Efffect_Para5);
          }
        }
        else {

          // Outside PvP, a successful avoid shows one OwnMiss text on a unit target and runs none
          // of the handlers.
          isMissText = !isOwnMiss;
          //회피했고, BattleUI에 OwnMiss가 생성되지 않은 경우.
          if(!isCreateHudText && !isMissText) {
            ComBSUnit tempUnit = dest as ComBSUnit;
            if(tempUnit != null) {
              NGCUIInGamePanelPlay.CreateHudTextOwnMiss(tempUnit);
              isCreateHudText = true;
            }
          }
          
          if(isMissText) {
            // A handler returning false stops the remaining functions and also blocks the skill's
            // buff below.
            bool result = skillFuncList[info.Effect_ID](src, dest, bsSkill, isRevert, info.Is_Self, info.Efffect_Para1, info.Efffect_Para2, info.Efffect_Para3, info.Efffect_Para4, info.Efffect_Para5);
            if(result == false) {
              isUseBuff = false;
              break;
            }
          }//END if
        }
      }
    }
    
    // In PvP this method applies only functions, never the buff or its visual effect.
    if (isPvP) {
      return;
    }



    // 등록된 자신에게 적용 시키는 버프를 적용 시킨다 
    if (isUseBuff && bsSkill.DBSkillInfo != null && bsSkill.DBBuffInfo != null) {
      
      // The same avoid result governs the buff: an avoided hit shows OwnMiss on the destination
      // again and adds no buff.
      isMissText = !isOwnMiss;
    
      // Buff_Apply_Is_Self puts the buff on the source unit, otherwise on the destination. Either
      // way, AddBuff receives the source as attacker and the destination as the second unit.
      ComBSUnit useUnit = null;

      ComBSUnit unit1 = src as ComBSUnit;
      ComBSUnit unit2 = dest as ComBSUnit;

      //Use으로 적용 시킨다 
      if (bsSkill.DBSkill.Buff_Apply_Is_Self) {

        useUnit = unit1;

      } else { //dest로 적용 시킨 다 
        useUnit = unit2;           
      }

      // Both ends must be units, or none of the miss text, the buff or the visual effect happens.
      if (unit1 != null && unit2 != null) {

        //회피한 경우 BattleUI에 OwnMiss를 생성한다.
        if(isMissText == false && unit2 != null) {
          NGCUIInGamePanelPlay.CreateHudTextOwnMiss(unit2);
        }

        // 버프를 적용 시킨다  
        if (isMissText) {

          // The args hook runs only for REPEAT buffs; other buffs reach AddBuff with null args.
          BSBuffAttackerArgs attkrArgs = null;
          // 버프를 적용 시킨다  
          if (bsSkill.DBBuffInfo.Apply_Type == DefineGamePlay.SKILL_BUFF_APPLY_TYPE.REPEAT) {

            DefineGamePlay.SKILL_BUFF_FUNCTION_FOR_REPEAT_TYPE repeType = (DefineGamePlay.SKILL_BUFF_FUNCTION_FOR_REPEAT_TYPE)bsSkill.DBBuffInfo.Effect_ID;
            SetArgs(repeType , unit1, unit2, bsSkill, bsSkill.DBBuffInfo, ref attkrArgs);
          }

          useUnit.UnitBuff.AddBuff(unit1, unit2, bsSkill, bsSkill.DBBuffInfo, attkrArgs);
        }

        // The visual effect plays even when the hit was avoided. It plays on the buff holder and
        // is tied to that unit's current skill.
        if(bsSkill.DBSkill.Buff_Effect_ID > 0)
        {
          FLEffectMgr.Instance.MakeEffect(bsSkill.DBSkill.Buff_Effect_ID, useUnit.gameObject, useUnit.gameObject, useUnit.UnitSkill.CurSkill);
        }
      }
    }
  }

  
  /// <summary>
  /// Applies the buff for repeat.
  /// </summary>
  /// <param name="unit">Unit.</param>
  /// <param name="buff">Buff.</param>
  public static void ApplyBuffForRepeat(ComBSObject unit, BSBuff buff) {

    // The buff's Effect_ID indexes the one-slot repeat table directly, with no null check, and the
    // buff row's five parameters are passed through.
    buffForRepeatFuncList[ buff.DBBuffInfo.Effect_ID](unit, buff, buff.DBBuffInfo.Efffect_Para1, buff.DBBuffInfo.Efffect_Para2, buff.DBBuffInfo.Efffect_Para3, buff.DBBuffInfo.Efffect_Para4, buff.DBBuffInfo.Efffect_Para5);
  }


  /// <summary>
  /// Applies the buff for once.
  /// </summary>
  /// <param name="unit">Unit.</param>
  /// <param name="buff">Buff.</param>
  /// <param name="isRevert">If set to <c>true</c> is revert.</param>
  public static void ApplyBuffForOnce(ComBSUnit unit, BSBuff buff, bool isRevert) {

    // Effect_ID indexes the nine-slot once table directly with no null check, so the buff must use
    // a registered ONCE type. isRevert is handed to the handler unchanged.
    buffForOnceFuncList[ buff.DBBuffInfo.Effect_ID](unit, buff, isRevert, buff.DBBuffInfo.Efffect_Para1, buff.DBBuffInfo.Efffect_Para2, buff.DBBuffInfo.Efffect_Para3, buff.DBBuffInfo.Efffect_Para4, buff.DBBuffInfo.Efffect_Para5);
  }
  
  /// <summary>
  /// Applies the projectile.
  /// </summary>
  /// <param name="ownerProj">Owner proj.</param>
  /// <param name="targetObj">Target object.</param>
  /// <param name="bsSkill">Bs skill.</param>
  public static void ApplyProjectile(ComBSObject ownerProj, ComBSObject targetObj, BSSkill bsSkill) {
    
    // Returns without firing if the owner, the skill row or the projectile table is missing, or if
    // Projectile_ID has no entry.
    if (ownerProj != null && bsSkill.DBSkill != null && NGCDataMgr.Instance.DBProjectileDic != null) {

      NGCDBProjectile projData = NGCDataMgr.Instance.DBProjectileDic.Get(bsSkill.DBSkill.Projectile_ID);
      
      if(projData == null) {
        return;
      }
      
      // The name of the projectile data's game object serves as the pool key for Spawn and is
      // stored on the projectile as srcName.
      string sprite = projData.m_testGameObject.name;
      
      Transform createObject = BSProjectilePoolMgr.Instance.Spawn(sprite);
      
      // A null spawn result means nothing fires.
      if(createObject != null){
        
        ComBSProjectile bsProj = createObject.GetComponent("ComBSProjectile") as ComBSProjectile;  
        
        // The fields are set before Shooting, so the projectile starts from the owner's fire start
        // transform and heads for the target's transform. targetObj must not be null.
        bsProj.Owner = ownerProj;
        bsProj.srcName = sprite;
        bsProj.projectileData = projData;
        bsProj.startTransform = ownerProj.fireInfo.fireStartGO.transform;
        bsProj.targetTransform = targetObj.transform;

        bsProj.Shooting();
      }
    }
  }

  /// <summary>
  /// Buff의 Args 변경 한다 
  /// Skill 필요 
  /// </summary>
  public delegate void DelegateArgsBuffForOnceFunc(ComBSObject src, ComBSObject dest , BSSkill bsSkill, BSDBBuffInfo info, ref BSBuffAttackerArgs attkerArgs); 

  /// <summary>
  /// Buff의 Args 변경 한다 
  /// Skill 필요 
  /// </summary>
  public delegate void DelegateArgsBuffForRepeatFunc(ComBSObject src, ComBSObject dest , BSSkill bsSkill, BSDBBuffInfo info, ref BSBuffAttackerArgs attkerArgs); 
  
  /// <summary>
  /// Buff Once Function 
  /// </summary>
  public delegate void DelegateBuffForOnceFunc(ComBSObject src , BSBuff buff, bool isRevert , float para1, float para2, float para3, float para4, float para5 ); 
  
  /// <summary>
  /// Buff Repeat Function
  /// </summary>
  public delegate void DelegateBuffForRepeatFunc(ComBSObject src , BSBuff buff, float para1, float para2, float para3, float para4, float para5 );

  /// <summary>
  /// 패시브 스킬 적용 시킨다 
  /// </summary>
  public delegate void DelegateSkillForPassiveFunc(ComBSObject src , BSSkill bsSkill, float para1, float para2, float para3, float para4, float para5);

  /// <summary>
  /// 능력 적용 Function 
  /// 이팩트들 
  /// </summary>
  public delegate bool DelegateSkillFunc(ComBSObject src, ComBSObject dest, BSSkill bsSkill, bool isRevert, bool isSelf,  float para1, float para2, float para3, float para4, float para5); 
  

}
