/*
 * Runs a monster's idle state inside the FSM. Initialization caches the agent's ComBSMonster, and
 * every later callback relies on it. On entry a living monster stops and clears its navigation
 * path, starts the idle clip, ends its stun and clears its attack parts. Each update stays put
 * while a cutscene plays. Otherwise it first asks the monster AI for an attack skill and then for
 * a keep-distance result, switching to the Attack, MoveToCharacter, payPunishmentMove or
 * payPunishmentGuard state and returning FINISH after any switch.
 */
using UnityEngine;
using FENBEZO;
//--------------------------------------------------------------------------
public class BSFSMActionMonIdle : MyFSMAction
{
    // Variables
    private ComBSMonster oneself = null;
    
    public BSFSMActionMonIdle()
        : base()
    {
        name = "BSFSMActionMonIdle";
    }

    protected override bool OnInitialize()
    {
        // This is the only null check on oneself; returning false when the component is missing is
        // what keeps the other callbacks from running with it unset.
        oneself = agent.GetComponent<ComBSMonster>();

        if ( oneself == null ) {
            return false;
        }
        
        return true;
    }

    protected override void OnEnterToState(
        System.Object   args)
    {
        if ( !oneself.CheckDead() ) {
            // 이동 멈춤
            BSUtilGamePlay.StopNavMeshAgent(oneself.NaviAgent, true, false);
            BSUtilGamePlay.ResetPathNavMeshAgent(oneself.NaviAgent);

            // play
            
            if ( args != null ) {
                // Any non-null argument starts the idle clip at once, while entering with null
                // blends into it with a crossfade.
                oneself.BSAnimation.PlayClip((int)NGMotionID.MON_IDLE1);
            }
            else  {
                oneself.BSAnimation.CrossFadeClip((int)NGMotionID.MON_IDLE1);
            }

            //강제 스턴제거기에 빈 인스턴트도 해지하도록 변경.
            oneself.EndStun();
            // Like the stun reset, this runs only for a living monster, so a dead monster entering
            // idle keeps its attack parts as they were.
            oneself.AttackPartList.AttackClear();
        }
    }

    protected override void
        OnExitToState()
    {
    }

    protected override MY_FSM_ACTION_RESULT
        OnUpdate()
    {
        // 컷씬 실행시 머무름
        if ( FLComCutSceneGenMgr.root != null &&
             FLComCutSceneGenMgr.root.CurState == FLComCutSceneGenMgr.STATE.PLAY ) {
            return MY_FSM_ACTION_RESULT.RUNNING;
        }

        // 공격/패턴 확인
        NGCMonsterSkillData skillData = oneself.MonAI.UpdateAttack();
        // The attack query runs before the distance query, so an available skill wins even when
        // the distance would also call for a move or guard.
        if ( skillData != null ) {
            state.Fsm.ChangeState((int)BSMonsterFsm.STATE_TYPE.Attack, skillData);
            return MY_FSM_ACTION_RESULT.FINISH;
        }

        NGCMonAI.KEEP_DISTANCE_TYPE distanceType = oneself.MonAI.UpdateKeepDistanceInMove();

        // A result other than these three leaves the state RUNNING, and both queries repeat on the
        // next update.
        if ( distanceType == NGCMonAI.KEEP_DISTANCE_TYPE.OUT_FAR ) {
            state.Fsm.ChangeState((int)BSMonsterFsm.STATE_TYPE.MoveToCharacter);
            return MY_FSM_ACTION_RESULT.FINISH;
        }
        else if ( distanceType == NGCMonAI.KEEP_DISTANCE_TYPE.OUT_NEAR ) {
            state.Fsm.ChangeState((int)BSMonsterFsm.STATE_TYPE.payPunishmentMove);
            return MY_FSM_ACTION_RESULT.FINISH;
        }
        else if ( distanceType == NGCMonAI.KEEP_DISTANCE_TYPE.IN ) {
            state.Fsm.ChangeState((int)BSMonsterFsm.STATE_TYPE.payPunishmentGuard);
            return MY_FSM_ACTION_RESULT.FINISH;
        }            
        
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
}// end of the BSFSMActionMonIdle class
