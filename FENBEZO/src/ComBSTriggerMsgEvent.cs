/*
 * Trigger events for the game: only action completion and arrival at an event collider do
 * anything, and they feed auto hunt and the tutorial. The RMS methods switch camera views, clear
 * the stage or play a scenario.
 */
using SolriRel;

using UnityEngine;

[AddComponentMenu("BS/Trigger/ComBSTriggerMsgEvent")]
public class ComBSTriggerMsgEvent : FLComTriggerMsgEvent
{
	protected override void OnEventTimeStart( FLTriggerActionElementEventTime element ) {}
	protected override void OnEventTimeEnd( FLTriggerActionElementEventTime element ) {}
	protected override void OnEventTimeComplete( FLTriggerActionElementEventTime element ) {}
	protected override void OnActionBeforeComplete( FLTrigger tr ) {}
	/// <summary>
	/// Passes the trigger's event collider to auto hunt so it knows it reached this trigger.
	/// </summary>
	protected override void OnActionAfterComplete( FLTrigger tr ) {
		ComBSMainPlayer.root.BSCharacter.AutoHunt.ArriveTriggerEvent(tr.TriggerEventColliderGO);
	}
	
	protected override void OnArriveAtEventCollider( FLTrigger tr ) {
		if ( TutorialMgr.Instance.IsReadyMgr ) {
			// Tutorial event 3003 is sent only once the tutorial manager is ready.
			TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_MSG.ON_ARRIVE, 0);
		}
	}

	public void RMSAction1() {
	}
	
	public void RMSStageClear() {
		NGCInGameStoryModeMgr.Instance.StageClear();
	}
	
	/// <summary>
	/// The three TPS methods select view indexes 0, 1 and 2.
	/// </summary>
	public void RMSChangeTPS1() {
		ComNGCTPSLookTarget.root.ChangeTps(0);
	}
	
	public void RMSChangeTPS2() {
		ComNGCTPSLookTarget.root.ChangeTps(1);
	}
	
	public void RMSChangeTPS3() {
		ComNGCTPSLookTarget.root.ChangeTps(2);
	}
	
	
	public void RMSChangeQView() {
		BSControlMgr.Instance.ChangeQViewCameraView();     
	}
	
	/// <summary>
	/// Both extra arguments are passed as null.
	/// </summary>
	public void RMSScenario(int id) {
		GameScenarioMgr.Instance.PlayScenario(id, null, null);
    }	
}
