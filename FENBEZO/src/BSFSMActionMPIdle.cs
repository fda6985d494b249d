/*
 * Idle state action for a character, with separate enter, update and exit paths for single play,
 * PvPMain and PvPOther. The PvPMain entry clears the IsMove flag on the cached ComBSPvPSendMove
 * and then runs the single-play entry, so both paths share one reset: weapon, idle animation,
 * stun, attack parts, attack-movement flags and the MOVE and STOP_MOVE condition bits. Each
 * single-play and PvPMain update ticks the no-attack combo maintenance and reads idle key input,
 * and only single play drives auto-hunt when it is active. Leaving either path ends the combo
 * maintenance that the shared entry started.
 */
using UnityEngine;

public class BSFSMActionMPIdle : BSFSMActionMP
{
    private ComBSPvPSendMove m_ComPvPSendMove;

	public BSFSMActionMPIdle()
	{
		name = "BSFSMActionMPIdle";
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
        // The component is looked up on the first PvPMain entry and cached, so later entries reuse
        // it.
        if (m_ComPvPSendMove == null)
        {
            m_ComPvPSendMove = oneself.GetComponent<ComBSPvPSendMove>();
        }

        m_ComPvPSendMove.IsMove = false;

        // PvPMain relies on the single-play entry to start combo maintenance, which OnExitPvPMain
        // ends through OnExitSingle.
        OnEnterSingle(args);
    }
	
	protected override void OnEnterPvPOther(object args)
	{
		// PvPOther only restores the weapon, idle clip and stun state; it does not touch combo,
		// input or auto-hunt state.
		comGeneral.Oneself.ShowWeapon(true);
		comGeneral.Oneself.BSAnimation.CrossFadeClip(BSAnimationID.IDLE);
        comGeneral.Oneself.EndStun();
	}
	
	protected override void OnEnterSingle(object args)
	{
        // This runs before the dead check, so it happens even for a dead character.
        BSControlMgr.Instance.CtrlLinkAttack.EndNotAttack();
        
        // A dead character keeps its current animation and flags, and combo maintenance is not
        // started for it.
        if (!comGeneral.Oneself.CheckDead())
        {
            comGeneral.Oneself.ShowWeapon(true);
            comGeneral.Oneself.BSAnimation.CrossFadeClip(BSAnimationID.IDLE);
            comGeneral.Oneself.EndStun();
            comGeneral.Oneself.AttackPartList.AttackClearAll();
            BSControlMgr.Instance.IsMoveWhenAttack = false;
            BSControlMgr.Instance.IsChangeMoveStateWhenAttack = false;
            comGeneral.Oneself.ConditionMask.ClearBit(OBJ_CONDITION_BIT.MOVE);
            comGeneral.Oneself.ConditionMask.ClearBit(OBJ_CONDITION_BIT.STOP_MOVE);
            // Auto-hunt is optional here and is notified only when present.
            if (comGeneral.Oneself.AutoHunt != null) comGeneral.Oneself.AutoHunt.EnterOnIdle();
            BSControlMgr.Instance.CtrlLinkAttack.ComboMaintenanceNoAttackState.StartMaintenance();
        }
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPMain()
	{
        // PvPMain takes the path without auto-hunt, even when auto-hunt is active.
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

        // Auto-hunt being active picks the update that also advances auto-hunt on top of idle key
        // input.
        if (comGeneral.Oneself.AutoHunt.IsActive)
        {
            return UpdateSingleWithAutoHunt();
        }

        return UpdateSingleWithoutAutoHunt();
    }
	
	protected override void OnExitPvPMain()
	{
        OnExitSingle();
	}
	
	protected override void OnExitPvPOther()
	{
        
	}
	
	protected override void OnExitSingle()
	{
        BSControlMgr.Instance.CtrlLinkAttack.ComboMaintenanceNoAttackState.EndMaintenance();
    }


    private FENBEZO.MY_FSM_ACTION_RESULT UpdateSingleWithAutoHunt()
    {
        // キー入力
        BSControlMgr.Instance.KeyInputAtIdle();

        // オートハント
        comGeneral.Oneself.AutoHunt.UpdateOnIdle();

        return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
    }

    private FENBEZO.MY_FSM_ACTION_RESULT UpdateSingleWithoutAutoHunt()
    {
        // キー入力
        BSControlMgr.Instance.KeyInputAtIdle();

        return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
    }
}
