/*
 * Plays the stand-up clip after a launch and changes to WAIT once the clip has fully played. For
 * the PvP main character, the first update also stops move sending and restores the send frequency
 * to 1.0. A flag keeps this to once per entry.
 */
using FENBEZO;
using UnityEngine;

public class BSFSMActionMPHitUpStand : BSFSMActionMP
{
	private const int		ANIME_ID_HIT_UP_STAND = 2008;	///< 起き上がりアニメID

	/// <summary>
	/// Reset on PvP-main entry and set by the first PvP-main update, so sending is stopped only
	/// once per stand-up.
	/// </summary>
	private bool			isSendStopOnPvP;			///< PVP時のメインは一定時間経過で送信を止めているので、ここでも止める
	private ComBSPvPSendMove m_ComPvPSendMove;

	public BSFSMActionMPHitUpStand ()
	{
		name = "BSFSMActionMPHitUpStand";
	}
	
	protected override MY_FSM_ACTION_RESULT OnLateUpdate ()
	{
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override MY_FSM_ACTION_RESULT OnFixedUpdate ()
	{
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override void OnEnterPvPMain (object args)
	{
		if(m_ComPvPSendMove == null){
			m_ComPvPSendMove = oneself.GetComponent<ComBSPvPSendMove>();
		}
		
		isSendStopOnPvP = false;
		
		OnEnterSingle(args);
	}
	
	protected override void OnEnterPvPOther (object args)
	{
		OnEnterSingle(args);
	}
	
	protected override void OnEnterSingle (object args)
	{
		// アニメ再生
		comGeneral.Oneself.BSAnimation.CrossFadeClip(ANIME_ID_HIT_UP_STAND);		
	}
	
	protected override MY_FSM_ACTION_RESULT OnUpdatePvPMain ()
	{
		// Runs on the first PvP-main update only.
		if(isSendStopOnPvP == false){
			m_ComPvPSendMove.MoveStop();
			m_ComPvPSendMove.SendSpped = 1.0f;			// 送信頻度を戻す
			isSendStopOnPvP = true;
		}
		
		return OnUpdateSingle();
	}
	
	protected override MY_FSM_ACTION_RESULT OnUpdatePvPOther ()
	{
		return OnUpdateSingle();
	}
	
	protected override MY_FSM_ACTION_RESULT OnUpdateSingle ()
	{
		// Both the PvP main character and the opponent copy leave for WAIT through this check.
		if (comGeneral.Oneself.BSAnimation.IsFullNormalize()) {
			state.Fsm.ChangeState((int)BSFSMDungeon.STATE_TYPE.WAIT);
			return MY_FSM_ACTION_RESULT.FINISH;
		} else {
			return MY_FSM_ACTION_RESULT.RUNNING;
		}
	}
	
	protected override void OnExitPvPMain ()
	{
	}
	
	protected override void OnExitPvPOther ()
	{
	}
	
	protected override void OnExitSingle ()
	{
	}
}
