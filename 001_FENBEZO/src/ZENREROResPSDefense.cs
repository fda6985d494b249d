using UnityEngine;

public class ZENREROResPSDefense : ZENREROResProcSet
{
    //Private Data
    private DefineZENREROGamePlay.MAP_TYPE m_MapType;
    private int m_SubType;
    private int m_MapThemeID;
    private int m_MapNo;
    private int m_MapID;
    private ZENREROResMapData m_MapData;

    //Public Interface
    public ZENREROResPSDefense() { }

    public DefineZENREROGamePlay.MAP_TYPE MapType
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

    public ZENREROResMapData MapData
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
        m_SceneID = DefineSystem.ZENRERO_SCENE_ID.DEFENSE;
        m_LoadID = DefineSystem.ZENRERO_RESOURCE_LOAD_ID.SCENE_DEFENSE;
        m_TextGroudID = (int)m_LoadID;

        return true;
    }

    public override bool OnRegisterProcElem()
    {
        ZENRERORegisterProcElemInfo[] procInfo = 
        {
            new ZENRERORegisterProcElemInfo((int)ZENREROResMgr.PROC_ELEM_ID.COM_TEXT, true),
            new ZENRERORegisterProcElemInfo((int)ZENREROResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA, true),
            new ZENRERORegisterProcElemInfo((int)ZENREROResMgr.PROC_ELEM_ID.DEFENSE_DATA, true),
            new ZENRERORegisterProcElemInfo((int)ZENREROResMgr.PROC_ELEM_ID.DEFENSE_SCENE, true),
            new ZENRERORegisterProcElemInfo((int)ZENREROResMgr.PROC_ELEM_ID.DEFENSE_MAP, true),
            new ZENRERORegisterProcElemInfo((int)ZENREROResMgr.PROC_ELEM_ID.IN_GAME_CHARACTER, true),
            new ZENRERORegisterProcElemInfo((int)ZENREROResMgr.PROC_ELEM_ID.DEFENSE_UI, true),
            new ZENRERORegisterProcElemInfo((int)ZENREROResMgr.PROC_ELEM_ID.DEFENSE_EFFECT, true),
            new ZENRERORegisterProcElemInfo((int)ZENREROResMgr.PROC_ELEM_ID.DEFENSE_MONSTER, true),
            new ZENRERORegisterProcElemInfo((int)ZENREROResMgr.PROC_ELEM_ID.DEFENSE_SOUND, true),
        };

        foreach (var register_info in procInfo)
        {
            ZENREROResProcElem procElem = ZENREROResMgr.Instance.ProcElemList.Get((int)register_info.m_ElemID);
            if (procElem == null)
            {
                return false;
            }

            AddProcElem(new ZENREROResProcElemInfo(procElem, register_info.m_IsReleaseMemory));
        }

        return true;
    }

    public override bool OnInitBeforeDownload()
    {
        return true;
    }

    public override void OnSetProgressWeight()
    {
        ZENREROResProcSet.ProcessWeightInfo[] weightInfo = 
        {
            new ZENREROResProcSet.ProcessWeightInfo(ZENREROResMgr.GET_ELEM_TYPE_FROM_ID(ZENREROResMgr.PROC_ELEM_ID.COM_TEXT), 0.05f),
            new ZENREROResProcSet.ProcessWeightInfo(ZENREROResMgr.GET_ELEM_TYPE_FROM_ID(ZENREROResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA), 0.05f),
            new ZENREROResProcSet.ProcessWeightInfo(ZENREROResMgr.GET_ELEM_TYPE_FROM_ID(ZENREROResMgr.PROC_ELEM_ID.DEFENSE_DATA), 0.05f),
            new ZENREROResProcSet.ProcessWeightInfo(ZENREROResMgr.GET_ELEM_TYPE_FROM_ID(ZENREROResMgr.PROC_ELEM_ID.DEFENSE_SCENE), 0.05f),
            new ZENREROResProcSet.ProcessWeightInfo(ZENREROResMgr.GET_ELEM_TYPE_FROM_ID(ZENREROResMgr.PROC_ELEM_ID.DEFENSE_MAP), 0.05f),
            new ZENREROResProcSet.ProcessWeightInfo(ZENREROResMgr.GET_ELEM_TYPE_FROM_ID(ZENREROResMgr.PROC_ELEM_ID.IN_GAME_CHARACTER), 0.1f),
            new ZENREROResProcSet.ProcessWeightInfo(ZENREROResMgr.GET_ELEM_TYPE_FROM_ID(ZENREROResMgr.PROC_ELEM_ID.DEFENSE_UI), 0.2f),
            new ZENREROResProcSet.ProcessWeightInfo(ZENREROResMgr.GET_ELEM_TYPE_FROM_ID(ZENREROResMgr.PROC_ELEM_ID.DEFENSE_EFFECT), 0.1f),
            new ZENREROResProcSet.ProcessWeightInfo(ZENREROResMgr.GET_ELEM_TYPE_FROM_ID(ZENREROResMgr.PROC_ELEM_ID.DEFENSE_MONSTER), 0.1f),
            new ZENREROResProcSet.ProcessWeightInfo(ZENREROResMgr.GET_ELEM_TYPE_FROM_ID(ZENREROResMgr.PROC_ELEM_ID.DEFENSE_SOUND), 0.2f),
        };

        ZENREROResProcElem[] procElem = new ZENREROResProcElem[weightInfo.Length];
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
        ZENREROResPSInGame.SetDefault(this);
        ZENREROResPSInGame.SetUI(this);
        ZENREROResPSInGame.SetCharacter(this);
        ZENREROResPSInGame.SetMap(this);

        ZENREROGameDocument.Instance.Option.ApplyReservedUnityQuality();

        //카메라가 생기면 Off하고 시작
        ComBSSceneDataMgr.root.MainCameraGO.camera.enabled = false;
        ComBSSceneDataMgr.root.UICameraGO.camera.enabled = false;

        NGCUIInGameMgr.root.Initialize();
        ZENREROCharacterMgr.Instance.ChaSkillTree.SetSkillUI();

        if (BSControlMgr.Instance.Initialize(ComBSMainPlayer.root,
            ComBSMainPlayer.root.BSCharacter,
            BSSkillMgr.Instance,
            ComBSSceneDataMgr.root.MainCameraGO,
            ComBSSceneDataMgr.root.UICameraGO) == false)
        {
            ZENREROResMgr.Instance.error = "error set data of downloadin ZENREROResPSInGame";
            return;
        }
        BSControlMgr.Instance.ChangeQViewCameraView();
    }
}
