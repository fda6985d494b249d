/*
 * Two monster FSM actions cover a knockdown and getting back up. Knockdown plays the down-idle
 * clip and turns the monster to face back along the knock direction. When curve data exists, it
 * slides the monster along that direction under gravity until the curve ends, then waits for the
 * clip and enters payPunishmentAfter. A hit on a collider object, or a curve ID of zero or less,
 * skips the slide and only waits for the clip. KnockdownUp plays the front get-up clip and then
 * gives control back to the AI.
 */
using UnityEngine;
using SolriRel;
using FENBEZO;
//--------------------------------------------------------------------------
public class BSFSMActionMonKnockdown : MyFSMAction
{
    // Variables
    private ComBSMonster oneself = null;    
    /// <summary>
    /// Cast on entry. aniCurveID selects the slide curve, where zero or less means no slide, and
    /// dir is the knock direction.
    /// </summary>
    private BSStateKnockdownArgs args = null;
    
    /// <summary>
    /// Created on entry only when FLAniCurveMgr returns curve data.
    /// </summary>
    private FLAniCurveProcess aniCurveProcess = null;
    
    /// <summary>
    /// Set by OnTriggerEnter. Once it is true, OnUpdate stops sliding and OnExitToState toggles the
    /// CharacterController.
    /// </summary>
    private bool isColliderWall = false;

    public BSFSMActionMonKnockdown()
        : base()
    {
        name = "BSFSMActionMonKnockdown";
    }

    protected override bool OnInitialize()
    {
        oneself = agent.GetComponent<ComBSMonster>();

        if ( oneself == null ) {
            return false;
        }
        
        return true;
    }

    protected override void
    OnEnterToState(
        System.Object   args)
    {
        // Stored first because the curve lookup below reads aniCurveID from it.
        this.args = (BSStateKnockdownArgs)args;        

        isColliderWall = false;

        oneself.AttackPartList.AttackClear();

        //강제 스턴제거기에 빈 인스턴트도 해지하도록 변경.
        oneself.EndStun();

        // 이동 멈춤
        BSUtilGamePlay.StopNavMeshAgent(oneself.NaviAgent, true, false);

        // Stop and then play, so the down-idle clip replaces whatever was running; OnUpdate waits
        // for it to finish.
        oneself.BSAnimation.StopClip();
        oneself.BSAnimation.PlayClip((int)NGMotionID.MON_DOWN_IDLE1);

        // curve process
        FLAniCurveData aniData = FLAniCurveMgr.Instance.Find(this.args.aniCurveID);

        if ( aniData != null ) {
            aniCurveProcess = new FLAniCurveProcess(aniData, true);
            // 넉다운 방향으로 방향 설정
            Vector3 v = new Vector3(-this.args.dir.x, 0, -this.args.dir.z);
            float angle = MyMath.GetAngleYFromDirectionToDirection(
                                    oneself.transform.forward,
                                    v);
            oneself.transform.Rotate(Vector3.up, angle);
        }        
    }

    protected override void
        OnExitToState()
    {
        // Only when a wall was hit during this knockdown is the controller switched off and
        // straight back on before the next state starts.
        if ( isColliderWall == true ) {
            // 다른 몬스터와 충돌 무시
            oneself.CharaController.enabled = false;            // collider 끄기            
            oneself.CharaController.enabled = true;             // collider 켜기
        }
    }

    protected override MY_FSM_ACTION_RESULT
        OnUpdate()
    {
        // 벽에 밀려 있거나 약.중에서 거리 안움직이면 커브 끝까지 버티고 있다가 애니 종료.
        if ( isColliderWall || args.aniCurveID <= 0 ) {
            if ( oneself.BSAnimation.IsFullNormalize() ) {
                state.Fsm.ChangeState((int)BSMonsterFsm.STATE_TYPE.payPunishmentAfter);
                return MY_FSM_ACTION_RESULT.FINISH;
            }// end if normalize
        }
        else {
            float speedPer = 0f;
            float fullXForce = 0f;

            // While the curve runs, the monster moves by dir times speedPer horizontally, and its
            // vertical motion comes from GetGravityValue.
            if ( aniCurveProcess.Update(Time.deltaTime, ref speedPer, ref fullXForce) ) {
                // position.x, position.z 이동
                oneself.MoveAny(
                    args.dir.x * speedPer,
                    oneself.GetGravityValue(),
                    args.dir.z * speedPer,
                    0f,
                    Space.World, false);
            }
            else {
                // After the curve ends, gravity keeps acting until the clip completes. Example: a
                // curve shorter than the clip leaves the monster settling under gravity for the
                // remaining frames.
                if ( oneself.BSAnimation.IsFullNormalize() == false ) {
                    // 중력 작용
                    oneself.MoveAny(0f, oneself.GetGravityValue(), 0f, 0f, Space.World, false);
                }
                else {
                    state.Fsm.ChangeState((int)BSMonsterFsm.STATE_TYPE.payPunishmentAfter);
                    return MY_FSM_ACTION_RESULT.FINISH;
                }
            }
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

    // 벽에 충돌했을 경우 : 벽을 부순 몬스터의 위치에 다른 몬스터가 끼는 현상때 임시 적용.
    // Hit상태인 몬스터를 계속 밀어주는 현상
    protected override void OnTriggerEnter(Collider other)
    {
        // Only collider objects count here; the flag stays set until the next entry clears it.
        if ( other.gameObject.layer == (int)DefineGamePlay.LAYER_TYPE.LAYER_COLLIDER_OBJECT ) {
            isColliderWall = true;
        }               
    }
}// end of the BSFSMActionMonKnockdown class

//--------------------------------------------------------------------------
public class BSFSMActionMonKnockdownUp : MyFSMAction
{
    // Variables
    private ComBSMonster oneself = null;    
    
    public BSFSMActionMonKnockdownUp()
        : base()
    {
        name = "BSFSMActionMonKnockdownUp";
    }

    protected override bool OnInitialize()
    {
        oneself = agent.GetComponent<ComBSMonster>();

        if ( oneself == null ) {
            return false;
        }
        
        return true;
    }

    protected override void
        OnEnterToState(
        System.Object   args)
    {
        // Cross-fades to the front get-up clip without resetting normalized time or touching
        // navigation.
        oneself.BSAnimation.CrossFadeClip((int)NGMotionID.MON_DOWN_FRONT);
    }

    protected override void
        OnExitToState()
    {
    }

    protected override MY_FSM_ACTION_RESULT
        OnUpdate()
    {
        if ( oneself.BSAnimation.IsFullNormalize() ) {
            // With an enemy, the path is cleared and aimed at the enemy's current position before
            // the AI chooses chase or observe. Without one, the AI is called with true.
            if ( oneself.Enemy != null ) {
                oneself.NaviAgent.ResetPath();
                oneself.NaviAgent.SetDestination(oneself.Enemy.transform.position);

                oneself.MonAI.ChangeChaseStateOrObserve();
            }
            else {
                oneself.MonAI.ChangeChaseStateOrObserve(true);
            }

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
}// end of the BSFSMActionMonKnockdownUp class
