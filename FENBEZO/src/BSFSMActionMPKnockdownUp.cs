/*
 * Get-up action that follows knockdown. In every mode it plays the KNOCKDOWN_UP animation on entry
 * and, on each update, changes to IDLE once that animation has fully finished. PvPMain and
 * PvPOther both forward to the single-play enter and update, so all three modes behave the same,
 * and the exits do nothing.
 */
using UnityEngine;

public class BSFSMActionMPKnockdownUp : BSFSMActionMP
{
    public BSFSMActionMPKnockdownUp()
	{
		name = "BSFSMActionMPKnockdownUp";
	}

	protected override FENBEZO.MY_FSM_ACTION_RESULT OnLateUpdate()
	{
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnFixedUpdate()
	{
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}


    protected override void OnEnterPvPMain(object args)
    {
        OnEnterSingle(args);
    }
	
	protected override void OnEnterPvPOther(object args)
	{
        OnEnterSingle(args);
	}
	
	protected override void OnEnterSingle(object args)
	{
        comGeneral.Oneself.BSAnimation.CrossFadeClip(BSAnimationID.KNOCKDOWN_UP);
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPMain()
	{
        return OnUpdateSingle();
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPOther()
	{
        return OnUpdateSingle();
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdateSingle()
	{
        // Polled every frame, and until the clip completes the action reports RUNNING.
        if(comGeneral.Oneself.BSAnimation.IsFullNormalize())
        {
            state.Fsm.ChangeState(BSSTATE_TYPE.IDLE);
            return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;
        }

        return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override void OnExitPvPMain()
	{
        
    }
	
	protected override void OnExitPvPOther()
	{
        
	}
	
	protected override void OnExitSingle()
	{
        
	}
}
