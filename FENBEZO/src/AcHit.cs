/*
 * Three monster FSM actions handle being hit: a short flinch, a standing flinch and a launch into
 * the air. Each one takes the ComBSMonster from its agent in OnInitialize and returns false if the
 * component is missing. The other callbacks use that cached reference without a null check. Entry
 * sets up animation and movement. OnUpdate then polls until the clip has fully played, or for the
 * launch until landing or a timeout, picks the next state itself and returns FINISH. OnLateUpdate
 * and OnFixedUpdate only report RUNNING.
 */
using UnityEngine;
using SolriRel;
using FENBEZO;
//--------------------------------------------------------------------------
public class BSFSMActionMonHit : MyFSMAction
{
    // Variables
    private ComBSMonster oneself = null;
    
    public BSFSMActionMonHit()
        : base()
    {
        name = "BSFSMActionMonHit";
    }

    protected override bool OnInitialize()
    {
        // Cached once, and every later callback dereferences it unchecked, so those callbacks rely
        // on this lookup having succeeded.
        oneself = agent.GetComponent<ComBSMonster>();

        if ( oneself == null ) {
            return false;
        }
        
        return true;
    }

    protected override void OnEnterToState(
        System.Object   args)
    {
        // Clears the attack parts list, then halts the NavMeshAgent and drops its path, so the
        // monster holds its place while the damage clip plays.
        oneself.AttackPartList.AttackClear();
        // 이동 멈춤
        BSUtilGamePlay.StopNavMeshAgent(oneself.NaviAgent, true, false);
        BSUtilGamePlay.ResetPathNavMeshAgent(oneself.NaviAgent);

        // 진행중인 애니 클립 멈춤
        oneself.BSAnimation.StopClip();
        // The running clip is stopped before MON_DAMAGE1 is played, so the IsFullNormalize check
        // in OnUpdate is made on this clip.
        oneself.BSAnimation.PlayClip((int)NGMotionID.MON_DAMAGE1);
        //강제 스턴제거기에 빈 인스턴트도 해지하도록 변경.
        oneself.EndStun();
    }

    protected override void
        OnExitToState()
    {
    }

    protected override MY_FSM_ACTION_RESULT
        OnUpdate()
    {        
        // After the damage clip, a monster that was in Idle or Observe before the hit returns to
        // that same state. From any other previous state the AI chooses chase or observe. Example:
        // a monster hit during Attack has PreState Attack, so ChangeChaseStateOrObserve runs.
        if ( oneself.BSAnimation.IsFullNormalize() ) {
            if ( state.Fsm.PreState.TypeID == (int)BSMonsterFsm.STATE_TYPE.Idle ||
                 state.Fsm.PreState.TypeID == (int)BSMonsterFsm.STATE_TYPE.Observe) {

                // Re-enters the earlier state by its own TypeID instead of asking the AI.
                state.Fsm.ChangeState(state.Fsm.PreState.TypeID);

                return MY_FSM_ACTION_RESULT.FINISH;
            }
            else {                
                oneself.MonAI.ChangeChaseStateOrObserve();

                return MY_FSM_ACTION_RESULT.FINISH;
            }
        }// end if normalize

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
}// end of the BSFSMActionMonHit class

//--------------------------------------------------------------------------
public class BSFSMActionMonHitStand : MyFSMAction
{
    // Variables
    private ComBSMonster oneself = null;
    
    public BSFSMActionMonHitStand()
        : base()
    {
        name = "BSFSMActionMonHitStand";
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
        // A dead monster gets no standing-damage clip, but OnUpdate still polls IsFullNormalize on
        // whatever clip is current. Unlike BSFSMActionMonHit, attacks and navigation are left as
        // they are here.
        if ( !oneself.CheckDead() ) {
            // Normalized time is set to 0 before the cross-fade, so the IsFullNormalize check in
            // OnUpdate is taken against this clip from its beginning.
            oneself.BSAnimation.SetNormalize((int)NGMotionID.MON_DAMAGE_STAND1, 0f);
            oneself.BSAnimation.CrossFadeClip((int)NGMotionID.MON_DAMAGE_STAND1);
        }
    }

    protected override void
        OnExitToState()
    {
    }

    protected override MY_FSM_ACTION_RESULT
        OnUpdate()
    {
        // There is no return to the previous state here; the AI always chooses the next state once
        // the clip ends.
        if ( oneself.BSAnimation.IsFullNormalize() ) {
            oneself.MonAI.ChangeChaseStateOrObserve();
            return MY_FSM_ACTION_RESULT.FINISH;
        }// end if normalize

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
}// end of the BSFSMActionMonHitStand class

//--------------------------------------------------------------------------
public class BSFSMActionMonHitUp : MyFSMAction
{
    // Variables
    private ComBSMonster oneself = null;    
    /// <summary>
    /// Cast in OnEnterToState. aniCurveID selects the launch curve, and dir gives the horizontal
    /// direction that the curve's speed is scaled by.
    /// </summary>
    private BSStateHitUpArgs args = null;
    
    /// <summary>
    /// Built on each entry from the curve data. Each Update call advances it by deltaTime and fills
    /// a horizontal speed factor and a vertical force.
    /// </summary>
    private FLAniCurveProcess aniCurveProcess = null;

    // 벽충돌
    private bool isColliderWall = false;

    /// <summary>
    /// Deadline in Time.time seconds, after which OnUpdate forces the fall state. Example: entering
    /// at 10.0 gives 14.0.
    /// </summary>
    private float forceUpTime;

    public BSFSMActionMonHitUp()
        : base()
    {
        name = "BSFSMActionMonHitUp";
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
        // Wall contact applies only to this launch, so it is cleared on every entry.
        isColliderWall = false;

        oneself.AttackPartList.AttackClear();

        // The agent is stopped before the airborne movement; OnExitToState enables it again.
        BSUtilGamePlay.StopNavMeshAgent(oneself.NaviAgent, true, true);

        // 중력무시
        oneself.StartMoveUp(true);

        // Normalized time is reset and the clip is cross-faded to the down clip, as in the
        // standing flinch.
        oneself.BSAnimation.SetNormalize((int)NGMotionID.MON_DOWN1, 0f);
        oneself.BSAnimation.CrossFadeClip((int)NGMotionID.MON_DOWN1);

        // 다른 몬스터와 충돌되지 않게 레이어 변경
        oneself.gameObject.layer = (int)DefineGamePlay.LAYER_TYPE.LAYER_DOWN_COLLIDER;
        
        // The direct cast requires a BSStateHitUpArgs; any other type throws InvalidCastException
        // here.
        this.args = (BSStateHitUpArgs)args;

        // curve
        FLAniCurveData aniData = FLAniCurveMgr.Instance.Find(this.args.aniCurveID);

        // A new process object is made on every entry rather than reused.
        aniCurveProcess = new FLAniCurveProcess(aniData, true);

        forceUpTime = Time.time + 4f;

        //강제 스턴제거기에 빈 인스턴트도 해지하도록 변경.
        oneself.EndStun();
    }

    /// <summary>
    /// Undoes the layer, gravity and NavMeshAgent changes from entry, whichever state comes next.
    /// </summary>
    protected override void
        OnExitToState()
    {
        // 충돌 레이어 원래대로
        oneself.gameObject.layer = (int)DefineGamePlay.LAYER_TYPE.LAYER_MONSTER;

        // 중력무시 해제
        oneself.StartMoveUp(false);

        // NavMeshAgent 활성화
        oneself.NaviAgent.enabled = true;
    }

    protected override MY_FSM_ACTION_RESULT
        OnUpdate()
    {
        // The timeout is checked first, so the fall state is forced even if no landing was ever
        // detected.
        if ( forceUpTime < Time.time ) {
            state.Fsm.ChangeState((int)BSMonsterFsm.STATE_TYPE.payPunishmentFall);
            return MY_FSM_ACTION_RESULT.FINISH;
        }

        float speedPer = 0f;
        float fullXForce = 0f;

        // When Update returns true, its outputs drive this frame's move. When it returns false,
        // only GetGravityValue is applied vertically.
        bool result = aniCurveProcess.Update( Time.deltaTime, ref speedPer, ref fullXForce );

        // After a wall hit, the horizontal motion is dropped and only the vertical part is
        // applied, so the monster is not pushed further into the wall.
        if ( isColliderWall ) {
            if ( result )
            {
                oneself.MoveAny(0f, fullXForce, 0f, 0, Space.World, false);

                // Stand probes for ground only while fullXForce is negative.
                Stand(fullXForce < 0f);
            } else {
                oneself.MoveAny(0f, oneself.GetGravityValue(), 0f, 0, Space.World, false);

                Stand(true);
            }            
        }
        else {
            // Example: dir (1,0,0), speedPer 2 and fullXForce 3 pass (2, 3, 0) to MoveAny. Later,
            // once fullXForce is -1, Stand starts checking for the NavMesh.
            if ( result ) {
                oneself.MoveAny(
                    args.dir.x * speedPer,
                    fullXForce,
                    args.dir.z * speedPer,
                    0f, Space.World, false);

                Stand(fullXForce < 0f);
            }
            else {
                oneself.MoveAny(0f, oneself.GetGravityValue(), 0f, 0f, Space.World, false);
                Stand(true);
            }
        }
        
        // Stays RUNNING; the state is left only through Stand, the timeout or OnTriggerEnter.
        return MY_FSM_ACTION_RESULT.RUNNING;
    }

    // 벽 충돌시 캐릭터는 위치(넉다운시 데스티네이션 벡터)는 설정 X
    protected override void OnTriggerEnter(
        Collider    other)
    {
        // Collider objects and walls switch OnUpdate to vertical-only movement for the rest of the
        // launch. A landing collider ends the launch at once with the fall state.
        if ( other.gameObject.layer == (int)DefineGamePlay.LAYER_TYPE.LAYER_COLLIDER_OBJECT ||
             other.gameObject.layer == (int)DefineGamePlay.LAYER_TYPE.LAYER_WALL) {
            isColliderWall = true;
            oneself.RevetPrePositionXZ();	// Monster.OnTriggerEnter() 직전에 벽과 충돌하면 position.x, position.z 에 direction.x*speed, direction.z*speed을 대입하기 때문에 이전 position.x, position.z로 돌린다.            
        }
        else if ( other.gameObject.layer == (int)DefineGamePlay.LAYER_TYPE.LAYER_LANDING_COLLIDER ) {
            state.Fsm.ChangeState(
                (int)BSMonsterFsm.STATE_TYPE.payPunishmentFall);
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

    // Methods
    private void Stand(bool isFall)
    {
        if ( isFall ) {
            // The monster counts as landed when NavMesh.SamplePosition finds a point within 0.1 of
            // it with area mask int.MaxValue. Only then is the fall state entered; otherwise it
            // keeps moving.
            NavMeshHit navMeshHit;
            if ( NavMesh.SamplePosition(
                oneself.transform.position,
                out navMeshHit,
                0.1f,
                int.MaxValue) ) {
                state.Fsm.ChangeState((int)BSMonsterFsm.STATE_TYPE.payPunishmentFall);
            }
        }
    }
}// end of the BSFSMActionMonHitUp class
