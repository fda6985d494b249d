using UnityEngine;

public class NGCResPSInGame : NGCResProcSet
{
    //Private Data
    private DefineNGCGamePlay.MAP_TYPE m_MapType;
    private int m_SubType;
    private int m_MapThemeID;
    private int m_MapNo;
    private int m_MapID;
    private NGCResMapData m_MapData;

    //Public Interface
    public NGCResPSInGame() { }
    
    public DefineNGCGamePlay.MAP_TYPE MapType
    {
        get { return m_MapType; }
    }
    public int SubType
    {
        get { return m_SubType; }
    }
    public int MapThemeID
    {
        get { return m_MapThemeID; }
    }
    public int MapNo
    {
        get { return m_MapNo; }
    }
    public int MapID
    {
        get { return m_MapID; }
    }

    public NGCResMapData MapData
    {
        get
        {
            return m_MapData;
        }

        set
        {
            m_MapData = value;
        }
    }

    //Member Function
    public override bool OnInitialize()
    {
        m_SceneID = DefineSystem.NGC_SCENE_ID.IN_GAME;
        m_LoadID = DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_IN_GAME;
        m_TextGroudID = (int)m_LoadID;

        return true;
    }

    public override bool OnRegisterProcElem()
    {
        NGCRegisterProcElemInfo[] procInfo = 
        {
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.COM_TEXT, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.IN_GAME_DATA, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.IN_GAME_SCENE, true),        
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.IN_GAME_CHARACTER, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.IN_GAME_UI, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.IN_GAME_MAP, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.IN_GAME_MONSTER, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.IN_GAME_EFFECT, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.IN_GAME_SOUND, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.IN_GAME_PROJECTILE, true),
        };

        foreach (var register_info in procInfo)
        {
            NGCResProcElem procElem = NGCResMgr.Instance.ProcElemList.Get(register_info.m_ElemID);
            if (procElem == null)
            {
                return false;
            }

            AddProcElem(new NGCResProcElemInfo(procElem, register_info.m_IsReleaseMemory));
        }

        return true;
    }

    public override bool OnInitBeforeDownload()
    {
        m_MapType = NGCInGameStoryModeMgr.Instance.SelectedMap.MapType;
        m_SubType = NGCInGameStoryModeMgr.Instance.SelectedMap.SubType;
        m_MapThemeID = NGCInGameStoryModeMgr.Instance.SelectedMap.ThemeID;
        m_MapNo = NGCInGameStoryModeMgr.Instance.SelectedMap.MapNo;
        m_MapID = NGCInGameStoryModeMgr.Instance.SelectedMap.MapID;

        return true;
    }

    public override void OnSetProgressWeight()
    {
        NGCResProcSet.ProcessWeightInfo[] weightInfo = 
        {
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.COM_TEXT), 0.05f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA), 0.05f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.IN_GAME_DATA), 0.05f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.IN_GAME_SCENE), 0.2f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.IN_GAME_CHARACTER), 0.3f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.IN_GAME_UI), 0.1f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.IN_GAME_MAP), 0.3f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.IN_GAME_MONSTER), 0.1f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.IN_GAME_EFFECT), 0.05f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.IN_GAME_SOUND), 0.05f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.IN_GAME_PROJECTILE), 0.001f),
        };

        NGCResProcElem[] procElem = new NGCResProcElem[weightInfo.Length];
        for (int i = 0; i < weightInfo.Length; ++i)
        {
            procElem[i] = GetProcElem(weightInfo[i].m_ElemType);
            procElem[i].ProgressWeight = weightInfo[i].m_Weight;
            m_ProgressTotalWeight += procElem[i].ProgressWeight;
        }
    }

    public override void OnClear()
    {
        m_MapData = null;
    }

    override public void OnProcessAfterCompleteDownload()
    {
        SetDataFromDownloadData();
    }

    void SetDataFromDownloadData()
    {
        SetDefault(this);
        SetUI(this);
        if (SetCharacter(this) == false)
        {
            return;
        }
        SetMap(this);

        NGCGameDocument.Instance.Option.ApplyReservedUnityQuality();

        //카메라가 생기면 Off하고 시작
        ComBSSceneDataMgr.root.MainCameraGO.camera.enabled = false;
        ComBSSceneDataMgr.root.UICameraGO.camera.enabled = false;

        if (SetMonsterPrefab() == false)
        {
            NGCResMgr.Instance.error = "fail to setMonsterPrefab in ZENREROResPSInGame";
            return;
        }

        NGCUIInGameMgr.root.Initialize();
        NGCCharacterMgr.Instance.ChaSkillTree.SetSkillUI();

        FLComCutSceneGenMgr.root.Initialize(ComBSSceneDataMgr.root.MainCameraGO);

        if (BSControlMgr.Instance.Initialize(ComBSMainPlayer.root,
            ComBSMainPlayer.root.BSCharacter,
            BSSkillMgr.Instance,
            ComBSSceneDataMgr.root.MainCameraGO,
            ComBSSceneDataMgr.root.UICameraGO) == false)
        {
            NGCResMgr.Instance.error = "fail to initialize BSControlMgr in ZENREROResPSInGame";
            return;
        }
        BSControlMgr.Instance.ChangeQViewCameraView();
        BSControlMgr.Instance.LookTarget();
    }

    bool SetMonsterPrefab()
    {
        foreach (var spawnEle in FLComSpawnMgr.root.SpawnList)
        {
            var bsSpawnEle = spawnEle as BSComSpawnElement;

            var dbMonsterRes = NGCDataMgr.Instance.DBMonsterResDic.Get((int)bsSpawnEle.monType);
            bsSpawnEle.resourceName = dbMonsterRes.RES_NAME;
        }

        FLComSpawnMgr.root.AnalysisSpawnCount();

        NGCResPEInGameMonster monsterProColSpd = GetProcElem(NGCResMgr.PROC_ELEM_TYPE.MONSTER) as NGCResPEInGameMonster;
        var countPrefab = FLComSpawnMgr.root.SpawnCountPrefab;
        foreach (var prefab in countPrefab)
        {
            GameObject go = monsterProColSpd.GetAsset(NGCResMgr.Instance.GetResStringByQuality(prefab.Value.ResoucreName)) as GameObject;
            if (go == null)
            {
                return false;
            }
            prefab.Value.Prefab = go;
        }

        FLComSpawnMgr.root.Initialize();
        return true;
    }

    static public void SetDefault(NGCResProcSet proSet)
    {
        ComBSSceneDataMgr.root.MainCameraGO = GameObject.FindGameObjectWithTag(DefineSystem.TAG_MAIN_CAMERA);
    }

    static public void SetMap(NGCResProcSet proSet)
    {
        ComBSSceneDataMgr.root.EnvRootGO = (GameObject)Object.Instantiate(proSet.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.MAP).GetAsset() as GameObject);
        ComBSSceneDataMgr.root.StartPointGO = GameObject.FindGameObjectWithTag(DefineSystem.TAG_RespwanPoint);
    }

    static public void SetEnvWithScene(NGCResProcSet proSet)
    {
        ComBSSceneDataMgr.root.StartPointGO = GameObject.FindGameObjectWithTag(DefineSystem.TAG_RespwanPoint);
    }

    static public void SetUI(NGCResProcSet proSet)
    {
        ComBSSceneDataMgr.root.UIGO = (GameObject)Object.Instantiate(proSet.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.UI).GetAsset() as GameObject,
            new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
        ComBSSceneDataMgr.root.ChaHitTextPosGO = GameObject.FindGameObjectWithTag(DefineSystem.TAG_UI_Cha_HitText_Pos);
        ComBSSceneDataMgr.root.UICameraGO = GameObject.FindGameObjectWithTag(DefineSystem.TAG_UI_Camera);


        FLComNGUIHudRoot.root.Initialize(ComBSSceneDataMgr.root.MainCameraGO.camera, ComBSSceneDataMgr.root.UICameraGO.camera);
    }

    static public bool SetCharacter(NGCResProcSet proSet)
    {
        NGCResPECharacter characterProColSpd = proSet.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.CHARACTER) as NGCResPECharacter;

        NGCResChaBaseInfo chaBased = characterProColSpd.CharacterCustomization.CreateBase(characterProColSpd.BaseName, Vector3.zero, Vector3.zero);
        if (chaBased == null)
        {
            NGCResMgr.Instance.error = "error set data of downloadin ZENREROResPSInGame";
            return false;
        }

        if (characterProColSpd.CharacterCustomization.CreateArmor(chaBased, characterProColSpd.ArmorName, false) == false)
        {
            NGCResMgr.Instance.error = "error set data of downloadin ZENREROResPSInGame";
            return false;
        }

        if (characterProColSpd.CharacterCustomization.CreateWeapon(chaBased, characterProColSpd.WeaponName, false) == false)
        {
            NGCResMgr.Instance.error = "error set data of downloadin ZENREROResPSInGame";
            return false;
        }
        if (characterProColSpd.CharacterCustomization.CreateWeapon(chaBased, characterProColSpd.AwakeWeaponName, true) == false)
        {
            NGCResMgr.Instance.error = "error set data of downloadin ZENREROResPSInGame";
            return false;
        }
        if (characterProColSpd.CharacterCustomization.CreateArmor(chaBased, characterProColSpd.AwakeArmorName, true) == false)
        {
            NGCResMgr.Instance.error = "error set data of downloadin ZENREROResPSInGame";
            return false;
        }

        ComBSMainPlayer bsMainPlayer = chaBased.BaseGO.AddComponent<ComBSMainPlayer>();
        if (ComBSMainPlayer.root == null)
        {
            NGCResMgr.Instance.error = "ComBSSceneDataMgr.root.BSMainPlayer is null in ZENREROResPSInGame";
            return false;
        }
        if (ComBSMainPlayer.root.BSCharacter == null)
        {
            NGCResMgr.Instance.error = "ComBSMainPlayer.root.BSCharacter is null in ZENREROResPSInGame";
            return false;
        }
        ComBSMainPlayer.root.BSCharacter.MyFsm.StopFSM();

        if (ComBSMainPlayer.root.BSCharacter.Initialize(chaBased,
            NGCCharacterMgr.Instance.ChaInfo.UnitStatus,
            ComBSMainPlayer.root.CharacterMgr.ChaInfo.DBCharacter,
            ComBSMainPlayer.root.CharacterMgr.ChaInfo.DBLevel,
            ComBSMainPlayer.root.CharacterMgr.ChaInfo.CurBlood,
            NGCCharacterMgr.Instance.ChaEquip.Weapon.Enchant) == false)
        {
            NGCResMgr.Instance.error = "fail to Initialize for character in ZENREROResPSInGame";
            return false;
        }

        return true;
    }
}
