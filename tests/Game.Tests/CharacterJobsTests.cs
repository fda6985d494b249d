using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// Lobby jobs on the character (skills, name and greeting): each screen's entry sends its request
// through NGCWCFWebMgr to the loopback web API; the reply's effect is read off the game's state
// and the lobby's widgets.
public class CharacterJobsTests
{
	[Fact]
	public void Skills_BuySkillPoint_SendsBuyAndReplySetsPointsAndGold()
	{
		Lobby.Start();
		NGCDataMgr.Instance.DataVar.skillInfo.maxBuySkillPoint = 10;
		ComDBSkillPointBuy table = Lobby.Table<ComDBSkillPointBuy>(NGCDataMgr.DATA_TYPE._15001_SkillPointBuy);
		table.dataInfoList.Add(new DBSkillPointBuy { AddSkillPoint = 1, Cost = 500 });
		Lobby.Load(table);
		NGCCharacterMgr.Instance.SetGold(2000);
		GameWeb.Replies["BuySkillPoint"] = req => "{\"ErrorCode\":0,\"BuySkillPoint\":1,\"RemainSkillPoint\":7,\"Gold\":1500}";
		UISkillPanel panel = Lobby.Build<UISkillPanel>("skill");
		UISkillPanel.root = panel;
		// The panel stays unstarted (its Start lists the skill tree); its popup stands alone, active when shown.
		panel.m_PopupBuySkillPoint.transform.parent = null;
		panel.m_BuyCost.gameObject.AddComponent<UI_DigitSetting>();
		Lobby.Wire(panel.m_PopupBuySkillPoint.AddComponent<UI_ActionControl_Popup>());

		panel.OnBuySkillPoint();
		Assert.Contains("500", panel.m_BuyCost.text);
		Assert.True(panel.m_PopupBuySkillPoint.activeSelf);
		panel.OnOK_Buy();

		Lobby.RunUntil(() => NGCCharacterMgr.Instance.Gold == 1500);
		Lobby.AssertNoErrors();
		Assert.NotNull(GameWeb.LastRequest("BuySkillPoint"));
		Assert.Equal(7, NGCCharacterMgr.Instance.SelCharacter.RemainSkillPoint);
		Assert.Equal(1, NGCCharacterMgr.Instance.SelCharacter.BuySkillPoint);
		Assert.Equal("7", panel.m_SkillPoint.text);
		Lobby.RunUntil(() => !panel.m_PopupBuySkillPoint.activeSelf);
	}

	// The other point request of the skill screen: resetting refunds every point for its gold cost.
	[Fact]
	public void Skills_SkillPointReset_SendsResetAndReplySetsPointsAndGold()
	{
		Lobby.Start();
		NGCDataMgr.Instance.DataVar.skillInfo.initSkillPointCost = 300;
		NGCCharacterMgr.Instance.SetGold(1000);
		GameWeb.Replies["SkillPointReset"] = req => "{\"ErrorCode\":0,\"RemainSkillPoint\":12,\"Gold\":700}";
		UISkillPanel panel = Lobby.Build<UISkillPanel>("skill");
		UISkillPanel.root = panel;
		panel.m_ResetCost.gameObject.AddComponent<UI_DigitSetting>();

		panel.OnSkillPointReset();
		Assert.Contains("300", panel.m_ResetCost.text);
		Assert.True(panel.m_PopupSkillPointReset.activeSelf);
		panel.OnOK_Reset();

		Lobby.RunUntil(() => NGCCharacterMgr.Instance.Gold == 700);
		Lobby.AssertNoErrors();
		Assert.NotNull(GameWeb.LastRequest("SkillPointReset"));
		Assert.Equal(12, NGCCharacterMgr.Instance.SelCharacter.RemainSkillPoint);
		Assert.Equal("12", panel.m_SkillPoint.text);
		Assert.False(panel.m_PopupSkillPointReset.activeSelf);
	}

	// The lobby with the rename rules of the lobby info: 2 to 12 letters for 50 jewels.
	static void StartWithNameRules()
	{
		Lobby.Start();
		NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterName_Min = 2;
		NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterName_Max = 12;
		NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterNameChangeCost = new Cost { CostType = DefineNGCGamePlay.CostType.JEWEL, NeedCost = 50 };
	}

	// Renaming, the paid request of the same screen: its confirm panel's OK checks the name and the
	// jewel cost, and the reply sets the name and the jewels.
	[Fact]
	public void CharacterInfo_ChangeName_SendsNameAndReplySetsNameAndJewels()
	{
		StartWithNameRules();
		ComDBUnicodeBanCharacters banned = Lobby.Table<ComDBUnicodeBanCharacters>(NGCDataMgr.DATA_TYPE._30001_UnicodeBanCharacters);
		banned.dataInfoList.Add(new DBUnicodeBanCharacters { Min = 0x3000, Max = 0x303F });
		Lobby.Load(banned);
		NGCCharacterMgr.Instance.SetJewel(100);
		GameWeb.Replies["CharacterNameChange"] = req => "{\"ErrorCode\":0,\"Jewel\":50}";
		UI_ChangeChaInfo screen = Lobby.Screen<UI_ChangeChaInfo>();
		screen.inputName.value = "newhero";

		Lobby.Call(screen, "BN_ChangeName");
		Assert.True(screen.confirmPopup.activeSelf);
		Lobby.Call(screen, "BN_ConfirmOK");

		Lobby.RunUntil(() => NGCCharacterMgr.Instance.Jewel == 50);
		Lobby.AssertNoErrors();
		Assert.Equal("newhero", GameWeb.LastRequest("CharacterNameChange").Value.GetProperty("Name").GetString());
		Assert.Equal("newhero", NGCCharacterMgr.Instance.ChaInfo.Name);
		Assert.False(screen.confirmPopup.activeSelf);
	}

	// A name holding a character of a banned Unicode range is refused on the device: a notice, no request.
	[Fact]
	public void CharacterInfo_ChangeName_BannedCharacterIsRefusedWithoutRequest()
	{
		StartWithNameRules();
		ComDBUnicodeBanCharacters banned = Lobby.Table<ComDBUnicodeBanCharacters>(NGCDataMgr.DATA_TYPE._30001_UnicodeBanCharacters);
		banned.dataInfoList.Add(new DBUnicodeBanCharacters { Min = 0x3000, Max = 0x303F });
		Lobby.Load(banned);
		NGCCharacterMgr.Instance.SetJewel(100);
		GameWeb.Replies["CharacterNameChange"] = req => "{\"ErrorCode\":0,\"Jewel\":50}";
		UI_ChangeChaInfo screen = Lobby.Screen<UI_ChangeChaInfo>();
		screen.inputName.value = "new\u3001hero";

		Lobby.Call(screen, "BN_ConfirmOK");
		GameWeb.RunUntil(() => false, 30);

		Lobby.AssertNoErrors();
		Assert.Null(GameWeb.LastRequest("CharacterNameChange"));
		Assert.Equal("hero", NGCCharacterMgr.Instance.ChaInfo.Name);
		Assert.True(BSModalDlgMgr.root.m_EntityArray[0].gameObject.activeSelf);
	}

	// Banned words are refused wherever they stand in the name or greeting: inside a longer banned
	// word the name leaves unfinished, or as a phrase of two words.
	[Fact]
	public void CharacterInfo_BannedWordsAreRefusedWithoutRequest()
	{
		StartWithNameRules();
		NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterComment_Min = 1;
		NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterComment_Max = 40;
		NGCCharacterMgr.Instance.SetJewel(100);
		// NGCResText.LoadIEBanText builds the name list (1) and the message list (2).
		SolriRel.FLBanWordMgr.Instance.BuildFilterData(1, new List<string> { "devils", "evil" }, true);
		SolriRel.FLBanWordMgr.Instance.BuildFilterData(2, new List<string> { "dark lord" }, true);
		try
		{
			UI_ChangeChaInfo screen = Lobby.Screen<UI_ChangeChaInfo>();
			screen.inputName.value = "devil";
			Lobby.Call(screen, "BN_ConfirmOK");
			screen.inputComment.value = "hail the dark lord";
			Lobby.Call(screen, "ChangeComment");
			GameWeb.RunUntil(() => false, 30);

			Lobby.AssertNoErrors();
			Assert.Null(GameWeb.LastRequest("CharacterNameChange"));
			Assert.Null(GameWeb.LastRequest("CharacterCommentChange"));
		}
		finally
		{
			SolriRel.FLBanWordMgr.Instance.BuildFilterData(1, new List<string>(), true);
			SolriRel.FLBanWordMgr.Instance.BuildFilterData(2, new List<string>(), true);
		}
	}

	[Fact]
	public void CharacterInfo_ChangeComment_SendsCommentAndReplySetsCommentAndGold()
	{
		Lobby.Start();
		NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterComment_Min = 1;
		NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterComment_Max = 40;
		GameWeb.Replies["CharacterCommentChange"] = req => "{\"ErrorCode\":0,\"Gold\":4321}";
		UI_ChangeChaInfo screen = Lobby.Screen<UI_ChangeChaInfo>();
		screen.inputComment.value = "hello all";

		// The confirm dialog's OK runs ChangeComment.
		Lobby.Call(screen, "ChangeComment");

		Lobby.RunUntil(() => NGCCharacterMgr.Instance.Gold == 4321);
		Lobby.AssertNoErrors();
		Assert.Equal("hello all", GameWeb.LastRequest("CharacterCommentChange").Value.GetProperty("Comment").GetString());
		Assert.Equal("hello all", NGCCharacterMgr.Instance.ChaInfo.Comment);
		Assert.Contains("4,321", Lobby.Field<UILabel>(LobbyMgr.root.UI_Main, "m_laGold").text);

		// "My info" shows the player with the new comment and the worn items; the screen's hidden
		// status arrays stay empty, as its prefab holds them.
		UI_ChaInfo info = Lobby.Build<UI_ChaInfo>("chaInfo");
		UI_ChaInfo.root = info;	// its Awake
		Lobby.Fill(info, 5, "wearItems");
		LobbyMgr.root.BN_ShowMyInfo();

		Lobby.AssertNoErrors();
		Assert.True(info.gameObject.activeSelf);
		Assert.Equal("hero", info.m_laName.text);
		Assert.Equal("hello all", info.m_laComment.text);
		Assert.Equal("1", info.m_laLv.text);
		Assert.Equal("w-0", info.wearItems[0].Icon.ItemData.ItemUID);
		Assert.Equal("j-0", info.wearItems[2].Icon.ItemData.ItemUID);
		Assert.Empty(info.m_laStatus);
	}

	// Registering, while the second active slot is chosen, the skill worn in the first slot: it moves
	// to the second slot, and the second slot's skill goes to the first.
	[Fact]
	public void Skills_RegisterIntoSecondSlot_TheFirstSlotsSkillSwapsSlots()
	{
		Lobby.Start();
		Lobby.Load(Lobby.Table<ComDBSkillPoint>(NGCDataMgr.DATA_TYPE._15000_SkillPoint));
		BSSkillMgr skills = (BSSkillMgr)Activator.CreateInstance(typeof(BSSkillMgr), true);
		for (int order = 0; order < 3; order++)
			skills.DBSkillLinkList.Add(new BSDBSkillLink { Character_Class = NGCCharacterMgr.Instance.ChaInfo.Class, Skill_Type = DefineNGCGamePlay.SKILL_TYPE.ACTIVE, Order = order, Skill_ID_1 = -1 });
		NGCChaSkillTree tree = new NGCChaSkillTree();
		Assert.True(tree.Initialize(skills));
		typeof(NGCCharacterMgr).GetField("chaSkillTree", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(NGCCharacterMgr.Instance, tree);
		tree.EquipActiveSkill((DefineNGCGamePlay.SKILL_ACTIVE_TYPE)0, 0);
		tree.EquipActiveSkill((DefineNGCGamePlay.SKILL_ACTIVE_TYPE)1, 1);
		UISkillPanel panel = Lobby.Build<UISkillPanel>("skill");
		UISkillPanel.root = panel;
		for (int i = 0; i < 3; i++)
		{
			panel.m_SlotList.Add(Lobby.Build<UISkillSlot>("slot" + i));
			panel.m_SlotList[i].m_SlotType = (UISkillSlot.SLOT_TYPE)i;
		}
		typeof(UISkillPanel).GetField("m_CurSelSlotIndex", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, (int)UISkillSlot.SLOT_TYPE.ACTIVE2);
		UISkillTab tab = Lobby.Build<UISkillTab>("activeTab");
		tab.m_LinkedPanel = panel;
		tab.m_TabType = UISkillTab.TAB_TYPE.ACTIVE;
		for (int order = 0; order < 3; order++)
		{
			UISkillElement element = Lobby.Build<UISkillElement>("active" + order);
			element.m_SkillType = UISkillElement.SKILL_TYPE.ACTIVE;
			element.m_SkillOrder = order;
			tab.m_SkillList.Add(element);
		}

		tab.OnRegisterSkill(0);

		Lobby.AssertNoErrors();
		Assert.Equal(0, tree.SelectActiveSkillLink[1].DBSkillLink.Order);
		Assert.Equal(1, tree.SelectActiveSkillLink[0].DBSkillLink.Order);
	}
}

// Test support: the lobby as its prefabs hold it, for the jobs' replies to land on. Each screen
// component gets its inspector-wired widgets (UILabel, UISprite, GameObject, ... fields) as fresh
// objects; no game logic runs here.
static class Lobby
{
	class Host : MonoBehaviour { }

	public static readonly List<string> Errors = new List<string>();
	static bool s_Hooked;

	public static void Start()
	{
		GameWeb.Start();
		Errors.Clear();
		if (!s_Hooked)
		{
			Application.logMessageReceived += (cond, trace, type) =>
			{
				if (type == LogType.Exception || type == LogType.Error) Errors.Add(cond + "\n" + trace);
			};
			s_Hooked = true;
		}
		if (!NGCDataMgr.Instance.IsInit) NGCDataMgr.Instance.Initialize();
		if (NGCDataMgr.Instance.DataVar == null)
			typeof(NGCDataMgr).GetField("dataVar", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(NGCDataMgr.Instance, new NGCDataVariable());

		// Other tests load tables of their own: the lobby's are read in anew each time.
		World();
		NGCDataMgr.Instance.DataVar.itemNameColor.ItemColor = new Color[] { Color.white };

		GameObject appGo = new GameObject("app");
		appGo.SetActive(false);
		ComNGCApp.root = appGo.AddComponent<ComNGCApp>();
		BSModalDlgMgr.root = Build<BSModalDlgMgr>("modal");
		BSModalDlgPanel dlg = Build<BSModalDlgPanel>("BSModalDlgPanel");
		BSModalDlgMgr.root.m_EntityArray = new UI_BaseEntity[] { dlg, Build<UIQuestCompletePanel>("UIQuestCompletePanel") };
		Call(BSModalDlgMgr.root, "init");
		// ComNGCApp.Awake hands NGCResMgr the app's behaviour to run its loads on.
		typeof(NGCResMgr).GetField("mono", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(NGCResMgr.Instance, new GameObject("res").AddComponent<Host>());
		LobbyMgr.root = Build<LobbyMgr>("lobby");
		// ComNGCSceneLobby.SetAfterCompleteDownload -> InitTextureLoader (the icon loader).
		LobbyMgr.root.Texture_Loader_Icon.Init(NGCResMgr.NGC_RESOURCE_TYPE.IMG_ICON, 200);
		// The inventory's three tabs: wearing, jinn, etc.
		Fill(LobbyMgr.root.Inventory, 3, "m_objNew", "m_bnTap", "m_laSelectSort", "m_objSortBtns", "m_twBnSort");
		InvenRows(LobbyMgr.root.Inventory.m_scrollView);
		// The set-up panel: ten status lines, two active skills, six equipment icons.
		Fill(LobbyMgr.root.Inventory.UI_SetUp, 10, "m_laStatus", "m_laStatus_Add");
		Fill(LobbyMgr.root.Inventory.UI_SetUp, 2, "m_spSkillActive", "m_laSkillActivePoint");
		Fill(LobbyMgr.root.Inventory.UI_SetUp, 6, "m_scIcon", "m_objTotalPoint", "m_laTotalPoint");

		NGCCharacterMgr.Instance.SetGold(0);
		typeof(NGCCharacterMgr).GetField("chaInven", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(NGCCharacterMgr.Instance, new NGCChaInventory());
		// An empty inventory of 30 slots, as the Inventory reply makes it.
		NGCCharacterMgr.Instance.ChaInven.CreateInventory(null, 30);
		// The selected character, as character select leaves it (NGCCharacterMgr.CreateCharacter from its web record).
		NGCWCFWebAPICharacterVo vo = new NGCWCFWebAPICharacterVo
		{
			CharacterUID = "cha-1", Job = 1, Level = 1, Name = "hero", Comment = "",
			WeaponItems = "{\"ID\":30000001,\"ItemUID\":\"w-0\"}", ArmorItems = "{\"ID\":40000001,\"ItemUID\":\"a-0\"}",
			JinnItems = new[] { new NGCWCFWebAPICharacterVo.JinnItem { Key = 2, Value = "{\"ID\":50000001,\"ItemUID\":\"j-0\",\"StatCode\":11,\"Level\":1}" } },
		};
		typeof(NGCCharacterMgr).GetField("m_SelCharacter", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(NGCCharacterMgr.Instance, vo);
		Assert.True(NGCCharacterMgr.Instance.CreateCharacter(vo, "", 0));
	}

	// The first story map, open (the lobby's statistics name the player's last open map).
	static void World()
	{
		ComDBMap maps = Table<ComDBMap>(NGCDataMgr.DATA_TYPE._11000_Map);
		maps.dataInfoList.Add(new DBMap { ID = 100010101, SubType = 1, Theme = 1, MapNo = 1, MapType = DefineNGCGamePlay.MAP_TYPE.STORY });
		ComDBCharacter classes = Table<ComDBCharacter>(NGCDataMgr.DATA_TYPE._10001_Character);
		classes.dataInfoList.Add(new DBCharacter { Class = DefineNGCGamePlay.CHARACTER_CLASS.WARRIOR });
		ComDBLevel levels = Table<ComDBLevel>(NGCDataMgr.DATA_TYPE._10000_Level);
		levels.dataInfoList.Add(new DBLevel(DefineNGCGamePlay.CHARACTER_CLASS.WARRIOR, 1) { FullExp = 100, HP = 120 });
		// Weapon (item type 3), 1 star, grade 1: enchant steps 0 and 1.
		ComDBEnchant enchants = Table<ComDBEnchant>(NGCDataMgr.DATA_TYPE._12111_Enchant);
		enchants.dataInfoList.Add(new DBEnchant(3, 1, 1, 0) { EnchantSuccessRate = 5000, EnchantItemID = 7101, EhchantItemCnt = 1, Cost = 200, DefEnchantOpportunity = 5, P_Attack = 1000 });
		enchants.dataInfoList.Add(new DBEnchant(3, 1, 1, 1) { EnchantSuccessRate = 4000, EnchantItemID = 7101, EhchantItemCnt = 1, Cost = 300, DefEnchantOpportunity = 5, P_Attack = 1000 });
		// The starting weapon (attack 30) and armour; the weapon composes (by reward set 501) into its 2-star one.
		ComDBEquipment equipment = Table<ComDBEquipment>(NGCDataMgr.DATA_TYPE._12110_Equipment);
		equipment.dataInfoList.Add(new DBEquipment { ItemID = 30000001, ItemType = 3, P_Attack_Min = 30, P_Attack_Max = 30, StarGrade = 1, Grade = 1, RequiredClass = 1, UpgradeCost = 100, UpgradeRewardSetID1 = 501 });
		equipment.dataInfoList.Add(new DBEquipment { ItemID = 30000002, ItemType = 3, StarGrade = 2, Grade = 1, RequiredClass = 1 });
		equipment.dataInfoList.Add(new DBEquipment { ItemID = 40000001, ItemType = 4, StarGrade = 1, Grade = 1, RequiredClass = 1 });
		// A 1-star card (jinn) of levels 1-10.
		ComDBJinn jinns = Table<ComDBJinn>(NGCDataMgr.DATA_TYPE._12120_Jinn);
		jinns.dataInfoList.Add(new DBJinn { ID = 50000001, ItemType = 5, StarGrade = 1, Grade = 1, ReqClass = 1, BaseLv = 1, MaxLv = 10, InputCost = 50 });
		ComDBJinnLevelSet jinnLevels = Table<ComDBJinnLevelSet>(NGCDataMgr.DATA_TYPE._12121_JinnLevelSet);
		for (int lv = 1; lv <= 10; lv++)
			jinnLevels.dataInfoList.Add(new DBJinnLevelSet(1, 1, lv) { MinExp = (lv - 1) * 100, FullExp = lv * 100 });
		Load(maps, Table<ComDBMapOpen>(NGCDataMgr.DATA_TYPE._11001_MapOpen), classes, levels, enchants, equipment, jinns, jinnLevels, Table<ComDBQuest>(NGCDataMgr.DATA_TYPE._34_Quest));
		if (!NGCDataMgr.Instance.DataVar.lobbyInfo.firstOpenMapList.Contains(100010101))
			NGCDataMgr.Instance.DataVar.lobbyInfo.firstOpenMapList.Add(100010101);
		Assert.True(NGCMapMgr.Instance.Initialize());
	}

	// A data table's component (rows added by the test), as the data prefab holds it.
	public static T Table<T>(NGCDataMgr.DATA_TYPE type) where T : Component
	{
		T com = new GameObject(type.ToString()).AddComponent<T>();
		s_TableTypes[com] = type;
		return com;
	}

	static readonly Dictionary<Component, NGCDataMgr.DATA_TYPE> s_TableTypes = new Dictionary<Component, NGCDataMgr.DATA_TYPE>();
	static int s_LoadID = 90000;

	// NGCDataMgr.Load reads the table's rows in.
	public static void Load(params Component[] tables)
	{
		GameObject collectGO = new GameObject("SystemData");
		ComNGCDBSystemUnitCollect collect = collectGO.AddComponent<ComNGCDBSystemUnitCollect>();
		foreach (Component t in tables)
		{
			NGCDBSystemUnitCollectInfo info = new NGCDBSystemUnitCollectInfo();
			info.dataType = s_TableTypes[t];
			info.dataGO = t.gameObject;
			collect.dataList.Add(info);
		}
		Assert.True(NGCDataMgr.Instance.Load(s_LoadID++, collectGO));
	}

	// The screen LobbyMgr holds of that type.
	public static T Screen<T>() where T : Component
	{
		foreach (FieldInfo f in typeof(LobbyMgr).GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.FieldType == typeof(T)) return (T)f.GetValue(LobbyMgr.root);
		throw new InvalidOperationException(typeof(T).Name);
	}

	public static object Call(object target, string method, params object[] args)
	{
		return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
	}

	public static T Field<T>(object target, string name)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (f != null) return (T)f.GetValue(target);
		}
		throw new MissingFieldException(name);
	}

	// Runs frames until `until` holds; fails with what the game logged if it never does.
	public static void RunUntil(Func<bool> until)
	{
		Assert.True(GameWeb.RunUntil(until), "never held; logged:\n" + string.Join("\n----\n", Errors));
	}

	public static void AssertNoErrors()
	{
		Assert.True(Errors.Count == 0, string.Join("\n----\n", Errors));
	}

	// An item list's row (its UI_InfiniteScrollItem) holds a line of four inventory slots.
	public static void InvenRows(UI_InfiniteScrollView view)
	{
		Wire(view, 1);
		UI_Inven_Line line = view.objItem.gameObject.AddComponent<UI_Inven_Line>();
		Fill(line, 4, "m_Slot");
	}

	// Inspector arrays of `count` fresh elements.
	public static void Fill(Component c, int count, params string[] fields)
	{
		foreach (string name in fields)
		{
			FieldInfo f = c.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Array arr = Array.CreateInstance(f.FieldType.GetElementType(), count);
			for (int i = 0; i < count; i++) arr.SetValue(Make(f.FieldType.GetElementType(), name + i, 1, c.transform), i);
			f.SetValue(c, arr);
		}
	}

	// A GameObject with T on it, its inspector references filled as a prefab would hold them.
	public static T Build<T>(string name) where T : Component
	{
		return (T)Build(typeof(T), name, 3);
	}

	static Component Build(Type type, string name, int depth)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		Component c = go.AddComponent(type);
		Wire(c, depth);
		return c;
	}

	public static void Wire(Component c, int depth = 2)
	{
		for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
		{
			if (t.Assembly != typeof(LobbyMgr).Assembly) break;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
				if (f.GetValue(c) != null) continue;
				object made = Make(f.FieldType, f.Name, depth, c.transform);
				if (made != null) f.SetValue(c, made);
			}
		}
	}

	static object Make(Type type, string name, int depth, Transform parent)
	{
		if (type == typeof(GameObject))
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent;
			return go;
		}
		if (type == typeof(Transform))
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent;
			return go.transform;
		}
		// Unity serializes an inspector array as empty, never null.
		if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
		if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
		{
			if (depth <= 0 && type.Assembly == typeof(LobbyMgr).Assembly) return null;
			Component c = Build(type, name, depth - 1);
			c.transform.parent = parent;
			return c;
		}
		return null;
	}
}
