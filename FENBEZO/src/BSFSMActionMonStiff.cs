/*
 * Holds a monster still for a set time. Entry saves the running clip's normalized time, stops the
 * clip and halts the NavMeshAgent. OnUpdate adds up deltaTime until StiffTime from the
 * NGCUnitStiffArgInfo is reached, then changes to the saved state SaveStateID. Exit calls
 * Stiff.EndStiff.
 */
using UnityEngine;
using FENBEZO;
//--------------------------------------------------------------------------
public class BSFSMActionMonStiff : MyFSMAction
{
    // Variables
    private ComBSMonster                  oneself = null;
    /// <summary>
    /// Normalized time of the clip interrupted on entry, handed to the saved state for non-loop
    /// motions.
    /// </summary>
    private float                         m_Normalize;
    private NGCUnitStiffArgInfo           m_StiffArgs;
    private float                         m_CurElapsedTime;

    public BSFSMActionMonStiff()
        : base()
    {
        name = "BSFSMActionMonStiff";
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
        // as gives null for any other type, and OnUpdate reads m_StiffArgs unchecked, so args must
        // be an NGCUnitStiffArgInfo.
        m_StiffArgs = args as NGCUnitStiffArgInfo;
        // Read before StopClip, so the value describes the interrupted clip.
        m_Normalize = oneself.BSAnimation.Normalize();
        oneself.BSAnimation.StopClip();
        // 이동 멈춤
        BSUtilGamePlay.StopNavMeshAgent(oneself.NaviAgent, true, false);
        m_CurElapsedTime = 0f;
    }

    protected override void
        OnExitToState()
    {
        oneself.Stiff.EndStiff();
    }

    protected override MY_FSM_ACTION_RESULT
        OnUpdate()
    {
        m_CurElapsedTime += Time.deltaTime;        
        if ( m_CurElapsedTime >= m_StiffArgs.StiffTime ) {
            // Loop motions return with the saved original Args, and the Find state also gets false
            // and true as extra arguments. Other motions return with an NGCArgsStateStiff holding
            // the saved normalized time. Example: StiffTime 0.3 at 60 fps ends after about 18
            // frames.
            if ( m_StiffArgs.MotionType == NGCUnitStiffMotionType.Loop ) {
                if ( m_StiffArgs.SaveStateID == (int)BSMonsterFsm.STATE_TYPE.Find ) {
                    oneself.MyFsm.Fsm.ChangeState(m_StiffArgs.SaveStateID, m_StiffArgs.Args, false, true);
                }
                else {
                    oneself.MyFsm.Fsm.ChangeState(m_StiffArgs.SaveStateID, m_StiffArgs.Args);
                }
            }
            else {
                oneself.MyFsm.Fsm.ChangeState(m_StiffArgs.SaveStateID, new NGCArgsStateStiff(m_Normalize));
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
}// end of the BSFSMActionMonStiff class
