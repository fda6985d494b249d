/*
 * Revival action. In every mode it plays REVIVAL on entry and changes to IDLE once the animation
 * has fully finished. In single play, after changing to IDLE, it also asks the story mode manager
 * to check for stage clear when the in-game IsDeadStageClearMon flag is set, while the PvP update
 * paths skip that check. OnUpdate holds the same check as the single-play update.
 */
using UnityEngine;

public class BSFSMActionMPRevival : BSFSMActionMP
{
    public BSFSMActionMPRevival()
	{
		name = "BSFSMActionMPRevival";
	}

	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdate()
	{
        // 復活が完了したか判定
        if (comGeneral.Oneself.BSAnimation.IsFullNormalize())
        {
            state.Fsm.ChangeState(BSSTATE_TYPE.IDLE);

            // The stage-clear check runs only after the change to IDLE has been requested.
            if (NGCInGameStoryModeMgr.Instance.InGame.IsDeadStageClearMon)
            {
                NGCInGameStoryModeMgr.Instance.CheckStageClear();
            }

            return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;
        }

        return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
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
        comGeneral.Oneself.BSAnimation.CrossFadeClip(BSAnimationID.REVIVAL);
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPMain()
	{
        // Unlike single play, the PvP paths change to IDLE without any stage-clear check.
        if (comGeneral.Oneself.BSAnimation.IsFullNormalize())
        {
            state.Fsm.ChangeState(BSSTATE_TYPE.IDLE);
            return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;
        }

        return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPOther()
	{
        if (comGeneral.Oneself.BSAnimation.IsFullNormalize())
        {
            state.Fsm.ChangeState(BSSTATE_TYPE.IDLE);
            return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;
        }

        return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdateSingle()
	{
        // 復活が完了したか判定
        if (comGeneral.Oneself.BSAnimation.IsFullNormalize())
        {
            state.Fsm.ChangeState(BSSTATE_TYPE.IDLE);

            if (NGCInGameStoryModeMgr.Instance.InGame.IsDeadStageClearMon)
            {
                NGCInGameStoryModeMgr.Instance.CheckStageClear();
            }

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
