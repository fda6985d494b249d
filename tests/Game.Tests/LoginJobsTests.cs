using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// Jobs of start-up and account (patch, login, character, lobby, attendance, exit): each goes in at the
// screen's own entry, through NGCWCFWebMgr to the loopback web API.
public class LoginJobsTests
{
	// The inspector-set signature encryptor of ComNGCApp (signatureEncrypt).
	class Signer : NGCEncryptBase
	{
		public override string GetEncrpytSignature(string key) { return "sig:" + key; }
	}

	// The bootstrap scene's ComNGCApp object, as placed in the scene: its built-in system texts
	// (one Korean package per dialog) and its inspector values. The app's own Awake does not run.
	static ComNGCApp App()
	{
		SolriRel.FLWCFWeb.isWebConnectting = false;	// no request of an earlier run in flight
		GameObject appGo = new GameObject("app");
		ComNGCBuiltInSystemText texts = appGo.AddComponent<ComNGCBuiltInSystemText>();
		foreach (System.Collections.Generic.List<TextPackage> list in texts.SystemTextList)
		{
			list.Clear();
			list.Add(new TextPackage { languageType = DefineSystem.NGC_LANGUAGE_NATION_TYPE.KR, message = "text" + texts.SystemTextList.IndexOf(list) + "{0}", confirm = "ok", cancel = "cancel" });
		}
		appGo.SetActive(false);
		ComNGCApp.root = appGo.AddComponent<ComNGCApp>();
		ComNGCApp.root.signatureEncrypt = new Signer();
		ComNGCApp.root.useWELVIVIK = false;
		NGCGameDocument.Instance.Option.LanType = DefineSystem.NGC_LANGUAGE_NATION_TYPE.KR;
		NGCGameDocument.Instance.ChaCustomization.Initialize(ComNGCApp.root, false, 3, 3, 3);	// as ComNGCApp.Awake
		return ComNGCApp.root;
	}

	// The system dialog prefab: content and button labels, OK and cancel buttons.
	static BSModalSystemDlgMgr SystemDlg()
	{
		BSModalSystemDlgMgr dlg = new GameObject("systemDlg").AddComponent<BSModalSystemDlgMgr>();
		dlg.objDlg = new GameObject("dlg");
		dlg.obBN_Ok = new GameObject("ok");
		dlg.obBN_Cancel = new GameObject("cancel");
		dlg.labelContent = dlg.objDlg.AddComponent<UILabel>();
		dlg.labelOk = dlg.obBN_Ok.AddComponent<UILabel>();
		dlg.labelCancel = dlg.obBN_Cancel.AddComponent<UILabel>();
		dlg.objDlg.SetActive(false);
		return dlg;
	}

	class Host : MonoBehaviour { }

	// The resource manager as ComNGCApp.Awake sets it up (once a process: later runs hand it, and its
	// FLResourceMgr, this run's host). No asset bundles here: a set requested downloads and fails.
	static void ResMgr()
	{
		Host host = new GameObject("res").AddComponent<Host>();
		if (!NGCResMgr.Instance.IsInit)
			Assert.True(NGCResMgr.Instance.Initialize("file://AssetBundles/", host, SolriRel.FL_RESOURCE_LOAD_TYPE.ASSET_BUNDLE, DefineSystem.NGC_HW_QUALITY.HIGH, new System.Collections.Generic.List<NGCSystemSceneInfo>()));
		typeof(NGCResMgr).GetField("mono", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(NGCResMgr.Instance, host);
		typeof(SolriRel.FLResourceMgr).GetField("mono", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(SolriRel.FLResourceMgr.Instance, host);
		while (NGCResMgr.Instance.IsDownloading) NGCResMgr.Instance.IsDownloading = false;
	}

	// The scene whose set NGCResMgr.LoadSet is downloading.
	static bool Loading(DefineSystem.NGC_SCENE_ID scene)
	{
		NGCResProcSet set = NGCResMgr.Instance.GetCurrentProSet();
		return NGCResMgr.Instance.IsDownloading && set != null && set.SceneID == scene;
	}

	// The Character scene's system data (SystemData_All_Character): levels and classes 1-3, a weapon
	// (30001001) and an armour (40002001), their enchant step 0; on the game variables
	// (name length 2-12; the class carousel woman warrior, warrior, wizard), banned Hangul jamo in names.
	static void LoadCharacterData()
	{
		if (!NGCDataMgr.Instance.IsInit) NGCDataMgr.Instance.Initialize();
		ComDBLevel levels = new GameObject("Level").AddComponent<ComDBLevel>();
		ComDBCharacter classes = new GameObject("Character").AddComponent<ComDBCharacter>();
		for (int job = 1; job <= 3; ++job)
		{
			classes.dataInfoList.Add(new DBCharacter { Class = (DefineNGCGamePlay.CHARACTER_CLASS)job });
			for (int lv = 1; lv <= 10; ++lv)
				levels.dataInfoList.Add(new DBLevel((DefineNGCGamePlay.CHARACTER_CLASS)job, lv) { FullExp = lv * 100, HP = 100 + lv });
		}
		ComDBEquipment equipment = new GameObject("Equipment").AddComponent<ComDBEquipment>();
		equipment.dataInfoList.Add(new DBEquipment { ItemID = 30001001 });
		equipment.dataInfoList.Add(new DBEquipment { ItemID = 40002001 });
		ComDBEnchant enchant = new GameObject("Enchant").AddComponent<ComDBEnchant>();
		enchant.dataInfoList.Add(new DBEnchant(0, 0, 0, 0));
		ComDBUnicodeBanCharacters banChars = new GameObject("UnicodeBan").AddComponent<ComDBUnicodeBanCharacters>();
		banChars.dataInfoList.Add(new DBUnicodeBanCharacters { Min = 0x3130, Max = 0x318F });
		ComNGCDBSystemUnitCollect collect = new GameObject("SystemData").AddComponent<ComNGCDBSystemUnitCollect>();
		collect.dataList.Add(new NGCDBSystemUnitCollectInfo { dataType = NGCDataMgr.DATA_TYPE._30001_UnicodeBanCharacters, dataGO = banChars.gameObject });
		collect.dataList.Add(new NGCDBSystemUnitCollectInfo { dataType = NGCDataMgr.DATA_TYPE._12111_Enchant, dataGO = enchant.gameObject });
		collect.dataList.Add(new NGCDBSystemUnitCollectInfo { dataType = NGCDataMgr.DATA_TYPE._12110_Equipment, dataGO = equipment.gameObject });
		collect.dataList.Add(new NGCDBSystemUnitCollectInfo { dataType = NGCDataMgr.DATA_TYPE._10000_Level, dataGO = levels.gameObject });
		collect.dataList.Add(new NGCDBSystemUnitCollectInfo { dataType = NGCDataMgr.DATA_TYPE._10001_Character, dataGO = classes.gameObject });
		if (NGCDataMgr.Instance.DataVar == null)
			collect.dataList.Add(new NGCDBSystemUnitCollectInfo { dataType = NGCDataMgr.DATA_TYPE._21_DataVariable, dataGO = new GameObject("DataVariable").AddComponent<ComNGCDataVariable>().gameObject });
		Assert.True(NGCDataMgr.Instance.Load(10000, collect.gameObject));
		NGCDataVariable variables = NGCDataMgr.Instance.DataVar;
		variables.lobbyInfo.UserCharacterName_Min = 2;
		variables.lobbyInfo.UserCharacterName_Max = 12;
		variables.cha.equipmentInfo.baseEquipments = new NGCDataBaseEquipment[] {
			new NGCDataBaseEquipment { classID = DefineNGCGamePlay.CHARACTER_CLASS.WOMAN_WARRIOR, isOpen = true },
			new NGCDataBaseEquipment { classID = DefineNGCGamePlay.CHARACTER_CLASS.WARRIOR, isOpen = true },
			new NGCDataBaseEquipment { classID = DefineNGCGamePlay.CHARACTER_CLASS.WIZARD, isOpen = true } };
	}

	[Fact]
	public void Patch_CheckVersion_ClientMismatchShowsUpdateNoticeAndOkQuits()
	{
		GameWeb.Start();
		string resources = Path.Combine(Application.dataPath, "Resources");
		Directory.CreateDirectory(resources);
		File.WriteAllText(Path.Combine(resources, "BuildSettings.txt"), "ClientVersion,3\r\nContents,7\r\nResourceVersion,12\r\nBuildCount,1\r\n");
		GameWeb.Replies["CheckVersion"] = req => "{\"_msgtype\":\"CheckVersion\",\"_sid\":\"\",\"ErrorCode\":7}";
		App();
		BSModalSystemDlgMgr dlg = SystemDlg();
		new GameObject("login").AddComponent<BSLoginMgr>();
		GameObject patchGo = new GameObject("patch");
		patchGo.SetActive(false);

		patchGo.AddComponent<ComNGCScenePatch>().StartPatchProcess();

		Assert.True(GameWeb.RunUntil(() => dlg.objDlg.activeSelf));
		Assert.Equal(7003, GameWeb.LastRequest("CheckVersion").Value.GetProperty("client").GetInt32());
		Assert.Equal(12, GameWeb.LastRequest("CheckVersion").Value.GetProperty("resource").GetInt32());
		Assert.Equal("text" + (int)DefineSystem.BUILT_IN_SYSTEM_TEXT_TYPE.UPDATE_CLIENT_NOTICE, dlg.labelContent.text);
		dlg.BN_Ok();
		Assert.True(GameWeb.RunUntil(() => FrameLoop.HasQuit));
	}

	[Fact]
	public void Patch_CheckVersionOk_WithoutBundles_FinishesPatchAndLoadsLoadDataScene()
	{
		GameWeb.Start();
		GameWeb.Replies["CheckVersion"] = req => "{\"_msgtype\":\"CheckVersion\",\"_sid\":\"\",\"ErrorCode\":0}";
		App().resourceLoadType = SolriRel.FL_RESOURCE_LOAD_TYPE.RESOURCE;
		ResMgr();
		new GameObject("login").AddComponent<BSLoginMgr>();
		ComNGCScenePatch scene = new GameObject("patch").AddComponent<ComNGCScenePatch>();
		scene.progressCurve = new AnimationCurve();

		scene.StartPatchProcess();

		Assert.True(GameWeb.RunUntil(() => Loading(DefineSystem.NGC_SCENE_ID.LOAD_DATA)));
		Assert.False(PatchMgr.Instance.isInit);
		GameWeb.RunUntil(() => !NGCResMgr.Instance.IsDownloading);
	}

	// The load-data scene's last list, the banned words: when its bundle cannot be loaded the scene
	// reports the failure instead of waiting for ever, and the loader is free again.
	[Fact]
	public void LoadData_BanTextBundleMissing_ReportsFailureAndFreesLoader()
	{
		GameWeb.Start();
		App();
		BSModalDlgPanel dialog = JobScreens.Dialogs();
		ResMgr();
		ComNGCSceneLoadData scene = new GameObject("loadData").AddComponent<ComNGCSceneLoadData>();

		// The lobby pictures have loaded (LoadResultLobbyBGTextures), so the banned words load next.
		typeof(ComNGCSceneLoadData).GetMethod("LoadResultLobbyBGTextures", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(scene, new object[] { null });

		Assert.True(GameWeb.RunUntil(() => dialog.gameObject.activeSelf));
		Assert.Equal(((int)DefineSystem.CLIENT_FATAL_ERROR.LOAD_COMMON_BAN_TEXT_FAIL).ToString(), dialog.labelContent.text);
		Assert.False(NGCResMgr.Instance.IsDownloading);
	}

	[Fact]
	public void Patch_CacheDownload_MetadataWithBlankLine_FindsBundleListedAfterIt()
	{
		// The app object active, for the coroutines it runs (its own Awake, Start and Update left out).
		GameWeb.Start();
		ComNGCApp app = App();
		app.cacheDataLoadType = SolriRel.FL_RESOURCE_LOAD_TYPE.ASSET_BUNDLE;
		typeof(MonoBehaviour).GetField("m_Awoken", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(app, true);
		app.enabled = false;
		app.gameObject.SetActive(true);
		// The content server as a folder: the cache metadata for this resource version (name, version, crc a line;
		// a blank line between two entries) and the bundle of the second entry.
		string cdn = DefineSystem.CDN_URL_ROOT_USA;
		string root = Path.Combine(Path.GetTempPath(), "cdn-" + System.Guid.NewGuid().ToString("N"));
		string cache = Path.Combine(root, "Contents_" + PatchMgr.Instance.Version.contents, PatchMgr.Instance.GetPlatform(), "Cache");
		Directory.CreateDirectory(Path.Combine(cache, "5"));
		File.WriteAllText(Path.Combine(cache, "BuildCacheFileInfo_" + PatchMgr.Instance.Version.resource + ".txt"), "title,4,76\r\n\r\natlas,5,77\r\n");
		File.WriteAllText(Path.Combine(cache, "5", "atlas.unity3d"), "bundle");
		DefineSystem.CDN_URL_ROOT_USA = "file://" + root;
		CacheDownLoadResult result = null;
		try
		{
			new ComNGCLoadFromCacheOrDownload().DownLoadCacheFile("ui/atlas", arg => result = (CacheDownLoadResult)arg);

			Assert.True(GameWeb.RunUntil(() => result != null, 300));
			Assert.Null(result.ErrorMsg);
		}
		finally
		{
			DefineSystem.CDN_URL_ROOT_USA = cdn;
			Directory.Delete(root, true);
		}
	}

	[Fact]
	public void Login_GuestLogin_SendsLoginThenSignatureOfRandCode_SetsAccountAndLoadsCharacterScene()
	{
		GameWeb.Start();
		GameWeb.Replies["Login"] = req => "{\"_msgtype\":\"Login\",\"_sid\":\"s0\",\"ErrorCode\":0,\"RandCode\":\"R7\"}";
		GameWeb.Replies["ClientSignature"] = req =>
			"{\"_msgtype\":\"ClientSignature\",\"_sid\":\"s1\",\"ErrorCode\":0,\"UID\":77,\"Gold\":10,\"Jewel\":2," +
			"\"LastSelectedCharacterUID\":\"c1\",\"Characters\":[{\"CharacterUID\":\"c1\",\"Job\":1,\"Level\":3,\"Name\":\"a\"}]}";
		App();
		ResMgr();
		BSLoginMgr login = new GameObject("login").AddComponent<BSLoginMgr>();
		login.StartTitle();

		login.BN_Start();

		Assert.True(GameWeb.RunUntil(() => Loading(DefineSystem.NGC_SCENE_ID.CHARACTER)));
		Assert.Equal(77L, NGCGameDocument.Instance.UID);
		Assert.Equal("9999", GameWeb.LastRequest("Login").Value.GetProperty("UserKeyType").GetString());
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, GameWeb.LastRequest("Login").Value.GetProperty("UserKey").GetString());
		Assert.Equal("sig:R7", GameWeb.LastRequest("ClientSignature").Value.GetProperty("Signature").GetString());
		Assert.Equal("c1", NGCCharacterMgr.Instance.SelCharacter.CharacterUID);
		GameWeb.RunUntil(() => !NGCResMgr.Instance.IsDownloading);
	}

	// A login the server refuses (an error code in the Login reply, e.g. failed authentication) goes to
	// the game's error manager, which shows the code; no signature is sent.
	[Fact]
	public void Login_Refused_ShowsErrorAndSendsNoSignature()
	{
		GameWeb.Start();
		GameWeb.Replies["Login"] = req => "{\"_msgtype\":\"Login\",\"_sid\":\"s0\",\"ErrorCode\":424242}";
		App();
		BSModalDlgPanel dialog = JobScreens.Dialogs();
		BSLoginMgr login = new GameObject("login").AddComponent<BSLoginMgr>();
		login.StartTitle();

		login.BN_Start();

		Assert.True(GameWeb.RunUntil(() => dialog.gameObject.activeSelf));
		Assert.Equal("424242", dialog.labelContent.text);
		GameWeb.RunUntil(() => false, 30);
		Assert.Null(GameWeb.LastRequest("ClientSignature"));
	}

	// The Login scene comes up (its EnableCamera, run once its font has loaded).
	static void LoginSceneShown()
	{
		GameObject sceneGo = new GameObject("loginScene");
		sceneGo.SetActive(false);
		Lobby.Call(sceneGo.AddComponent<ComNGCSceneLogin>(), "EnableCamera");
	}

	// With the account SDK on, as start/ sets it: an account link first, then the logout.
	[Fact]
	public void Logout_FromLobby_ClearsSessionAndInventoryAndLoadsLoginScene()
	{
		GameWeb.Start();
		GameWeb.Replies["Login"] = req => "{\"_msgtype\":\"Login\",\"_sid\":\"s0\",\"ErrorCode\":0,\"RandCode\":\"R7\"}";
		GameWeb.Replies["ClientSignature"] = req => "{\"_msgtype\":\"ClientSignature\",\"_sid\":\"s1\",\"ErrorCode\":0,\"UID\":77,\"Characters\":[]}";
		App().useWELVIVIK = true;
		NPAccountMgr.Instance.Initialize();	// as ComNGCApp.Awake
		ResMgr();
		// The guest links an account (UI_Option.SyncAccount): signed in anew, the title logs in to the game server.
		UI_Option option = new GameObject("option").AddComponent<UI_Option>();
		Lobby.Call(option, "SyncAccount", (GameObject)null);
		Assert.True(GameWeb.RunUntil(() => Loading(DefineSystem.NGC_SCENE_ID.LOGIN)));
		GameWeb.RunUntil(() => !NGCResMgr.Instance.IsDownloading);
		LoginSceneShown();
		Assert.True(GameWeb.RunUntil(() => Loading(DefineSystem.NGC_SCENE_ID.CHARACTER)));
		GameWeb.RunUntil(() => !NGCResMgr.Instance.IsDownloading);
		NGCGameDocument.Instance.SID = "s9";
		NGCCharacterMgr.Instance.ChaInven.CreateInventory(new NGCItem[0], 40);
		GameObject lobbyGo = new GameObject("lobby");
		lobbyGo.SetActive(false);

		LobbyMgr.root = lobbyGo.AddComponent<LobbyMgr>();

		Lobby.Call(option, "LogOut", (GameObject)null);	// the SDK's logout, then LobbyMgr.BN_GoToLoginScene

		Assert.True(GameWeb.RunUntil(() => Loading(DefineSystem.NGC_SCENE_ID.LOGIN)));
		Assert.Equal("", NGCGameDocument.Instance.SID);
		Assert.False(NGCCharacterMgr.Instance.ChaInven.IsInit);
		GameWeb.RunUntil(() => !NGCResMgr.Instance.IsDownloading);
		// The title waits for its start button: no login of its own.
		LoginSceneShown();
		GameWeb.RunUntil(() => false, 30);
		Assert.Single(GameWeb.Requests, r => r.Item1 == "Login");
		// The logout cleared the map list; later runs' lobby has it back, as the next login would.
		if (NGCDataMgr.Instance.DBNMapListB != null) NGCMapMgr.Instance.Initialize();
	}

	// The character select panel prefab: three class slots and the labels, buttons and nickname
	// input it drives.
	static UICharSelPanel CharSelPanel()
	{
		UICharSelPanel panel = new GameObject("charSel").AddComponent<UICharSelPanel>();
		panel.m_ClassImg = new UISprite[3];
		panel.m_LockImg = new UISprite[3];
		for (int i = 0; i < 3; ++i)
		{
			panel.m_ClassImg[i] = new GameObject("class" + i).AddComponent<UISprite>();
			panel.m_LockImg[i] = new GameObject("lock" + i).AddComponent<UISprite>();
		}
		panel.m_ClassOnImgName = new string[] { "on0", "on1", "on2" };
		panel.m_ClassOffImgName = new string[] { "off0", "off1", "off2" };
		panel.m_ClassName = new GameObject("name").AddComponent<UILabel>();
		panel.m_ClassDescription = new GameObject("desc").AddComponent<UILabel>();
		panel.m_Nickname = new GameObject("nick").AddComponent<UILabel>();
		panel.m_Level = new GameObject("level").AddComponent<UILabel>();
		panel.m_Score = new GameObject("score").AddComponent<UILabel>();
		panel.m_InfoClassName = new GameObject("infoName").AddComponent<UILabel>();
		panel.m_InfoClassDescription = new GameObject("infoDesc").AddComponent<UILabel>();
		panel.m_NicknameObject = new GameObject("nicknameInput");
		panel.m_NicknameObject.SetActive(false);
		panel.m_InputNickname = panel.m_NicknameObject.AddComponent<UILabel>();
		panel.m_InputNotice = new GameObject("notice").AddComponent<UILabel>();
		panel.m_CameraObject = new GameObject("camera");
		panel.m_BtnSelect = new GameObject("select");
		panel.m_BtnBuy = new GameObject("buy");
		panel.m_BtnBegin = new GameObject("begin");
		return panel;
	}

	// A character's worn weapon and armour, as the server sends them (JSON strings).
	const string WeaponJson = "{\"ID\":30001001,\"ItemUID\":\"w1\"}";
	const string ArmorJson = "{\"ID\":40002001,\"ItemUID\":\"a1\"}";
	const string Gear = "\"WeaponItems\":\"{\\\"ID\\\":30001001,\\\"ItemUID\\\":\\\"w1\\\"}\",\"ArmorItems\":\"{\\\"ID\\\":40002001,\\\"ItemUID\\\":\\\"a1\\\"}\"";

	[Fact]
	public void SelectCharacter_OnCreatedSlot_SendsCharacterUID_EntersGameThenFetchesCollectionBookAndPurchaseKey()
	{
		GameWeb.Start();
		GameWeb.Replies["SelectCharacter"] = req =>
			"{\"_msgtype\":\"SelectCharacter\",\"_sid\":\"s4\",\"ErrorCode\":0,\"UID\":88,\"Gold\":5," +
			"\"LastSelectedCharacterUID\":\"c2\",\"Characters\":[{\"CharacterUID\":\"c1\",\"Job\":1,\"Level\":4,\"Name\":\"a\"}," +
			"{\"CharacterUID\":\"c2\",\"Job\":1,\"Level\":6,\"Name\":\"b\"," + Gear + "}]," +
			"\"GuildUID\":\"g9\",\"GuildImageVersion\":2,\"EnchantSkillList\":[]}";
		GameWeb.Replies["CollectionBook"] = req => "{\"_msgtype\":\"CollectionBook\",\"_sid\":\"s5\",\"ErrorCode\":0,\"CollectionBook\":[]}";
		GameWeb.Replies["PurchaseSet"] = req => "{\"_msgtype\":\"PurchaseSet\",\"_sid\":\"s6\",\"ErrorCode\":0,\"version\":4,\"api_key\":\"QUJD\"}";
		App().useIAB = false;
		PlayerPrefs.DeleteKey(DefineSystem.GOOGLE_PUBLIC_KEY_VERSION_PLAYERPREFS_KEY);
		LoadCharacterData();
		NGCCharacterMgr.Instance.MyCharacterList = new NGCWCFWebAPICharacterVo[] {
			new NGCWCFWebAPICharacterVo { CharacterUID = "c1", Job = 2, Level = 4, Name = "a", WeaponItems = WeaponJson, ArmorItems = ArmorJson, JinnItems = new NGCWCFWebAPICharacterVo.JinnItem[0] },
			new NGCWCFWebAPICharacterVo { CharacterUID = "c2", Job = 1, Level = 6, Name = "b", WeaponItems = WeaponJson, ArmorItems = ArmorJson, JinnItems = new NGCWCFWebAPICharacterVo.JinnItem[0] } };
		UICharSelPanel panel = CharSelPanel();
		panel.Startup();	// the warrior's slot (created: c2) is shown first
		Assert.Equal("b", panel.m_Nickname.text);
		Assert.True(panel.m_BtnSelect.activeSelf);

		panel.OnSelect();

		Assert.True(GameWeb.RunUntil(() => PlayerPrefs.GetInt(DefineSystem.GOOGLE_PUBLIC_KEY_VERSION_PLAYERPREFS_KEY) == 4));
		Assert.Equal("c2", GameWeb.LastRequest("SelectCharacter").Value.GetProperty("characterUID").GetString());
		Assert.NotNull(GameWeb.LastRequest("CollectionBook"));
		Assert.Equal("g9", NGCCharacterMgr.Instance.GameEnterData.GuildUID);
		Assert.Equal("g9", NGCCharacterMgr.Instance.ChaInfo.GuildUID);
		Assert.Equal("c2", NGCCharacterMgr.Instance.SelCharacter.CharacterUID);
	}

	[Fact]
	public void CreateCharacter_FreeClassNickname_SendsJobAndName_AndEntersWithNewCharacter()
	{
		GameWeb.Start();
		GameWeb.Replies["CreateCharacter"] = req =>
			"{\"_msgtype\":\"CreateCharacter\",\"_sid\":\"s9\",\"ErrorCode\":0,\"UID\":90,\"Gold\":7," +
			"\"LastSelectedCharacterUID\":\"c3\",\"Characters\":[{\"CharacterUID\":\"c3\",\"Job\":1,\"Level\":1,\"Name\":\"Hero\"," + Gear + "}]," +
			"\"GuildUID\":\"\",\"GuildImageVersion\":0,\"EnchantSkillList\":[]}";
		GameWeb.Replies["CollectionBook"] = req => "{\"_msgtype\":\"CollectionBook\",\"_sid\":\"s10\",\"ErrorCode\":0,\"CollectionBook\":[]}";
		GameWeb.Replies["PurchaseSet"] = req => "{\"_msgtype\":\"PurchaseSet\",\"_sid\":\"s11\",\"ErrorCode\":0,\"version\":5,\"api_key\":\"QUJD\"}";
		App().useIAB = false;
		PlayerPrefs.DeleteKey(DefineSystem.GOOGLE_PUBLIC_KEY_VERSION_PLAYERPREFS_KEY);
		LoadCharacterData();
		NGCCharacterMgr.Instance.MyCharacterList = new NGCWCFWebAPICharacterVo[0];
		UICharSelPanel panel = CharSelPanel();
		panel.Startup();

		panel.OnSelect();	// "begin" on the free class: the nickname input opens
		Assert.True(panel.m_NicknameObject.activeSelf);
		panel.m_InputNickname.text = " Hero ";
		panel.OnAccept_Nickname();

		Assert.True(GameWeb.RunUntil(() => PlayerPrefs.GetInt(DefineSystem.GOOGLE_PUBLIC_KEY_VERSION_PLAYERPREFS_KEY) == 5));
		Assert.Equal(1, GameWeb.LastRequest("CreateCharacter").Value.GetProperty("JobCode").GetInt32());
		Assert.Equal("Hero", GameWeb.LastRequest("CreateCharacter").Value.GetProperty("Name").GetString());
		Assert.Equal(0, GameWeb.LastRequest("CreateCharacter").Value.GetProperty("ProductID").GetInt32());
		Assert.Equal("c3", NGCCharacterMgr.Instance.SelCharacter.CharacterUID);
		Assert.Equal("Hero", NGCCharacterMgr.Instance.ChaInfo.Name);
	}

	[Fact]
	public void Lobby_Enter_WithoutInventoryFetchesInventoryThenEntersLobbyWithGuild()
	{
		GameWeb.Start();
		GameWeb.Replies["Inventory"] = req => "{\"_msgtype\":\"Inventory\",\"_sid\":\"s7\",\"ErrorCode\":0,\"Items\":[],\"MaxInventorySlotCount\":40}";
		GameWeb.Replies["EnterLobby"] = req => "{\"_msgtype\":\"EnterLobby\",\"_sid\":\"s8\",\"ErrorCode\":0}";
		App();
		NGCCharacterMgr.Instance.ChaInven.Clear();	// no inventory yet (the login scene's ClearGameData)
		LoadCharacterData();
		NGCGameDocument.Instance.ImmediatelyLoginChat = false;
		NGCCharacterMgr.Instance.CreateCharacter(new NGCWCFWebAPICharacterVo { CharacterUID = "c1", Job = 1, Level = 3, Name = "a", WeaponItems = WeaponJson, ArmorItems = ArmorJson }, "g5", 1);

		new GameObject("lobby").AddComponent<LobbyMgr>();

		Assert.True(GameWeb.RunUntil(() => GameWeb.LastRequest("EnterLobby") != null && !SolriRel.FLWCFWeb.isWebConnectting));
		Assert.NotNull(GameWeb.LastRequest("Inventory"));
		Assert.True(NGCCharacterMgr.Instance.ChaInven.IsInit);
		Assert.Equal(40, NGCCharacterMgr.Instance.ChaInven.OpenSlotCount);
		Assert.Equal("g5", GameWeb.LastRequest("EnterLobby").Value.GetProperty("GuildUID").GetString());
	}

	[Fact]
	public void Attendance_AfterPurchaseKeySync_KeepsStampsAndLoadsLobby()
	{
		GameWeb.Start();
		PlayerPrefs.DeleteKey(DefineSystem.GOOGLE_PUBLIC_KEY_PLAYERPREFS_KEY);
		GameWeb.Replies["PurchaseSet"] = req =>
			"{\"_msgtype\":\"PurchaseSet\",\"_sid\":\"s2\",\"ErrorCode\":0,\"version\":3,\"api_key\":\"" +
			System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("KEY")) + "\",\"private_key\":\"p\"}";
		GameWeb.Replies["Attendance"] = req =>
			"{\"_msgtype\":\"Attendance\",\"_sid\":\"s3\",\"ErrorCode\":0,\"Attendance\":{\"AttendBoard\":2,\"AttendCount\":5,\"UserGradeType\":1}}";
		App().useIAB = true;
		ResMgr();
		TutorialMgr.Instance.init();	// as ComNGCApp.Start: no tutorial step open

		IFunWebProcEnchantSkillInfo.GoNext();

		Assert.True(GameWeb.RunUntil(() => Loading(DefineSystem.NGC_SCENE_ID.LOBBY)));
		Assert.Equal(5, NGCGameDocument.Instance.AttendanceData.AttendCount);
		Assert.Equal(3, PlayerPrefs.GetInt(DefineSystem.GOOGLE_PUBLIC_KEY_VERSION_PLAYERPREFS_KEY));
		Assert.NotNull(GameWeb.LastRequest("Attendance"));
		GameWeb.RunUntil(() => !NGCResMgr.Instance.IsDownloading);
	}

	// Without the account SDK the game asks itself; with it (as start/ sets it) the SDK's ending banner
	// asks, and its player leaves.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ExitGame_BackButtonOnLoginScene_AsksAndOkQuits(bool sdk)
	{
		GameWeb.Start();
		App().useWELVIVIK = sdk;
		if (sdk) NPAccountMgr.Instance.Initialize();	// as ComNGCApp.Awake
		BSModalSystemDlgMgr dlg = SystemDlg();
		new GameObject("sound").AddComponent<ComLobbySound>();
		TutorialMgr.Instance.init();	// as ComNGCApp.Start: no tutorial step open
		GameObject sceneGo = new GameObject("loginScene");
		sceneGo.SetActive(false);
		ComNGCSceneLogin scene = sceneGo.AddComponent<ComNGCSceneLogin>();
		UI_BackBtnObj back = new GameObject("back").AddComponent<UI_BackBtnObj>();
		back.onBack.Add(new EventDelegate(scene, "ExitGamePopup"));

		// The Android back key: ComNGCApp.Update -> NGCBackBtnMgr.Back (internal to the game).
		object backMgr = typeof(ComNGCApp).Assembly.GetType("NGCBackBtnMgr").GetProperty("Instance").GetValue(null);
		backMgr.GetType().GetMethod("Back").Invoke(backMgr, null);

		Assert.Equal(!sdk, dlg.objDlg.activeSelf);
		if (!sdk)
		{
			Assert.Equal("text" + (int)DefineSystem.BUILT_IN_SYSTEM_TEXT_TYPE.EXIT_GAME, dlg.labelContent.text);
			dlg.BN_Ok();
		}
		Assert.True(GameWeb.RunUntil(() => FrameLoop.HasQuit));
	}
}
