/*
 * Maps each WCFWEB_PROTOCOL_ID to a server endpoint and request settings, and sends FLWCFWeb
 * requests through that table from one shared manager. Initialize takes effect once. It stores the
 * text encoding and the MonoBehaviour used for coroutines, optionally creates an encryptor, fills
 * the table, and installs StartProcess, EndProcess and the caller's failure handler as FLWCFWeb's
 * static hooks. Process does nothing until Initialize has run; it looks up the ID and forwards the
 * stored URL, key and flags, plus the manager's coroutine host and encoding, to FLWCFWeb.Process.
 * StartProcess and EndProcess bracket a request by toggling the app's downloading flag and a modal
 * progress display, and Request offers a retry dialog for retryable requests.
 */
using UnityEngine;
using System.Collections.Generic;

using SolriRel;
using Fun;
using static DefineNGCGamePlay;

/// <summary>
/// The private constructor makes Instance the only way to get the manager. All state lives on that
/// one object, except the hooks that Initialize writes into FLWCFWeb's static fields.
/// </summary>
public class NGCWCFWebMgr
{
    /// <summary>
    /// Created on the first read of Instance and then reused; nothing here ever clears it.
    /// </summary>
    private static volatile NGCWCFWebMgr instance;
    /// <summary>
    /// Coroutine host handed to every FLWCFWeb.Process call made by Process; it stays null until
    /// Initialize assigns it.
    /// </summary>
    private MonoBehaviour coroutineCom = null;
    /// <summary>
    /// Set only at the end of the first Initialize. It blocks re-initialization, and until it is
    /// set Process is a no-op.
    /// </summary>
    private bool isCallInitialize = false;
    /// <summary>
    /// Default used only if Initialize never runs; Initialize overwrites it with its argument, and
    /// Process passes it to each request.
    /// </summary>
    private FLWebEncodeType encode = FLWebEncodeType.UTF8;
    private EncryptionType encryptionType = EncryptionType.kDefaultEncryption; // return/파라메터 암/복호화용
    /// <summary>
    /// Stays null unless Initialize is called with isUseEncrypt true. It is exposed through the
    /// Encryptor property and is not passed along by Process.
    /// </summary>
    private Encryptor encryptor = null;

    /// <summary>
    /// Endpoint table keyed by protocol ID. RegisterProtocolIDs fills it during Initialize and
    /// Process only reads it afterwards; Add keeps the first element registered for an ID.
    /// </summary>
    private Dictionary<WCFWEB_PROTOCOL_ID, NGCWebUrlElement> webUrlElementList = new Dictionary<WCFWEB_PROTOCOL_ID, NGCWebUrlElement>();

    private NGCWCFWebMgr()
    {
    }

    // 이렇게 instance를 얻어가는 것으로 한다.
    public static NGCWCFWebMgr Instance
    {
        get
        {
            // The first read creates the manager, and every later read returns that same object.
            if (instance == null)
                instance = new NGCWCFWebMgr();
            return instance;
        }
    }

    /// <summary>
    /// Evaluated on each access, so the table built in RegisterProtocolIDs holds the string
    /// DefineSystem.SERVER_URL referred to when Initialize ran, not any later value.
    /// </summary>
    private static string ServerURL
    {
        get { return DefineSystem.SERVER_URL; }
    }

    /// <summary>
    /// Used only by the REGISTER_ERROR_LOG entry; every other registered entry goes to ServerURL.
    /// </summary>
    private static string ServerErrorURL
    {
        get { return DefineSystem.SERVER_ERROR_URL; }
    }

    /// <summary>
    /// Returns null when encryption was not requested or Initialize has not run, so callers must
    /// check before using it.
    /// </summary>
    public Encryptor Encryptor
    {
        get { return encryptor; }
    }

    /// <summary>
    /// Public and set to true once RegisterProtocolIDs finishes, so it reports that the endpoint
    /// table is filled. It turns true before the FLWCFWeb hooks are installed and before
    /// isCallInitialize, and outside code can also write it.
    /// </summary>
    public bool IsInit = false;

    /// <summary>
    /// Only the first call has any effect. Later calls with a different encoding, host, encryption
    /// choice or failure handler are ignored without notice, so whichever caller runs first fixes
    /// these settings for the whole app.
    /// </summary>
    public void Initialize(bool isUseEncrypt, FLWebEncodeType encode, MonoBehaviour coroutineCom, FLWCFWeb.DelegateCommonProcessOnFail commonProcessOnFailFunc)
    {
        if (isCallInitialize == false)
        {
            this.encode = encode;
            this.coroutineCom = coroutineCom;

            if (isUseEncrypt)
                encryptor = Encryptor.Create(EncryptionType.kIFunEngine2Encryption);

            // The table must be ready before isCallInitialize turns true, because Process checks
            // only that flag before looking up IDs.
            RegisterProtocolIDs();

            // These are static FLWCFWeb fields, so the assignments apply to all FLWCFWeb objects
            // rather than to one request, and they replace any hooks that were there before.
            FLWCFWeb.startProcessFunc = new FLWCFWeb.DelegateStartProcessFunc(StartProcess);
            FLWCFWeb.endProcessFunc = new FLWCFWeb.DelegateEndProcessFunc(EndProcess);
            FLWCFWeb.commonProcessOnFailFunc = commonProcessOnFailFunc;

            // Set last, so if an earlier step throws, the manager stays uninitialized and a later
            // Initialize call runs again. On that second run Add simply skips IDs that were
            // already registered.
            isCallInitialize = true;
        }
    }

    /// <summary>
    /// When the ID is already present, it returns false and leaves the existing element in place,
    /// so the first registration for an ID wins. RegisterProtocolIDs ignores this result.
    /// </summary>
    private bool Add(WCFWEB_PROTOCOL_ID id, NGCWebUrlElement element)
    {
        if (webUrlElementList.ContainsKey(id))
            return false;

        webUrlElementList.Add(id, element);

        return true;
    }

    /// <summary>
    /// Marks the app as downloading, then shows the modal progress only when args is null. If
    /// either root is absent, its step is skipped, and a non-null args only flips the downloading
    /// flag.
    /// </summary>
    public void StartProcess(object args)
    {
        if (ComNGCApp.root != null)
            ComNGCApp.root.IsDownloading = true;

        if (args == null && BSModalDlgMgr.root != null)
            BSModalDlgMgr.root.StartProgress(true);
    }

    /// <summary>
    /// Undoes StartProcess in reverse order: it hides the progress for null args, then clears the
    /// downloading flag. The same args must reach both methods; a null on only one side leaves a
    /// progress display shown, or hides one that was never shown.
    /// </summary>
    public void EndProcess(object args)
    {
        if (args == null && BSModalDlgMgr.root != null)
            BSModalDlgMgr.root.EndProgress();
        

        if (ComNGCApp.root != null)
            ComNGCApp.root.IsDownloading = false;
    }

    /// <summary>
    /// Sends the request registered for id. It returns silently, with no error, when Initialize has
    /// not run, web is null, or id has no table entry, so a missing registration shows up only as a
    /// request that never goes out.
    /// </summary>
    public void Process(FLWCFWeb web, WCFWEB_PROTOCOL_ID id)
    {
        if (isCallInitialize == false)
            return;

        if (web == null)
            return;

        if (!webUrlElementList.ContainsKey(id))
            return;

        // Example: for LOGIN the element holds ServerURL and the key "Login", with its remaining
        // settings taken from the seven-argument registration true, true, null, true, true.
        NGCWebUrlElement urlElem = webUrlElementList[id];
        // Only the coroutine host and the encoding come from the manager; everything else comes
        // from the element. To change how one endpoint behaves, change its registration rather
        // than this call.
        web.Process(urlElem.url, urlElem.key, coroutineCom, encode, urlElem.isUseFormData, urlElem.isUseProcessFunc, urlElem.processFuncArgs, urlElem.isRetry, urlElem.isUseOneWebConnectting);
    }

    /// <summary>
    /// Builds the ID-to-endpoint table. Most entries use the seven-argument form with the pattern
    /// true, true, null, true, true. COMPLETE_TUTORIAL and GUILD_SYMBOL_LIST differ, and seven IDs
    /// use the two-argument form, which leaves their settings to NGCWebUrlElement's defaults.
    /// </summary>
    private void RegisterProtocolIDs()
    {
        // 한 방에
        Add(WCFWEB_PROTOCOL_ID.ACCEPT_PVP_FRIENDLY, new NGCWebUrlElement(ServerURL, "UpdateMyInfo"));
        Add(WCFWEB_PROTOCOL_ID.GETTING_SERVER, new NGCWebUrlElement(ServerURL, "GettingServer"));
        Add(WCFWEB_PROTOCOL_ID.PVP_GUILD_RANK_LIST, new NGCWebUrlElement(ServerURL, "PvPGuildRankingList", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.PVP_INDIVIDUAL_RANK_LIST, new NGCWebUrlElement(ServerURL, "PvPIndividualRankingList", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.PVP_GUILD_RANK, new NGCWebUrlElement(ServerURL, "PvPGuildRanking", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.PVP_INDIVIDUAL_RANK, new NGCWebUrlElement(ServerURL, "PvPIndividualRanking", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.PVP_GUILD_T_RANK, new NGCWebUrlElement(ServerURL, "TournamentRanking", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.VERSION, new NGCWebUrlElement(ServerURL, "CheckVersion", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.LOGIN, new NGCWebUrlElement(ServerURL, "Login", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.LOGIN_PASS_WELVIVIK, new NGCWebUrlElement(ServerURL, "LoginWithoutWELVIVIK", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CHECK_SIGNATURE, new NGCWebUrlElement(ServerURL, "ClientSignature", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CHARACTER_SELECT, new NGCWebUrlElement(ServerURL, "SelectCharacter", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CHARACTER_LIST, new NGCWebUrlElement(ServerURL, "CharacterList", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.ENTER_GAMESERVER, new NGCWebUrlElement(ServerURL, "EnterGameServer", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CHARACTER_ADD, new NGCWebUrlElement(ServerURL, "CreateCharacter", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.INVENTORY, new NGCWebUrlElement(ServerURL, "Inventory", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CHARACTER_CHANGE_NAME, new NGCWebUrlElement(ServerURL, "CharacterNameChange", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CHARACTER_CHANGE_COMMENT, new NGCWebUrlElement(ServerURL, "CharacterCommentChange", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.INVENTORY_EXP, new NGCWebUrlElement(ServerURL, "InventoryExpend", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.COLLECTION_BOOK, new NGCWebUrlElement(ServerURL, "CollectionBook", true, true, null, true, true));
        // Differs from the common pattern in the second and fifth arguments, which are both false.
        Add(WCFWEB_PROTOCOL_ID.COMPLETE_TUTORIAL, new NGCWebUrlElement(ServerURL, "CompleteTutorial", true, false, null, true, false));
        Add(WCFWEB_PROTOCOL_ID.POST_LIST, new NGCWebUrlElement(ServerURL, "PostList", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.POST_REQ, new NGCWebUrlElement(ServerURL, "ReceivePostAttach", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.POST_RECEIVE_ALL, new NGCWebUrlElement(ServerURL, "ReceiveAll", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.MAP_LIST, new NGCWebUrlElement(ServerURL, "ClearMapInfo", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.WORLD_BOSS_MAP_LIST, new NGCWebUrlElement(ServerURL, "WorldBossMapList", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.WORLD_BOSS_JOIN_LIST, new NGCWebUrlElement(ServerURL, "WorldBossJoinInfo", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CREATE_WORLD_BOSS_MAP, new NGCWebUrlElement(ServerURL, "CreateWorldBossMap", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.MAP_ENTRY_SCENARIO, new NGCWebUrlElement(ServerURL, "StartScenarioMap", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.MAP_CLEAR_SCENARIO, new NGCWebUrlElement(ServerURL, "EndScenarioMap", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.MAP_ENTRY_SPECIAL, new NGCWebUrlElement(ServerURL, "StartSpecialMap", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.MAP_CLEAR_SPECIAL, new NGCWebUrlElement(ServerURL, "EndSpecialMap", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.MAP_ENTRY_WORLDBOSS, new NGCWebUrlElement(ServerURL, "StartWorldBossMap", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.MAP_CLEAR_WORLDBOSS, new NGCWebUrlElement(ServerURL, "EndWorldBossMap", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.MAP_ENTRY_DEFENCE, new NGCWebUrlElement(ServerURL, "StartDefenceMap", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.MAP_CLEAR_DEFENCE, new NGCWebUrlElement(ServerURL, "EndDefenceMap", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.MAP_EXIT, new NGCWebUrlElement(ServerURL, "ExitMap", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.FRIEND_DELEGATE_CARD_LIST, new NGCWebUrlElement(ServerURL, "JinnItemInfoOfFriend", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CHECK_SCENARIO_LOCK, new NGCWebUrlElement(ServerURL, "ScenarioMapLocked", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.UNLOCK_SCENARIO, new NGCWebUrlElement(ServerURL, "UnLockScenarioMap", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.BUY_AUTOSTART_SCENARIO_MAP, new NGCWebUrlElement(ServerURL, "BuyAutoStartScenarioMap", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.DEFENSE_RANKING_INFO, new NGCWebUrlElement(ServerURL, "DefenceMapRanking", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.DEFENSE_RANKING_LIST, new NGCWebUrlElement(ServerURL, "DefenceMapRankingList", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.DEFENSE_BUY_BUFF, new NGCWebUrlElement(ServerURL, "BuyDefenceLeaderBuff", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.PVP_BUY_BUFF, new NGCWebUrlElement(ServerURL, "BuyPvpIndividualLeaderBuff", true, true, null, true, true));

        Add(WCFWEB_PROTOCOL_ID.ITEM_EQUIP, new NGCWebUrlElement(ServerURL, "Equip", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.ITEM_JINN_UNEQUIP, new NGCWebUrlElement(ServerURL, "UnEquip", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.ITEM_JINN_SLOT_CHANGE, new NGCWebUrlElement(ServerURL, "ExchangeEquipSlot", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.ITEM_UPGRADE, new NGCWebUrlElement(ServerURL, "CombineItem", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.ITEM_SELL, new NGCWebUrlElement(ServerURL, "SellItem", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.ITEM_LOCK, new NGCWebUrlElement(ServerURL, "LockItem", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.ITEM_FAMMEDAL_USE, new NGCWebUrlElement(ServerURL, "UseMedalItem", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.ENCHAN, new NGCWebUrlElement(ServerURL, "EnchantItem", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.ENCHAN_TRY_EXP, new NGCWebUrlElement(ServerURL, "ExpendEnchantTryCount", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.REOPTION, new NGCWebUrlElement(ServerURL, "OptionGambling", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.REOPTION_FIX, new NGCWebUrlElement(ServerURL, "ChangeOption", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.ITEM_JINN_LV_UP, new NGCWebUrlElement(ServerURL, "GrowUpJinn", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.JINN_COMPOSE, new NGCWebUrlElement(ServerURL, "SynthesisOfJinn", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.ITEM_COMPOSE, new NGCWebUrlElement(ServerURL, "SynthesisOfItem", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.FRIEND_RECOM, new NGCWebUrlElement(ServerURL, "RecommendFriend", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.FRIEND_WAITING_ACCEPT_LIST, new NGCWebUrlElement(ServerURL, "PendingInviteList", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.FRIEND_REQUEST, new NGCWebUrlElement(ServerURL, "InviteFriend", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.FRIEND_SEARCH, new NGCWebUrlElement(ServerURL, "SearchFriend", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.FRIEND_REMOVE, new NGCWebUrlElement(ServerURL, "RemoveFriend", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.FRIEND_LIST, new NGCWebUrlElement(ServerURL, "FriendList", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.FRIEND_REJECT, new NGCWebUrlElement(ServerURL, "RejectInvite", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.FRIEND_ACCEPT, new NGCWebUrlElement(ServerURL, "AcceptFriend", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.FRIEND_DETAIL, new NGCWebUrlElement(ServerURL, "FriendInfo", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.BUY_SKILL_POINT, new NGCWebUrlElement(ServerURL, "BuySkillPoint", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.ENCHANT_SKILL, new NGCWebUrlElement(ServerURL, "EnchantSkill", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SKILL_POINT_RESET, new NGCWebUrlElement(ServerURL, "SkillPointReset", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.ENCHANT_SKILL_INFO, new NGCWebUrlElement(ServerURL, "EnchantSkillInfo", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.QUICK_SLOT_SET, new NGCWebUrlElement(ServerURL, "SetQuickSlot", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CARD_BT_RANK_INFO, new NGCWebUrlElement(ServerURL, "TowerBattleRankInfo", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CARD_BT_RANK_LIST, new NGCWebUrlElement(ServerURL, "TowerBattleRankList", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CARD_BT_LOG, new NGCWebUrlElement(ServerURL, "TowerBattleMatchLog", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CARD_BT_MATCH_LIST, new NGCWebUrlElement(ServerURL, "TowerBattleMatchList", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CARD_BT_DEC_INFO, new NGCWebUrlElement(ServerURL, "DeckInfo", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CARD_BT_SET_CHA, new NGCWebUrlElement(ServerURL, "TowerBattleCharacterChange", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CARD_BT_SET_DECK, new NGCWebUrlElement(ServerURL, "SetDeck", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CARD_BT_MATCH, new NGCWebUrlElement(ServerURL, "TowerBattleMatch", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CARD_BT_BUY_BUFF, new NGCWebUrlElement(ServerURL, "BuyLeaderBuff", true, true, null, true, true));
        // The IDs for the summon feature map to Clear, Consignment and Cooperation keys, so search
        // by key rather than by ID name when tracing a server call.
        Add(WCFWEB_PROTOCOL_ID.SUMMON_SELECT_SUMMON, new NGCWebUrlElement(ServerURL, "ClearAll", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SUMMON_LIST, new NGCWebUrlElement(ServerURL, "SummonList", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SUMMON_SINGLE, new NGCWebUrlElement(ServerURL, "ClearIndividual", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SUMMON_TRUST_LIST, new NGCWebUrlElement(ServerURL, "ReceivedConsignments", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SUMMON_TRUST_ACCEPT, new NGCWebUrlElement(ServerURL, "ClearConsignment", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SUMMON_TRUST_REJECT, new NGCWebUrlElement(ServerURL, "RejectConsignment", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SUMMON_TRUST_REQUEST, new NGCWebUrlElement(ServerURL, "RequestConsignment", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SUMMON_TRUST_REQUEST_CHANGE, new NGCWebUrlElement(ServerURL, "RequestChangeConsignment", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SUMMON_TRUST_RECEIVE_REWARD, new NGCWebUrlElement(ServerURL, "AccomplishedConsignment", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SUMMON_TRUST_RECEIVE_FAIL_MONEY, new NGCWebUrlElement(ServerURL, "RefundConsignment", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SUMMON_COOPERATION_SEND, new NGCWebUrlElement(ServerURL, "RequestsCooperation", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SUMMON_COOPERATION_LIST, new NGCWebUrlElement(ServerURL, "CooperationList", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SUMMON_COOPERATION_JOIN, new NGCWebUrlElement(ServerURL, "ClearCooperation", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SUMMON_COOPERATION_RECEIVE_FAIL_MONEY, new NGCWebUrlElement(ServerURL, "RefundCooperation", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SUMMON_COOPERATION_RECEIVE_REWARD, new NGCWebUrlElement(ServerURL, "AccomplishedCooperation", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.QUEST_LIST, new NGCWebUrlElement(ServerURL, "QuestList", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.QUEST_REWARD, new NGCWebUrlElement(ServerURL, "QuestRewardRecv", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.QUEST_REWARD_ALL, new NGCWebUrlElement(ServerURL, "QuestRewardReceiveAll", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_MAKE, new NGCWebUrlElement(ServerURL, "CreateGuild", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_LIST, new NGCWebUrlElement(ServerURL, "GuildList", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_JOIN, new NGCWebUrlElement(ServerURL, "JoinGuild", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_INFO, new NGCWebUrlElement(ServerURL, "GuildInfo", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_MEMBER, new NGCWebUrlElement(ServerURL, "GuildMember", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_JOINLIST, new NGCWebUrlElement(ServerURL, "JoinGuildList", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_CHANGE_NAME, new NGCWebUrlElement(ServerURL, "ChangeGuildName", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_CHANGE_NOTY, new NGCWebUrlElement(ServerURL, "ChangeGuildNoty", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_INVITE, new NGCWebUrlElement(ServerURL, "InvitedGuild", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_CHANGE_SINGLE_COMMENT, new NGCWebUrlElement(ServerURL, "ChangePrivateGuildComment", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_CHANGE_GUILD_COMMENT, new NGCWebUrlElement(ServerURL, "ChangeGuildComment", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_LEAVE, new NGCWebUrlElement(ServerURL, "LeaveGuild", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_DISBAND, new NGCWebUrlElement(ServerURL, "DestoryGuild", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_JOIN_ACCEPT, new NGCWebUrlElement(ServerURL, "AcceptJoinGuild", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_FIND, new NGCWebUrlElement(ServerURL, "SearchGuild", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_BAN, new NGCWebUrlElement(ServerURL, "BanGuild", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_INVITE_LIST, new NGCWebUrlElement(ServerURL, "InviteGuildList", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_INVITE_ACTION, new NGCWebUrlElement(ServerURL, "AcceptInviteGuild", true, true, null, true, true));
        // The only entry whose fourth argument is false as well as its second and fifth.
        Add(WCFWEB_PROTOCOL_ID.GUILD_SYMBOL_LIST, new NGCWebUrlElement(ServerURL, "DownloadGuildImage", true, false, null, false, false));
        Add(WCFWEB_PROTOCOL_ID.GUILD_SYMBOL_CHANGE, new NGCWebUrlElement(ServerURL, "ChangeGuildImage", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.GUILD_BUY_BUFF, new NGCWebUrlElement(ServerURL, "BuyGuildBuff", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SHOP_ABLE_BUYING, new NGCWebUrlElement(ServerURL, "AbleBuying", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SHOP_BUY_PRODUCT, new NGCWebUrlElement(ServerURL, "BuyProduct", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.ATTENDANCE, new NGCWebUrlElement(ServerURL, "Attendance", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.ACHIEVEMENT_LIST, new NGCWebUrlElement(ServerURL, "CompleteAchievementList", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.MAKE_ITEM, new NGCWebUrlElement(ServerURL, "AddItem", true, true, null, true, true));
        // The only entry aimed at ServerErrorURL. Like the other two-argument entries, it takes
        // its remaining settings from the element's defaults.
        Add(WCFWEB_PROTOCOL_ID.REGISTER_ERROR_LOG, new NGCWebUrlElement(ServerErrorURL, "UploadError"));
        Add(WCFWEB_PROTOCOL_ID.ENTER_LOBBY, new NGCWebUrlElement(ServerURL, "EnterLobby"));
        Add(WCFWEB_PROTOCOL_ID.ENVIRONMENT_OPTION, new NGCWebUrlElement(ServerURL, "SetEnvironmentOption"));
        // Registered with no condition, so these IDs can be reached through Process whenever this
        // table is built.
        Add(WCFWEB_PROTOCOL_ID.CHEAT, new NGCWebUrlElement(ServerURL, "cheat", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.CHEAT2, new NGCWebUrlElement(ServerURL, "cheat2", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SYNC_GOOGLE_PUBLIC_KEY, new NGCWebUrlElement(ServerURL, "PurchaseSet", true, true, null, true, true));
        Add(WCFWEB_PROTOCOL_ID.SESSION_REFRESH, new NGCWebUrlElement(ServerURL, "SessionRefresh"));
        Add(WCFWEB_PROTOCOL_ID.CHECK_EVENT, new NGCWebUrlElement(ServerURL, "CheckEvent"));

        // Has the same effect as assigning true. It runs after every Add, so anyone reading IsInit
        // sees a complete table, although duplicates rejected by Add are not reported.
        if (IsInit == false) IsInit = true;
    }
    /// <summary>
    /// Static, and does not depend on Initialize. It reads web.IsRetry at once, so web must not be
    /// null, unlike Process, which accepts a null web. For a request that is not retryable, or when
    /// the app root or its BuiltInSystemText is missing, it does nothing.
    /// </summary>
    public static void Request(FLWCFWeb web)
    {
        if (web.IsRetry == true && ComNGCApp.root != null && ComNGCApp.root.BuiltInSystemText != null)
        {
            // Passes web.Retry as a method group so the network-failure dialog can call back into
            // the same request object; the dialog's text argument is empty.
            ComNGCApp.root.BuiltInSystemText.ShowDlg(DefineSystem.BUILT_IN_SYSTEM_TEXT_TYPE.NETWORK_FAILURE, string.Empty, web.Retry, null);
        }
    }
}
