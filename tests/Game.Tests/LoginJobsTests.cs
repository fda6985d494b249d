using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// Jobs of start-up and account (notes/jobs.md §3: 1 patch, 2 login, 3 character, 4 lobby, 16 attendance,
// 37 exit): each goes in at the screen's own entry, through NGCWCFWebMgr to the loopback web API.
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
	public void Login_GuestLogin_SendsLoginThenSignatureOfRandCode_AndSetsAccount()
	{
		GameWeb.Start();
		GameWeb.Replies["Login"] = req => "{\"_msgtype\":\"Login\",\"_sid\":\"s0\",\"ErrorCode\":0,\"RandCode\":\"R7\"}";
		GameWeb.Replies["ClientSignature"] = req =>
			"{\"_msgtype\":\"ClientSignature\",\"_sid\":\"s1\",\"ErrorCode\":0,\"UID\":77,\"Gold\":10,\"Jewel\":2," +
			"\"LastSelectedCharacterUID\":\"c1\",\"Characters\":[{\"CharacterUID\":\"c1\",\"Job\":1,\"Level\":3,\"Name\":\"a\"}]}";
		App();
		BSLoginMgr login = new GameObject("login").AddComponent<BSLoginMgr>();
		login.StartTitle();

		login.BN_Start();

		Assert.True(GameWeb.RunUntil(() => NGCGameDocument.Instance.UID == 77));
		Assert.Equal("9999", GameWeb.LastRequest("Login").Value.GetProperty("UserKeyType").GetString());
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, GameWeb.LastRequest("Login").Value.GetProperty("UserKey").GetString());
		Assert.Equal("sig:R7", GameWeb.LastRequest("ClientSignature").Value.GetProperty("Signature").GetString());
		Assert.Equal("c1", NGCCharacterMgr.Instance.SelCharacter.CharacterUID);
	}

	[Fact]
	public void Attendance_AfterPurchaseKeySync_SendsAttendanceAndKeepsStamps()
	{
		GameWeb.Start();
		PlayerPrefs.DeleteKey(DefineSystem.GOOGLE_PUBLIC_KEY_PLAYERPREFS_KEY);
		GameWeb.Replies["PurchaseSet"] = req =>
			"{\"_msgtype\":\"PurchaseSet\",\"_sid\":\"s2\",\"ErrorCode\":0,\"version\":3,\"api_key\":\"" +
			System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("KEY")) + "\",\"private_key\":\"p\"}";
		GameWeb.Replies["Attendance"] = req =>
			"{\"_msgtype\":\"Attendance\",\"_sid\":\"s3\",\"ErrorCode\":0,\"Attendance\":{\"AttendBoard\":2,\"AttendCount\":5,\"UserGradeType\":1}}";
		App().useIAB = true;

		IFunWebProcEnchantSkillInfo.GoNext();

		Assert.True(GameWeb.RunUntil(() => NGCGameDocument.Instance.AttendanceData != null && NGCGameDocument.Instance.AttendanceData.AttendCount == 5));
		Assert.Equal(3, PlayerPrefs.GetInt(DefineSystem.GOOGLE_PUBLIC_KEY_VERSION_PLAYERPREFS_KEY));
		Assert.NotNull(GameWeb.LastRequest("Attendance"));
	}

	[Fact]
	public void ExitGame_BackButtonOnLoginScene_AsksAndOkQuits()
	{
		GameWeb.Start();
		App();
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

		Assert.True(dlg.objDlg.activeSelf);
		Assert.Equal("text" + (int)DefineSystem.BUILT_IN_SYSTEM_TEXT_TYPE.EXIT_GAME, dlg.labelContent.text);
		dlg.BN_Ok();
		Assert.True(GameWeb.RunUntil(() => FrameLoop.HasQuit));
	}
}
