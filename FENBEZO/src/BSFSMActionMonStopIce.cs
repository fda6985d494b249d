/*
 * Stops a monster for a fixed time and tints it. Entry on a living monster halts navigation, the
 * clip, stun and attacks, then applies an ice, blood or colour shader value depending on the args
 * type. OnUpdate counts elapsed time and hands control to the AI once time is reached.
 * OnExitToState reverts the shader for those three types. The BSShaderEffectChangeValue is built
 * on first use and reused.
 */
using UnityEngine;
using FENBEZO;
//--------------------------------------------------------------------------
public class BSFSMActionMonStopIce : MyFSMAction
{
    // Variables
    private ComBSMonster                 oneself = null;
    
    /// <summary>
    /// Copied from the args on every entry. type chooses the shader value applied and reverted, and
    /// time is the stop length in seconds.
    /// </summary>
    BSStateStopIceArgs.TYPE  type;
    float                    elapsedTime;
    float                    time;
    
    /// <summary>
    /// Created lazily on the first living entry and kept afterwards; it stays null if every entry
    /// so far found the monster dead.
    /// </summary>
    private BSShaderEffectChangeValue    shaderEffectChangeValue = null;
    
    public BSFSMActionMonStopIce()
        : base()
    {
        name = "BSFSMActionMonStopIce";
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
        // Cast directly, so args must be a BSStateStopIceArgs.
        var returnValue          = (BSStateStopIceArgs)args;
        // Reset even for a dead monster, so each stop counts from zero.
        this.elapsedTime         = 0.0f;
        this.type                = returnValue.type;
        this.time                = returnValue.time;
        
        if ( !oneself.CheckDead() ) {
            if ( shaderEffectChangeValue == null ) {
                shaderEffectChangeValue = new BSShaderEffectChangeValue();
                shaderEffectChangeValue.Initailize(oneself.gameObject);
            }            
            
            // 이동 멈춤
            BSUtilGamePlay.StopNavMeshAgent(oneself.NaviAgent, true, false);

            // 진행중인 애니 클립 멈춤
            oneself.BSAnimation.StopClip();

            //강제 스턴제거기에 빈 인스턴트도 해지하도록 변경.
            oneself.EndStun();
            oneself.AttackPartList.AttackClear();
            
            // STOP_ICE_TIME and STOP_BLOOD_TIME share a case and split inside it; any other type
            // sets no shader value.
            switch ( this.type ) {
                case BSStateStopIceArgs.TYPE.STOP_ICE_TIME:
                case BSStateStopIceArgs.TYPE.STOP_BLOOD_TIME:
                    // 애니멧리얼 : 얼음
                    if ( this.type == BSStateStopIceArgs.TYPE.STOP_ICE_TIME ) {
                        this.shaderEffectChangeValue.SetIce();
                    }
                    // 애니멧리얼 : 벌레스
                    else if ( this.type == BSStateStopIceArgs.TYPE.STOP_BLOOD_TIME ) {
                        this.shaderEffectChangeValue.SetBlood();
                    }
                    break;
                case BSStateStopIceArgs.TYPE.STOP_TIME_COLOR:
                    // 애니멧리얼 : 컬러
                    this.shaderEffectChangeValue.SetColor(returnValue.color);
                    break;
            }
        }
    }

    protected override void
        OnExitToState()
    {
        // Reverts only for the three types that set a shader value.
        if ( type == BSStateStopIceArgs.TYPE.STOP_ICE_TIME ||
            type == BSStateStopIceArgs.TYPE.STOP_BLOOD_TIME ||
            type == BSStateStopIceArgs.TYPE.STOP_TIME_COLOR ) {
            // 애니멧리얼 : 초기화
            if ( shaderEffectChangeValue != null ) {
                shaderEffectChangeValue.Revert();
            }
        }
    }

    protected override MY_FSM_ACTION_RESULT
        OnUpdate()
    {
        // While the monster is dead the timer does not advance and the state stays RUNNING.
        // Example: time 2.0 at 0.5 seconds per frame ends on the fourth update.
        if ( !oneself.CheckDead() ) {
            elapsedTime += Time.deltaTime;
            if ( time <= elapsedTime ) {
                oneself.MonAI.ChangeChaseStateOrObserve();                
                return MY_FSM_ACTION_RESULT.FINISH;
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
}// end of the BSFSMActionMonStopIce class
