/*
 * Handles cutscene and boss-scene events in the game scene. OnCutSceneStart locks player control,
 * makes the player invincible, pauses auto hunt, hides the UI camera and records the tutorial
 * location. OnCutSceneComplete undoes these, except after cutscene 1, which starts story mode
 * instead, and it always turns the UI camera back on. The RMS methods parse string arguments to
 * move, rotate or animate the player and boss or to change the time scale, and they ignore strings
 * that fail to parse.
 */
using SolriRel;

using UnityEngine;

[AddComponentMenu("BS/CutScene/ComBSCutSceneEvent")]
public class ComBSCutSceneMsgEvent : MonoBehaviour 
{
	/// <summary>
	/// Cached by OnInitialize; UICameraOnOff needs it to be set.
	/// </summary>
	private UICamera		uiCamera;
	/// <summary>
	/// Tutorial location captured at cutscene start and compared when the cutscene completes.
	/// </summary>
	private DefineTutorial.DATA_LOCATION preLocation;
	
    void OnInitialize() {
		GameObject obj = ComBSSceneDataMgr.root.UICameraGO;
		if (obj == null) return;

		uiCamera = obj.GetComponent<UICamera>();
		if (uiCamera == null) return;
    }
	
	void OnCutSceneStart(FLComCutSceneGenMgr mgr) {
		BSControlMgr.Instance.ControlActionBitMask.SetTotal();
		BSControlMgr.Instance.CtrlLinkAttack.End();
		UICameraOnOff(false);
		if (ComBSSceneDataMgr.root.MainCameraGO != null)
			ComBSSceneDataMgr.root.MainCameraGO.camera.enabled = true;
		ComBSMainPlayer.root.BSCharacter.SetCondition(DefineGamePlay.UNIT_CONDITION_TYPE.INVINCIBLE);
		ComBSMainPlayer.root.BSCharacter.MyFsm.Fsm.ChangeState((int)STATE_PRIORITY_INDEX.INPUT,null,false,false);
		NGCInGameStoryModeMgr.Instance.PauseAutoHunt();
		
		// The location is always saved but only overwritten outside tutorial play mode, so the
		// completion check sees the value from before the cutscene.
		preLocation = TutorialMgr.Instance.Location;
		if(NGCGameDocument.Instance.PlayMode != NGCGameDocument.PLAY_MODE.TUTORIAL)
			TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.InGame_CutScene;
		
		NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEPlayOption_CutSceneStart");
	}
	
	void OnCutSceneComplete(FLComCutSceneGenMgr mgr) {
		NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEPlayOption_CutSceneEnd");
		
		// Cutscene 1 starts the stage instead of restoring control: the control mask,
		// invincibility and auto hunt pause stay as set at start.
		if ( mgr.CurCutScene.idx == 1 ) {
			NGCInGameStoryModeMgr.Instance.StartUp_In_CutScene();
			if(NGCGameDocument.Instance.PlayMode != NGCGameDocument.PLAY_MODE.TUTORIAL)
				TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.InGame_Start_CutScene_End;
		}
		else {
			// Tutorial event 4007 is sent only after cutscene 3, and only once the tutorial
			// manager is ready.
			if ( mgr.CurCutScene.idx == 3 ) {
				if ( TutorialMgr.Instance.IsReadyMgr ) {
				TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_MSG.GAME_CUTSCENE_3, 0);
				}
			}
			BSControlMgr.Instance.ControlActionBitMask.Clear();
			ComBSMainPlayer.root.BSCharacter.ClearCondition(DefineGamePlay.UNIT_CONDITION_TYPE.INVINCIBLE);
			NGCInGameStoryModeMgr.Instance.ResumeAutoHunt();
			// Only a cutscene that began at InGame_Enter moves the tutorial on to InGame_Process.
			if(preLocation == DefineTutorial.DATA_LOCATION.InGame_Enter)
			{
				TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.InGame_Process;
			}
		}	
		UICameraOn();
    }

    void OnSkip(FLComCutSceneGenMgr mgr) {
    }
	
	void RMSBossCutScene() {
		NGCDBMonsterBoss dbBossMon = NGCInGameStoryModeMgr.Instance.InGame.ComBossMon.DBMonster as NGCDBMonsterBoss;
		NGCUIInGamePanelPlay.root.ShowBoss(FLLocalizeMgr.Instance.Find(dbBossMon.NAME_TEXT_ID)
										, NGCInGameStoryModeMgr.Instance.InGame.ComBossMon.curHitPoint
										, NGCInGameStoryModeMgr.Instance.InGame.ComBossMon.maxHitPoint
										, dbBossMon.HP_LAYER
										, dbBossMon.SPAWN_NOTICE );
	}
	

	/// <summary>
	/// Plays the fixed animation id 9001 on the boss in the cutscene state.
	/// </summary>
	void RMSBossAni() {
		ComBSMonster boss = NGCInGameStoryModeMgr.Instance.InGame.ComBossMon;
		boss.MyFsm.Fsm.ChangeState((int)STATE_PRIORITY_INDEX.CUTSCENE,9001);		
	}

	/// <summary>
	/// A non-numeric id throws inside the try and is ignored, leaving the boss state unchanged.
	/// </summary>
	void RMSBossAniID(string animationID) {
		ComBSMonster boss = NGCInGameStoryModeMgr.Instance.InGame.ComBossMon;
		try{
			int anim = System.Convert.ToInt32(animationID);
			boss.MyFsm.Fsm.ChangeState((int)STATE_PRIORITY_INDEX.CUTSCENE,anim);
		}catch(System.Exception e ) {
		}		
	}

	void RMSPlayerAni(string animationID) {
		ComBSMainPlayer player = ComBSMainPlayer.root;
		
		try{
			int anim = System.Convert.ToInt32(animationID);
			player.BSCharacter.MyFsm.Fsm.ChangeState((int)STATE_PRIORITY_INDEX.CUTSCENE,anim); 
		}catch(System.Exception e ) {
		}
	}
	
	/// <summary>
	/// Bad input yields Vector3.zero from ConvertToVector3, so the player is moved to the origin
	/// rather than left in place.
	/// </summary>
	void RMSSetPosPlayer(string pos) {
		Vector3 posV = ConvertToVector3(pos);
		ComBSMainPlayer.root.transform.position = posV;		
	}
	
	void RMSSetPosBoss(string pos) {
		ComBSMonster boss = NGCInGameStoryModeMgr.Instance.InGame.ComBossMon;
		Vector3 posV = ConvertToVector3(pos);
		boss.transform.position = posV;		
	}
	
	/// <summary>
	/// "0.5" sets half speed. Nothing in this class resets the value, and a bad string leaves it
	/// unchanged.
	/// </summary>
	void RMSSetTimeScale(string timeScaleStr) {
		try{
			float timeScale = (float)System.Convert.ToDouble(timeScaleStr, System.Globalization.CultureInfo.InvariantCulture);
			Time.timeScale = timeScale;
		}catch(System.Exception e ) {
		}
	}
	
	/// <summary>
	/// Sets the yaw only; any x or z rotation is reset to 0.
	/// </summary>
	void RMSSetPlayerRotation(string angleStr) {
		try{			
			float angle = (float)System.Convert.ToDouble(angleStr, System.Globalization.CultureInfo.InvariantCulture);
			ComBSMainPlayer.root.transform.eulerAngles = new Vector3(0,angle,0);
		}catch(System.Exception e ) {
		}		
	}
	
	void RMSSetBossRotation(string angleStr) {
		try{			
			float angle = (float)System.Convert.ToDouble(angleStr, System.Globalization.CultureInfo.InvariantCulture);
			ComBSMonster boss = NGCInGameStoryModeMgr.Instance.InGame.ComBossMon;
			boss.transform.eulerAngles = new Vector3(0,angle,0);
		}catch(System.Exception e ) {
		}		
	}
	
	void UICameraOn() {
		UICameraOnOff(true);
	}

	void UICameraOnOff(bool state) {
		uiCamera.camera.enabled = state;
		uiCamera.enabled = state;
	}
	
	/// <summary>
	/// Expects "x,y,z", so "1.5,0,-2" gives (1.5, 0, -2). Because the comma separates the parts, a
	/// component can't use a comma as its decimal separator. Fewer than three parts, or any part
	/// that fails to parse, returns Vector3.zero, because the result is only assigned after all
	/// three parse.
	/// </summary>
	Vector3 ConvertToVector3(string pos) {
		Vector3 resultPos = Vector3.zero;
		
		try{
			string[] poss = pos.Split(new char[]{','});
			resultPos = new Vector3((float)System.Convert.ToDouble(poss[0], System.Globalization.CultureInfo.InvariantCulture),(float)System.Convert.ToDouble(poss[1], System.Globalization.CultureInfo.InvariantCulture),(float)System.Convert.ToDouble(poss[2], System.Globalization.CultureInfo.InvariantCulture));
		}catch(System.Exception e ) {
		}

		return resultPos;
	}
}
