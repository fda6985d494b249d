/*
 * Prepares the world boss scene. It registers ten elements and weights them for the progress bar.
 * After the base class downloads them, it builds the scene mostly through NGCResPSInGame's static
 * helpers for defaults, UI, character and map. It then applies the reserved quality setting,
 * switches both cameras off and binds monster prefabs to the map's spawn points. Finally it
 * initializes the in-game UI, the skill UI and BSControlMgr around the main player. Errors are
 * reported through NGCResMgr.Instance.error and end the setup at that step.
 */
using UnityEngine;
using SolriRel;
using System.Collections.Generic;

public class NGCResPSWorldBoss : NGCResProcSet {
    public NGCResPSWorldBoss()
    {
    }

    public override bool OnInitialize()
    {
        m_SceneID = DefineSystem.NGC_SCENE_ID.WORLD_BOSS;
        m_LoadID = DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_WORLD_BOSS;
        m_TextGroudID = (int)m_LoadID;

        return true;
    }

    /// <summary>
    /// Same pattern as the other scene sets: each id must exist in NGCResMgr's element list or
    /// registration fails, and every element frees asset-bundle memory after its download.
    /// </summary>
    public override bool OnRegisterProcElem() {
        NGCResProcElem elem = null;
        NGCRegisterProcElemInfo[] infos = new NGCRegisterProcElemInfo[10];
        infos[0] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.COM_TEXT, true);
        infos[1] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA, true);
        infos[2] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.WORLD_BOSS_DATA, true);
        infos[3] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.WORLD_BOSS_SCENE, true);
        infos[4] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.WORLD_BOSS_MAP, true);
        infos[5] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.IN_GAME_CHARACTER, true);
        infos[6] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.WORLD_BOSS_UI, true);
        infos[7] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.WORLD_BOSS_MONSTER, true);
        infos[8] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.WORLD_BOSS_EFFECT, true);
        infos[9] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.WORLD_BOSS_SOUND, true);

        foreach (NGCRegisterProcElemInfo info in infos)
        {
            elem = NGCResMgr.Instance.ProcElemList.Get(info.m_ElemID);
            if (elem == null)
            {
                return false;
            }
            AddProcElem(new NGCResProcElemInfo(elem, info.m_IsReleaseMemory));
        }

        return true;
    }

    public override bool OnInitBeforeDownload() {
        return true;
    }

    /// <summary>
    /// Weights are keyed by element type, so their order need not match the registration order.
    /// They sum to 0.95, so WORLD_BOSS_UI and WORLD_BOSS_SOUND (0.2 each) each drive about 21% of
    /// the bar.
    /// </summary>
    public override void OnSetProgressWeight()
    {
        ProcessWeightInfo[] infos = new ProcessWeightInfo[10];
        infos[0] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.COM_TEXT), 0.05f);
        infos[1] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA), 0.05f);
        infos[2] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.WORLD_BOSS_DATA), 0.05f);
        infos[3] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.WORLD_BOSS_SCENE), 0.05f);
        infos[4] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.WORLD_BOSS_MAP), 0.05f);
        infos[5] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.IN_GAME_CHARACTER), 0.1f);
        infos[6] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.WORLD_BOSS_UI), 0.2f);
        infos[7] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.WORLD_BOSS_EFFECT), 0.1f);
        infos[8] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.WORLD_BOSS_MONSTER), 0.1f);
        infos[9] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.WORLD_BOSS_SOUND), 0.2f);

        NGCResProcElem[] elems = new NGCResProcElem[infos.Length];
        for (int i = 0; i < infos.Length; ++i)
        {
            elems[i] = this.GetProcElem(infos[i].m_ElemType);
            elems[i].ProgressWeight = infos[i].m_Weight;
            m_ProgressTotalWeight += elems[i].ProgressWeight;
        }
    }

    public override void OnClear()
    {

    }

    public override void OnProcessAfterCompleteDownload()
    {
        SetDataFromDownloadData();
    }

    /////////////////////////////////////////////////////////////////////////////////
    // 내부적으로 사용하는 함수
    /////////////////////////////////////////////////////////////////////////////////

    void SetDataFromDownloadData()
    {
        NGCResPSInGame.SetDefault(this);
        NGCResPSInGame.SetUI(this);
        NGCResPSInGame.SetCharacter(this);
        NGCResPSInGame.SetMap(this);

        // Runs before SetMonsterPrefab, which picks monster asset names through
        // GetResStringByQuality.
        NGCGameDocument.Instance.Option.ApplyReservedUnityQuality();

        ComBSSceneDataMgr.root.MainCameraGO.camera.enabled = false;
        ComBSSceneDataMgr.root.UICameraGO.camera.enabled = false;

        // Monster prefabs must be bound and FLComSpawnMgr initialized before the in-game UI and
        // controls are set up; a missing asset stops the setup here.
        if (!SetMonsterPrefab())
        {
            NGCResMgr.Instance.error = "error set data of downloadin NGCResPSInGame";
            return;
        }

        NGCUIInGameMgr.root.Initialize();
    
        NGCCharacterMgr.Instance.ChaSkillTree.SetSkillUI();
    
        if (!BSControlMgr.Instance.Initialize(ComBSMainPlayer.root, ComBSMainPlayer.root.BSCharacter, BSSkillMgr.Instance, ComBSSceneDataMgr.root.MainCameraGO, ComBSSceneDataMgr.root.UICameraGO))
        {
            NGCResMgr.Instance.error = "error set data of downloadin NGCResPSInGame";
            return;
        }

        BSControlMgr.Instance.ChangeQViewCameraView();
    }

    /// <summary>
    /// Configures every spawn point from the world boss spawn table, then assigns a prefab for each
    /// distinct resource and initializes the spawn manager. It returns false as soon as one
    /// resource has no matching asset, leaving the spawn manager uninitialized.
    /// </summary>
    bool SetMonsterPrefab()
    {
        foreach (FLComSpawnElement ele in FLComSpawnMgr.root.SpawnList)
        {
            BSComSpawnElement spawnEle = ele as BSComSpawnElement;

            // Each spawn point's GameObject name is its table key: a point named "3" looks up row
            // 3, and Convert.ToInt32 throws on a name that is not a number. Points with no row are
            // deactivated.
            int id = System.Convert.ToInt32(spawnEle.gameObject.name);
            NGCDBWorldBossSpawn db = NGCDataMgr.Instance.DBWorldBossSpawnDic.Get(id);
            if (db != null)
            {
                spawnEle.gameObject.SetActive(true);
                spawnEle.monType = (DefineGamePlay.MONSTER_TYPE)db.MONSTER_PK;
                spawnEle.level = db.LEVEL;

                // The monster type doubles as the key into the monster resource table, which
                // supplies the resource name used below.
                NGCDBMonsterRes monRes = NGCDataMgr.Instance.DBMonsterResDic.Get((int)spawnEle.monType);
                spawnEle.resourceName = monRes.RES_NAME;
            }
            else
            {
                spawnEle.gameObject.SetActive(false);
            }
        }

        // Runs after every spawn point is configured and before SpawnCountPrefab is read below.
        FLComSpawnMgr.root.AnalysisSpawnCount();

        NGCResPEWorldBossMonster monsterRes = (NGCResPEWorldBossMonster)GetProcElem(NGCResMgr.PROC_ELEM_TYPE.MONSTER);
        Dictionary<string, FLSpawnRegInfo> dic = FLComSpawnMgr.root.SpawnCountPrefab;
        foreach (KeyValuePair<string, FLSpawnRegInfo> kvp in dic)
        {
            // Resource names go through GetResStringByQuality before they are looked up in the
            // MONSTER element.
            GameObject go = monsterRes.GetAsset(NGCResMgr.Instance.GetResStringByQuality(kvp.Value.ResoucreName)) as GameObject;

            if (go == null)
            {
                return false;
            }

            kvp.Value.Prefab = go;
        }

        // Called only after every entry has its prefab.
        FLComSpawnMgr.root.Initialize();

        return true;
    }
}
