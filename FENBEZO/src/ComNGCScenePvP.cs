/*
 * Hosts the PvP match scene. Once the PvP resource set loads, LoadResultScene starts effects,
 * unloads that set and runs ProcessWhenComplete to set lights, projectile pools and per-player
 * name HUDs, then reports match progress and latency. Each frame, Update drives the in-game PvP
 * logic and controls while a match object exists, and OnTick forwards ticks to the PvP manager. A
 * bit mask records UI control states by enum value. OnDestroy clears pools, controls, skill tree
 * play state, lights, PvP data and path guides, and saves options.
 */
using UnityEngine;
using static DefineSystem;
using SolriRel;
using FENBEZO;

[AddComponentMenu("BS/NG/Scene/PVP")]
public class ComNGCScenePvP : ComNGCScene
{
    /// <summary>
    /// Values are bit indices into m_UIControlState: AWAKE is 0, USE_BUFF 1, EXIT 2.
    /// </summary>
    public enum UI_CONTROL_STATE
         : int { AWAKE, USE_BUFF, EXIT };

    public static ComNGCScenePvP root;

   /// <summary>
   /// Window size is copied from windowWidth and windowHeight in OnAwake.
   /// </summary>
   [HideInInspector]
    public Rect windowRect1;   
    public int windowWidth = 200;
    public int windowHeight = 200;
    public bool isMenuView = true;
    [HideInInspector]
    public Vector2 scrollPosition;

    MyBitMask m_UIControlState = new MyBitMask();

    protected override void OnAwake()
    {
        root = this;

        ComNGCApp.root.CurScene = this;

        this.sceneID = NGC_SCENE_ID.PVP;

        windowRect1.width = windowWidth;
        windowRect1.height = windowHeight;

    }

    void OnDestroy()
    {
        root = null;

        BSProjectilePoolMgr.Instance.Clear();
        BSControlMgr.Instance.Clear();
        if (NGCCharacterMgr.Instance.ChaSkillTree != null ) 
        {
            NGCCharacterMgr.Instance.ChaSkillTree.ClearOnPlay();
        }
        FLLightMgr.Instance.Clear();
        NGCGameDocument.Instance.Option.SaveOption(true);

        // Unlike the other scenes, CurScene is cleared whenever the app exists, not only when it
        // still points here.
        if (ComNGCApp.root != null)
        {
            ComNGCApp.root.CurScene = null;
        }

        NGCPvPMgr.Instance.ClearForPvP();

        PathGuideMgr.Instance.Clear();
    }

    protected override void OnTerminate()
    {
    }

    /// <summary>
    /// Nothing runs until the PvP manager has an in-game object; then the game update runs before
    /// the control update.
    /// </summary>
    void Update()
    {
        if (NGCPvPMgr.Instance.InGame == null)
            return;

        NGCPvPMgr.Instance.InGame.Update();
        BSControlMgr.Instance.Update();
    }

    protected override void OnTick(float elapsedTime)
    {
        NGCPvPMgr.Instance.UpdateTickOnInGame(elapsedTime);
    }

    /// <summary>
    /// Shifts each filled slot's character along x by a running index across all teams, so the
    /// first player stays put and the third moves 2 units; empty slots do not take an index. Also
    /// names each object after its player.
    /// </summary>
    void SetSpawn()
    {
        int spawnIndex = 0;
        NGCPvPTeam[] teams = NGCPvPMgr.Instance.TeamMgr.Teames;
        foreach (NGCPvPTeam team in teams)
        {
            foreach (NGCPvPTeamElem elem in team.ElemList)
            {
                if (elem == null || elem.PlayerInfo == null)
                    continue;

                elem.PlayerInfo.ComBSPvPCha.transform.position = new Vector3(elem.PlayerInfo.ComBSPvPCha.transform.position.x + spawnIndex,
                                                                              elem.PlayerInfo.ComBSPvPCha.transform.position.y,
                                                                              elem.PlayerInfo.ComBSPvPCha.transform.position.z);
                elem.PlayerInfo.ComBSPvPCha.gameObject.name = elem.PlayerInfo.Name;

                spawnIndex++;
            }
        }
    }

    /// <summary>
    /// Creates a HUD name entry under the tagged root for every filled team slot, marking whether
    /// it is the local player and whether it is on the local player's team. Returns false if the
    /// root is missing, stopping at the first failed creation.
    /// </summary>
    private bool CreateFieldInfo()
    {
        GameObject root = GameObject.FindWithTag(DefineSystem.TAG_PvPHUDNameRoot);
        if (root == null)
            return false;

        int spawnIndex = 0;
        NGCPvPTeam[] teams = NGCPvPMgr.Instance.TeamMgr.Teames;
        foreach (NGCPvPTeam team in teams)
        {
            foreach (NGCPvPTeamElem elem in team.ElemList)
            {
                if (elem == null || elem.PlayerInfo == null)
                    continue;

                if (ComNGCPvPFieldInfo.Create(root, elem.PlayerInfo.Name, elem.PlayerInfo.IsMine,
                                            NGCPvPMgr.Instance.InGame.MyPlayerInfo.TeamElem.Team == elem.Team,
                                            elem.PlayerInfo.ComBSPvPCha, 
                                            elem.PlayerInfo.ComBSPvPCha.gameObject,
                                            ComBSSceneDataMgr.root.MainCameraGO.camera, ComBSSceneDataMgr.root.UICameraGO.camera) == false)
                    return false;

                spawnIndex++;
            }
        }

        return true;
    }

    /// <summary>
    /// Callback for the PvP resource set; a failure, whether from loading or from
    /// ProcessWhenComplete, ends in a fatal client error on this scene's object.
    /// </summary>
    public static void LoadResultScene(string error)
    {
        if (string.IsNullOrEmpty(error))
        {
            // 게임 시작.
            FLEffectMgr.Instance.Start();

            NGCResProcSet set = NGCResMgr.Instance.ProcSetList.Get((int)NGCResMgr.PROC_SET_TYPE.SCENE_PVP);
            set.Unload();

            if (!ProcessWhenComplete())
            {
                NGCErrorCodeMgr.Instance.ProcessClientFatalError(ERROR_CODE.ALL_RES_DOWNLOAD_FAILED, root.gameObject, true, null);
                return;
            }

            NGCPvPMgr.Instance.SendMatchProgressAndLatency(true);

        }
        else
        {
            Debug.LogError(error);
            NGCErrorCodeMgr.Instance.ProcessClientFatalError(ERROR_CODE.ALL_RES_DOWNLOAD_FAILED, root.gameObject, true, null);
        }
    }

    /// <summary>
    /// Lights come first, then the projectile pool from projectile data, then HUD entries; options
    /// are saved and applied only if HUD creation succeeded.
    /// </summary>
    public static bool ProcessWhenComplete()          // Load 로직 테스트를 위해, null 의 경우를 대비하여 bool 로 리턴 값을 구별
    {
        FLLightMgr.Instance.SetLight();

        BSProjectilePoolMgr.Instance.Initialize(NGCDataMgr.Instance.DBProjectileDic);
                
        if (root.CreateFieldInfo() == false)
            return false;

        NGCGameDocument.Instance.Option.SaveOption(true);      // 최초 설정된 옵션 값을 저장해 준다.
        NGCGameDocument.Instance.Option.ApplyOptionValue();
        
        return true;
    }

    /// <summary>
    /// Destroys the loading UI and loading scene objects, which the loading scene kept alive across
    /// scene loads.
    /// </summary>
    public static void ProcessWhenCompleteLoadingUI()
    {
        if (NGCUIPvPLoadingMgr.root != null)
        {
            UnityEngine.Object.Destroy(NGCUIPvPLoadingMgr.root.gameObject);
        }

        if (ComNGCScenePvPLoading.root != null)
        {
            UnityEngine.Object.Destroy(ComNGCScenePvPLoading.root.gameObject);
        }
    }

    /// <summary>
    /// Sets, tests and clears single bits by enum value; the overload with no argument clears all
    /// of them.
    /// </summary>
    public void SetUIControlState(UI_CONTROL_STATE uiCtrlState)
    {
        m_UIControlState.SetBit((int)uiCtrlState);
    }

    public bool CheckUIControlState(UI_CONTROL_STATE uiCtrlState)
    {
        return m_UIControlState.TestBit((int)uiCtrlState);
    }

    public void ClearControlState(UI_CONTROL_STATE uiCtrlState)
    {
        m_UIControlState.ClearBit((int)uiCtrlState);
    }

    public void ClearControlState()
    {
        m_UIControlState.Clear();
    }
}
