/*
 * Prepares the player-versus-player scene. It registers ten resource elements with the shared
 * manager and gives each a progress weight. Once the base class has downloaded them all,
 * SetDataFromDownloadData builds the scene: it applies defaults, instantiates the UI prefab and
 * the map, and creates every listed player character. It then initializes the in-game UI, the
 * skill UI and BSControlMgr around the main player. Any failure is reported by writing
 * NGCResMgr.Instance.error and stopping, and nothing built before that point is removed.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;

public class NGCResPSPvP : NGCResProcSet
{
    DefineNGCGamePlay.MAP_TYPE		m_MapType;  // 맵의 타입 (Tutorial, Normal, Event...)
    int				m_SubType;  // 이벤트 세부 종류
    int				m_MapThemeID;  // PK_MAP_STAGE_TYPE
    int				m_MapNo;  // 스테이지 맵번호 (MapData.DAT 저장된 키)
    int				m_MapID;   // DB_StageTableD에 저장된 키
    NGCResMapData	m_MapData; // 맵 정보

    public NGCResPSPvP()
    {
    }

    public DefineNGCGamePlay.MAP_TYPE MapType
    {
        get
        {
            return m_MapType;
        }
    }

    public int SubType
    {
        get
        {
            return m_SubType;
        }
    }
    public int MapThemeID
    {
        get
        {
            return m_MapThemeID;
        }
    }

    public int MapNo
    {
        get
        {
            return m_MapNo;
        }
    }

    public int MapID
    {
        get
        {
            return m_MapID;
        }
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

    /// <summary>
    /// Runs after OnRegisterProcElem (see NGCResProcSet.Initialize). The text group id reuses the
    /// numeric load id, and Unload later removes exactly that localization group.
    /// </summary>
    public override bool OnInitialize()
    {
        m_SceneID = DefineSystem.NGC_SCENE_ID.PVP;
        m_LoadID = DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_PVP;
        m_TextGroudID = (int)m_LoadID;

        return true;
    }

    /// <summary>
    /// Every element is registered with the release-memory flag on, so Load frees asset-bundle
    /// memory after each download. An id missing from NGCResMgr's element list makes this return
    /// false, which fails the set's Initialize; elements added before the failure stay registered.
    /// </summary>
    public override bool OnRegisterProcElem()
    {
        NGCResProcElem elem = null;
        NGCRegisterProcElemInfo[] infos = new NGCRegisterProcElemInfo[10];
        infos[0] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.COM_TEXT, true);
        infos[1] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA, true);
        infos[2] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.PVP_CHARACTER, true);
        infos[3] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.PVP_DATA, true);
        infos[4] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.PVP_SCENE, true);
        infos[5] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.PVP_MAP, true);
        infos[6] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.PVP_EFFECT, true);
        infos[7] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.COM_UI, true);
        infos[8] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.PVP_SOUND, true);
        infos[9] = new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.PVP_PROJECTILE, true);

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

    /// <summary>
    /// Called at the start of every Load, so the map type is set to PVP again on each load.
    /// </summary>
    public override bool OnInitBeforeDownload()
    {
        m_MapType = DefineNGCGamePlay.MAP_TYPE.PVP;
        return true;
    }

    /// <summary>
    /// Weights are relative because the base class divides each by their sum, which is 1.251 here.
    /// So COM_UI (0.4) drives about 32% of the bar and PVP_PROJECTILE (0.001) less than 0.1%. Every
    /// type looked up must have been registered by OnRegisterProcElem, or GetProcElem returns null
    /// and the assignment throws.
    /// </summary>
    public override void OnSetProgressWeight()
    {
        ProcessWeightInfo[] infos = new ProcessWeightInfo[10];
        infos[0] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.COM_TEXT), 0.05f);
        infos[1] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA), 0.05f);
        infos[2] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.PVP_CHARACTER), 0.05f);
        infos[3] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.PVP_DATA), 0.1f);
        infos[4] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.PVP_SCENE), 0.2f);
        infos[5] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.PVP_MAP), 0.1f);
        infos[6] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.PVP_EFFECT), 0.1f);
        infos[7] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.COM_UI), 0.4f);
        infos[8] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.PVP_SOUND), 0.2f);
        infos[9] = new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.PVP_PROJECTILE), 0.001f);

        NGCResProcElem[] elems = new NGCResProcElem[infos.Length];
        for (int i = 0; i < infos.Length; ++i)
        {
            elems[i] = this.GetProcElem(infos[i].m_ElemType);
            elems[i].ProgressWeight = infos[i].m_Weight;
            // Accumulates into a total that SetProgressWeight zeroes beforehand, so repeated loads
            // do not double it.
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
        // Order matters: SetUI hands MainCameraGO's camera to the HUD root, and UICameraGO can
        // only be found by tag once the UI prefab is instantiated, so both must come before the
        // camera and control setup below.
        NGCResPSInGame.SetDefault(this);
        SetUI(this);
        SetMap();

        // On failure SetCharacters has already written the error, so this just stops; the UI and
        // map created above remain in the scene.
        if (!SetCharacters(this))
        {
            return;
        }

        ComBSSceneDataMgr.root.MainCameraGO.camera.enabled = false;
        ComBSSceneDataMgr.root.UICameraGO.camera.enabled = false;

        NGCUIInGameMgr.root.Initialize();

        NGCCharacterMgr.Instance.ChaSkillTree.SetSkillUI();

        // Depends on SetCharacters having attached ComBSMainPlayer to the character whose IsMine
        // is true; that component's root supplies the controlled player and its character.
        if (!BSControlMgr.Instance.Initialize(ComBSMainPlayer.root, ComBSMainPlayer.root.BSCharacter, BSSkillMgr.Instance, ComBSSceneDataMgr.root.MainCameraGO, ComBSSceneDataMgr.root.UICameraGO))
        {
            NGCResMgr.Instance.error = "fail to initialize BSControlMgr in NGCResPSPVP";
            return;
        }
        BSControlMgr.Instance.ChangeQViewCameraView();
        BSControlMgr.Instance.LookTarget();
    }

    /// <summary>
    /// Instantiates the UI element's prefab at the origin, then finds the hit-text anchor and the
    /// UI camera by tag in the scene and initializes the HUD root with the main and UI cameras. It
    /// takes the set as a parameter but reads the cameras from ComBSSceneDataMgr.root directly.
    /// </summary>
    void SetUI(NGCResProcSet proSet)
    {
        ComBSSceneDataMgr.root.UIGO = (GameObject)GameObject.Instantiate(proSet.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.UI).GetAsset() as GameObject, new Vector3(0, 0, 0), Quaternion.identity);
        ComBSSceneDataMgr.root.ChaHitTextPosGO = GameObject.FindGameObjectWithTag(DefineSystem.TAG_UI_Cha_HitText_Pos);
        ComBSSceneDataMgr.root.UICameraGO = GameObject.FindGameObjectWithTag(DefineSystem.TAG_UI_Camera);
        FLComNGUIHudRoot.root.Initialize(ComBSSceneDataMgr.root.MainCameraGO.camera, ComBSSceneDataMgr.root.UICameraGO.camera);
    }

    /// <summary>
    /// Builds one character per entry of the CHARACTER element's PvPChaInfoList: base model, armor
    /// and weapon, then the awakened weapon and armor (last argument true). The first failure
    /// writes an error and returns false, leaving the characters created so far in the scene. The
    /// local player (IsMine) gets ComBSMainPlayer, and every other character loses its
    /// AudioListener, so among these characters only the local player's listener remains. Each
    /// character is initialized from its player data and then left with its state machine stopped.
    /// </summary>
    bool SetCharacters(NGCResProcSet proSet)
    {
        NGCResPEPvPCharacter chaPrefab = (NGCResPEPvPCharacter)proSet.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.CHARACTER);
        List<NGCResPEPvPCharacterInfo> playerInfoList = chaPrefab.PvPChaInfoList;

        foreach (NGCResPEPvPCharacterInfo playerInfo in playerInfoList)
        {
            NGCResChaBaseInfo resInfo = chaPrefab.CharacterCustomization.CreateBase(playerInfo.BaseName, Vector3.zero, Vector3.zero);
            if (resInfo == null)
            {
                NGCResMgr.Instance.error = "error set data of downloadin NGCResPSPvP";
                return false;
            }

            if (!chaPrefab.CharacterCustomization.CreateArmor(resInfo, playerInfo.ArmorName, false))
            {
                NGCResMgr.Instance.error = "error set data of downloadin NGCResPSPvP";
                return false;
            }

            if (!chaPrefab.CharacterCustomization.CreateWeapon(resInfo, playerInfo.WeaponName, false))
            {
                NGCResMgr.Instance.error = "error set data of downloadin NGCResPSInGame";
                return false;
            }

            if (!chaPrefab.CharacterCustomization.CreateWeapon(resInfo, playerInfo.AwakeWeaponName, true))
            {
                NGCResMgr.Instance.error = "error set data of downloadin NGCResPSPvP";
                return false;
            }

            if (!chaPrefab.CharacterCustomization.CreateArmor(resInfo, playerInfo.AwakeArmorName, true))
            {
                NGCResMgr.Instance.error = "error set data of downloadin NGCResPSPvP";
                return false;
            }

            ComBSCharacter bsCharacter = resInfo.BaseGO.GetComponent<ComBSCharacter>();
            if (bsCharacter == null)
            {
                NGCResMgr.Instance.error = "bsCharacter is null in NGCResPSPvP";
                return false;
            }

            if (playerInfo.PlayerInfo.IsMine == true)
            {
                resInfo.BaseGO.AddComponent<ComBSMainPlayer>();
                // Adding the component is expected to fill ComBSMainPlayer.root; both checks
                // confirm that before the later steps rely on it.
                if (ComBSMainPlayer.root == null)
                {
                    NGCResMgr.Instance.error = "ComBSMainPlayer.root is null in NGCResPSInGame";
                    return false;
                }
                if (ComBSMainPlayer.root.BSCharacter == null)
                {
                    NGCResMgr.Instance.error = "ComBSMainPlayer.root.BSCharacter is null in NGCResPSInGame";
                    return false;
                }
            }
            else
            {
                AudioListener al = bsCharacter.GetComponent<AudioListener>();
                GameObject.Destroy(al);
            }

            // Runs the player info's post-download step on this character before Initialize, which
            // then reads Status, DBCharacter and DBLevel from the same player info.
            if (!playerInfo.PlayerInfo.ProcessAfterCompleteDownload(bsCharacter))
            {
                NGCResMgr.Instance.error = "fail to SetAfterCompleteDownload in NGCResPSInGame";
                return false;
            }

            if (!bsCharacter.Initialize(resInfo, playerInfo.PlayerInfo.Status, playerInfo.PlayerInfo.DBCharacter, playerInfo.PlayerInfo.DBLevel, 0, 0))
            {
                NGCResMgr.Instance.error = "fail to Initialize for character in NGCResPSPvP";
                return false;
            }
            bsCharacter.MyFsm.StopFSM();
        }

        return true;
    }

    /// <summary>
    /// Instantiates the MAP element's prefab with its own stored position and rotation and keeps it
    /// as the scene's environment root.
    /// </summary>
    void SetMap()
    {
        ComBSSceneDataMgr.root.EnvRootGO = GameObject.Instantiate(GetProcElem(NGCResMgr.PROC_ELEM_TYPE.MAP).GetAsset() as GameObject) as GameObject;
    }
}
