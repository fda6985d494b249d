using UnityEngine;

public class NGCResPSDefense : NGCResProcSet
{
    //Private Data
    private DefineNGCGamePlay.MAP_TYPE m_MapType;
    private int m_SubType;
    private int m_MapThemeID;
    private int m_MapNo;
    private int m_MapID;
    private NGCResMapData m_MapData;

    //Public Interface
    public NGCResPSDefense() { }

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
        m_SceneID = DefineSystem.NGC_SCENE_ID.DEFENSE;
        m_LoadID = DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_DEFENSE;
        m_TextGroudID = (int)m_LoadID;

        return true;
    }

    public override bool OnRegisterProcElem()
    {
        NGCRegisterProcElemInfo[] procInfo = 
        {
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.COM_TEXT, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.DEFENSE_DATA, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.DEFENSE_SCENE, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.DEFENSE_MAP, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.IN_GAME_CHARACTER, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.DEFENSE_UI, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.DEFENSE_EFFECT, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.DEFENSE_MONSTER, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.DEFENSE_SOUND, true),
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
        return true;
    }

    public override void OnSetProgressWeight()
    {
        NGCResProcSet.ProcessWeightInfo[] weightInfo = 
        {
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.COM_TEXT), 0.05f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA), 0.05f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.DEFENSE_DATA), 0.05f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.DEFENSE_SCENE), 0.05f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.DEFENSE_MAP), 0.05f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.IN_GAME_CHARACTER), 0.1f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.DEFENSE_UI), 0.2f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.DEFENSE_EFFECT), 0.1f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.DEFENSE_MONSTER), 0.1f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.DEFENSE_SOUND), 0.2f),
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
        NGCResPSInGame.SetDefault(this);
        NGCResPSInGame.SetUI(this);
        NGCResPSInGame.SetCharacter(this);
        NGCResPSInGame.SetMap(this);

        NGCGameDocument.Instance.Option.ApplyReservedUnityQuality();

        //카메라가 생기면 Off하고 시작
        ComBSSceneDataMgr.root.MainCameraGO.camera.enabled = false;
        ComBSSceneDataMgr.root.UICameraGO.camera.enabled = false;

        NGCUIInGameMgr.root.Initialize();
        NGCCharacterMgr.Instance.ChaSkillTree.SetSkillUI();

        if (BSControlMgr.Instance.Initialize(ComBSMainPlayer.root,
            ComBSMainPlayer.root.BSCharacter,
            BSSkillMgr.Instance,
            ComBSSceneDataMgr.root.MainCameraGO,
            ComBSSceneDataMgr.root.UICameraGO) == false)
        {
            NGCResMgr.Instance.error = "error set data of downloadin ZENREROResPSInGame";
            return;
        }
        BSControlMgr.Instance.ChangeQViewCameraView();
    }
}
