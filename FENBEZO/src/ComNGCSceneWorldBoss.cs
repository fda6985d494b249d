/*
 * Scene component for world boss play. OnAwake registers it as the static root and the app's
 * current scene, Update ticks the control, path guide, world boss mode and monster chain managers,
 * and OnDestroy clears those managers and unregisters. Loading ends through LoadResultScene, which
 * on success schedules CompleteDownload half a second later and on error terminates the app.
 * CompleteDownload unloads a resource set, runs ProcessWhenComplete to place the player and start
 * the mode or a cut scene, and then removes the loading UI.
 */
using UnityEngine;

[AddComponentMenu("BS/NG/Scene/WorldBoss")]
public class ComNGCSceneWorldBoss : ComNGCScene
{
    // application
	public static GameObject go;
    public static ComNGCSceneWorldBoss root;
    
    // public
    public GameObject mapGO;
    public Vector3 startPoint;
    
	protected override void OnAwake()
	{
		go = gameObject;
    	root = this;
        ComNGCApp.root.CurScene = this;
        
        sceneID = DefineSystem.NGC_SCENE_ID.WORLD_BOSS;
	}
	
    void OnDestroy()
    {    
		go = null;
		root = null;
        
		// These singleton managers outlive the scene, so their state is cleared here.
		BSProjectilePoolMgr.Instance.Clear();
		BSMonsterChainGroupMgr.Instance.Clear();
		PathGuideMgr.Instance.Clear();
		BSControlMgr.Instance.Clear();
        
		NGCCharacterMgr.Instance.ChaSkillTree.ClearOnPlay();
        
        NGCGameDocument.Instance.Option.SaveOption(true);
        
        SolriRel.FLLightMgr.Instance.Clear();
        
		// Skipped when no app root exists.
		if ( ComNGCApp.root != null )
			ComNGCApp.root.CurScene = null;
    }
    
	protected override void OnTerminate (){ }
    
	/// <summary>
	/// Uses the static root, so the scene must already have run OnAwake before a success result
	/// arrives.
	/// </summary>
	public static void LoadResultScene(string error)
	{
        if(string.IsNullOrEmpty(error) == true)
        {
			root.Invoke("CompleteDownload",0.5f);
		}
        else
        {
			ComNGCApp.root.Terminate();
        }
    }
    
	void CompleteDownload()
	{
		SolriRel.FLEffectMgr.Instance.Start();
        
		// Unloads a resource proc set taken from the list before play starts.
		NGCResProcSet procSet = NGCResMgr.Instance.ProcSetList.Get( 7 );
		procSet.Unload();
        
        if ( ComBSMainPlayer.root.BSCharacter.RePosByBug != null )
            ComBSMainPlayer.root.BSCharacter.RePosByBug.Start();

        ProcessWhenComplete();
        
        ProcessWhenCompleteLoadingLoadingUI();
    }
    
    public static void Fail(string err)
    { }
    
	// Use this for initialization
	void Start ()
    { }
	
	// Update is called once per frame
	void Update ()
    {
		BSControlMgr.Instance.Update();
		PathGuideMgr.Instance.UpdateGuide();
        NGCInGameWorldBossModeMgr.Instance.Update();
        
		BSMonsterChainGroupMgr.Instance.UpdateChain();
		BSMonsterChainGroupMgr.Instance.ChainCollision();        
	}
	
	/// <summary>
	/// On pause, this sends the in-game UI the same message its Android back button uses.
	/// </summary>
	void OnApplicationPause( bool pauseStatus ) 
	{
		if( pauseStatus == true )
		{
			if(NGCUIInGameMgr.root != null)
			{
				NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEPlayOption_AndroidBackBtn");
			}
		}
	}	
	
    protected override void OnTick(float elapsedTime)
    { }
    
    /// <summary>
    /// Also called from ComNGCSelectMap.Success. Runs in order: lights, cameras, projectile pool,
    /// player FSM, move to the start point, lobby sound stop, auto hunt, BGM, options, then the
    /// mode or a cut scene, and finally the path guide.
    /// </summary>
    public static void ProcessWhenComplete()
    {
        SolriRel.FLLightMgr.Instance.SetLight();
		
 		ComNGCApp.root.CameraList.Enable(true);
        
  		BSProjectilePoolMgr.Instance.Initialize(NGCDataMgr.Instance.DBProjectileDic);
  		
		ComBSMainPlayer.root.BSCharacter.MyFsm.StartFSM(-1);
        
		// Places the player at the scene data's start point after the FSM has started.
		ComBSMainPlayer.root.BSCharacter.transform.position =  ComBSSceneDataMgr.root.StartPointGO.transform.position;
		ComBSMainPlayer.root.BSCharacter.transform.rotation =  ComBSSceneDataMgr.root.StartPointGO.transform.rotation;
        
        if(ComLobbySound.root != null)
            ComLobbySound.root.StopLobbySound();
            
		ComBSCharacter myChaBS = ComBSMainPlayer.root.BSCharacter;
		if(myChaBS.AutoHunt != null)
			myChaBS.AutoHunt.GamePlay();

		myChaBS.comBGMSound.PlayGameSound( NGCInGameWorldBossModeMgr.Instance.BGMSoundID );
        NGCGameDocument.Instance.Option.SaveOption(true);
        NGCGameDocument.Instance.Option.ApplyOptionValue();
        
        // Without a cut scene generator, the world boss mode starts immediately; otherwise cut
        // scene 1 plays on the main camera.
        if(FLComCutSceneGenMgr.root == null)
        {
            NGCInGameWorldBossModeMgr.Instance.Startup();
        }
        else
        {
            FLComCutSceneGenMgr.root.Initialize(ComBSSceneDataMgr.root.MainCameraGO);
            FLComCutSceneGenMgr.root.PlayCutScene(1);
        }
        
		PathGuideMgr.Instance.Startup();
    }
    
    /// <summary>
    /// Destroys the loading UI and the loading scene objects if they exist.
    /// </summary>
    public static void ProcessWhenCompleteLoadingLoadingUI()
    {
		if(NGCUIInGameLoadingMgr.root != null)
		{
			GameObject.Destroy(NGCUIInGameLoadingMgr.root.gameObject);
		}
		
		if(ComNGCSceneInGameLoading.root != null)
		{
			GameObject.Destroy(ComNGCSceneInGameLoading.root.gameObject);
		}
    }
}
