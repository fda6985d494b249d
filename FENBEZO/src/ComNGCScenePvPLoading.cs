/*
 * Runs the PvP loading screen. On awake it persists across scene loads and, when the loading UI
 * exists, fills it with a background texture, one entry per slot of both teams and tip texts, and
 * fixes a deadline from the map's loading time. LoadResultScene turns the UI camera back on and
 * starts loading the PvP resource set, handing off to ComNGCScenePvP.LoadResultScene. Update shows
 * download progress for the local player and, within the warning window before the deadline, the
 * remaining time.
 */
using static DefineSystem;
using System;
using System.Collections.Generic;
using SolriRel;

[UnityEngine.AddComponentMenu("BS/NG/Scene/InGameLoading")]
public class ComNGCScenePvPLoading : ComNGCScene
{
    public static UnityEngine.GameObject go;
    public static ComNGCScenePvPLoading root;

    DateTime m_LoadingTime;
    float m_WarnningTime;
    FLAssetBundleInfo assetBackground;

    protected override void OnAwake()
    {
        go = gameObject;
        root = this;

        ComNGCApp.root.CurScene = this;

        sceneID = NGC_SCENE_ID.IN_GAME_LOADING;

        // Kept alive so the loading screen stays up while the PvP scene loads;
        // ComNGCScenePvP.ProcessWhenCompleteLoadingUI destroys it.
        UnityEngine.Object.DontDestroyOnLoad(this);

        // Without the loading UI the rest of setup, including the deadline fields, is skipped.
        if (NGCUIPvPLoadingMgr.root == null)
            return;
        
        // The UI camera stays off until LoadResultScene enables it.
        NGCUIPvPLoadingMgr.root.uiCamera.enabled = false;

        NGCResPELoadingPvPTexture texLoadingBackground = NGCResMgr.Instance.GetCurrentProSet().GetProcElem(NGCResMgr.PROC_ELEM_TYPE.TEXTURE) as NGCResPELoadingPvPTexture;

        UnityEngine.Texture background = texLoadingBackground.GetAsset() as UnityEngine.Texture;
        List<NGCUIPvPLoadingMgr.BaseDataInfo> baseData = new List<NGCUIPvPLoadingMgr.BaseDataInfo>();
        // Slots are added for team 0 then team 1 with one shared index, so list order matches slot
        // order. An empty slot gets a placeholder carrying only its index: with three slots per
        // team, an empty first slot of the second team gets index 3.
        NGCPvPTeam team = NGCPvPMgr.Instance.TeamMgr.Teames[0];
        int index = 0;
        foreach (NGCPvPTeamElem elem in team.ElemList)
        {
            if (elem.PlayerInfo != null) 
            {
                baseData.Add(new NGCUIPvPLoadingMgr.BaseDataInfo(elem.PlayerInfo.UID, 
                                                                   elem.PlayerInfo.Level, 
                                                                   elem.PlayerInfo.GetFaceName(), elem.PlayerInfo.DataAdaptor.GuildTex, 
                                                                   elem.PlayerInfo.Name));
                       
            }
            else 
            {
                baseData.Add(new NGCUIPvPLoadingMgr.BaseDataInfo(index));
            }

            ++index;
        }

        team = NGCPvPMgr.Instance.TeamMgr.Teames[1];
        foreach (NGCPvPTeamElem elem in team.ElemList)
        {
            if (elem.PlayerInfo != null)
            {
                baseData.Add(new NGCUIPvPLoadingMgr.BaseDataInfo(elem.PlayerInfo.UID, 
                                                                 elem.PlayerInfo.Level,
                                                                 elem.PlayerInfo.GetFaceName(), elem.PlayerInfo.DataAdaptor.GuildTex,
                                                                 elem.PlayerInfo.Name));

            }
            else
            {
                baseData.Add(new NGCUIPvPLoadingMgr.BaseDataInfo(index));
            }

            ++index;
        }

        NGCUIPvPLoadingMgr.root.SetBaseData(baseData);

        NGCPvPLoadImageInfo imageInfo = NGCPvPMgr.Instance.GetLoadImageInfo();        
        NGCUIPvPLoadingMgr.root.SetValue(background, imageInfo.SubjectTextID, imageInfo.TipTextID_1, imageInfo.TipTextID_2);

        // The deadline is now plus the map's loading time in seconds; m_WarnningTime is the window
        // before it in which the countdown shows.
        m_LoadingTime = System.DateTime.Now.AddSeconds(NGCPvPMgr.Instance.InGame.SDBMapData.loadingTime);
        m_WarnningTime = NGCDataMgr.Instance.DataVar.PvPLoadImage.TimeLimitShowTime;
    }

    protected override void OnTick(float elapsedTime)
    {
    }

    void Start()
    {
    }

    void OnDestroy()
    {
        go = null;
        root = null;

        if (ComNGCApp.root != null && ComNGCApp.root.CurScene == this)
        {
            ComNGCApp.root.CurScene = null;
        }
    }

    protected override void OnTerminate()
    {
    }

    void Fail(string err)
    {
    }

    public static void LoadResultScene(string error)
    {
        if (string.IsNullOrEmpty(error))
        {
            NGCUIPvPLoadingMgr.root.uiCamera.enabled = true;
            NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_PVP, ComNGCScenePvP.LoadResultScene, true, false);
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process(ERROR_CODE.IN_GAME_SCENE_LOAD_ERROR, null, null);
        }
    }

    void Update()
    {
        if ((NGCUIPvPLoadingMgr.root != null ) && NGCResMgr.Instance.IsDownloading == true)
        {
            NGCUIPvPLoadingMgr.root.SetProgress(NGCPvPMgr.Instance.InGame.MyPlayerInfo.UID, NGCResMgr.Instance.Progress);
        }

        // With a 30 second deadline and a 10 second window, the countdown appears once 10 seconds
        // remain and stops after the deadline passes, when the difference turns negative.
        TimeSpan betweenTime = m_LoadingTime - System.DateTime.Now;
        if (betweenTime.TotalSeconds >= 0.0f && betweenTime.TotalSeconds <= m_WarnningTime)
            NGCUIPvPLoadingMgr.root.SetRemainTime(MyMath.GetElapsedTimeToStringToExceptHour(betweenTime));
    }

}
