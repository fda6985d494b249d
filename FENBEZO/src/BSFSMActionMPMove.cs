/*
 * Move state action. The PvPMain entry starts the move sender and then runs the single-play entry,
 * which ends the link attack's no-attack state, clears the attack-movement flags, plays the MOVE
 * clip, notifies auto-hunt and starts combo maintenance, unless the character is dead. Each
 * single-play and PvPMain update ticks combo maintenance and reads move key input. With auto-hunt
 * active, single play also updates auto-hunt and changes to IDLE when there is no move input,
 * while the other update paths never leave the state themselves.
 */
using UnityEngine;

public class BSFSMActionMPMove : BSFSMActionMP
{
    private ComBSPvPSendMove m_ComPvPSendMove;

	public BSFSMActionMPMove()
	{
		name = "BSFSMActionMPMove";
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
        if (m_ComPvPSendMove == null)
        {
            m_ComPvPSendMove = oneself.GetComponent<ComBSPvPSendMove>();
        }

        // The sender is started before the shared single-play entry runs.
        m_ComPvPSendMove.MoveStartGen();

        OnEnterSingle(args);
    }
	
	protected override void OnEnterPvPOther(object args)
	{
		comGeneral.Oneself.BSAnimation.CrossFadeClip(BSAnimationID.MOVE);
	}
	
	protected override void OnEnterSingle(object args)
	{
        // This runs before the dead check, so it happens even for a dead character.
        BSControlMgr.Instance.CtrlLinkAttack.EndNotAttack();

        if (!comGeneral.Oneself.CheckDead())
        {
            BSControlMgr.Instance.IsMoveWhenAttack = false;
            BSControlMgr.Instance.IsChangeMoveStateWhenAttack = false;

            // Both branches play the MOVE clip, so args does not change the animation.
            if (args == null)
            {
                comGeneral.Oneself.BSAnimation.CrossFadeClip(BSAnimationID.MOVE);
            }
            else
            {
                comGeneral.Oneself.BSAnimation.CrossFadeClip(BSAnimationID.MOVE);
            }

            // This is paired with ExitOnMove in OnExitSingle.
            comGeneral.Oneself.AutoHunt.EnterOnMove();
            BSControlMgr.Instance.CtrlLinkAttack.ComboMaintenanceNoAttackState.StartMaintenance();
        }
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPMain()
	{
        BSControlMgr.Instance.CtrlLinkAttack.ComboMaintenanceNoAttackState.Update();
		return UpdateSingleWithoutAutoHunt();
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPOther()
	{
		
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdateSingle()
	{
        BSControlMgr.Instance.CtrlLinkAttack.ComboMaintenanceNoAttackState.Update();

        if (comGeneral.Oneself.AutoHunt.IsActive)
        {
            return UpdateSingleWithAutoHunt();
        }

        return UpdateSingleWithoutAutoHunt();
    }
	
	protected override void OnExitPvPMain()
	{
        // PvPMain stops the sender and ends combo maintenance directly instead of going through
        // OnExitSingle, so AutoHunt.ExitOnMove is not called on this path.
        m_ComPvPSendMove.MoveStop();
        BSControlMgr.Instance.CtrlLinkAttack.ComboMaintenanceNoAttackState.EndMaintenance();
    }
	
	protected override void OnExitPvPOther()
	{
        
	}
	
	protected override void OnExitSingle()
	{
        // 初期処理に戻す
        comGeneral.Oneself.AutoHunt.ExitOnMove();
        BSControlMgr.Instance.CtrlLinkAttack.ComboMaintenanceNoAttackState.EndMaintenance();
    }


    /// <summary>
    /// Auto-hunt is updated first, and then the move input decides whether to stay in Move or drop
    /// to IDLE.
    /// </summary>
    private FENBEZO.MY_FSM_ACTION_RESULT UpdateSingleWithAutoHunt()
    {
        // オートハント
        comGeneral.Oneself.AutoHunt.UpdateOnMove();

        if (BSControlMgr.Instance.IsMove())
        {
            // キー入力
            BSControlMgr.Instance.KeyInputAtMove();
        }
        // 移動入力がない場合
        else
        {
            state.Fsm.ChangeState(BSSTATE_TYPE.IDLE);
            return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;
        }

        return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
    }

    /// <summary>
    /// This path reads move keys but never changes state itself, so it always reports RUNNING.
    /// </summary>
    private FENBEZO.MY_FSM_ACTION_RESULT UpdateSingleWithoutAutoHunt()
    {
        // キー入力
        BSControlMgr.Instance.KeyInputAtMove();

        return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
    }
}
