using System.Reflection;
using UnityEngine;
using Xunit;

// Battle-mode jobs: each screen's web request goes through NGCWCFWebMgr to
// the loopback web API, and the reply's handler changes the game state the screens read.
public class BattleJobsTests
{
	// Lets the last request in flight finish: FLWCFWeb lets one request run at a time, and a request cut off by
	// the next test's engine reset would keep the next ones waiting.
	static void Settle()
	{
		Assert.True(GameWeb.RunUntil(() => !SolriRel.FLWCFWeb.isWebConnectting));
	}

	// The app root only for its settings and server time, with the lobby sound beside it (kept inactive, so they don't wake).
	static void App()
	{
		ComLobbySound.root = JobScreens.App().gameObject.AddComponent<ComLobbySound>();
	}

	// The selected character's UID, as the character-select reply leaves it (NGCChaInfo.m_UID).
	static void SelectCharacter(string uid)
	{
		NGCChaInfo info = new NGCChaInfo();
		typeof(NGCChaInfo).GetField("m_UID", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(info, uid);
		typeof(NGCCharacterMgr).GetField("chaInfo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(NGCCharacterMgr.Instance, info);
	}

	class ResHost : MonoBehaviour { }

	// The resource manager as ComNGCApp.Awake sets it up (editor load type), running on this test's frame loop.
	internal static void ResourceMgr()
	{
		MonoBehaviour host = new GameObject("res").AddComponent<ResHost>();
		if (!NGCResMgr.Instance.IsInit)
		{
			Assert.True(NGCResMgr.Instance.Initialize("file://res/", host, SolriRel.FL_RESOURCE_LOAD_TYPE.EDITOR, DefineSystem.NGC_HW_QUALITY.HIGH, new System.Collections.Generic.List<NGCSystemSceneInfo>()));
			return;
		}
		typeof(NGCResMgr).GetField("mono", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(NGCResMgr.Instance, host);
		typeof(SolriRel.FLResourceMgr).GetField("mono", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(SolriRel.FLResourceMgr.Instance, host);
	}

	// The in-game loading scene's set is being loaded (NGCResMgr.LoadSet(SCENE_LOADING)).
	static bool LoadingSceneRequested()
	{
		return NGCResMgr.Instance.IsDownloading && NGCResMgr.Instance.GetCurrentProSet() is ZENREROResPSLoading;
	}

	// The modal panels a scene load resets (BSModalDlgMgr.ResetForLoadSet) and a map entry fills: the dialog, the
	// quest complete panel, the auto-repeat timer and the option panel, as the bootstrap scene holds them.
	static BSModalDlgPanel LoadModals()
	{
		BSModalDlgPanel dialog = JobScreens.Dialogs();
		UIQuestCompletePanel quest = BSModalDlgMgr.root.questCompletePanel;
		quest.m_Scroll = new GameObject("QuestScroll");
		UI_BaseEntity repeat = new GameObject("Repeat").AddComponent<BSModalDlgPanelAutoRepeatTimer>();
		repeat.Tag = "BSModalDlgPanelAutoRepeatTimer";
		UI_BaseEntity option = new GameObject("Option").AddComponent<UI_Option>();
		option.Tag = "UI_Option";
		BSModalDlgMgr.root.m_EntityArray = new UI_BaseEntity[] { dialog, quest, repeat, option };
		return dialog;
	}

	static DBMap StoryMap(int theme, int mapNo, int order)
	{
		DBMap map = new DBMap();
		map.ID = DefineNGCGamePlay.GetStoryMapID(1, theme, mapNo);
		map.SubType = 1;
		map.Theme = theme;
		map.MapNo = mapNo;
		map.MapType = DefineNGCGamePlay.MAP_TYPE.STORY;
		map.MapOrder = order;
		return map;
	}

	// The lobby's system data as its prefab holds it: two story maps (the second opened by clearing the first), a
	// special dungeon map, the data variables naming the first map open at start and the revival product, and the
	// defence floors and quests (none).
	static void LoadMapData()
	{
		if (!NGCDataMgr.Instance.IsInit)
			NGCDataMgr.Instance.Initialize();
		GameObject mapGo = new GameObject("Map");
		ComDBMap maps = mapGo.AddComponent<ComDBMap>();
		maps.dataInfoList.Add(StoryMap(1, 2, 2));
		maps.dataInfoList.Add(StoryMap(1, 1, 1));
		maps.dataInfoList.Add(new DBMap { ID = 200010101, SubType = 1, Theme = 1, MapNo = 1, MapType = DefineNGCGamePlay.MAP_TYPE.SPECAIL });
		GameObject specialGo = new GameObject("MapSpecial");
		specialGo.AddComponent<ComDBMapSpecial>();
		GameObject openGo = new GameObject("MapOpen");
		ComDBMapOpen opens = openGo.AddComponent<ComDBMapOpen>();
		DBMapOpen open = new DBMapOpen();
		open.MapID = 100010101;
		open.ListOpenID.Add(100010102);
		opens.dataInfoList.Add(open);
		GameObject varGo = new GameObject("DataVariable");
		ComNGCDataVariable vars = varGo.AddComponent<ComNGCDataVariable>();
		vars.dataVar.lobbyInfo.firstOpenMapList.Add(100010101);
		vars.dataVar.cashShopInfo.StoryModeRevivalCashShopID = 9001;

		GameObject defenseGo = new GameObject("DefenseMap");
		defenseGo.AddComponent<ComNGCDBDefenseMap>();
		GameObject questGo = new GameObject("Quest");
		questGo.AddComponent<ComDBQuest>();

		GameObject collectGo = new GameObject("SystemData_All_Lobby");
		ComNGCDBSystemUnitCollect collect = collectGo.AddComponent<ComNGCDBSystemUnitCollect>();
		collect.dataList.Add(new NGCDBSystemUnitCollectInfo { dataType = NGCDataMgr.DATA_TYPE._11000_Map, dataGO = mapGo });
		collect.dataList.Add(new NGCDBSystemUnitCollectInfo { dataType = NGCDataMgr.DATA_TYPE._11001_MapOpen, dataGO = openGo });
		collect.dataList.Add(new NGCDBSystemUnitCollectInfo { dataType = NGCDataMgr.DATA_TYPE._11002_MapSpecial, dataGO = specialGo });
		collect.dataList.Add(new NGCDBSystemUnitCollectInfo { dataType = NGCDataMgr.DATA_TYPE._21_DataVariable, dataGO = varGo });
		collect.dataList.Add(new NGCDBSystemUnitCollectInfo { dataType = NGCDataMgr.DATA_TYPE._32_DefenseMap, dataGO = defenseGo });
		collect.dataList.Add(new NGCDBSystemUnitCollectInfo { dataType = NGCDataMgr.DATA_TYPE._34_Quest, dataGO = questGo });
		Assert.True(NGCDataMgr.Instance.Load(11000, collectGo));
		NGCMapMgr.Instance.Clear();
	}

	// The lobby's state once its data and the character are in: app root, system data, map list, character.
	static void Lobby()
	{
		App();
		LoadMapData();
		Assert.True(NGCMapMgr.Instance.Initialize());
		SelectCharacter("cha-77");
	}

	// The map list after a logout and a new login (NGCMapMgr.Clear, then Initialize): the special dungeon screen's
	// list holds the special map the new map list holds, not the one from before the logout.
	[Fact]
	public void MapList_ClearThenInitialize_ListsTheNewSpecialMap()
	{
		Lobby();

		NGCMapMgr.Instance.Clear();
		Assert.True(NGCMapMgr.Instance.Initialize());

		Assert.Same(NGCMapMgr.Instance.GetMap(200010101), Assert.Single(NGCMapMgr.Instance.SpecialMapList));
	}

	[Fact]
	public void BattleModeMenu_ClearMapInfo_SetsStarsOpensNextMapAndCallsBack()
	{
		GameWeb.Start();
		LoadMapData();
		GameWeb.Replies["ClearMapInfo"] = req =>
			"{\"_msgtype\":\"ClearMapInfo\",\"ErrorCode\":0,\"ClearMapInfos\":[{\"Key\":\"100010101\",\"Value\":3}]}";
		bool calledBack = false;

		// UI_BattleMode's check before opening a mode (CheckClearMapList / BN_StoryMode).
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebClearMapList(() => calledBack = true, null, false), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_LIST);

		Assert.True(GameWeb.RunUntil(() => calledBack));
		Assert.True(NGCMapMgr.Instance.IsReceiveWebClearMapList);
		Assert.Equal(3, NGCMapMgr.Instance.GetMap(100010101).StarCount);
		Assert.True(NGCMapMgr.Instance.GetMap(100010102).IsOpen);
	}

	[Fact]
	public void LeaderBuff_BuyDefenceLeaderBuff_SendsProductAndSetsBuffAndMoney()
	{
		GameWeb.Start();
		App();
		SelectCharacter("cha-77");
		long endTime = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600;
		GameWeb.Replies["BuyDefenceLeaderBuff"] = req =>
			"{\"_msgtype\":\"BuyDefenceLeaderBuff\",\"ErrorCode\":0,\"Gold\":900,\"Jewel\":12,\"BuffId\":3001,\"BuffEndTime\":" + endTime + "}";

		// UI_RulerInfo.BuyDefenseLeaderBuff, once the cost check passed. (The ruler panel and money labels the handler
		// refreshes afterwards are not built here.)
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebReqBuyDefenseLeaderBuff(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.DEFENSE_BUY_BUFF);

		Assert.True(GameWeb.RunUntil(() => NGCCharacterMgr.Instance.Gold == 900));
		var sent = GameWeb.LastRequest("BuyDefenceLeaderBuff").Value;
		Assert.Equal("cha-77", sent.GetProperty("CharacterUID").GetString());
		Assert.Equal(3001, sent.GetProperty("ProductID").GetInt32());
		Assert.Equal(12L, NGCCharacterMgr.Instance.Jewel);
		NGCBuffInfo buff = NGCCharacterMgr.Instance.CashBuff.getGlobalBuff(DefineNGCGamePlay.InGameBuffType.LEADER_DEFENSE);
		Assert.NotNull(buff);
		Assert.True(buff.IsActive);
	}

	[Fact]
	public void CardBattle_TowerBattleMatch_SendsDeckAndOpponent_ParsesLogAndLoadsScene()
	{
		GameWeb.Start();
		Lobby();
		ResourceMgr();
		NGCCardBTMgr.Instance.SelDeck = 2;
		NGCCardBTMgr.Instance.SelEnemy = new NGCWCFWebDataCardBTMatchList { UID = "foe-9" };
		GameWeb.Replies["TowerBattleMatch"] = req =>
			"{\"_msgtype\":\"TowerBattleMatch\",\"ErrorCode\":0,\"MatchResult\":1,\"Seed\":5,\"Log\":[" +
			"\"{\\\"Type\\\":0,\\\"Target\\\":1,\\\"CardNum\\\":3,\\\"Hp\\\":40}\"," +
			"\"{\\\"Type\\\":3,\\\"Target\\\":0}\"]}";

		// UI_Card_BT_SetDeck's start button, with a card in the deck.
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebCardBTMatch(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CARD_BT_MATCH);

		Assert.True(GameWeb.RunUntil(LoadingSceneRequested));
		var sent = GameWeb.LastRequest("TowerBattleMatch").Value;
		Assert.Equal(2, sent.GetProperty("DeckNum").GetInt32());
		Assert.Equal("foe-9", sent.GetProperty("OpponetUID").GetString());
		Assert.Equal(NGCGameDocument.PLAY_MODE.CARD_BATTLE, NGCGameDocument.Instance.PlayMode);
		Assert.Equal(1, NGCCardBTMgr.Instance.WebMatchData.MatchResult);
		Assert.Equal(40, Assert.Single(NGCCardBTMgr.Instance.ListJinnInitData_2p).Hp);
		Assert.Single(NGCCardBTMgr.Instance.ListBT_AttackLog);
		// The set's load ends here (no asset bundles on this machine), so no later load waits on it.
		Assert.True(GameWeb.RunUntil(() => !NGCResMgr.Instance.IsDownloading));
	}

	[Fact]
	public void WorldBoss_CreateWorldBossMap_SpendsKeyClosesPopupAndAsksRoomList()
	{
		GameWeb.Start();
		App();
		// The lobby's key counter and the world-boss screen with its make popup open, as their prefabs hold them.
		GameObject lobbyGo = new GameObject("Lobby");
		lobbyGo.SetActive(false);
		LobbyMgr.root = lobbyGo.AddComponent<LobbyMgr>();
		LobbyMgr.root.UI_Main = lobbyGo.AddComponent<UI_LobbyMain>();
		LobbyMgr.root.UI_Main.m_laKey_R = new GameObject("KeyR").AddComponent<UILabel>();
		GameObject modeGo = new GameObject("WorldBossMode");
		modeGo.SetActive(false);
		UIWorldBossMode.root = modeGo.AddComponent<UIWorldBossMode>();
		UIWorldBossMode.root.m_WBMain = modeGo.AddComponent<UIWorldBossMain>();
		UIWorldBossMode.root.m_WBMain.m_WBMake = modeGo.AddComponent<UIWorldBossMake>();
		GameObject popupGo = new GameObject("MakePopup");
		UIWorldBossMode.root.m_WBMain.m_WBMake.m_WBMakePopup = popupGo.AddComponent<UIWorldBossMakePopup>();
		NGCCharacterMgr.Instance.WorldBossKey = 5;
		GameWeb.Replies["CreateWorldBossMap"] = req => "{\"_msgtype\":\"CreateWorldBossMap\",\"ErrorCode\":0,\"WorldBossKey\":4}";
		try
		{
			// UIWorldBossMake.OnMakeRoom for the chosen boss map.
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebCreateWorldBossMap(36000001), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CREATE_WORLD_BOSS_MAP);

			Assert.True(GameWeb.RunUntil(() => GameWeb.LastRequest("WorldBossMapList") != null));
			Assert.Equal(36000001, GameWeb.LastRequest("CreateWorldBossMap").Value.GetProperty("MapID").GetInt32());
			Assert.Equal(4L, NGCCharacterMgr.Instance.WorldBossKey);
			Assert.Equal("4", LobbyMgr.root.UI_Main.m_laKey_R.text);
			Assert.False(popupGo.activeSelf);
			Settle();
		}
		finally
		{
			LobbyMgr.root = null;
			UIWorldBossMode.root = null;
		}
	}

	static UILabel Label(string name) { return new GameObject(name).AddComponent<UILabel>(); }

	[Fact]
	public void Defense_RankingInfoWithNoRecord_StartsAtFirstFloorAndAsksRankingList()
	{
		GameWeb.Start();
		Lobby();
		NGCCharacterMgr.Instance.CashBuff.clearBuffInfo();
		NGCGameDocument.Instance.LastSelectBatleMode = DefineNGCGamePlay.BATTLE_MODE_TYPE.DEFENSE;
		// The battle-mode screen's ruler panel and ready labels, and the defence main screen, as their prefabs hold them.
		GameObject lobbyGo = new GameObject("Lobby");
		lobbyGo.SetActive(false);
		LobbyMgr.root = lobbyGo.AddComponent<LobbyMgr>();
		UI_BattleMode battleMode = LobbyMgr.root.UI_BattleMode = lobbyGo.AddComponent<UI_BattleMode>();
		GameObject rulerGo = new GameObject("Ruler");
		battleMode.m_RulerInfo = rulerGo.AddComponent<UI_RulerInfo>();
		battleMode.UI_CashBuff = lobbyGo.AddComponent<UI_CashBuff>();
		battleMode.UI_CashBuff.m_BattleReady = lobbyGo.AddComponent<UI_BattleReady>();
		battleMode.UI_CashBuff.m_BattleReady.m_DefenseLabels = new[] { Label("d0"), Label("d1"), Label("d2"), Label("d3") };
		GameObject modeGo = new GameObject("DefenseMode");
		modeGo.SetActive(false);
		UIDefenseMode.root = modeGo.AddComponent<UIDefenseMode>();
		UIDefenseMain main = UIDefenseMode.root.m_DefenseMain = modeGo.AddComponent<UIDefenseMain>();
		main.m_Ranking = Label("rank");
		main.m_RankingPercent = Label("percent");
		main.m_BestFloor = Label("best");
		main.m_CurFloor = Label("cur");
		main.m_ClearReward = new GameObject("ClearReward");
		main.m_ClearNotice = new GameObject("ClearNotice");
		main.m_ClearNotice.SetActive(false);
		GameWeb.Replies["DefenceMapRanking"] = req => "{\"_msgtype\":\"DefenceMapRanking\",\"ErrorCode\":0,\"TotalCount\":0}";
		try
		{
			main.GatherRankingInfo();

			Assert.True(GameWeb.RunUntil(() => GameWeb.LastRequest("DefenceMapRankingList") != null));
			Assert.Equal("cha-77", GameWeb.LastRequest("DefenceMapRanking").Value.GetProperty("CharacterUID").GetString());
			Assert.Equal(1, GameWeb.LastRequest("DefenceMapRankingList").Value.GetProperty("Page").GetInt32());
			Assert.Equal(DefineNGCGamePlay.Defense_First_Floor, NGCGameDocument.Instance.defenseRankingInfo.NextTryFloor);
			Assert.False(rulerGo.activeSelf);
			Assert.True(main.m_ClearNotice.activeSelf);
			Assert.False(main.m_ClearReward.activeSelf);
			Settle();
		}
		finally
		{
			LobbyMgr.root = null;
			UIDefenseMode.root = null;
		}
	}

	// The battle-ready screen's reward popup for a map whose clear reward is a weapon: its slot gets the ETC atlas,
	// as a weapon in the drop list does, not the atlas the slot held before.
	[Fact]
	public void DropItemPopup_WeaponClearReward_UsesTheEtcAtlas()
	{
		GameWeb.Start();
		Lobby();
		DBEquipment weapon = new DBEquipment();
		weapon.ItemID = 30000001;
		weapon.Icon_Name = "sword";
		GameObject equipGo = new GameObject("Equipment");
		equipGo.AddComponent<ComDBEquipment>().dataInfoList.Add(weapon);
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._12110_Equipment, equipGo);
		DBRewardSet rewards = new DBRewardSet { ID = 9001 };
		rewards.Items.Add(new DBRewardSetItem { Type = (int)DefineNGCGamePlay.E_REWARD_TYPE.ITEM, ItemID = 30000001, Min = 1 });
		GameObject rewardGo = new GameObject("RewardSet");
		rewardGo.AddComponent<ComDBRewardSet>().dataInfoList.Add(rewards);
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._13000_RewardSet, rewardGo);
		NGCMap map = NGCMapMgr.Instance.GetMap(100010101);
		map.DBMap.ClearRewardSetID = 9001;
		GameObject inGameGo = new GameObject("InGameUI");
		inGameGo.SetActive(false);
		NGCUIInGameMgr.root = inGameGo.AddComponent<NGCUIInGameMgr>();
		// The popup's icon slots and page buttons as its prefab holds them, each slot with the prefab's atlas.
		UI_PopupDropItem popup = new GameObject("DropItemPopup").AddComponent<UI_PopupDropItem>();
		UIAtlas prefabAtlas = new GameObject("PrefabAtlas").AddComponent<UIAtlas>();
		popup.m_DropItemIcons = new UISprite[10];
		popup.m_ClearItemIcons = new UISprite[5];
		foreach (UISprite[] slots in new[] { popup.m_DropItemIcons, popup.m_ClearItemIcons })
			for (int i = 0; i < slots.Length; i++)
			{
				slots[i] = new GameObject("slot").AddComponent<UISprite>();
				slots[i].atlas = prefabAtlas;
			}
		popup.m_DropPageBtn = new[] { new GameObject("dropPrev"), new GameObject("dropNext") };
		popup.m_ClearPageBtn = new[] { new GameObject("clearPrev"), new GameObject("clearNext") };
		try
		{
			popup.setData(map);

			UISprite slot = popup.m_ClearItemIcons[0];
			Assert.True(slot.gameObject.activeSelf);
			Assert.Equal("sword_S", slot.spriteName);
			Assert.Same(NGCUIInGameMgr.root.GetItemIconAtlas(DefineNGCGamePlay.ITEM_TYPE.ETC), slot.atlas);
		}
		finally
		{
			NGCUIInGameMgr.root = null;
		}
	}

	[Fact]
	public void DebugItemMaker_MakeItem_SendsTypedIdAndPutsWeaponInInventory()
	{
		GameWeb.Start();
		Lobby();
		// The item tables of the lobby's system data: one weapon, no enchant rows.
		GameObject equipGo = new GameObject("Equipment");
		DBEquipment weapon = new DBEquipment();
		weapon.ItemID = 30000001;
		equipGo.AddComponent<ComDBEquipment>().dataInfoList.Add(weapon);
		GameObject enchantGo = new GameObject("Enchant");
		enchantGo.AddComponent<ComDBEnchant>();
		GameObject collectGo = new GameObject("SystemData_Item");
		ComNGCDBSystemUnitCollect collect = collectGo.AddComponent<ComNGCDBSystemUnitCollect>();
		collect.dataList.Add(new NGCDBSystemUnitCollectInfo { dataType = NGCDataMgr.DATA_TYPE._12110_Equipment, dataGO = equipGo });
		collect.dataList.Add(new NGCDBSystemUnitCollectInfo { dataType = NGCDataMgr.DATA_TYPE._12111_Enchant, dataGO = enchantGo });
		Assert.True(NGCDataMgr.Instance.Load(12110, collectGo));
		// An inventory with free slots, as the lobby's Inventory reply leaves it.
		NGCCharacterMgr.Instance.ChaInven.CreateInventory(null, 10);
		// The lobby's test input field beside its make button.
		GameObject lobbyGo = new GameObject("Lobby");
		lobbyGo.SetActive(false);
		LobbyMgr lobby = lobbyGo.AddComponent<LobbyMgr>();
		lobby.input = new GameObject("Input").AddComponent<UIInput>();
		lobby.input.value = "30000001";
		GameWeb.Replies["AddItem"] = req =>
			"{\"_msgtype\":\"AddItem\",\"ErrorCode\":0,\"Items\":[\"{\\\"ID\\\":30000001,\\\"ItemUID\\\":\\\"w-501\\\",\\\"Enchant\\\":0}\"]}";

		BSModalDlgPanel dialog = JobScreens.Dialogs();
		try
		{
			lobby.BN_MakeItem();

			Assert.True(GameWeb.RunUntil(() => dialog.gameObject.activeSelf));
			Assert.Equal(30000001, GameWeb.LastRequest("AddItem").Value.GetProperty("ItemId").GetInt32());
			NGCItem made = NGCCharacterMgr.Instance.ChaInven.FindItem_UID("w-501");
			Assert.Equal(DefineNGCGamePlay.ITEM_TYPE.WEAPON, made.ItemType);
			Assert.Equal("Make Item - " + made.Name, dialog.labelContent.text);
		}
		finally
		{
			BSModalDlgMgr.root = null;
		}
	}

	[Fact]
	public void InMapHelpers_RevivalButton_BuysRevivalProductAndPaysItsGold()
	{
		GameWeb.Start();
		Lobby();
		// The cash shop table with the story-mode revival row the data variables name.
		GameObject shopGo = new GameObject("CashShop");
		shopGo.AddComponent<ComDBCashShop>().dataInfoList.Add(new DBCashShop { ID = 9001, CostType = DefineNGCGamePlay.CostTypeValue.GOLD, RealCost = 300 });
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._21000_CashShop, shopGo);
		NGCGameDocument.Instance.PlayMode = NGCGameDocument.PLAY_MODE.STORY;
		NGCCharacterMgr.Instance.SetGold(1000);
		// The in-game UI root, its death panel and the panel's revival button, as the in-game prefab holds them.
		GameObject uiGo = new GameObject("InGameUI");
		uiGo.SetActive(false);
		NGCUIInGameMgr.root = uiGo.AddComponent<NGCUIInGameMgr>();
		GameObject dieGo = new GameObject("PanelDie");
		dieGo.SetActive(false);
		NGCInGameDieBtnRevival button = new GameObject("BtnRevival").AddComponent<NGCInGameDieBtnRevival>();
		button.DiePanel = dieGo.AddComponent<NGCUIInGamePanelDie>();
		button.TargetGO = uiGo;
		GameWeb.Replies["BuyProduct"] = req => "{\"_msgtype\":\"BuyProduct\",\"ErrorCode\":0}";
		try
		{
			button.gameObject.SendMessage("Btn_Revival");

			Assert.True(GameWeb.RunUntil(() => NGCCharacterMgr.Instance.Gold == 700));
			var sent = GameWeb.LastRequest("BuyProduct").Value;
			Assert.Equal(9001, sent.GetProperty("ProductID").GetInt32());
			Assert.Equal("", sent.GetProperty("ReceiptData").GetString());
		}
		finally
		{
			NGCUIInGameMgr.root = null;
		}
	}

	[Fact]
	public void SpecialMode_StartSpecialMap_SetsKeysAndGoldAndLoadsScene()
	{
		GameWeb.Start();
		Lobby();
		ResourceMgr();
		LoadModals();
		NGCGameDocument.Instance.PlayMode = NGCGameDocument.PLAY_MODE.SPECIAL;
		NGCMapMgr.Instance.SelMapID = 200010101;
		GameWeb.Replies["StartSpecialMap"] = req => "{\"_msgtype\":\"StartSpecialMap\",\"ErrorCode\":0,\"SpecialKey\":2,\"Gold\":650}";
		try
		{
			// UI_BNStageSpecial.Enter / ProcessMapEntry for the chosen dungeon.
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebMapSpecialEntry(1), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_ENTRY_SPECIAL);

			Assert.True(GameWeb.RunUntil(LoadingSceneRequested));
			var sent = GameWeb.LastRequest("StartSpecialMap").Value;
			Assert.Equal(200010101, sent.GetProperty("MapID").GetInt32());
			Assert.Equal(1, sent.GetProperty("ThemaType").GetInt32());
			Assert.Equal(2L, NGCCharacterMgr.Instance.SpecialKey);
			Assert.Equal(650L, NGCCharacterMgr.Instance.Gold);
			Assert.Equal(200010101, NGCInGameStoryModeMgr.Instance.SelectedMap.MapID);
			Assert.True(GameWeb.RunUntil(() => !NGCResMgr.Instance.IsDownloading));
		}
		finally
		{
			BSModalDlgMgr.root = null;
		}
	}

	// The lobby about to enter a story map: resources, modal panels, and the character as character select
	// leaves it, from its class and level rows.
	static BSModalDlgPanel StoryLobby()
	{
		GameWeb.Start();
		Lobby();
		ResourceMgr();
		BSModalDlgPanel dialog = LoadModals();
		GameObject levelGo = new GameObject("Level");
		levelGo.AddComponent<ComDBLevel>().dataInfoList.Add(new DBLevel(DefineNGCGamePlay.CHARACTER_CLASS.WARRIOR, 1));
		GameObject chaGo = new GameObject("Character");
		chaGo.AddComponent<ComDBCharacter>().dataInfoList.Add(new DBCharacter { Class = DefineNGCGamePlay.CHARACTER_CLASS.WARRIOR });
		GameObject collectGo = new GameObject("SystemData_Character");
		ComNGCDBSystemUnitCollect collect = collectGo.AddComponent<ComNGCDBSystemUnitCollect>();
		collect.dataList.Add(new NGCDBSystemUnitCollectInfo { dataType = NGCDataMgr.DATA_TYPE._10000_Level, dataGO = levelGo });
		collect.dataList.Add(new NGCDBSystemUnitCollectInfo { dataType = NGCDataMgr.DATA_TYPE._10001_Character, dataGO = chaGo });
		Assert.True(NGCDataMgr.Instance.Load(10000, collectGo));
		NGCChaInfo info = new NGCChaInfo();
		Assert.True(info.Initialize(new NGCWCFWebAPICharacterVo { CharacterUID = "cha-77", Job = 1, Level = 1 }, "", 0));
		typeof(NGCCharacterMgr).GetField("chaInfo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(NGCCharacterMgr.Instance, info);
		NGCGameDocument.Instance.PlayMode = NGCGameDocument.PLAY_MODE.STORY;
		NGCMapMgr.Instance.SelMapID = 100010102;
		return dialog;
	}

	[Fact]
	public void StoryMode_StartScenarioMap_SendsMapAndEntersItThroughLoadingScene()
	{
		// The lobby as the lobby jobs build it (its screens as their prefab holds them, the character with its gear,
		// the card tables, the first map open), set to enter a story map, with the play buffs on sale: one for story,
		// one for defence.
		global::Lobby.Start();
		App();
		ResourceMgr();
		LoadModals();
		LobbyMgr.root.Texture_Loader_BattleReady.Init(NGCResMgr.NGC_RESOURCE_TYPE.IMG_ETC, 1); // Init_Texture_Loader_BattleMode
		NGCGameDocument.Instance.PlayMode = NGCGameDocument.PLAY_MODE.STORY;
		ComDBIngamePlayBuffOption buffs = global::Lobby.Table<ComDBIngamePlayBuffOption>(NGCDataMgr.DATA_TYPE._14000_InGameBuffOption);
		buffs.dataInfoList.Add(new DBIngamePlayBuffOption { BuffOptionID = 41, MapType = 1, BuffOptionType = 1, Cost = 300 });
		buffs.dataInfoList.Add(new DBIngamePlayBuffOption { BuffOptionID = 42, MapType = 4, BuffOptionType = 1, Cost = 300 });
		global::Lobby.Load(buffs);
		NGCCharacterMgr.Instance.SetGold(1000);
		// Two buff buttons in the battle-start window, and the first map's stage button (its row names its picture).
		UI_CashBuff window = LobbyMgr.root.UI_BattleMode.UI_CashBuff;
		window.m_BuffButtons = new[] { global::Lobby.Build<UI_CashBuffButton>("buff0"), global::Lobby.Build<UI_CashBuffButton>("buff1") };
		NGCMap map = NGCMapMgr.Instance.GetMap(100010101);
		map.DBMap.MapInfoRes = "MapInfo_1";
		UI_BNStage stage = global::Lobby.Build<UI_BNStage>("stage");
		stage.Show(map);
		UI_Card_Friend_Select friends = LobbyMgr.root.UI_BattleMode.UI_Card_Friend_Select;
		GameWeb.Replies["JinnItemInfoOfFriend"] = req => "{\"_msgtype\":\"JinnItemInfoOfFriend\",\"ErrorCode\":0,\"Infos\":[{\"FriendCharacterUID\":\"pal-3\",\"Name\":\"pal\"," +
			"\"Item\":\"{\\\"ID\\\":50000001,\\\"ItemUID\\\":\\\"j-9\\\",\\\"StatCode\\\":11,\\\"Level\\\":1}\"}]}";
		GameWeb.Replies["StartScenarioMap"] = req => "{\"_msgtype\":\"StartScenarioMap\",\"ErrorCode\":0,\"Gold\":820}";
		try
		{
			stage.BN_Click();
			// The window shows the story buff only; the player buys it.
			Assert.Equal(41, window.m_BuffButtons[0].BuffData.id);
			Assert.False(window.m_BuffButtons[1].gameObject.activeSelf);
			window.m_BuffButtons[0].gameObject.SendMessage("OnClick");
			window.BN_BattleStart();
			// The friend card list comes in; the player picks the card and starts.
			Assert.True(GameWeb.RunUntil(() => friends.gameObject.activeSelf));
			friends.m_listItem[0].BN_Select();
			friends.BN_Start();

			Assert.True(GameWeb.RunUntil(LoadingSceneRequested));
			var sent = GameWeb.LastRequest("StartScenarioMap").Value;
			Assert.Equal(100010101, sent.GetProperty("MapID").GetInt32());
			Assert.Equal("pal-3", sent.GetProperty("FriendCharacterUID").GetString());
			Assert.Equal(41, Assert.Single(sent.GetProperty("BuyBuffList").EnumerateArray()).GetInt32());
			Assert.Equal(820L, NGCCharacterMgr.Instance.Gold);
			Assert.Equal(100010101, NGCInGameStoryModeMgr.Instance.SelectedMap.MapID);
			Assert.True(GameWeb.RunUntil(() => !NGCResMgr.Instance.IsDownloading));
		}
		finally
		{
			BSModalDlgMgr.root = null;
			LobbyMgr.root = null;
		}
	}

	// The auto-repeat's remaining time as the battle-ready screen shows it: a repeat bought for more than a day
	// counts the whole days in its hours.
	[Fact]
	public void StoryMode_AutoRepeatOverADay_ReportsItsFullHours()
	{
		App();
		long now = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		ComNGCApp.root.BaseTime.Tick = now;
		NGCCharacterMgr.Instance.StoryMapRepeatEndTimeTick = now + 26 * 3600;

		Assert.True(NGCCharacterMgr.Instance.checkAutoStartRemainingTime(out int hour, out int minute, out _));

		Assert.Equal(25, hour);
		Assert.Equal(59, minute);
	}

	[Fact]
	public void StoryMode_EntryRefusedForFatigue_StopsAutoRepeatAndStaysInLobby()
	{
		BSModalDlgPanel dialog = StoryLobby();
		// The error manager idle, as in a game whose earlier dialogs all opened (in this process a test without
		// dialogs can leave it mid-way).
		typeof(SolriRel.FLErrorCodeMgr).GetField("m_IsProcessing", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(NGCErrorCodeMgr.Instance, false);
		// An auto-repeat bought for the next hour (BuyAutoStartScenarioMap's expiry, in Unix seconds).
		NGCCharacterMgr.Instance.StoryMapRepeatEndTimeTick = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600;
		NGCGameDocument.Instance.Option.IsOnAutoStartStoryMap = true;
		GameWeb.Replies["StartScenarioMap"] = req => "{\"_msgtype\":\"StartScenarioMap\",\"ErrorCode\":1127}";
		try
		{
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebMapStoryEntry(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_ENTRY_SCENARIO);

			Assert.True(GameWeb.RunUntil(() => !NGCGameDocument.Instance.Option.IsOnAutoStartStoryMap));
			Assert.True(GameWeb.LastRequest("StartScenarioMap").Value.GetProperty("IsAutoStart").GetBoolean());
			Assert.False(NGCCharacterMgr.Instance.StoryMapRepeat);
			Assert.False(NGCCharacterMgr.Instance.checkAutoStartRemainingTime(out _, out _, out _));
			Assert.False(NGCResMgr.Instance.IsDownloading);
			Assert.True(dialog.gameObject.activeSelf);
		}
		finally
		{
			BSModalDlgMgr.root = null;
		}
	}

	[Fact]
	public void Defense_StartDefenceMap_SendsFloorMapAndLoadsScene()
	{
		GameWeb.Start();
		Lobby();
		ResourceMgr();
		LoadModals();
		// The defence floor table: floor 3 is played on the second story map.
		GameObject floorGo = new GameObject("DefenseMap");
		floorGo.AddComponent<ComNGCDBDefenseMap>().dataInfoList.Add(new NGCDBDefenseMap { FLOOR_NO = 3, MAP_ID = 100010102 });
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._32_DefenseMap, floorGo);
		NGCGameDocument.Instance.PlayMode = NGCGameDocument.PLAY_MODE.STORY;
		GameWeb.Replies["StartDefenceMap"] = req => "{\"_msgtype\":\"StartDefenceMap\",\"ErrorCode\":0,\"Gold\":480}";
		try
		{
			// UIDefenseMain.GameStart: best floor 2, next floor 3, the tower's HP.
			NGCInGameDefenseModeMgr.Instance.GameSetting(2, 3, 100, 100);
			NGCInGameDefenseModeMgr.Instance.GameStart();

			Assert.True(GameWeb.RunUntil(LoadingSceneRequested));
			Assert.Equal(100010102, GameWeb.LastRequest("StartDefenceMap").Value.GetProperty("MapID").GetInt32());
			Assert.Equal(480L, NGCCharacterMgr.Instance.Gold);
			Assert.Equal(NGCGameDocument.PLAY_MODE.DEFENSE, NGCGameDocument.Instance.PlayMode);
			Assert.True(GameWeb.RunUntil(() => !NGCResMgr.Instance.IsDownloading));
		}
		finally
		{
			BSModalDlgMgr.root = null;
		}
	}

	[Fact]
	public void BattleModeMenu_ClearMapInfoError_ShowsErrorAndLeavesListUnreceived()
	{
		GameWeb.Start();
		App();
		LoadMapData();
		BSModalDlgPanel dialog = JobScreens.Dialogs();
		typeof(SolriRel.FLErrorCodeMgr).GetField("m_IsProcessing", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(NGCErrorCodeMgr.Instance, false);
		GameWeb.Replies["ClearMapInfo"] = req => "{\"_msgtype\":\"ClearMapInfo\",\"ErrorCode\":4321}";
		bool calledBack = false;
		try
		{
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebClearMapList(() => calledBack = true, null, false), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_LIST);

			Assert.True(GameWeb.RunUntil(() => dialog.gameObject.activeSelf));
			Assert.Equal("4321", dialog.labelContent.text);
			Assert.False(calledBack);
			Assert.False(NGCMapMgr.Instance.IsReceiveWebClearMapList);
		}
		finally
		{
			BSModalDlgMgr.root = null;
		}
	}

	// An effect's part set in the inspector (FLComDestroyMgr.destoryList) goes when its destroy time has passed.
	[Fact]
	public void EffectPart_DestroyMgr_RemovesPartAtItsDestroyTime()
	{
		GameWeb.Start();
		GameObject part = new GameObject("EffectPart");
		FLComDestroyMgr.FLDestroyInfo info = new FLComDestroyMgr.FLDestroyInfo();
		info.go = part;
		info.destroyCallTime = 1.0f;
		GameObject effect = new GameObject("Effect");
		effect.SetActive(false);
		effect.AddComponent<FLComDestroyMgr>().destoryList.Add(info);
		effect.SetActive(true);

		FrameLoop.Run(45);

		Assert.True(part == null);
	}

	class StepAction : FENBEZO.MyFSMAction
	{
		public int frames;
		public System.Collections.Generic.List<string> log;
		protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdate()
		{
			log.Add(Name);
			return --frames > 0 ? FENBEZO.MY_FSM_ACTION_RESULT.RUNNING : FENBEZO.MY_FSM_ACTION_RESULT.FINISH;
		}
	}

	// A state's action sequence runs each action until it finishes, then the next, and finishes after the last.
	[Fact]
	public void StateActionSequence_RunsEachActionToItsEnd_ThenFinishes()
	{
		System.Collections.Generic.List<string> log = new System.Collections.Generic.List<string>();
		FENBEZO.MyFSMActionSequence sequence = new FENBEZO.MyFSMActionSequence();
		sequence.AddAction(new StepAction { Name = "a", frames = 2, log = log });
		sequence.AddAction(new StepAction { Name = "b", frames = 1, log = log });
		sequence.EnterToState(null);

		System.Collections.Generic.List<FENBEZO.MY_FSM_ACTION_RESULT> results = new System.Collections.Generic.List<FENBEZO.MY_FSM_ACTION_RESULT>();
		for (int i = 0; i < 4; i++)
			results.Add(sequence.Update());

		Assert.Equal(new[] { "a", "a", "b" }, log);
		Assert.Equal(new[] { FENBEZO.MY_FSM_ACTION_RESULT.RUNNING, FENBEZO.MY_FSM_ACTION_RESULT.RUNNING, FENBEZO.MY_FSM_ACTION_RESULT.FINISH, FENBEZO.MY_FSM_ACTION_RESULT.FINISH }, results);
	}

	// Records the phases a fade drives, as the revival blink (NGCChangeRevertRevival) gets them.
	class FadeLog : SolriRel.FLIChangeRevertProcFade
	{
		public System.Collections.Generic.List<string> Calls = new System.Collections.Generic.List<string>();
		public void Start() { Calls.Add("Start"); }
		public void StartFadeInOut() { Calls.Add("In"); }
		public void FadInOut(float progress) { }
		public void StartFadeOutIn() { Calls.Add("Out"); }
		public void FadOutIn(float progress) { }
		public void StartStay() { Calls.Add("Stay"); }
		public void Stay(float progress) { }
		public void End() { Calls.Add("End"); }
	}

	// A revival fade of two loops (ComBSCharacter passes the data's loopCount): each loop fades in, stays and
	// fades out again, and the fade ends once, after the last loop.
	[Fact]
	public void RevivalFade_TwoLoops_RunsEveryPhaseEachLoop_AndEndsOnce()
	{
		FadeLog log = new FadeLog();
		SolriRel.FLChangeRevertTimeFade fade = new SolriRel.FLChangeRevertTimeFade(1f, 1f, 1f, SolriRel.FLChangeRevertTimeFade.FADE_TYPE.FADE_IN_OUT_IN, 2);
		fade.Initialize(log);

		bool done = false;
		for (int frame = 0; frame < 20 && !done; frame++)
			done = fade.Update(0.5f);

		Assert.True(done);
		Assert.Equal(new[] { "Start", "In", "Stay", "Out", "In", "Stay", "Out", "End" }, log.Calls);
	}

	// A map trigger waiting for a spawned monster to enter its collider (the target is the spawn point): the
	// spawned instance entering completes it; the spawn point's own object does not.
	[Fact]
	public void TriggerColliderEvent_OnSpawnPoint_CompletesWhenTheSpawnedInstanceEnters()
	{
		GameObject spawnPoint = new GameObject("spawn-point");
		GameObject monster = new GameObject("monster");
		spawnPoint.AddComponent<FLComSpawnElement>().SetSpawnGO(monster);
		SolriRel.FLTriggerEventElementCollider enter = new SolriRel.FLTriggerEventElementCollider();
		enter.go = spawnPoint;
		enter.type = SolriRel.TRIGGER_COLLIDER_TYPE.ENTER;
		enter.Initialize(null);

		Assert.False(enter.Happen(spawnPoint, SolriRel.TRIGGER_COLLIDER_TYPE.ENTER));
		Assert.True(enter.Happen(monster, SolriRel.TRIGGER_COLLIDER_TYPE.ENTER));
		Assert.True(enter.IsComplete);
	}

	// The current spawn group's nearest live monster once the monsters have left their spawn points: the spawn
	// manager gives the spawned instance nearest the player (not the spawn point nearest it), and the nearest
	// element is that instance's spawn point.
	[Fact]
	public void SpawnGroup_MonstersMovedFromSpawnPoints_NearestIsTheNearestSpawnedInstance()
	{
		FLComSpawnElementGroup group = new GameObject("group").AddComponent<FLComSpawnElementGroup>();
		GameObject[] monsters = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject point = new GameObject("point" + i);
			point.transform.parent = group.transform;
			point.transform.position = new Vector3(i == 0 ? 1f : 5f, 0f, 0f);
			monsters[i] = new GameObject("monster" + i);
			monsters[i].transform.position = new Vector3(i == 0 ? 10f : 2f, 0f, 0f);
			point.AddComponent<FLComSpawnElement>().SetSpawnGO(monsters[i]);
		}
		group.Initialize();
		FLComSpawnMgr mgr = new GameObject("spawnMgr").AddComponent<FLComSpawnMgr>();
		mgr.CurSpawnGroup = group;
		Transform player = new GameObject("player").transform;
		try
		{
			Assert.Same(monsters[1], mgr.GetNearLiveSpawnObject(player));
			Assert.Same(monsters[1], mgr.GetNearestElemInCurGroup(player).SpawnGO);
		}
		finally
		{
			FLComSpawnMgr.root = null;
		}
	}

	// A passive skill with a function entry (the first passive function type, of which none is written) applied
	// once the skill functions are registered: nothing is applied and nothing fails.
	[Fact]
	public void PassiveSkill_FunctionNotWritten_AppliesWithoutFailing()
	{
		LoadMapData();
		BSSkillFunction.Initialize();
		BSDBSkillFunctionInfo floor = new BSDBSkillFunctionInfo { Effect_ID = (int)DefineGamePlay.SKILL_FUNCTION_FOR_PASSIVE_TYPE.FLOOR_COVERED_WITH_SOMETHING };
		BSSkill passive = new BSSkill(1, new BSDBSkill(), null, null, null, new System.Collections.Generic.List<BSDBSkillFunctionInfo> { floor }, null);

		BSSkillFunction.ApplyFunctionForPassive(null, passive);
	}

	// The world-boss room list made anew while its screen stays open (making a room clears it and gathers it
	// again): clicking a room of the new list opens its popup, though the room clicked before is gone.
	[Fact]
	public void WorldBoss_RoomListGatheredAnew_ClickedRoomOpensItsPopup()
	{
		GameWeb.Start();
		App();
		UIWorldBossMain main = new GameObject("WorldBossMain").AddComponent<UIWorldBossMain>();
		main.m_Grid = new GameObject("Grid");
		main.m_Scroll = new GameObject("Scroll");
		main.m_ElementPrefab = new GameObject("Room");
		main.m_ElementPrefab.SetActive(false);
		main.m_ElementPrefab.AddComponent<UIEnterableBossElement>();
		GameObject failPopup = new GameObject("FailPopup");
		failPopup.SetActive(false);
		main.m_WBFailPopup = failPopup.AddComponent<UIWorldBossResultFailPopup>();
		// Rooms whose delete time has passed: a click opens the fail popup.
		main.AddEnterableRoom("cha-1", new NGCWCFWebAPIWorldBossInfoVo());
		UIEnterableBossElement first = main.m_Grid.GetComponentsInChildren<UIEnterableBossElement>(true)[0];
		first.SendMessage("OnElementClick");
		Assert.True(failPopup.activeSelf);
		failPopup.SetActive(false);

		main.ClearEnterableRoom();
		main.AddEnterableRoom("cha-2", new NGCWCFWebAPIWorldBossInfoVo());
		UIEnterableBossElement second = System.Array.Find(main.m_Grid.GetComponentsInChildren<UIEnterableBossElement>(true), e => e != first);
		second.SendMessage("OnElementClick");

		Assert.True(failPopup.activeSelf);
	}

	// The card battle's first character choice, offered a list without the playing character: select with nothing
	// chosen does nothing; choosing the first then sends that character.
	[Fact]
	public void CardBattle_ChaSelectWithoutCurrentCharacter_SelectWaitsForAChoice()
	{
		global::Lobby.Start();
		UI_Card_BT_ChaSelect select = global::Lobby.Build<UI_Card_BT_ChaSelect>("chaSelect");
		global::Lobby.Fill(select, 3, "m_objInfo", "m_laLv", "m_laName", "m_spClass");
		select.Show(new[] { new NGCWCFWebResultCardBTRankInfoChaListData { UID = "alt-2", NickName = "alt", Level = 3, JobCode = 1 } });

		select.BN_Select();
		select.Select_1();
		select.BN_Select();

		Assert.True(GameWeb.RunUntil(() => GameWeb.LastRequest("TowerBattleCharacterChange") != null));
		Assert.Equal("alt-2", GameWeb.LastRequest("TowerBattleCharacterChange").Value.GetProperty("CharacterUID").GetString());
		Settle();
	}

	// The card battle's opponent list refreshed to fewer opponents: the rows past the new list are hidden.
	[Fact]
	public void CardBattle_MatchListRefreshedToFewerOpponents_HidesTheOldRows()
	{
		global::Lobby.Start();
		UI_Card_BT_MatchList list = global::Lobby.Build<UI_Card_BT_MatchList>("matchList");
		global::Lobby.Fill(list.preItem, 3, "m_objEmpty");
		list.SetData(new NGCWCFWebResultCardBTMatchList { MatchList = new[] {
			new NGCWCFWebDataCardBTMatchList { Name = "a" }, new NGCWCFWebDataCardBTMatchList { Name = "b" }, new NGCWCFWebDataCardBTMatchList { Name = "c" } } });

		list.SetData(new NGCWCFWebResultCardBTMatchList { MatchList = new[] { new NGCWCFWebDataCardBTMatchList { Name = "d" } } });

		System.Collections.Generic.List<UI_Card_BT_MatchInfo> rows = global::Lobby.Field<System.Collections.Generic.List<UI_Card_BT_MatchInfo>>(list, "m_list");
		Assert.Equal(3, rows.Count);
		Assert.True(rows[0].gameObject.activeSelf);
		Assert.False(rows[1].gameObject.activeSelf);
		Assert.False(rows[2].gameObject.activeSelf);
	}

	// A card-battle production key whose main object is the enemy card, with an animation and a die keyframe: each
	// keyframe lasts as long as the enemy card's clip (a device ends it then), not the player card's.
	[Fact]
	public void CardBattle_ProductionKeyOnEnemyCard_KeyFramesLastTheEnemyCardsClips()
	{
		PVP_Production_Mgr mgr = new GameObject("production").AddComponent<PVP_Production_Mgr>();
		mgr.playerRoot = new GameObject("player");
		mgr.enemyRoot = new GameObject("enemy");
		Animation playerAni = mgr.playerRoot.AddComponent<Animation>();
		playerAni.AddClip(new AnimationClip { length = 1f }, "Attack");
		playerAni.AddClip(new AnimationClip { length = 1f }, "Die");
		Animation enemyAni = mgr.enemyRoot.AddComponent<Animation>();
		enemyAni.AddClip(new AnimationClip { length = 2f }, "Attack");
		enemyAni.AddClip(new AnimationClip { length = 3f }, "Die");
		PVP_Production_Data_TimeKey timeKey = new PVP_Production_Data_TimeKey();
		timeKey.mainGroup.mainObjectType = PVP_Production_Object_Type.ENEMY;
		timeKey.mainGroup.keyFrame = new[] {
			new PVP_Production_Data_KeyFrame { keyFrameType = PVP_Production_Data_KeyFrame_Type.ANIMATION, resourceFileName = "Attack" },
			new PVP_Production_Data_KeyFrame { keyFrameType = PVP_Production_Data_KeyFrame_Type.DIE, resourceFileName = "Die" } };
		try
		{
			PVP_Production_Key key = new GameObject("key").AddComponent<PVP_Production_Key>();
			key.init(null, timeKey);

			Assert.Equal(2f, key.GetComponentInChildren<PVP_Production_KeyFrame_Animation>().activeTime);
			Assert.Equal(3f, key.GetComponentInChildren<PVP_Production_KeyFrame_Die>().activeTime);
		}
		finally
		{
			PVP_Production_Mgr.Instance = null;
		}
	}

	// The in-game scene, which calls UpdateScenario every frame.
	class ScenarioScene : MonoBehaviour
	{
		void Update() { GameScenarioMgr.Instance.UpdateScenario(); }
	}

	// The dialogue of the first story map (in scenario mode), open to the warrior who plays it, with its panel of
	// two balloons: script 1001 (1000 for the warrior) shows one main window per line, each typing 10 characters a
	// second and waiting 0.5 s; a null line is a window whose text has no entry.
	static NGCUIInGamePanelDialogue Scenario(params string[] lines)
	{
		GameWeb.Start();
		JobScreens.StatisticsData();
		NGCMapMgr.Instance.GetSelMap().DBMap.ScenarioMode = true;
		NGCDataDialogueInfo dialogue = NGCDataMgr.Instance.DataVar.dialogueInfo;
		dialogue.appearTime = dialogue.disappearTime = 0.1f;
		dialogue.maxLineCount = 3;
		dialogue.openClassList.Add(DefineNGCGamePlay.CHARACTER_CLASS.WARRIOR);
		typeof(NGCCharacterMgr).GetField("m_SelCharacter", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(NGCCharacterMgr.Instance, new NGCWCFWebAPICharacterVo { Job = 1 });
		NGCGameDocument.Instance.Option.IsOnTextPlay = true;

		GameObject tables = new GameObject("Scenario");
		NGCDBScenarioScript script = new NGCDBScenarioScript { m_ScriptID = 1001 };
		tables.AddComponent<ComNGCDBScenarioScript>().dataInfoList.Add(script);
		ComNGCDBScenarioWindow windows = tables.AddComponent<ComNGCDBScenarioWindow>();
		ComNGCDBScenarioText texts = tables.AddComponent<ComNGCDBScenarioText>();
		System.Collections.Generic.List<SolriRel.FLDBLocalTextInfo> local = new System.Collections.Generic.List<SolriRel.FLDBLocalTextInfo>();
		for (int i = 1; i <= lines.Length; i++)
		{
			script.m_WindowIDList.Add(i);
			windows.dataInfoList.Add(new NGCDBScenarioWindow { m_WindowID = i, m_TextID = i });
			if (lines[i - 1] == null) continue;
			texts.dataInfoList.Add(new NGCDBScenarioText { m_TextID = i, m_TextResourceID = 99980000 + i, m_TypingPerSec = 10f, m_NextWindowDelaySec = 0.5f });
			local.Add(new SolriRel.FLDBLocalTextInfo { ID = 99980000 + i, Text = lines[i - 1] });
		}
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._19_Scenario, tables);
		SolriRel.FLLocalizeMgr.Instance.Remove(9998);
		SolriRel.FLLocalizeMgr.Instance.Set(9998, local);

		NGCUIInGamePanelDialogue panel = new GameObject("Dialogue").AddComponent<NGCUIInGamePanelDialogue>();
		panel.m_MainBalloon = new GameObject("MainBalloon");
		panel.m_SubBalloon = new GameObject("SubBalloon");
		panel.m_MainLabel = new GameObject("MainLabel").AddComponent<UILabel>();
		panel.m_SubLabel = new GameObject("SubLabel").AddComponent<UILabel>();
		Assert.True(panel.Initialize());
		new GameObject("InGame").AddComponent<ScenarioScene>();
		return panel;
	}

	// A script whose first and last windows have no text: they are passed over, the coloured line between them
	// waits its delay from when its last letter shows, and the script ends, calling back and hiding the panel.
	[Fact]
	public void Scenario_WindowsWithoutText_ArePassedOver_AndTheScriptEnds()
	{
		NGCUIInGamePanelDialogue panel = Scenario(null, "[ff0000]Hello[-]", null);
		int called = 0;
		GameScenarioMgr.Instance.PlayScenario(1000, p => called++, "param");

		Assert.True(GameWeb.RunUntil(() => panel.mainText == "[ff0000]Hello[-]", 60));
		// 0.5 s delay, then the last balloon's 0.1 s fade: well within a second.
		Assert.True(GameWeb.RunUntil(() => called == 1, 30));
		Assert.True(GameWeb.RunUntil(() => !panel.gameObject.activeSelf, 30));
	}

	// Lines with NGUI tags: Next on a coloured line still typing fills it in, as only its letters count as shown;
	// a bold tag is no colour, so it is not repeated after the line break, and neither it nor a bracket ending a
	// line stops the typing or the script.
	[Fact]
	public void Scenario_TaggedLines_TypeAndFillInByTheirLetters()
	{
		NGCUIInGamePanelDialogue panel = Scenario("[ff0000]Hello[-] world", "[b]Bold\nline[/b]", "Wait [");
		int called = 0;
		GameScenarioMgr.Instance.PlayScenario(1000, p => called++, null);

		FrameLoop.Run(20);
		Assert.Equal("[ff0000]Hello[-] ", panel.mainText);
		GameScenarioMgr.Instance.Next();
		Assert.Equal("[ff0000]Hello[-] world", panel.mainText);

		Assert.True(GameWeb.RunUntil(() => panel.mainText == "[b]Bold\nline[/b]"));
		Assert.True(GameWeb.RunUntil(() => panel.mainText == "Wait ["));
		Assert.True(GameWeb.RunUntil(() => called == 1));
	}
}
