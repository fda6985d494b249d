/*
 * Turns spawn and despawn completion into tutorial events and defense-mode updates.
 */
using UnityEngine;

[AddComponentMenu("BS/Spawn/ComNGCSpawnMsgEvent")]
public class ComNGCSpawnMsgEvent : MonoBehaviour 
{
	public void OnCompleteSpawnForTutorial(int idForTutorial)
	{
		if ( TutorialMgr.Instance.IsReadyMgr ) {
			// The id is offset by 6000, so id 2 sends event 6002.
			TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_MSG.SPAWAN + idForTutorial, 0);
		}
	} 
	
	  
	public void OnCompleteSpawn(int groupID)
	{
	}
	
	public void OnCompleteDespawn(int groupID)
	{
		if ( TutorialMgr.Instance.IsReadyMgr ) {
			// Despawn group ids are offset by 7000, so group 5 sends event 7005.
			TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_MSG.DESPAWN + groupID, 0);
		}
		
		if ( NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.DEFENSE ) {
			NGCInGameDefenseModeMgr.Instance.Despawn(groupID);
		}
		
		// Runs on every despawn, whatever the play mode.
		PathGuideMgr.Instance.Despawn();
		
	}
}
