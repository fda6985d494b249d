/*
 * Runs the in-game scene. When its resource set finishes loading, it waits briefly and then
 * finishes setup: it places the main player at the scene's start point, starts the play systems
 * and audio, and destroys the loading screen that survived the scene change. Each frame, Update
 * drives the control, path-guide, scenario and monster-chain managers, and it watches the
 * game-clear direction so it can show the result panel or notify the tutorial. The static go and
 * root are set in OnAwake and cleared in OnDestroy, so the static callbacks here need a live
 * instance. OnDestroy clears the shared managers the scene used and saves the options.
 */
using UnityEngine;

[AddComponentMenu("BS/NG/Scene/InGame")]
public class ComNGCSceneInGame : ComNGCScene
{
	public static GameObject go = null;
	public static ComNGCSceneInGame root = null;
	public Vector3 startPoint = new Vector3();
	
	private ComBSCharacter bsCharacter;
	
	// In Game Clear Direction
	private ZENREROInGameDirGameClear directionGameClear = new ZENREROInGameDirGameClear();
	
	/// <summary>
	/// Other code can swap the clear direction through this property. Update tests it for null
	/// first, so assigning null stops the clear check.
	/// </summary>
	public ZENREROInGameDirGameClear DirectionGameClear
	{
		get { return directionGameClear; }
		set { directionGameClear = value; }
	}

	/// <summary>
	/// Publishes root before LoadResultScene can use it to schedule CompleteDownload. A null root
	/// at that point would throw a NullReferenceException.
	/// </summary>
	protected override void OnAwake()
	{
		go = this.gameObject;
		root = this;

		ComNGCApp.root.CurScene = this;

		this.sceneID = DefineSystem.NGC_SCENE_ID.IN_GAME;
	}

	void OnDestroy() 
	{
		// The static references are dropped before the managers are cleared, so nothing reads a
		// destroyed scene through root.
		go = null;
		root = null;

		BSProjectilePoolMgr.Instance.Clear();
		BSMonsterChainGroupMgr.Instance.Clear();
		PathGuideMgr.Instance.Clear();
		NGCInGameStoryModeMgr.Instance.Clear();
		BSControlMgr.Instance.Clear();
		
		NGCCharacterMgr.Instance.ChaSkillTree.ClearOnPlay();
		
		SolriRel.FLLightMgr.Instance.Clear();

		TutorialMgr.Instance.NoCheckTutorialState = false;
		
		NGCGameDocument.Instance.Option.SaveOption(true);
		GameScenarioMgr.Instance.Clear();
		
		// Unlike the other scenes, this clears CurScene without checking that it still points at
		// this scene.
		if(ComNGCApp.root != null)
		{
			ComNGCApp.root.CurScene = null;
		}
	}
	protected override void OnTerminate()
	{
	}
	
	/// <summary>
	/// The resource manager calls this when the in-game set finishes loading. A null or empty error
	/// means success.
	/// </summary>
	public static void LoadResultScene(string error)
	{
		if(string.IsNullOrEmpty(error))
		{
			// Tutorial state is recorded before the delayed completion runs, so the tutorial
			// manager has the enter location before play setup starts.
			SetTutorialData();
			
			// Invoke finds the method by its name, so renaming CompleteDownload breaks this call
			// with no compile error. The 0.1 second delay runs it on a later frame.
			root.Invoke("CompleteDownload", 0.1f);
		}
		else 
		{
			NGCErrorCodeMgr.Instance.ProcessClientFatalError((int)DefineSystem.CLIENT_FATAL_ERROR.IN_GAME_RES_DOWNLOAD_FAIL, root.gameObject, true, null);
		}
	}
	
	private void CompleteDownload()
	{
		SolriRel.FLEffectMgr.Instance.Start();
		NGCResProcSet procSet = NGCResMgr.Instance.ProcSetList.Get((int)NGCResMgr.PROC_SET_TYPE.COMMON_DATA);
		procSet.Unload();

		// RePosByBug is optional on the player character, so it is started only when present.
		if(ComBSMainPlayer.root.BSCharacter.RePosByBug != null)
		{
			ComBSMainPlayer.root.BSCharacter.RePosByBug.Start();
		}
		// Process Complete
		if(ProcessWhenComplete() == false)
		{
			NGCErrorCodeMgr.Instance.ProcessClientFatalError((int)DefineError.ERROR_NO.SET_DATA_FROM_DOWNLOAD_IN_GAME, this.gameObject, true, null);
			return;
		}

		// This runs last, so the loading screen stays up until gameplay has been set up.
		ProcessWhenCompleteLoadingUI();
	}
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// UpdateChain runs before ChainCollision, so collisions are tested against the chain state
		// from this same frame.
		BSControlMgr.Instance.Update();
		PathGuideMgr.Instance.UpdateGuide();
		GameScenarioMgr.Instance.UpdateScenario();
		
		BSMonsterChainGroupMgr.Instance.UpdateChain();
		BSMonsterChainGroupMgr.Instance.ChainCollision();
		
		if(null != directionGameClear)
		{
			// When the clear direction's Update returns true, the result goes to the tutorial
			// manager in tutorial mode if it is ready. Otherwise, and in every other mode, it goes
			// to the result panel.
			if(directionGameClear.Update() == true)
			{
				if(NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.TUTORIAL)
				{
					if(TutorialMgr.Instance.IsReadyMgr)
					{
						TutorialMgr.Instance.recvEvent((int)DefineEvent.EVENT.IN_GAME_CLEAR, 0);
					}
					else
					{
						NGCUIInGamePanelResultAni.root.SetValue(NGCInGameStoryModeMgr.Instance);
						NGCUIInGamePanelResultAni.root.show();
					}
				}
				else 
				{
					//튜토리얼의 종료 시점을 알려주는 코드. 종료 후 Lobby에 들어가면서 갱신
					TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.InGame_Clear;
					GameScenarioMgr.Instance.Stop();
					NGCUIInGamePanelResultAni.root.SetValue(NGCInGameStoryModeMgr.Instance);
					NGCUIInGamePanelResultAni.root.show();
				}
			}
		}
	}
	
	void OnApplicationPause (bool pauseStatus)
	{
		// Only a move to the paused state is handled. SendMessage requires a receiver by default,
		// so a missing handler on the in-game UI logs an error.
		if(true == pauseStatus)
		{
			if(null != NGCUIInGameMgr.root)
			{
				NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEPlayOption_AndroidBackBtn");
			}
		}
	}
	
	protected override void OnTick(float elapsedTime)
	{
		
	}
	

	/// <summary>
	/// Starts the clear direction, which Update then polls each frame.
	/// </summary>
	public void StartDiectionGameClear()
	{
		directionGameClear.Start();
	}
	
	/// <summary>
	/// This is static so it can run without the scene instance. Its body still needs
	/// ComBSMainPlayer.root, ComBSSceneDataMgr.root and ComNGCApp.root to exist.
	/// </summary>
	public static bool ProcessWhenComplete()
	{
		AfterProcessWhenComplete();
		return true;
	}
	
	private static void AfterProcessWhenComplete() 
	{
		SolriRel.FLLightMgr.Instance.SetLight();
		ComNGCApp.root.CameraList.Enable(true);
		BSProjectilePoolMgr.Instance.Initialize(NGCDataMgr.Instance.DBProjectileDic);
		MonsterCounterMgr.Instance.Initialize();
		
		ComBSMainPlayer.root.BSCharacter.MyFsm.StartFSM(-1);
		
		NGCInGameStoryModeMgr.Instance.GamePlay();

		// Both the position and the rotation of the start point are copied, so the player begins
		// exactly where the scene data places it.
		ComBSMainPlayer.root.BSCharacter.transform.position = ComBSSceneDataMgr.root.StartPointGO.transform.position;
		ComBSMainPlayer.root.BSCharacter.transform.rotation = ComBSSceneDataMgr.root.StartPointGO.transform.rotation;
		
		if(null != ComLobbySound.root)
		{
			ComLobbySound.root.StopLobbySound();
		}

		ComBSCharacter comBSMainPlayer = ComBSMainPlayer.root.BSCharacter;
		
		// AutoHunt is optional on the character and is started only when present.
		if(null != comBSMainPlayer.AutoHunt)
		{
			comBSMainPlayer.AutoHunt.GamePlay();
		}

		// The BGM comes from the selected map's DB row, so a null SelectedMap here throws.
		comBSMainPlayer.comBGMSound.PlayGameSound(NGCInGameStoryModeMgr.Instance.SelectedMap.DBMap.MapBGM);

		// Options are saved and then applied, so the in-game scene runs with the stored values.
		NGCGameDocument.Instance.Option.SaveOption(true);
		NGCGameDocument.Instance.Option.ApplyOptionValue();
		
		// Startup Path Guide
		PathGuideMgr.Instance.Startup();

		if(FLComCutSceneGenMgr.root != null)
			FLComCutSceneGenMgr.root.PlayCutScene(DefineCamera.CUT_NODE.CUT_NODE_IN_GAME_START);
		
		NGCInGameStoryModeMgr.Instance.InitGameStartUp();
		// Load additional
		NGCResMgr.Instance.DownLoadAdditionalInGameToCurrentSet(CompleteLoadAdditional);
	}
	
	/// <summary>
	/// Callback for the additional in-game download. It assumes NGCUIInGameMgr.root exists and
	/// passes completion on by message name.
	/// </summary>
	private static void CompleteLoadAdditional()
	{
		NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEPlayOption_CompleteDownLoad");
	}
	
	// Set tutorial data
	private static void SetTutorialData()
	{
		// Only tutorial-type maps send IN_GAME_ENTER and reset the texture loader, but every map
		// sets the location to InGame_Enter.
		if(NGCInGameStoryModeMgr.Instance.SelectedMap.DBMap.MapType == DefineNGCGamePlay.MAP_TYPE.TUTORIAL)
		{
			TutorialMgr.Instance.recvEvent((int)DefineEvent.EVENT.IN_GAME_ENTER, 0);
			TutorialMgr.Instance.ResetTextureLoader();
		}
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.InGame_Enter;
	}

	/// <summary>
	/// The unused object parameter lets this method serve as the finished callback that LoadMovie
	/// hands to the video player.
	/// </summary>
	public void PlayCutScene(object arg = null)
	{
		if(FLComCutSceneGenMgr.root != null)
			FLComCutSceneGenMgr.root.PlayCutScene(DefineCamera.CUT_NODE.CUT_NODE_IN_GAME_START);
	}
	
	public void LoadMovie()
	{
			// Play Movie
		VideoPlayer.play(DefineVideo.VIDEO.TUTORIAL_START, true, PlayCutScene);
	}
	
	/// <summary>
	/// The loading scene object was kept alive with DontDestroyOnLoad, so it has to be destroyed
	/// here. Each object is skipped if it is already gone.
	/// </summary>
	public static void ProcessWhenCompleteLoadingUI()
	{
		if(null != NGCUIInGameLoadingMgr.root)
		{
			GameObject.Destroy(NGCUIInGameLoadingMgr.root.gameObject);
		}
		
		if(null != ComNGCSceneInGameLoading.root)
		{			
			GameObject.Destroy(ComNGCSceneInGameLoading.root.gameObject);
		}	
	}
}
