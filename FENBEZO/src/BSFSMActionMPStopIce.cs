/*
 * Freeze action for ice, blood or colour stops. Entry reads the type and duration from the args,
 * stops the animation clip, clears attack parts and ends stun, then applies the shader effect that
 * matches the type. A single shader helper is created lazily and kept for later entries. Only
 * single play counts time and returns to IDLE, and every exit reverts the shader for the three
 * effect types.
 */
using UnityEngine;

public class BSFSMActionMPStopIce : BSFSMActionMP
{
    private BSStateStopIceArgs.TYPE type;
    private float elapsedTime;
    private float time;
    private BSShaderEffectChangeValue shaderEffectChangeValue;

	public BSFSMActionMPStopIce()
	{
		name = "BSFSMActionMPStopIce";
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
        // An argument of any other type makes this cast throw before any field is set.
        BSStateStopIceArgs _args = (BSStateStopIceArgs)args;
        
        elapsedTime = 0.0f;
        type = _args.type;
        time = _args.time;

        comGeneral.Oneself.BSAnimation.StopClip();
        comGeneral.Oneself.AttackPartList.AttackClearAll();
        comGeneral.Oneself.EndStun();

        // The helper is created and initialized once per action object and reused on later
        // entries.
        if (shaderEffectChangeValue == null)
        {
            shaderEffectChangeValue = new BSShaderEffectChangeValue();
            shaderEffectChangeValue.Initailize(comGeneral.Oneself.gameObject);
        }
        
        // Any other type gets no shader change, and exit reverts only these three types.
        if (type == BSStateStopIceArgs.TYPE.STOP_ICE_TIME)
        {
            shaderEffectChangeValue.SetIce();
        }
        else if (type == BSStateStopIceArgs.TYPE.STOP_BLOOD_TIME)
        {
            shaderEffectChangeValue.SetBlood();
        }
        else if (type == BSStateStopIceArgs.TYPE.STOP_TIME_COLOR)
        {
            shaderEffectChangeValue.SetColor(_args.color);
        }
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPMain()
	{
        // The PvP updates never count time, so these paths stay frozen until something else
        // changes the state.
        return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPOther()
	{
        return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdateSingle()
	{
        elapsedTime += Time.deltaTime;

        // For example, with a time of 2.0, the action finishes on the first frame where the
        // elapsed time reaches 2.0, and a time of zero or less finishes on the first update.
        if(time <= elapsedTime)
        {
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
        if (type == BSStateStopIceArgs.TYPE.STOP_ICE_TIME ||
            type == BSStateStopIceArgs.TYPE.STOP_BLOOD_TIME ||
            type == BSStateStopIceArgs.TYPE.STOP_TIME_COLOR)
        {
            shaderEffectChangeValue.Revert();
        }
	}
}
