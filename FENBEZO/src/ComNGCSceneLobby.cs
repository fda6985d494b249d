/*
 * Runs the lobby scene. On awake it registers itself as the app's current scene and in static
 * fields. Once a download completes, SetAfterCompleteDownload schedules a short deferred setup
 * that copies the character and friend placement from their root components, builds the two model
 * loaders and restores the UI for the last selected battle mode. That mode's handler receives
 * LoadResultEtcUI as its callback, which enables cameras and starts loading the player's model.
 * LoadResultCharacter then shows the model, attaches weapon enchant effects and fires the one-shot
 * FUNC_LOAD_END. OnDestroy clears the statics and unloads model resources except those locked by
 * LockResFromCurrentEquipItem.
 */
using static DefineSystem;
using static DefineNGCGamePlay;
using SolriRel;
using JsonFx.Json;
using static FunMessageSerializer;
using UnityEngine;

[AddComponentMenu("BS/NG/Scene/Lobby")]
public class ComNGCSceneLobby : ComNGCScene
{
    /// <summary>
    /// Static handles to the live lobby object and component; set in OnAwake and cleared to null in
    /// OnDestroy.
    /// </summary>
    public static GameObject go;
    public static ComNGCSceneLobby root;

    // 다운로드 받았는지 여부
    bool isDownload = false;

    // 캐릭터 모델 배치
    public FLControlObjRotate chaRootWithUIGO;
    /// <summary>
    /// These placement values are overwritten in SetDataAfterCompleteDownload from
    /// ComNGCSceneLobbyChaRoot.root, so values set on this component are replaced once setup runs.
    /// </summary>
    public Vector3 characterPos;
    public Vector3 characterRot;
    /// <summary>
    /// Loader for the player's model, created only in SetDataAfterCompleteDownload, so
    /// LoadCharacter and LoadResultCharacter need that setup to have run first.
    /// </summary>
    NGCLobbyResCha lobbyResCha;
    /// <summary>
    /// Taken from the shared NGCGameDocument instance, unlike the friend's customization, which
    /// this scene creates itself.
    /// </summary>
    NGCResChaCustomization characterCustomization;

    /// <summary>
    /// Like the player's fields, these are replaced from ComNGCSceneLobbyFriendRoot.root during
    /// setup.
    /// </summary>
    public FLControlObjRotate friendRootWithUIGO;
    public Vector3 friendPos;
    public Vector3 friendRot;

    // 선택한 맵
    public int testSelMapID;
    public SCENE_ID testSceneID;

    /// <summary>
    /// Friend model loader and its own customization instance, both created during setup.
    /// </summary>
    NGCLobbyResCha lobbyResFriend;
    NGCResChaCustomization friendCustomization;

    /// <summary>
    /// One-shot callback run after the player's model load finishes, whether it succeeded or
    /// failed, then reset to null so it fires once per assignment.
    /// </summary>
    public static FUNC_DEFAULT FUNC_LOAD_END { get; set; }
    public bool IsDownload
    {
        get { return isDownload; }
        set { isDownload = value; }
    }

    public NGCLobbyResCha LobbyResCha
    {
        get { return lobbyResCha; }
    }

    /// <summary>
    /// Registers as the app's current scene so other code can reach the lobby through
    /// ComNGCApp.root.CurScene or the static root.
    /// </summary>
    protected override void OnAwake()
    {
        go   = gameObject;
        root = this;
        ComNGCApp.root.CurScene = this;

        this.sceneID = NGC_SCENE_ID.LOBBY;
    }

    /// <summary>
    /// Entry point once resources are downloaded: initializes the lobby texture loader, starts the
    /// lobby sound if its component exists, then defers the rest of setup by 0.01 seconds through
    /// Invoke on EnableCamera.
    /// </summary>
    public void SetAfterCompleteDownload()
    {
        LobbyMgr.root.InitTextureLoader();

        if (ComLobbySound.root != null)
        {
            ComLobbySound.root.PlayLobbySound((int)LOBBY_SOUND_TYPE.LOBBY);
        }

        // Invoke finds the method by its name string, so renaming EnableCamera would stop this
        // call from reaching it.
        Invoke("EnableCamera", 0.01f);
    }
    void EnableCamera()
    {
        SetDataAfterCompleteDownload();
    }
    /// <summary>
    /// Order matters: placement is copied from the root components before the loaders are built
    /// with it, the friend root is hidden before anything loads, and LoadEtcUI runs after both
    /// loaders exist because its callback chain ends in LoadCharacter.
    /// </summary>
    void SetDataAfterCompleteDownload()
    {
        FLLightMgr.Instance.SetLight();

        NGCCharacterMgr.Instance.ChaInfo.RefreshExecptEquip();

        chaRootWithUIGO = ComNGCSceneLobbyChaRoot.root.chaRootWithUIGO;
        characterPos = ComNGCSceneLobbyChaRoot.root.characterPos;
        characterRot = ComNGCSceneLobbyChaRoot.root.characterRot;

        friendRootWithUIGO = ComNGCSceneLobbyFriendRoot.root.friendRootWithUIGO;
        friendPos = ComNGCSceneLobbyFriendRoot.root.friendPos;
        friendRot = ComNGCSceneLobbyFriendRoot.root.friendRot;

        DisableFriend();

        LobbyMgr.root.SetDataAfterCompleteDownload();

        characterCustomization = NGCGameDocument.Instance.ChaCustomization;
        characterCustomization.IsInGame = false;

        // Character and weapon pool sizes come from the lobby settings in the data tables; the
        // friend customization uses the same sizes.
        characterCustomization.SetPoolSize((int)(NGCCharacterMgr.GENDER.NORMAL),
                                            NGCDataMgr.Instance.DataVar.cha.system.lobbyCharacterModelPoolCnt,
                                            NGCDataMgr.Instance.DataVar.cha.system.lobbyWeaponModelPoolCnt);

        lobbyResCha = new NGCLobbyResCha(characterCustomization, chaRootWithUIGO, characterPos, characterRot);

        // The friend gets a fresh customization object on each setup, owned by this scene and
        // unloaded in OnDestroy.
        friendCustomization = new NGCResChaCustomization();
        friendCustomization.Initialize(this, false, (int)(NGCCharacterMgr.GENDER.NORMAL),
                                            NGCDataMgr.Instance.DataVar.cha.system.lobbyCharacterModelPoolCnt,
                                            NGCDataMgr.Instance.DataVar.cha.system.lobbyWeaponModelPoolCnt);

        lobbyResFriend = new NGCLobbyResCha(friendCustomization, friendRootWithUIGO, friendPos, friendRot);

        ComNGCSceneLobbyChaRoot.root.SetBGTexture();
        ComNGCSceneLobbyFriendRoot.root.SetBGTexture();

        LoadEtcUI();

        NGCMapMgr.Instance.Initialize();

        LockResFromCurrentEquipItem();
    }

    public void EnableChar()
    {
        chaRootWithUIGO.OnOff(true);
    }

    public void DisableChar()
    {
        chaRootWithUIGO.OnOff(false);
    }

    public void EnableFriend()
    {
        friendRootWithUIGO.OnOff(true);
    }

    public void DisableFriend()
    {
        friendRootWithUIGO.OnOff(false);
    }

    /// <summary>
    /// Picks the lobby sub-screen from the battle mode chosen last time, and each mode handler
    /// receives LoadResultEtcUI as its completion callback. Any mode not listed here goes straight
    /// to LoadResultEtcUI and then sets the lobby location.
    /// </summary>
    public void LoadEtcUI()
    {
        if (NGCGameDocument.Instance.LastSelectBatleMode == BATTLE_MODE_TYPE.STORY)
        {
            NGCInGameStoryModeMgr.Instance.Clear();
            LobbyMgr.root.BN_BattleMode_ShowSelectMap(LoadResultEtcUI);
            // Only the story path applies the reserved quality setting.
            NGCGameDocument.Instance.Option.ApplyReservedUnityQuality();
        }
        else if (NGCGameDocument.Instance.LastSelectBatleMode == BATTLE_MODE_TYPE.SPECAIL)
        {
            LobbyMgr.root.BN_BattleModeSpecial(LoadResultEtcUI);
        }
        else if (NGCGameDocument.Instance.LastSelectBatleMode == BATTLE_MODE_TYPE.DEFENSE )
        {
            LobbyMgr.root.BN_BattleModeDefense( LoadResultEtcUI );
        }
        else if (NGCGameDocument.Instance.LastSelectBatleMode == BATTLE_MODE_TYPE.WORLD)
        {
            LobbyMgr.root.BN_BattleModeWorldBoss( LoadResultEtcUI );
        }
        else if (NGCGameDocument.Instance.LastSelectBatleMode == BATTLE_MODE_TYPE.CARD_BATTLE)
        {
            LobbyMgr.root.BN_BattleMode_CardBT(LoadResultEtcUI);
        }
        else if (NGCGameDocument.Instance.LastSelectBatleMode == BATTLE_MODE_TYPE.PVP)
        {
            LobbyMgr.root.BN_SelPvPMode(LoadResultEtcUI);
        }
        else
        {
            LoadResultEtcUI();
            LobbyMgr.root.SetLocationLobby();
        }
    }   

    /// <summary>
    /// Builds the three resource names from current equipment; only the armor name goes through the
    /// quality lookup.
    /// </summary>
    public void LoadCharacter()
    {
        string resChaName = NGCCharacterMgr.Instance.ChaInfo.DBCharacter.RES_NAME;
        string resArmorName = NGCResMgr.Instance.GetResStringByQuality(NGCCharacterMgr.Instance.ChaEquip.Armor.Res_Name);
        string resWeaponName = NGCCharacterMgr.Instance.ChaEquip.Weapon.Res_Name;

        lobbyResCha.LoadMyCharacter(resChaName, resArmorName, resWeaponName, true, LoadResultCharacter);
    }

    public void LoadFriend()
    {
        string resChaName = NGCFriendMgr.Instance.FriendInfo.DBCharacter.RES_NAME;
        string resArmorName = NGCResMgr.Instance.GetResStringByQuality(NGCFriendMgr.Instance.FriendEquip.Armor.Res_Name);
        string resWeaponName = NGCFriendMgr.Instance.FriendEquip.Weapon.Res_Name;

        // Passes false where LoadCharacter passes true, and reports to LoadResultFriend instead of
        // LoadResultCharacter.
        lobbyResFriend.LoadMyCharacter(resChaName, resArmorName, resWeaponName, false, LoadResultFriend);
    }

    // 객체가 소멸될때의 처리. 이곳에서 메모리 관리를 할 수 있다.
    void OnDestroy()
    {
        // Clears the statics and marks the tutorial location as lobby exit. It releases CurScene
        // only if it still points at this scene, so a scene that has already registered itself
        // keeps its place.
        go = null;
        root = null;

        TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Exit;

        FLLightMgr.Instance.Clear();

        if (ComNGCApp.root != null && ComNGCApp.root.CurScene == this)
        {
            ComNGCApp.root.CurScene = null;
        }

        // Unloads both customization objects except locked resources, then clears the shared
        // release list.
        friendCustomization.UnloadExceptLockRes();
        NGCGameDocument.Instance.ChaCustomization.UnloadExceptLockRes();
        ComNGCScene.ClearReleaseList();
    }

    protected override void OnTerminate()
    {
    }

    // 객체의 상태가 갱신되는 함수. 주기가 일정하지 않다.
    protected override void OnTick(float elapsedTime)
    {
    }

    void Start()
    {
    }

    void enterSpecialMap()
    {
    }

    /// <summary>
    /// Completion callback for the mode UI: enables cameras, then begins the player's model load,
    /// which ends in LoadResultCharacter.
    /// </summary>
    public void LoadResultEtcUI()
    {
        ComNGCApp.root.CameraList.Enable(true);

        LoadCharacter();
    }

    /// <summary>
    /// On success it shows the model, applies the weapon enchant count to an enchant component on
    /// the model's base object if one is present, runs FUNC_LOAD_END and resets the model camera.
    /// On error it logs and still runs FUNC_LOAD_END.
    /// </summary>
    public void LoadResultCharacter(string err, object args)
    {
        if (string.IsNullOrEmpty(err))
        {
            EnableChar();

            ComBSEnchantEffect enchantEffect = lobbyResCha.MyResChaBase.BaseGO.GetComponent<ComBSEnchantEffect>();
            if (enchantEffect != null)
            {
                enchantEffect.SetEnchantCnt(NGCCharacterMgr.Instance.ChaEquip.Weapon.Enchant);
                enchantEffect.AttachEnchantEffect();
            }

            if (null != FUNC_LOAD_END)
            {
                FUNC_LOAD_END();
                FUNC_LOAD_END = null;
            }

            // 캐릭터 배치 카메라를 로비에 맞춰 재설정해준다.
            chaRootWithUIGO.resetCharModelCamera();
        }
        else
        {
            Debug.LogError(err);

            if (null != FUNC_LOAD_END)
            {
                FUNC_LOAD_END();
                FUNC_LOAD_END = null;
            }
        }
    }

    /// <summary>
    /// Friend counterpart: plays the main lobby animation before showing the model. Errors are
    /// ignored, and FUNC_LOAD_END is not called here.
    /// </summary>
    public void LoadResultFriend(string err, object args)
    {
        if (string.IsNullOrEmpty(err))
        {
            lobbyResFriend.LobbyAniCtrl.MainLobby(true);

            EnableFriend();

            ComBSEnchantEffect enchantEffect = lobbyResFriend.MyResChaBase.BaseGO.GetComponent<ComBSEnchantEffect>();
            if (enchantEffect != null)
            {
                enchantEffect.SetEnchantCnt(NGCFriendMgr.Instance.FriendEquip.Weapon.Enchant);
                enchantEffect.AttachEnchantEffect();
            }
        }
        else
        {
        }
    }

    /// <summary>
    /// Locks current equipment resources on both customization objects; OnDestroy later unloads
    /// everything except locked resources.
    /// </summary>
    public void LockResFromCurrentEquipItem()
    {
        characterCustomization.LockAtLobby();
        friendCustomization.LockAtLobby();
    }

    /// <summary>
    /// Static scene-load callback: a non-empty err terminates the app, here and in
    /// LoadResultSceneFromCardBT, and success needs no action.
    /// </summary>
    public static void LoadResultScene(string err)
    {
        if (!string.IsNullOrEmpty(err))
        {
            ComNGCApp.root.Terminate();
        }
        else
        {
        }
    }
    public static void LoadResultSceneFromCardBT(string err)
    {
        if (!string.IsNullOrEmpty(err))
        {
            ComNGCApp.root.Terminate();
        }
        else
        {
        }
    }

    /// <summary>
    /// Loads returning from a stage clear or from PvP report a lobby resource-set error through the
    /// error code manager instead of terminating.
    /// </summary>
    public static void LoadResultFromStageClear(string err)
    {
        if (!string.IsNullOrEmpty(err))
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
        }
        else
        {
        }
    }

    public static void LoadResultFromPvP(string err)
    {
        if (!string.IsNullOrEmpty(err))
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOBBY, null, null);
        }
        else
        {
        }
    }

    /// <summary>
    /// Shows an OK/Cancel dialog asking about character select, and OK calls
    /// LobbyMgr.root.BN_GoCharacterSelect. Does nothing when no lobby manager exists.
    /// </summary>
    void GoToCharacterSelectNotice()
    {
        if ( LobbyMgr.root == null )
            return;

        BSModalDlgMgr.root.ShowDlg(FLLocalizeMgr.Instance.Find((int)DefineLocal.STRING_INDEX.CHARACTER_SELECT), BSModalDlgMgr.TYPE.OKCANCEL,
            LobbyMgr.root.BN_GoCharacterSelect, null,
            (int)DefineLocal.STRING_INDEX.YES, (int)DefineLocal.STRING_INDEX.NO);
    }

    // 매프레임마다 호출
    void Update()
    {
    }
}
