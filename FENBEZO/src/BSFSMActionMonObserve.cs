/*
 * Runs a monster's observe state: on entry it stops navigation and, if alive, starts the idle
 * clip. Each update sends a dead monster to Dead and waits during a cutscene. With an enemy, it
 * measures the distance and tries an attack skill for that distance, then guard, back move or
 * chase by keep-distance band, each gated by the AI and blocked while a fast turn clip plays.
 * Without an enemy it updates sensing and turns toward the character, except the Mon_ice_G_01
 * type, which turns through DragonRotateToCharater using start and stop angles.
 */
using UnityEngine;
using SolriRel;
using FENBEZO;
//--------------------------------------------------------------------------
public class BSFSMActionMonObserve : MyFSMAction
{
    // Variables
    private ComBSMonster oneself                = null;
    /// <summary>
    /// Set once the angle to the player reaches dragonRotateStartAngle and cleared once it falls to
    /// dragonRotateStopAngle; it persists across updates and is not reset on entry.
    /// </summary>
    private bool isRotateToCharater = false;

    public BSFSMActionMonObserve()
        : base()
    {
        name = "BSFSMActionMonObserve";
    }

    protected override bool OnInitialize()
    {
        oneself = agent.GetComponent<ComBSMonster>();

        if ( oneself == null ) {
            return false;
        }
        
        return true;
    }

    protected override void OnEnterToState(
        System.Object   args)
    {
        // 이동 멈춤
        BSUtilGamePlay.StopNavMeshAgent(oneself.NaviAgent, true, false);

        if ( !oneself.CheckDead() ) {
            // play
            if ( args != null ) {
                oneself.BSAnimation.PlayClip((int)NGMotionID.MON_IDLE1);
            }
            else  {
                oneself.BSAnimation.CrossFadeClip((int)NGMotionID.MON_IDLE1);
            }
        }
    }

    protected override void
        OnExitToState()
    {
    }

    protected override MY_FSM_ACTION_RESULT
        OnUpdate()
    {
        // The death check comes before the cutscene check, so a monster that dies during a
        // cutscene still leaves for Dead.
        if ( oneself.CheckDead() ) {
            state.Fsm.ChangeState((int)BSMonsterFsm.STATE_TYPE.Dead);
            return MY_FSM_ACTION_RESULT.FINISH;
        }

        // 컷씬 실행시 머무름
        if ( FLComCutSceneGenMgr.root != null &&
             FLComCutSceneGenMgr.root.CurState == FLComCutSceneGenMgr.STATE.PLAY ) {
            return MY_FSM_ACTION_RESULT.RUNNING;
        }

        // 거리 유지 및 도발 시간 체크
        oneself.MonAI.UpdateKeepDistanceCoolTime();

        if ( oneself.MonAI.Enemy != null ) {
            bool isBlockCondition = false;
            // While a fast turn clip is current, no attack, guard, back move or chase may start,
            // so an ongoing turn is never cut short by another state.
            if ( oneself.BSAnimation.CurAniClip.idx == (int)NGMotionID.MON_Turn_R_Fast ||
                 oneself.BSAnimation.CurAniClip.idx == (int)NGMotionID.MON_Turn_L_Fast ) {
                isBlockCondition = true;
            }

            float distance = Vector3.Distance(oneself.transform.position, oneself.MonAI.Enemy.transform.position);

            {   // 거리에 공격 스킬
                NGCMonsterSkillData attackSkillData = oneself.MonAI.GetAttackSkill(distance);
                if ( attackSkillData != null && isBlockCondition == false ) {
                    state.Fsm.ChangeState((int)BSMonsterFsm.STATE_TYPE.Attack, attackSkillData);
                    return MY_FSM_ACTION_RESULT.FINISH;
                }
            }

            // The bands are tried in order (in, near, far) and only one can match; if the AI
            // refuses that band's action, no other band is tried and the monster keeps observing.
            if ( oneself.MonAI.IsInKeepDistance(distance) ) {
                if ( oneself.MonAI.IsCanDoGuard() && isBlockCondition == false ) {
                    state.Fsm.ChangeState((int)BSMonsterFsm.STATE_TYPE.payPunishmentGuard);
                    return MY_FSM_ACTION_RESULT.FINISH;
                }
            }
            else if ( oneself.MonAI.IsNearKeepDistance(distance) ) {
                if ( oneself.MonAI.IsCanDoBackMove() && isBlockCondition == false) {
                    state.Fsm.ChangeState((int)BSMonsterFsm.STATE_TYPE.payPunishmentMove);
                    return MY_FSM_ACTION_RESULT.FINISH;
                }
            }
            else if ( oneself.MonAI.IsFarKeepDistance(distance) )  {
                if ( oneself.MonAI.IsCanDoChase() && isBlockCondition == false) {
                    state.Fsm.ChangeState((int)BSMonsterFsm.STATE_TYPE.MoveToCharacter);
                    return MY_FSM_ACTION_RESULT.FINISH;
                }
            }            
        }
        else {
            // 웨이브 종료 몬스터수 체크 또는 주변탐색
            oneself.MonAI.UpdateSensorInObserve();


            // 몬스터 종류가 드래곤이면 회전 분기 없이 회전한다.
            if(oneself.monTypeID != DefineGamePlay.MONSTER_TYPE.Mon_ice_G_01)
            {
                // Mon_ice_G_01 is skipped here because it turns only through
                // DragonRotateToCharater.
                oneself.MonAI.UpdateRotateToCharater(NGCDataMgr.Instance.DataVar.monster.ai.rotateDampingInGuardState);
            }            
        }

        // Reached on every update that did not change state, with or without an enemy; for every
        // type except Mon_ice_G_01 it returns at once.
        DragonRotateToCharater();
        
        return MY_FSM_ACTION_RESULT.RUNNING;
    }

    protected override MY_FSM_ACTION_RESULT
        OnLateUpdate()
    {
        return MY_FSM_ACTION_RESULT.RUNNING;
    }

    protected override MY_FSM_ACTION_RESULT
        OnFixedUpdate()
    {
        return MY_FSM_ACTION_RESULT.RUNNING;
    }

    private void DragonRotateToCharater()
    {
        if(oneself.monTypeID != DefineGamePlay.MONSTER_TYPE.Mon_ice_G_01)
        {
            return;
        }

        // The target is the main player's character, not MonAI.Enemy, so this turn runs even when
        // no enemy is set.
        Vector3 dir = ComBSMainPlayer.root.BSCharacter.transform.position -
                                        oneself.transform.position;

        float angle = MyMath.GetAngleYFromDirectionToDirection(oneself.transform.forward, dir);

        // The two thresholds give hysteresis: with a start angle of 60 and a stop angle of 10,
        // turning begins at 60 degrees and continues down to 10, and an offset of 30 starts
        // nothing but continues a turn already under way.
        if(isRotateToCharater == false)
        {
            if(Mathf.Abs(angle) >= NGCDataMgr.Instance.DataVar.monster.ai.dragonRotateStartAngle)
            {
                isRotateToCharater = true;
            }
        }
        else
        {           
            if(Mathf.Abs(angle) <= NGCDataMgr.Instance.DataVar.monster.ai.dragonRotateStopAngle)
            {
                // Once aligned, it blends back to idle and returns before the damping step, so no
                // further rotation is applied this update.
                oneself.BSAnimation.CrossFadeClip((int)NGMotionID.MON_IDLE1);
                isRotateToCharater = false;
                return;
            }
            else
            {
                // A non-negative signed angle picks the right turn clip, and a negative one picks
                // the left.
                if ( angle >= 0f ) {
                    oneself.BSAnimation.CrossFadeClip((int)NGMotionID.MON_Turn_R_Fast);
                }
                else {
                    oneself.BSAnimation.CrossFadeClip((int)NGMotionID.MON_Turn_L_Fast);
                }
            }

            // Rotation with the dragon damping value is applied only while a fast turn clip is
            // current; these same clips block attacks and moves in OnUpdate.
            if ( oneself.BSAnimation.CurAniClip.idx == (int)NGMotionID.MON_Turn_R_Fast ||
                 oneself.BSAnimation.CurAniClip.idx == (int)NGMotionID.MON_Turn_L_Fast ) {
                oneself.MonAI.UpdateRotateToCharater(NGCDataMgr.Instance.DataVar.monster.ai.dragonRotateDampingInGuardState);
            }
        }
    }
}// end of the BSFSMActionMonObserve class
