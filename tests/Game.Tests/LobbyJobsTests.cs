using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;
using Xunit;

// Test support for the job tests: what the bootstrap scene and the data prefabs would hold.
static class JobScreens
{
	// ComNGCApp with its inspector settings only, kept inactive so it doesn't wake.
	public static ComNGCApp App()
	{
		GameObject appGO = new GameObject("app");
		appGO.SetActive(false);
		ComNGCApp.root = appGO.AddComponent<ComNGCApp>();
		ComNGCApp.root.useWELVIVIK = false;
		return ComNGCApp.root;
	}

	// The modal dialog manager with its dialog panel (hidden until a dialog shows).
	public static BSModalDlgPanel Dialogs()
	{
		GameObject mgrGO = new GameObject("BSModalDlgMgr");
		mgrGO.SetActive(false);
		BSModalDlgMgr.root = mgrGO.AddComponent<BSModalDlgMgr>();
		BSModalDlgPanel panel = new GameObject("BSModalDlgPanel").AddComponent<BSModalDlgPanel>();
		panel.obBN_Ok = new GameObject("ok");
		panel.obBN_Cancel = new GameObject("cancel");
		panel.labelOk = new GameObject("labelOk").AddComponent<UILabel>();
		panel.labelCancel = new GameObject("labelCancel").AddComponent<UILabel>();
		panel.labelContent = new GameObject("labelContent").AddComponent<UILabel>();
		panel.labelTitle = new GameObject("labelTitle").AddComponent<UILabel>();
		panel.init();
		panel.gameObject.SetActive(false);
		// The quest-complete panel, with no element prefab: it lists no completed quest.
		UIQuestCompletePanel questComplete = new GameObject("UIQuestCompletePanel").AddComponent<UIQuestCompletePanel>();
		questComplete.Tag = "UIQuestCompletePanel";
		BSModalDlgMgr.root.m_EntityArray = new UI_BaseEntity[] { panel, questComplete };
		return panel;
	}

	// What the game's statistics calls read (the level cap, the last open story map): the data
	// variables and the map tables, with the first story map open as the map manager opens it.
	public static void StatisticsData()
	{
		GameObject varGO = new GameObject("DataVariable");
		NGCDataVariable dataVar = varGO.AddComponent<ComNGCDataVariable>().dataVar;
		dataVar.lobbyInfo.firstOpenMapList.Add(100010101);
		dataVar.lobbyInfo.specialMapOpenCnt = 0;
		LoadTable(NGCDataMgr.DATA_TYPE._21_DataVariable, varGO);
		DBMap map = new DBMap();
		map.ID = 100010101;
		map.MapType = DefineNGCGamePlay.MAP_TYPE.STORY;
		GameObject mapGO = new GameObject("Map");
		mapGO.AddComponent<ComDBMap>().dataInfoList.Add(map);
		LoadTable(NGCDataMgr.DATA_TYPE._11000_Map, mapGO);
		GameObject openGO = new GameObject("MapOpen");
		openGO.AddComponent<ComDBMapOpen>();
		LoadTable(NGCDataMgr.DATA_TYPE._11001_MapOpen, openGO);
		Assert.True(NGCMapMgr.Instance.Initialize());
	}

	// The selected character's info, as character select leaves it (no guild).
	public static NGCChaInfo Character()
	{
		if (NGCCharacterMgr.Instance.ChaInfo == null)
			typeof(NGCCharacterMgr).GetField("chaInfo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.SetValue(NGCCharacterMgr.Instance, new NGCChaInfo());
		NGCCharacterMgr.Instance.ChaInfo.GuildUID = null;
		return NGCCharacterMgr.Instance.ChaInfo;
	}

	// A data prefab holding one table component, loaded through NGCDataMgr.Load.
	public static void LoadTable(NGCDataMgr.DATA_TYPE type, GameObject tableGO)
	{
		if (!NGCDataMgr.Instance.IsInit)
		{
			NGCDataMgr.Instance.Initialize();
		}
		GameObject collectGO = new GameObject("SystemData");
		NGCDBSystemUnitCollectInfo info = new NGCDBSystemUnitCollectInfo();
		info.dataType = type;
		info.dataGO = tableGO;
		collectGO.AddComponent<ComNGCDBSystemUnitCollect>().dataList.Add(info);
		Assert.True(NGCDataMgr.Instance.Load((int)type, collectGO));
	}
}

// Lobby jobs: quests, the summon board, the card dictionary, the
// options and the events and offers.
public class LobbyJobsTests
{
	static GameObject Go(string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	// The lobby's summon board with the widgets both its tabs draw; its scroll view holds one line.
	static UI_Summon_Board SummonBoard()
	{
		UI_Summon_Board board = Go("UI_Summon_Board", false).AddComponent<UI_Summon_Board>();
		LobbyMgr.root.UI_Summon_Board = board;
		board.m_bnMyInven = Go("myInven").AddComponent<UI_SelectButton>();
		board.m_bnRequest = Go("request").AddComponent<UI_SelectButton>();
		board.m_laRequestCount = Go("requestCount").AddComponent<UILabel>();
		board.m_laTapRequestCount = Go("tapRequestCount").AddComponent<UILabel>();
		board.m_objTapRequestNew = Go("tapRequestNew");
		board.m_objTapMySummonNew = Go("tapMySummonNew");
		board.m_objNewCooperationBoard = Go("newCooperation");
		board.m_objDefault = Go("default");
		board.m_objSell = Go("sell");
		board.m_scrollView = Go("scroll").AddComponent<UI_InfiniteScrollView>();
		board.m_scrollView.ScrollView = board.m_scrollView.gameObject.AddComponent<UIScrollView>();
		GameObject line = Go("line");
		line.transform.parent = board.m_scrollView.transform;
		line.AddComponent<UI_InfiniteScrollItem>();
		line.AddComponent<UI_Summon_Board_Line>().m_Slot = new UI_Summon_Board_Slot[0];
		return board;
	}

	// The summon board asks SummonList (the whole list the first time); the reply's scrolls
	// make the summon inventory and the board shows them on its "my summons" tab with the slot count.
	[Fact]
	public void SummonBoard_List_FillsSummonInventoryAndShowsSlotCount()
	{
		GameWeb.Start();
		string scroll = "{\\\"ID\\\":60000001,\\\"ItemUID\\\":\\\"s-1\\\",\\\"ExpireTime\\\":1900000000}";
		GameWeb.Replies["SummonList"] = req => "{\"_msgtype\":\"SummonList\",\"ErrorCode\":0,\"MaxSummonItemSlotCount\":8,\"Items\":[\"" + scroll + "\"]}";
		JobScreens.App();
		JobScreens.Dialogs();
		GameObject varGO = Go("DataVariable");
		varGO.AddComponent<ComNGCDataVariable>();
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._21_DataVariable, varGO);
		DBSummon summon = new DBSummon();
		summon.ItemID = 60000001;
		summon.SummonsType = (int)DefineNGCGamePlay.ITEM_SUMMON_TYPE.PRIVATE;
		summon.MaterialSetID = 1;
		GameObject summonGO = Go("Summon");
		summonGO.AddComponent<ComDBSummon>().dataInfoList.Add(summon);
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._12140_Summon, summonGO);
		GameObject materialGO = Go("SummonMaterialSet");
		materialGO.AddComponent<ComDBSummonMaterialSet>();
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._12141_SummonMaterialSet, materialGO);

		// The lobby with its main bar and the summon board, as the lobby prefab holds them.
		LobbyMgr.root = Go("lobby", false).AddComponent<LobbyMgr>();
		LobbyMgr.root.UI_Main = Go("main", false).AddComponent<UI_LobbyMain>();
		LobbyMgr.root.UI_Main.m_objNewInvenSummon = Go("newSummon");
		LobbyMgr.root.UI_Main.m_objNewInvenSummon_StoryMode = Go("newSummonStory");
		UI_Summon_Board board = SummonBoard();
		board.UI_SelectSummon = Go("select", false).AddComponent<UI_Summon_Board_SelectSummon>();
		board.m_laSlotCount = Go("slotCount").AddComponent<UILabel>();
		board.m_objInven = Go("inven", false);
		board.m_bnSelectSell = Go("selectSell").AddComponent<UIButton>();
		board.m_scrollView.fTop = 1000f;
		board.m_scrollView.fBottom = -1000f;
		GameObject line = board.m_scrollView.transform.GetChild(0).gameObject;

		UI_Summon_Board.UpdateSummonInvenList();

		Assert.True(GameWeb.RunUntil(() => board.gameObject.activeSelf));
		Assert.NotNull(GameWeb.LastRequest("SummonList"));
		NGCItemSummon[] items = NGCCharacterMgr.Instance.ChaInvenSummon.GetAllItems();
		Assert.Single(items);
		Assert.Equal("s-1", items[0].ItemUID);
		Assert.Equal("1/8", board.m_laSlotCount.text);
		Assert.True(board.m_objInven.activeSelf);
		Assert.Single(board.m_listItem);
		Assert.True(line.activeSelf);
	}

	// The lobby's event button asks Tapjoy for the notice placement and shows the wait
	// indicator; the placement has no content here, so the game's own no-content path takes the
	// indicator down again and leaves the placement queue free for the next request.
	[Fact]
	public void Events_EventButton_PlacementWithoutContent_ClosesWaitIndicator()
	{
		GameWeb.Start();
		JobScreens.App();
		JobScreens.Dialogs();
		GameObject progress = new GameObject("ProgressStatistics");
		progress.SetActive(false);
		BSModalDlgMgr.root.ProgressStatistics = progress;
		GameObject lobbyGO = new GameObject("lobby");
		lobbyGO.SetActive(false);
		LobbyMgr lobby = lobbyGO.AddComponent<LobbyMgr>();

		lobby.BN_Event();

		Assert.True(progress.activeSelf);
		Assert.True(GameWeb.RunUntil(() => !progress.activeSelf, 30));
		bool closed = false;
		NGCStatisticsMgr.Instance.ShowPlacement(DefineStatistics.Placement.EnterLobbyNoticeButton, () => closed = true);
		Assert.True(progress.activeSelf);
		Assert.True(GameWeb.RunUntil(() => closed && !progress.activeSelf, 30));
	}

	// The quest tab asks QuestList for its category; the reply fills QuestMgr (progress and
	// rewardable counts). The element's reward button then sends QuestRewardRecv, which takes the
	// reward off the counts and shows the reward dialog.
	[Fact]
	public void Quests_ListThenReceiveReward_UpdatesQuestAndRewardCounts()
	{
		GameWeb.Start();
		GameWeb.Replies["QuestList"] = req => "{\"_msgtype\":\"QuestList\",\"ErrorCode\":0,\"RewardCount\":1," +
			"\"QuestList\":[{\"QuestID\":701,\"CompleteCount\":5,\"GoalCount\":5,\"CompleteType\":1,\"RegTime\":0,\"Missions\":[]}]," +
			"\"QuestCountList\":[{\"QuestCategoryType\":1,\"QuestRewardAbleCount\":1}]}";
		GameWeb.Replies["QuestRewardRecv"] = req => "{\"_msgtype\":\"QuestRewardRecv\",\"ErrorCode\":0}";
		JobScreens.App().useQuest = true;
		BSModalDlgPanel dialog = JobScreens.Dialogs();
		DBQuest quest = new DBQuest();
		quest.ID = 701;
		quest.Category = 1;
		quest.GoalCount = 5;
		quest.QuestMissionTargetIDs = new List<int>();
		quest.RewardSetIDs = new List<int>();
		GameObject questGO = new GameObject("Quest");
		questGO.AddComponent<ComDBQuest>().dataInfoList.Add(quest);
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._34_Quest, questGO);
		UIQuestPanel.root = null;
		UIQuestTab tab = new GameObject("tab").AddComponent<UIQuestTab>();
		tab.m_TabIndex = 0;

		tab.GatherQuestList(true);

		Assert.True(GameWeb.RunUntil(() => QuestMgr.Instance.rewardableCount == 1 && QuestMgr.Instance.GetQuest(701) != null));
		Assert.Equal(1, GameWeb.LastRequest("QuestList").Value.GetProperty("QuestCategoryType").GetInt32());
		Assert.Equal(DefineNGCGamePlay.QUEST_COMPLETE_TYPE.REWARD_READY, QuestMgr.Instance.GetCompleteType(701));

		UIQuestElement element = new GameObject("element").AddComponent<UIQuestElement>();
		element.questID = 701;
		element.SendMessage("OnReward");

		Assert.True(GameWeb.RunUntil(() => QuestMgr.Instance.rewardableCount == 0));
		Assert.Equal(701, GameWeb.LastRequest("QuestRewardRecv").Value.GetProperty("QuestID").GetInt32());
		Assert.Equal(0, QuestMgr.Instance.rewardableTabCount[0].QuestRewardAbleCount);
		Assert.True(dialog.gameObject.activeSelf);
	}

	// On a chain quest: the chain runs in its quests' sort order, whatever order the quest
	// table lists them in; the order number, the next quest and the last quest follow it.
	[Fact]
	public void Quests_ChainListedOutOfSortOrder_FollowsTheSortOrder()
	{
		GameWeb.Start();
		GameWeb.Replies["QuestList"] = req => "{\"_msgtype\":\"QuestList\",\"ErrorCode\":0,\"RewardCount\":0," +
			"\"QuestList\":[{\"QuestID\":802,\"CompleteCount\":1,\"GoalCount\":5,\"CompleteType\":0,\"RegTime\":0,\"Missions\":[]}]," +
			"\"QuestCountList\":[{\"QuestCategoryType\":1,\"QuestRewardAbleCount\":0}]}";
		JobScreens.App().useQuest = true;
		GameObject questGO = new GameObject("Quest");
		ComDBQuest table = questGO.AddComponent<ComDBQuest>();
		// Chain 800: its first step is 802 (sort index 1), its second 801 (sort index 2).
		foreach (int[] q in new[] { new[] { 801, 2 }, new[] { 802, 1 } })
		{
			DBQuest quest = new DBQuest();
			quest.ID = q[0];
			quest.SortIndex = q[1];
			quest.ChainQuestID = 800;
			quest.Category = 1;
			quest.GoalCount = 5;
			quest.QuestMissionTargetIDs = new List<int>();
			quest.RewardSetIDs = new List<int>();
			table.dataInfoList.Add(quest);
		}
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._34_Quest, questGO);
		UIQuestPanel.root = null;
		UIQuestTab tab = new GameObject("tab").AddComponent<UIQuestTab>();
		tab.m_TabIndex = 0;

		tab.GatherQuestList(true);

		Assert.True(GameWeb.RunUntil(() => QuestMgr.Instance.GetQuest(802) != null));
		Assert.Equal(1, QuestMgr.Instance.GetQuestOrderNo(802));
		Assert.Equal(801, QuestMgr.Instance.GetNextQuestID(802));
		Assert.False(QuestMgr.Instance.IsLastQuest(802));
		Assert.True(QuestMgr.Instance.IsLastQuest(801));
	}

	// The options' save and load: the options are written through the save-data manager
	// under the "Option" key (SaveOption) and read back at the next start (LoadOption).
	[Fact]
	public void Options_SaveThenLoad_RestoresSavedSettings()
	{
		JobScreens.App();
		NGCSaveData.Register();
		NGCGameOption option = NGCGameDocument.Instance.Option;
		option.IsOnAutoCombo = true;
		option.IsOnTextPlay = false;
		option.SaveOption();
		option.IsOnAutoCombo = false;
		option.IsOnTextPlay = true;

		option.LoadOption();

		Assert.True(option.IsOnAutoCombo);
		Assert.False(option.IsOnTextPlay);
	}

	// The quality option: low quality chosen in the option screen is applied and kept for
	// saving.
	[Fact]
	public void Options_ChooseLowQuality_AppliesAndKeepsLow()
	{
		JobScreens.App();
		NGCSaveData.Register();
		NGCGameOption option = NGCGameDocument.Instance.Option;
		option.LoadOption();

		option.SetUnityQuality(DefineSystem.NGC_UNITY_QUALITY.LOW);

		Assert.Equal(DefineSystem.NGC_UNITY_QUALITY.LOW, option.SelectedUnityQuality);
		Assert.Equal(DefineSystem.NGC_UNITY_QUALITY.LOW, option.SaveUnityQuality);
	}

	// The quests' error path: a reward the server refuses (an error code in the QuestRewardRecv reply)
	// goes to the game's error manager, which shows the code in its dialog; the quest keeps its
	// reward waiting.
	[Fact]
	public void Quests_RewardRefused_ShowsErrorAndKeepsRewardWaiting()
	{
		GameWeb.Start();
		GameWeb.Replies["QuestRewardRecv"] = req => "{\"_msgtype\":\"QuestRewardRecv\",\"ErrorCode\":424242}";
		JobScreens.App().useQuest = true;
		BSModalDlgPanel dialog = JobScreens.Dialogs();
		DBQuest quest = new DBQuest();
		quest.ID = 702;
		quest.Category = 2;
		quest.QuestMissionTargetIDs = new List<int>();
		quest.RewardSetIDs = new List<int>();
		GameObject questGO = new GameObject("Quest");
		questGO.AddComponent<ComDBQuest>().dataInfoList.Add(quest);
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._34_Quest, questGO);
		QuestMgr.Instance.rewardableCount = 1;
		UIQuestElement element = new GameObject("element").AddComponent<UIQuestElement>();
		element.questID = 702;

		element.SendMessage("OnReward");

		Assert.True(GameWeb.RunUntil(() => dialog.gameObject.activeSelf));
		Assert.Equal("424242", dialog.labelContent.text);
		Assert.Equal(1, QuestMgr.Instance.rewardableCount);
	}

	// The card dictionary is filled from CollectionBook the first time it is opened
	// (CardDic.Initialization, at character select); the dictionary screen then reads the open
	// cards and the completion rate from it.
	[Fact]
	public void CardDictionary_Initialization_FetchesCollectionBookAndOpensCards()
	{
		GameWeb.Start();
		GameWeb.Replies["CollectionBook"] = req => "{\"_msgtype\":\"CollectionBook\",\"ErrorCode\":0,\"CollectionBook\":[3101,3102,3107]}";
		DBCardDictionary dic = NGCGameDocument.Instance.CardDic;
		dic.release();
		bool done = false;

		dic.Initialization(() => done = true);

		Assert.True(GameWeb.RunUntil(() => done));
		Assert.True(dic.DBCardSetting);
		Assert.True(dic.OpenCardDB.ContainsKey(3107));
		Assert.Equal(3, dic.OpenCardDB.Count);
		dic.calCompleteRate(4);
		Assert.Equal(75, dic.CompleteRate);
	}

	// The friend-alarm switch of the options sends SetEnvironmentOption; the option
	// takes the new value once the server accepts it.
	[Fact]
	public void Options_FriendNotifyOff_SendsSetEnvironmentOptionAndAppliesIt()
	{
		GameWeb.Start();
		GameWeb.Replies["SetEnvironmentOption"] = req => "{\"_msgtype\":\"SetEnvironmentOption\",\"ErrorCode\":0}";
		NGCGameOption option = NGCGameDocument.Instance.Option;
		option.IsOnFriendNotify = true;

		option.TurnOnFriendNotify(false);

		Assert.True(GameWeb.RunUntil(() => !option.IsOnFriendNotify));
		Assert.False(GameWeb.LastRequest("SetEnvironmentOption").Value.GetProperty("isEnvironmentOption").GetBoolean());
	}

	// The modal dialog: two requests arrive before the player answers; each OK runs one request's
	// callback once, and the dialog closes after the second.
	[Fact]
	public void Dialog_TwoRequestsThenOkTwice_RunsEachCallbackOnce()
	{
		JobScreens.App();
		BSModalDlgPanel dialog = JobScreens.Dialogs();
		List<string> ran = new List<string>();

		dialog.ShowDlg("first", BSModalDlgMgr.TYPE.OK, () => ran.Add("first"));
		dialog.ShowDlg("second", BSModalDlgMgr.TYPE.OK, () => ran.Add("second"));
		dialog.BN_Ok();
		dialog.BN_Ok();

		Assert.Equal(new[] { "second", "first" }, ran);
		Assert.False(dialog.gameObject.activeSelf);
	}

	// The lobby header's buff icons: of two buffs, the one listed first ends sooner; once it has
	// ended, the next frame takes its icon off and the other buff's stays.
	[Fact]
	public void LobbyMain_FirstListedBuffEndsSooner_ItsIconGoesWhenItEnds()
	{
		GameWeb.Start();
		JobScreens.App();
		ComNGCApp.root.BaseTime.Tick = 1700000000;
		UI_LobbyMain main = Go("main", false).AddComponent<UI_LobbyMain>();
		main.buffIconPos = new UISprite[4];
		for (int i = 0; i < 4; i++)
			main.buffIconPos[i] = Go("buff").AddComponent<UISprite>();
		LobbyMgr.root = Go("lobby", false).AddComponent<LobbyMgr>();
		LobbyMgr.root.UI_Main = main;
		int pvp = (int)DefineNGCGamePlay.InGameBuffType.LEADER_PVP, guild = (int)DefineNGCGamePlay.InGameBuffType.GUILD;
		NGCCharacterMgr.Instance.CashBuff.setBuffInfo(new NGCBuffInfo(pvp, 1700000100, pvp));
		NGCCharacterMgr.Instance.CashBuff.setBuffInfo(new NGCBuffInfo(guild, 1700000500, guild));
		Assert.True(main.buffIconPos[1].gameObject.activeSelf);

		ComNGCApp.root.BaseTime.Tick = 1700000200;
		Lobby.Call(main, "Update");

		Assert.Equal(DefineNGCGamePlay.GetGameBuffIconName(DefineNGCGamePlay.InGameBuffType.GUILD), main.buffIconPos[0].spriteName);
		Assert.False(main.buffIconPos[1].gameObject.activeSelf);
	}

	// The summon board's request tab lists the requests received (ReceivedConsignments); when one
	// is taken off (rejected, or its reward taken), the board redraws with the others.
	[Fact]
	public void SummonBoard_RequestTab_RemovingOneRequest_KeepsTheOthers()
	{
		GameWeb.Start();
		string request = "\"{{\\\"ID\\\":6000000{0},\\\"ItemUID\\\":\\\"r-{0}\\\",\\\"ExpireTime\\\":1900000000,\\\"ConsignerUID\\\":\\\"f-{0}\\\"}}\"";
		GameWeb.Replies["ReceivedConsignments"] = req => "{\"_msgtype\":\"ReceivedConsignments\",\"ErrorCode\":0,\"TrustList\":[" +
			string.Format(request, 2) + "," + string.Format(request, 3) + "]}";
		JobScreens.App();
		JobScreens.Dialogs();
		// Two summons of different grades (the board sorts by grade first).
		ComDBSummon summons = Go("Summon").AddComponent<ComDBSummon>();
		for (int id = 60000002; id <= 60000003; id++)
			summons.dataInfoList.Add(new DBSummon { ItemID = id, StarGrade = id % 10, SummonsType = (int)DefineNGCGamePlay.ITEM_SUMMON_TYPE.FRIEND });
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._12140_Summon, summons.gameObject);
		GameObject materialGO = Go("SummonMaterialSet");
		materialGO.AddComponent<ComDBSummonMaterialSet>();
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._12141_SummonMaterialSet, materialGO);
		LobbyMgr.root = Go("lobby", false).AddComponent<LobbyMgr>();
		UI_Summon_Board board = SummonBoard();
		board.m_objInven = Go("inven");

		board.BN_RequestSummon();
		Assert.True(GameWeb.RunUntil(() => board.m_listItem.Count == 2));
		board.UpdateRequestList(board.m_listItem[0]);

		Assert.Single(board.m_listItem);
		Assert.Equal("1", board.m_laRequestCount.text);
	}

	// The reward popup of a summon whose only reward is the social one (no fame reward set) shows
	// that reward in its first slot and hides the second.
	[Fact]
	public void SummonRewardPopup_SocialRewardOnly_ShowsItInTheFirstSlot()
	{
		GameWeb.Start();
		ComDBRewardSet rewards = Go("RewardSet").AddComponent<ComDBRewardSet>();
		DBRewardSet social = new DBRewardSet { ID = 501 };
		social.Items.Add(new DBRewardSetItem { Type = 1, Min = 300 });
		rewards.dataInfoList.Add(social);
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._13000_RewardSet, rewards.gameObject);
		GameObject materialGO = Go("SummonMaterialSet");
		materialGO.AddComponent<ComDBSummonMaterialSet>();
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._12141_SummonMaterialSet, materialGO);
		NGCItemSummon item = new NGCItemSummon(new NGCWCFWebAPIUserSummonsVo { ID = 60000004, ItemUID = "c-1", ExpireTime = 1900000000 },
			new DBSummon { ItemID = 60000004, SocialRewardSetID = 501 });
		LobbyMgr.root = Go("lobby", false).AddComponent<LobbyMgr>();
		UI_Summon_RewardPopup popup = Go("RewardPopup", false).AddComponent<UI_Summon_RewardPopup>();
		popup.m_laAcceptReward_Name = new[] { Go("name0").AddComponent<UILabel>(), Go("name1").AddComponent<UILabel>() };
		popup.m_laAcceptReward_Cnt = new[] { Go("cnt0").AddComponent<UILabel>(), Go("cnt1").AddComponent<UILabel>() };
		popup.m_spAcceptReward_Icon = new[] { Go("icon0").AddComponent<UISprite>(), Go("icon1").AddComponent<UISprite>() };
		popup.m_uiRewardItemInfo = new[] { Go("slot0").AddComponent<UI_ItemInfo>(), Go("slot1").AddComponent<UI_ItemInfo>() };

		popup.Show(item);

		Assert.True(popup.m_uiRewardItemInfo[0].gameObject.activeSelf);
		Assert.False(popup.m_uiRewardItemInfo[1].gameObject.activeSelf);
		Assert.Equal("300", popup.m_laAcceptReward_Cnt[0].text);
	}
}
