using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading.Tasks;
using Fun;
using funapi.network.fun_message;
using ProtoBuf;
using UnityEngine;
using Xunit;

// Social jobs: postbox, friends, guild, chat.
public class SocialJobsTests
{
	// The postbox asks PostList and lists the mails; receiving one (checkAndConfirmMail, the
	// mail's receive button) sends ReceivePostAttach, adds the attached gold, removes the mail and
	// tells the player in the dialog.
	[Fact]
	public void Postbox_ListThenReceiveGoldMail_AddsGoldAndRemovesMail()
	{
		GameWeb.Start();
		GameWeb.Replies["PostList"] = req => "{\"_msgtype\":\"PostList\",\"ErrorCode\":0,\"Count\":1," +
			"\"Posts\":[{\"PostUID\":\"p9\",\"AttachType\":1,\"AttachInfo\":\"500\",\"Time\":1700000000,\"Whence\":0}]}";
		GameWeb.Replies["ReceivePostAttach"] = req => "{\"_msgtype\":\"ReceivePostAttach\",\"ErrorCode\":0,\"Count\":0,\"AttachType\":1,\"AttachInfo\":\"500\"}";
		JobScreens.App();
		BSModalDlgPanel dialog = JobScreens.Dialogs();
		JobScreens.Character();
		LobbyMgr.root = null;
		UI_Postbox postbox = new GameObject("UI_Postbox").AddComponent<UI_Postbox>();
		postbox.m_EntityArray = new UI_BaseEntity[0];
		postbox.m_bnReceiveAll = new GameObject("receiveAll").AddComponent<UIButton>();
		postbox.m_bnReceiveAll.isEnabled = false;
		NGCCharacterMgr.Instance.SetGold(1000);

		NGCWCFWebMgr.Instance.Process(new NGCWCFWebPost(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.POST_LIST);

		Assert.True(GameWeb.RunUntil(() => postbox.getMailCount() == 1));
		Assert.True(postbox.m_bnReceiveAll.isEnabled);
		Assert.Equal(1, GameWeb.LastRequest("PostList").Value.GetProperty("Page").GetInt32());

		postbox.checkAndConfirmMail(0);

		Assert.True(GameWeb.RunUntil(() => NGCCharacterMgr.Instance.Gold == 1500));
		Assert.Equal("p9", GameWeb.LastRequest("ReceivePostAttach").Value.GetProperty("PostUID").GetString());
		Assert.Equal(0, postbox.getMailCount());
		Assert.True(dialog.gameObject.activeSelf);
	}

	// The chat root links to the lobby server; once the server accepts the AccessReq
	// (AccessRes), a message sent from the chat screen (NGCChatMgr.SendMsgGen, UI_Chat.OnSubmit_All)
	// goes out as a ChatReq to the whole channel.
	[Fact]
	public void Chat_SendAfterAccess_SendsEntireChatReqToServer()
	{
		int port;
		TcpListener listener = FunServer.Listen(out port);
		Task<elletra.ChatReq> server = FunServer.Accept(listener, stream =>
		{
			while (true)
			{
				FunMessage msg = FunServer.Read(stream);
				object value;
				if (msg.msgtype == "AccessReq_")
				{
					elletra.AccessRes res = new elletra.AccessRes();
					res.ACCESS_RESULT_TYPE = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_SUCCESS;
					res.pid = 77;
					FunServer.Write(stream, MessageType.AccessRes_, res);
				}
				else if (msg.msgtype == "ChatReq_" &&
					Extensible.TryGetValue(FunServer.Model, typeof(elletra.ChatReq), msg, (int)MessageType.ChatReq_, DataFormat.Default, true, out value))
				{
					return (elletra.ChatReq)value;
				}
			}
		});

		ComNGCNetIFLobbyChatRoot chat = null;
		try
		{
			GameWeb.Start();
			JobScreens.App();
			chat = new GameObject("Chat").AddComponent<ComNGCNetIFLobbyChatRoot>();
			chat.Access("127.0.0.1", (ushort)port);
			DateTime end = DateTime.UtcNow.AddSeconds(10);
			while (!chat.isAccessing && DateTime.UtcNow < end)
			{
				FrameLoop.Run(1);
				System.Threading.Thread.Sleep(5);
			}
			Assert.True(chat.isAccessing, "the server's AccessRes was not taken");

			NGCChatMgr.Instance.SendMsgGen("hello lobby");

			while (!server.IsCompleted && DateTime.UtcNow < end)
			{
				FrameLoop.Run(1);
				System.Threading.Thread.Sleep(5);
			}
			Assert.True(server.IsCompleted, "the server got no ChatReq");
			Assert.Equal("hello lobby", server.Result.msg);
			Assert.Equal(elletra.CHAT_TYPE.ENTIRE_CHAT, server.Result.CHAT_TYPE);
		}
		finally
		{
			if (chat != null) chat.DisConnect();
			listener.Stop();
			FrameLoop.Reset();
		}
	}

	// The guild screen's join button opens the guild list (UI_Guild.BN_Join -> the ranking
	// list's Show), which asks GuildList for page 1; the reply fills the list's rows, each showing
	// its guild and a request button for a player with no guild.
	[Fact]
	public void Guild_OpenList_SendsGuildListAndShowsGuildsInRows()
	{
		GameWeb.Start();
		GameWeb.Replies["GuildList"] = req => "{\"_msgtype\":\"GuildList\",\"ErrorCode\":0,\"GuildList\":[" +
			"{\"GuildInfo\":{\"UID\":\"g-31\",\"Name\":\"Knights\",\"Level\":2,\"Ranking\":5,\"MasterName\":\"Ara\",\"GuildImageVersion\":0}," +
			"\"DetailGuildInfo\":{}}]}";
		GuildLobby();
		// The lobby with its guild screen and the guild symbol prefab.
		Guild_Symbol symbolPrefab = new GameObject("GuildSymbol").AddComponent<Guild_Symbol>();
		symbolPrefab.m_spOutline = new GameObject("outline").AddComponent<UISprite>();
		symbolPrefab.m_spBG = new GameObject("bg").AddComponent<UISprite>();
		symbolPrefab.m_spCore = new GameObject("core").AddComponent<UISprite>();
		symbolPrefab.m_spNoGuild = new GameObject("noGuild").AddComponent<UISprite>();
		symbolPrefab.m_spOutline.transform.parent = symbolPrefab.transform;
		symbolPrefab.m_spBG.transform.parent = symbolPrefab.transform;
		symbolPrefab.m_spCore.transform.parent = symbolPrefab.transform;
		symbolPrefab.m_spNoGuild.transform.parent = symbolPrefab.transform;
		LobbyMgr.root.preGuildSymbol = symbolPrefab;
		UI_Guild guild = new GameObject("UI_Guild").AddComponent<UI_Guild>();
		LobbyMgr.root.UI_Guild = guild;
		guild.UI_Ranking = new GameObject("UI_Guild_Ranking").AddComponent<UI_Guild_Ranking>();
		UI_InfiniteScrollView view = new GameObject("scroll").AddComponent<UI_InfiniteScrollView>();
		view.ScrollView = view.gameObject.AddComponent<UIScrollView>();
		view.bar = new GameObject("bar").AddComponent<UIScrollBar>();
		view.fTop = 1000f;
		view.fBottom = -1000f;
		guild.UI_Ranking.m_scView = view;
		GameObject row = new GameObject("row");
		row.transform.parent = view.transform;
		row.AddComponent<UI_InfiniteScrollItem>();
		UI_Guild_RankingSlot slot = row.AddComponent<UI_Guild_RankingSlot>();
		slot.m_laName = new GameObject("name").AddComponent<UILabel>();
		slot.m_laMastName = new GameObject("master").AddComponent<UILabel>();
		slot.m_RequestObject = new GameObject("request");
		slot.m_RequestObject.SetActive(false);
		slot.m_texImage = new GameObject("symbol").AddComponent<UI_Guild_Symbol>();
		slot.m_texImage.gameObject.AddComponent<UISprite>();

		guild.BN_Join();

		Assert.True(GameWeb.RunUntil(() => slot.Info != null));
		Assert.Equal(1, GameWeb.LastRequest("GuildList").Value.GetProperty("Page").GetInt32());
		Assert.Equal("Knights", slot.m_laName.text);
		Assert.Equal("Ara", slot.m_laMastName.text);
		Assert.True(row.activeSelf);
		Assert.True(slot.m_RequestObject.activeSelf);
	}

	// The guild list, the rows' guild symbols: a symbol shown for a guild without a symbol (version 0) shows the no-guild mark
	// alone, even where its outline, background and core were showing (a row reused from another guild).
	[Fact]
	public void Guild_SymbolOfGuildWithoutSymbol_ShowsOnlyNoGuildMark()
	{
		Guild_Symbol symbol = new GameObject("GuildSymbol").AddComponent<Guild_Symbol>();
		symbol.m_spOutline = new GameObject("outline").AddComponent<UISprite>();
		symbol.m_spBG = new GameObject("bg").AddComponent<UISprite>();
		symbol.m_spCore = new GameObject("core").AddComponent<UISprite>();
		symbol.m_spNoGuild = new GameObject("noGuild").AddComponent<UISprite>();
		symbol.m_spNoGuild.gameObject.SetActive(false);

		symbol.Show(0, 10);

		Assert.True(symbol.m_spNoGuild.gameObject.activeSelf);
		Assert.False(symbol.m_spOutline.gameObject.activeSelf);
		Assert.False(symbol.m_spBG.gameObject.activeSelf);
		Assert.False(symbol.m_spCore.gameObject.activeSelf);
	}

	// The guild list, the rows' guild symbols: the symbols are asked from DownloadGuildImage, one request at a time, and the
	// guilds asked for meanwhile wait; a reply without images (guilds with no symbol uploaded) ends that request, so
	// the waiting guilds' symbols are asked next.
	[Fact]
	public void Guild_SymbolReplyWithoutImages_AsksTheWaitingSymbolsNext()
	{
		GameWeb.Start();
		typeof(NGCGuildSymbolMgr).GetField("instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
		GameWeb.Replies["DownloadGuildImage"] = req => "{\"_msgtype\":\"DownloadGuildImage\",\"ErrorCode\":0,\"Images\":[]}";
		JobScreens.App();

		NGCGuildSymbolMgr.Instance.AddNeedSymbol("g-31", 1);
		NGCGuildSymbolMgr.Instance.AddNeedSymbol("g-32", 1);

		Assert.True(GameWeb.RunUntil(() => GameWeb.LastRequest("DownloadGuildImage")?.GetProperty("GuildList")[0].GetString() == "g-32"));
	}

	// Joining a guild: a row of the guild list asks to join its guild (BN_Join); once JoinGuild
	// succeeds the game counts it in its statistics and tells the player in its dialog.
	[Fact]
	public void Guild_JoinFromList_SendsJoinGuildAndShowsDialog()
	{
		GameWeb.Start();
		GameWeb.Replies["JoinGuild"] = req => "{\"_msgtype\":\"JoinGuild\",\"ErrorCode\":0}";
		JobScreens.App();
		BSModalDlgPanel dialog = JobScreens.Dialogs();
		LobbyMgr.root = null;
		JobScreens.Character();
		JobScreens.StatisticsData();
		NGCWCFWebDataGuild_FullInfo full = new NGCWCFWebDataGuild_FullInfo();
		full.GuildInfo = new NGCWCFWebDataGuild_Info();
		full.GuildInfo.UID = "g-31";
		full.GuildInfo.Name = "Knights";
		full.GuildInfo.Level = 2;
		full.GuildInfo.Ranking = 5;
		UI_Guild_RankingSlot slot = new GameObject("slot").AddComponent<UI_Guild_RankingSlot>();
		slot.m_laName = new GameObject("name").AddComponent<UILabel>();
		slot.m_RequestObject = new GameObject("request");
		slot.m_texImage = new GameObject("symbol").AddComponent<UI_Guild_Symbol>();
		slot.Show(full);
		Assert.Equal("Knights", slot.m_laName.text);
		Assert.True(slot.m_RequestObject.activeSelf);

		slot.BN_Join();

		Assert.True(GameWeb.RunUntil(() => dialog.gameObject.activeSelf));
		Assert.Equal("g-31", GameWeb.LastRequest("JoinGuild").Value.GetProperty("GuildUID").GetString());
		Assert.Equal(SolriRel.FLLocalizeMgr.Instance.Find(212910019, new object[] { "Knights" }), dialog.labelContent.text);
	}

	// A friend list item as the UI_Friend prefab holds it.
	static UI_ListItem_Friend FriendItem(string name, Transform parent)
	{
		UI_ListItem_Friend item = new GameObject(name).AddComponent<UI_ListItem_Friend>();
		item.transform.parent = parent;
		item.m_spLastPlay = new GameObject("lastPlay").AddComponent<UISprite>();
		item.m_imgNew = new GameObject("new");
		item.m_laUserName = new GameObject("name").AddComponent<UILabel>();
		item.m_laCharacterLv = new GameObject("level").AddComponent<UILabel>();
		item.m_laFame = new GameObject("fame").AddComponent<UILabel>();
		item.m_laLastPlayTime = new GameObject("lastPlayTime").AddComponent<UILabel>();
		item.rootMyFriend = new GameObject("myFriend");
		item.rootRequest = new GameObject("request");
		item.rootRecommend = new GameObject("recommend");
		item.m_texGuildSymbol = new GameObject("guild").AddComponent<UI_Guild_Symbol>();
		foreach (Component part in new Component[] { item.m_spLastPlay, item.m_laUserName, item.m_laCharacterLv, item.m_laFame, item.m_laLastPlayTime, item.m_texGuildSymbol })
			part.transform.parent = item.transform;
		foreach (GameObject part in new GameObject[] { item.m_imgNew, item.rootMyFriend, item.rootRequest, item.rootRecommend })
			part.transform.parent = item.transform;
		return item;
	}

	// The lobby's friend button: LobbyMgr.LoadCompleteFriend makes the screen from the UI_Friend prefab
	// and shows its friend tab once FriendList (and PendingInviteList) answer.
	// The app with its dialogs and character, and an empty lobby for the guild screens.
	static void GuildLobby()
	{
		JobScreens.App();
		JobScreens.Dialogs();
		JobScreens.Character();
		GameObject lobbyGO = new GameObject("lobby");
		lobbyGO.SetActive(false);
		LobbyMgr.root = lobbyGO.AddComponent<LobbyMgr>();
	}

	static UI_Friend OpenFriendScreen()
	{
		if (LobbyMgr.root == null)
		{
			GameObject lobbyGO = new GameObject("lobby");
			lobbyGO.SetActive(false);
			LobbyMgr.root = lobbyGO.AddComponent<LobbyMgr>();
			LobbyMgr.root.UI_Main = new GameObject("main").AddComponent<UI_LobbyMain>();
		}
		GameObject prefab = new GameObject("UI_Friend");
		prefab.SetActive(false);
		UI_Friend screen = prefab.AddComponent<UI_Friend>();
		screen.m_objView = new GameObject("view");
		screen.m_objView.transform.parent = prefab.transform;
		screen.m_objView.AddComponent<UIScrollView>();
		screen.Item = FriendItem("item", screen.m_objView.transform);
		screen.FindItem = FriendItem("findItem", screen.m_objView.transform);
		screen.m_laFriendCnt = new GameObject("friendCnt").AddComponent<UILabel>();
		screen.m_laEmpty = new GameObject("empty").AddComponent<UILabel>();
		screen.m_Input = new GameObject("input").AddComponent<UIInput>();
		foreach (Component part in new Component[] { screen.m_laFriendCnt, screen.m_laEmpty, screen.m_Input })
			part.transform.parent = prefab.transform;
		for (int i = 0; i < 3; i++)
		{
			screen.m_bnFriendType[i] = new GameObject("tab").AddComponent<UI_SelectButton>();
			screen.m_bnFriendType[i].transform.parent = prefab.transform;
			screen.m_imgNew[i] = new GameObject("tabNew");
			screen.m_imgNew[i].transform.parent = prefab.transform;
		}

		LobbyMgr.root.LoadCompleteFriend(null, new SolriRel.FLAssetBundleInfo(SolriRel.FL_ASSET_TYPE.PREFAB, "UI_Friend", prefab));

		Assert.True(GameWeb.RunUntil(() => LobbyMgr.root.UI_Friend != null && LobbyMgr.root.UI_Friend.gameObject.activeSelf));
		return LobbyMgr.root.UI_Friend;
	}

	// Inviting, on the friend screen's recommend tab: a search shows the found player; his
	// request button gets the game's refusal, as he is a friend already. A recommended player's request
	// button asks first and, once the player says OK, invites him (InviteFriend), which takes him off
	// the recommend list.
	[Fact]
	public void Friends_Invite_AsksThenSendsInviteFriend_RefusesExistingFriend()
	{
		GameWeb.Start();
		GameWeb.Replies["FriendList"] = req => "{\"_msgtype\":\"FriendList\",\"ErrorCode\":0,\"Friends\":[{\"CharacterUID\":\"f1\",\"Name\":\"Ara\"}]}";
		GameWeb.Replies["PendingInviteList"] = req => "{\"_msgtype\":\"PendingInviteList\",\"ErrorCode\":0,\"Friends\":[]}";
		GameWeb.Replies["RecommendFriend"] = req => "{\"_msgtype\":\"RecommendFriend\",\"ErrorCode\":0,\"Friends\":[{\"CharacterUID\":\"r9\",\"Name\":\"Rin\"}]}";
		GameWeb.Replies["SearchFriend"] = req => "{\"_msgtype\":\"SearchFriend\",\"ErrorCode\":0,\"FriendInfo\":{\"CharacterUID\":\"f1\",\"Name\":\"Ara\"}}";
		GameWeb.Replies["InviteFriend"] = req => "{\"_msgtype\":\"InviteFriend\",\"ErrorCode\":0}";
		JobScreens.App();
		BSModalDlgPanel dialog = JobScreens.Dialogs();
		JobScreens.Character();
		JobScreens.StatisticsData();
		NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterName_Max = 12;
		UI_Friend screen = OpenFriendScreen();
		screen.BN_Tap_Recommend();
		Assert.True(GameWeb.RunUntil(() => screen.Item.Info != null && screen.Item.Info.UID == "r9"));

		screen.m_Input.value = "Ara";
		screen.BN_Search();
		Assert.True(GameWeb.RunUntil(() => screen.FindItem.gameObject.activeSelf));
		Assert.Equal("Ara", GameWeb.LastRequest("SearchFriend").Value.GetProperty("FriendCharacterName").GetString());
		Assert.Equal("Ara", screen.FindItem.m_laUserName.text);
		Assert.True(screen.FindItem.rootRecommend.activeSelf);

		screen.FindItem.BN_Request();
		Assert.True(dialog.gameObject.activeSelf);
		Assert.Equal(SolriRel.FLLocalizeMgr.Instance.Find(112800016), dialog.labelContent.text);
		Assert.False(dialog.obBN_Cancel.activeSelf);
		dialog.BN_Ok();

		screen.Item.BN_Request();
		Assert.True(dialog.obBN_Cancel.activeSelf);
		dialog.BN_Ok();

		Assert.True(GameWeb.RunUntil(() => !screen.Item.gameObject.activeSelf));
		Assert.Equal("r9", GameWeb.LastRequest("InviteFriend").Value.GetProperty("FriendCharacterUID").GetString());
		Assert.Single(GameWeb.Requests, r => r.Item1 == "InviteFriend");
		Assert.Empty(NGCCharacterMgr.Instance.ChaFriend.GetList(DefineNGCGamePlay.FRIEND_TYPE.RECOMMEND));
		Assert.False(screen.FindItem.gameObject.activeSelf);
	}

	// The friend screen's list tab asks FriendList, which chains PendingInviteList; both
	// lists land in the character's friend data, then the screen shows the friends. A friend row's
	// detail asks FriendInfo and opens the character info screen with the friend.
	[Fact]
	public void Friends_List_LoadsFriendsAndPendingInvites_ThenShowsFriends()
	{
		Lobby.Start();
		GameWeb.Replies["FriendList"] = req => "{\"_msgtype\":\"FriendList\",\"ErrorCode\":0,\"Friends\":[" +
			"{\"CharacterUID\":\"f1\",\"Name\":\"Ara\",\"Level\":12,\"Fame\":300},{\"CharacterUID\":\"f2\",\"Name\":\"Bo\",\"Level\":7}]}";
		GameWeb.Replies["PendingInviteList"] = req => "{\"_msgtype\":\"PendingInviteList\",\"ErrorCode\":0,\"Friends\":[" +
			"{\"CharacterUID\":\"p1\",\"Name\":\"Cy\",\"Level\":3,\"IsNew\":true}]}";
		GameWeb.Replies["FriendInfo"] = req => "{\"_msgtype\":\"FriendInfo\",\"ErrorCode\":0,\"Character\":{\"CharacterUID\":\"f1\",\"Job\":1,\"Level\":1,\"Name\":\"Ara\",\"Comment\":\"hi all\"," +
			"\"WeaponItems\":\"{\\\"ID\\\":30000001,\\\"ItemUID\\\":\\\"fw\\\"}\",\"ArmorItems\":\"{\\\"ID\\\":40000001,\\\"ItemUID\\\":\\\"fa\\\"}\"}}";

		UI_Friend screen = OpenFriendScreen();

		NGCFriendData[] friends = NGCCharacterMgr.Instance.ChaFriend.GetList(DefineNGCGamePlay.FRIEND_TYPE.FRIEND);
		Assert.Equal(2, friends.Length);
		Assert.Contains(friends, f => f.UID == "f1" && f.f_nic == "Ara" && f.f_level == 12);
		NGCFriendData[] pending = NGCCharacterMgr.Instance.ChaFriend.GetList(DefineNGCGamePlay.FRIEND_TYPE.REQUEST);
		Assert.Single(pending);
		Assert.Equal("p1", pending[0].UID);
		Assert.Equal("Ara", screen.Item.m_laUserName.text);
		Assert.True(screen.Item.rootMyFriend.activeSelf);

		// The lobby scene (its friend model root) and the info screen as its prefab holds it: the
		// hidden status arrays empty.
		BattleJobsTests.ResourceMgr();
		Lobby.Build<ComNGCSceneLobby>("scene").gameObject.SetActive(true);	// its Awake sets the root
		NGCResChaCustomization models = new NGCResChaCustomization();
		models.Initialize(ComNGCSceneLobby.root, false, 1, 1, 1);
		typeof(ComNGCSceneLobby).GetField("lobbyResFriend", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
			.SetValue(ComNGCSceneLobby.root, new NGCLobbyResCha(models, ComNGCSceneLobby.root.friendRootWithUIGO, Vector3.zero, Vector3.zero));
		UI_ChaInfo info = Lobby.Build<UI_ChaInfo>("chaInfo");
		UI_ChaInfo.root = info;	// its Awake
		Lobby.Fill(info, 5, "wearItems");
		info.guildImage.gameObject.AddComponent<UISprite>();
		screen.Item.BN_Detail();

		Assert.True(GameWeb.RunUntil(() => info.gameObject.activeSelf));
		Lobby.AssertNoErrors();
		Assert.Equal("f1", GameWeb.LastRequest("FriendInfo").Value.GetProperty("FriendCharacterUID").GetString());
		Assert.Equal("Ara", info.m_laName.text);
		Assert.Equal("hi all", info.m_laComment.text);
		Assert.Equal("1", info.m_laLv.text);
		Assert.Equal("fw", info.wearItems[0].Icon.ItemData.ItemUID);
		Assert.Empty(info.m_laStatus);
		// The friend's model load (no models here) ends.
		Assert.True(GameWeb.RunUntil(() => !NGCResMgr.Instance.IsDownloading));
	}

	// The guild's member list: a GuildMember reply without members still shows the member
	// panel (UI_Guild_Members.SetData).
	[Fact]
	public void Guild_MemberReplyWithoutMembers_ShowsMemberPanel()
	{
		GameWeb.Start();
		GameWeb.Replies["GuildMember"] = req => "{\"_msgtype\":\"GuildMember\",\"ErrorCode\":0}";
		GuildLobby();
		LobbyMgr.root.UI_Guild = new GameObject("UI_Guild").AddComponent<UI_Guild>();
		LobbyMgr.root.UI_Guild.UI_Main = new GameObject("UI_Guild_Main").AddComponent<UI_Guild_Main>();
		UI_Guild_Members members = new GameObject("members").AddComponent<UI_Guild_Members>();
		members.gameObject.SetActive(false);
		members.m_view = new GameObject("view").AddComponent<UIScrollView>();
		LobbyMgr.root.UI_Guild.UI_Main.UI_Members = members;

		NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_Member(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_MEMBER);

		Assert.True(GameWeb.RunUntil(() => members.gameObject.activeSelf));
	}
}
