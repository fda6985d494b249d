/*
 * Runs the defense play scene. OnAwake registers the component as the current scene. Once
 * resources load, LoadResultScene schedules CompleteDownload half a second later. CompleteDownload
 * starts effects, unloads a resource set, places and starts the main player through
 * ProcessWhenComplete, and then destroys the loading UI. Update ticks the control, path guide,
 * defense mode and monster chain managers every frame, and OnDestroy clears them and saves the
 * options.
 */
using System;
using UnityEngine;

using SolriRel;

[AddComponentMenu("BS/NG/Scene/Defense")]
public class ComNGCSceneDefense : ComNGCScene {
	public static GameObject go = null;
	public static ComNGCSceneDefense root = null;
	
	public GameObject mapGO = null;
	
	public Vector3 startPoint;	// 시작 위치

	protected override void OnAwake() {
		go = this.gameObject;
		root = this;
		ComNGCApp.root.CurScene = this;
		
		sceneID = DefineSystem.NGC_SCENE_ID.DEFENSE;
	}
	
	void OnDestroy() {
		go = null;
		root = null;

		BSProjectilePoolMgr.Instance.Clear();
		BSMonsterChainGroupMgr.Instance.Clear();
		PathGuideMgr.Instance.Clear();
		BSControlMgr.Instance.Clear();
		NGCCharacterMgr.Instance.ChaSkillTree.ClearOnPlay();
		NGCGameDocument.Instance.Option.SaveOption(true);
		
		FLLightMgr.Instance.Clear();

		if( null != ComNGCApp.root ) {
			ComNGCApp.root.CurScene = null;
		}
	}
	
	//----------------------------------------------------------------------------------
	protected override void OnTerminate() {
	}
	
	public static void LoadResultScene( string error ) {
		if( true == string.IsNullOrEmpty( error ) ) {
			// Invoke goes through the static root, so this callback needs OnAwake to have run
			// first. Any error terminates the app instead.
			root.Invoke("CompleteDownload", 0.5f);
		} else {
			ComNGCApp.root.Terminate();
		}
	}
	
	void CompleteDownload() {
		FLEffectMgr.Instance.Start();
		
		// Unloads the resource set stored under key 7 once this scene's own download is complete.
		NGCResProcSet homeAndWorldEssential = NGCResMgr.Instance.ProcSetList.Get(7); 		
		homeAndWorldEssential.Unload();
		
		if( null != ComBSMainPlayer.root.BSCharacter.RePosByBug ) {
			ComBSMainPlayer.root.BSCharacter.RePosByBug.Start();
		}
		
		ProcessWhenComplete();
		// The loading UI is only destroyed after the player has been placed and started.
		ProcessWhenCompleteLoadingLoadingUI();
	}
	
	static public void Fail( string err ) {
	}
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// The managers are ticked in this fixed order every frame, with the chain update running
		// before the chain collision check.
		BSControlMgr.Instance.Update();
		PathGuideMgr.Instance.UpdateGuide();
		NGCInGameDefenseModeMgr.Instance.Update();
		BSMonsterChainGroupMgr.Instance.UpdateChain();
		BSMonsterChainGroupMgr.Instance.ChainCollision();		
	}
	
	void OnApplicationPause(bool pauseStatus)
	{
		// Only when the app goes into pause (not on resume), the in-game UI receives the same
		// message as the Android back button.
		if (pauseStatus && NGCUIInGameMgr.root != null)	{		
			NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEPlayOption_AndroidBackBtn");
		}	
	}
	
	protected override void OnTick( float elapsedTime ) {
	}

	public static void ProcessWhenComplete() {
		FLLightMgr.Instance.SetLight();
		ComNGCApp.root.CameraList.Enable(true);
		BSProjectilePoolMgr.Instance.Initialize(NGCDataMgr.Instance.DBProjectileDic);
				
		ComBSMainPlayer.root.BSCharacter.MyFsm.StartFSM(-1);
		// The player is moved to StartPointGO from ComBSSceneDataMgr, so that manager and its
		// start point must be set before this runs. The FSM is started first.
		ComBSMainPlayer.root.BSCharacter.transform.position = ComBSSceneDataMgr.root.StartPointGO.transform.position;
		ComBSMainPlayer.root.BSCharacter.transform.rotation = ComBSSceneDataMgr.root.StartPointGO.transform.rotation;

		if( null != ComLobbySound.root ) {
			ComLobbySound.root.StopLobbySound();
		}
		
		if (ComBSMainPlayer.root.BSCharacter.AutoHunt != null) {
			ComBSMainPlayer.root.BSCharacter.AutoHunt.GamePlay();
		}
		
		ComBSCharacter csCha = ComBSMainPlayer.root.BSCharacter;
		csCha.comBGMSound.PlayGameSound(NGCInGameDefenseModeMgr.Instance.BGMSoundID);

		NGCGameDocument.Instance.Option.SaveOption(true);
		NGCGameDocument.Instance.Option.ApplyOptionValue();
		
		PathGuideMgr.Instance.Startup();
		NGCInGameDefenseModeMgr.Instance.PreStartup();
		// Defense mode startup is passed as the callback, so it runs only after the additional
		// defense resources have downloaded.
		NGCResMgr.Instance.DownLoadAdditionalDefenseToCurrentSet(NGCInGameDefenseModeMgr.Instance.Startup);
	}
	
	public static void ProcessWhenCompleteLoadingLoadingUI() {
		
		if (NGCUIInGameLoadingMgr.root != null) {
			UnityEngine.Object.Destroy (NGCUIInGameLoadingMgr.root.gameObject);
		}
		
		if (ComNGCSceneInGameLoading.root != null){
			UnityEngine.Object.Destroy (ComNGCSceneInGameLoading.root.gameObject);
		}
	}
}
