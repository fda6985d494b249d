/*
 * Stun action. In every mode, entry plays the STUN clip, reads the duration from the args, clears
 * attack parts and creates the stun effect. Only single play counts time, and once the duration
 * passes it ends the stun and changes to IDLE. Every exit also ends the stun, so leaving by any
 * route clears it.
 */
using UnityEngine;

public class BSFSMActionMPStun : BSFSMActionMP
{
    private float stunTime;
    private float curElapsedTime;

	public BSFSMActionMPStun()
	{
		name = "BSFSMActionMPStun";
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
        comGeneral.Oneself.BSAnimation.CrossFadeClip(BSAnimationID.STUN);

        // The args must be a boxed float, and a boxed int or double makes this unboxing throw
        // InvalidCastException.
        stunTime = (float)args;
        curElapsedTime = 0.0f;

        comGeneral.Oneself.AttackPartList.AttackClearAll();

        comGeneral.Oneself.CreateStunEffect();
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPMain()
	{
		// The PvP updates never count time, so these paths stay stunned until something else
		// changes the state.
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPOther()
	{
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdateSingle()
	{
        curElapsedTime += Time.deltaTime;

        // For example, with a stunTime of 1.5, the stun ends on the first frame where the
        // accumulated time reaches 1.5.
        if (curElapsedTime >= stunTime)
        {
            comGeneral.Oneself.EndStun();
            state.Fsm.ChangeState(BSSTATE_TYPE.IDLE);

            return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;
        }

        return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override void OnExitPvPMain()
	{
		OnExitSingle();
    }
	
	protected override void OnExitPvPOther()
	{
        OnExitSingle();
    }
	
	protected override void OnExitSingle()
	{
        // Ending the stun here also covers leaving the state through a transition other than the
        // timeout.
        comGeneral.Oneself.EndStun();
    }
}
