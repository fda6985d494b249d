/*
 * Monster guard action. The monster runs with its NavMeshAgent between guard positions that MonAI
 * computes from the player on one randomly chosen side. A new spot is requested on a refresh
 * interval or on arrival. The guard phase lasts a random time between the AI data's SIDE_MV_MIN
 * and SIDE_MV_MAX. After that, the distance to the enemy chooses attack, back move, chase or
 * stand. Touching a collider object, a monster or the player ends guarding with
 * payPunishmentStand, and MonAI.DoGuard runs on exit.
 */
using UnityEngine;
using FENBEZO;

public class BSFSMActionMonGuard : MyFSMAction
{
    private enum STATE_TYPE
    {
        WAIT, // 가드 위치 찾기전
        MOVE,
    }
    
    // Variables
    private ComBSMonster            oneself = null;
    private STATE_TYPE              stateType = STATE_TYPE.WAIT;

    private float                   waitTime;
    private float                   sdMoveTime;
    /// <summary>
    /// Time.time at which the guard phase ends; until then OnUpdate only moves between guard
    /// positions.
    /// </summary>
    private float                   protectGuardTime;
    /// <summary>
    /// Time.time at which a new guard position is requested even if the current one was not
    /// reached.
    /// </summary>
    private float                   guradMoveCooltime;

    private Vector3                 targetPos;
    /// <summary>
    /// Chosen once per entry, so every position in one guard phase comes from the same side.
    /// </summary>
    private bool                    isLeftMove;

    /// <summary>
    /// Set by OnTriggerEnter and handled at the top of the next OnUpdate.
    /// </summary>
    private bool                    isCollide;

    // Constructor
    public BSFSMActionMonGuard()
        : base()
    {
        name = "BSFSMActionMonGuard";
    }

    // Method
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
        // The agent is enabled, resumed and cleared of its old path before the first destination
        // is set, because hit actions stop it.
        oneself.NaviAgent.enabled = true;
        oneself.NaviAgent.Resume();
        oneself.NaviAgent.ResetPath();

        // play
        oneself.BSAnimation.PlayClip((int)NGMotionID.MON_RUN1);

        float min = oneself.MonAI.AIData.GetValueF(NGCMonAIData.VAR_TYPE.SIDE_MV_MIN);
        float max = oneself.MonAI.AIData.GetValueF(NGCMonAIData.VAR_TYPE.SIDE_MV_MAX);
        // Example: a min of 2 and a max of 5, entered at Time.time 10, end the phase between 12
        // and 15. The float Random.Range includes both ends.
        protectGuardTime = Time.time + Random.Range( min, max );

        guradMoveCooltime = Time.time + NGCDataMgr.Instance.DataVar.monster.ai.refreshTimeFindPositionInGuard;

        // 경비 할 포지션 찾기
        isLeftMove = (Random.Range(0, 2) == 0) ? true : false;

        isCollide = false;

        // Random.Range(0, 2) on ints returns 0 or 1, so each side is equally likely. The first
        // destination is set on entry, so movement starts at once.
        oneself.NaviAgent.destination = oneself.MonAI.GetGuardPosFromPlayer(isLeftMove);
    }

    protected override void OnExitToState()
    {
        oneself.MonAI.DoGuard();
    }

    protected override MY_FSM_ACTION_RESULT OnUpdate()
    {
        // A collision ends guarding before any timer is checked.
        if ( isCollide ) {
            state.Fsm.ChangeState((int)BSMonsterFsm.STATE_TYPE.payPunishmentStand);
            
            return MY_FSM_ACTION_RESULT.FINISH;
        }

        // 거리 유지 및 도발 시간 체크
        oneself.MonAI.UpdateKeepDistanceCoolTime();

        // The refresh timer comes first: when it expires, a new spot is requested and the timer
        // restarts. Otherwise a new spot is requested once remainingDistance is 0.1 or less.
        if ( protectGuardTime >= Time.time ) {  // 보호 시간
            // 경비 중 또는 경비 갈곳 찾기
            if ( guradMoveCooltime <= Time.time ) {
                guradMoveCooltime = Time.time + NGCDataMgr.Instance.DataVar.monster.ai.refreshTimeFindPositionInGuard;

                oneself.NaviAgent.destination = oneself.MonAI.GetGuardPosFromPlayer(isLeftMove);
            }
            // 갈곳에 도착하면 또 다른 갈곳 찾기
            else if ( oneself.NaviAgent.remainingDistance <= 0.1f ) {
                oneself.NaviAgent.destination = oneself.MonAI.GetGuardPosFromPlayer(isLeftMove);
            }
        }
        else {
            // The order matters. A usable attack skill wins first. A near distance may lead to a
            // back move, and a far distance to a chase. A distance between the two stands. A
            // refused back move or chase keeps this state and checks again next frame.
            float distance = Vector3.Distance(oneself.transform.position, oneself.MonAI.Enemy.transform.position);
            NGCMonsterSkillData attackSkillData = oneself.MonAI.GetAttackSkill(distance);
            if ( attackSkillData != null ) {
                state.Fsm.ChangeState(
                    (int)BSMonsterFsm.STATE_TYPE.Attack,
                    attackSkillData);

                return MY_FSM_ACTION_RESULT.FINISH;
            }

            if ( oneself.MonAI.IsNearKeepDistance(distance) ) {
                if ( oneself.MonAI.IsCanDoBackMove() ) {

                    state.Fsm.ChangeState((int)BSMonsterFsm.STATE_TYPE.payPunishmentMove);
                    return MY_FSM_ACTION_RESULT.FINISH;
                }
            }
            else if ( oneself.MonAI.IsFarKeepDistance(distance) ) {
                if ( oneself.MonAI.IsCanDoChase() ) {

                    state.Fsm.ChangeState(
                        (int)BSMonsterFsm.STATE_TYPE.MoveToCharacter);
                    return MY_FSM_ACTION_RESULT.FINISH;
                }
            }
            else {

                state.Fsm.ChangeState((int)BSMonsterFsm.STATE_TYPE.payPunishmentStand);

                return MY_FSM_ACTION_RESULT.FINISH;
            }
        }

        return MY_FSM_ACTION_RESULT.RUNNING;
    }

    /// <summary>
    /// Only sets a flag; the state change waits for OnUpdate.
    /// </summary>
    protected override void OnTriggerEnter(Collider other)
    {
        // 벽에 충돌
        if ( other.gameObject.layer == (int)DefineGamePlay.LAYER_TYPE.LAYER_COLLIDER_OBJECT ||
             other.gameObject.layer == (int)DefineGamePlay.LAYER_TYPE.LAYER_MONSTER ||             
             other.gameObject.layer == (int)DefineGamePlay.LAYER_TYPE.LAYER_PLAYER ) {
            isCollide = true;
        }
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
}// end of the BSFSMActionMonGuard class
