using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using Fun;
using funapi.network.fun_message;
using ProtoBuf;
using UnityEngine;
using Xunit;

// PvP: the lobby server link of ComNGCNetIFLobbyChatRoot, with a TCP listener on 127.0.0.1
// as the lobby/matchmaking server speaking the iFun framing (a 4-byte big-endian length, then the FunMessage
// envelope whose extension numbered by the message type holds the body).
public class PvPJobsTests
{
	// Lets the last request in flight finish: FLWCFWeb lets one request run at a time, and a request cut off by
	// the next test's engine reset would keep the next ones waiting.
	static void Settle()
	{
		Assert.True(GameWeb.RunUntil(() => !SolriRel.FLWCFWeb.isWebConnectting));
	}

	static T Body<T>(FunMessage msg, MessageType type)
	{
		object value;
		Assert.True(Extensible.TryGetValue(FunServer.Model, typeof(T), msg, (int)type, DataFormat.Default, true, out value));
		return (T)value;
	}

	[Fact]
	public void PvP_IndividualGameStart_SendsEachModeAccessThenSubscribesOnSuccess()
	{
		int port;
		TcpListener listener = FunServer.Listen(out port);
		List<FunMessage> received = new List<FunMessage>();
		// The server: access accepted; the chat-mode access that follows is taken in silence; the match-mode
		// access is accepted, and the server waits for the matchmaking subscription.
		Task server = FunServer.Accept(listener, stream =>
		{
			received.Add(FunServer.Read(stream));
			FunServer.Write(stream, MessageType.AccessRes_, new elletra.AccessRes { ACCESS_RESULT_TYPE = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_SUCCESS, pid = 31 });
			received.Add(FunServer.Read(stream));
			received.Add(FunServer.Read(stream));
			FunServer.Write(stream, MessageType.EachModeAccessRes_, new elletra.EachModeAccessRes { ACCESS_RESULT_TYPE = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_SUCCESS });
			received.Add(FunServer.Read(stream));
			return received;
		});

		GameObject lobbyGo = new GameObject("Lobby");
		lobbyGo.SetActive(false);
		try
		{
			GameWeb.Start();
			GameObject appGo = new GameObject("App");
			appGo.SetActive(false);
			ComNGCApp.root = appGo.AddComponent<ComNGCApp>();
			NGCPvPMgr.Instance.Pvp_Mode = DefineNGCNetPvP.PVP_MODE.NONE;
			// The lobby's PvP mode screen with its progress mark, as the prefab holds them.
			LobbyMgr.root = lobbyGo.AddComponent<LobbyMgr>();
			LobbyMgr.root.selPvPMode = lobbyGo.AddComponent<UI_SelPvPMode>();
			GameObject progress = new GameObject("Progress");
			LobbyMgr.root.selPvPMode.m_objProgress = progress;
			UI_PvP_RankPage rankPage = lobbyGo.AddComponent<UI_PvP_RankPage>();

			// The lobby's chat link (LobbyMgr start -> GettingServer -> Access).
			ComNGCNetIFLobbyChatRoot chat = new GameObject("Chat").AddComponent<ComNGCNetIFLobbyChatRoot>();
			chat.Access("127.0.0.1", (ushort)port);
			Assert.True(FunServer.Pump(() => chat.isAccessing || server.IsCompleted));

			rankPage.BN_Singel_GameStart();
			Assert.True(FunServer.Pump(() => server.IsCompleted), "the server got no matchmaking subscription");
			server.Wait();

			Assert.Equal(4, received.Count);
			Assert.Equal("AccessReq_", received[0].msgtype);
			Assert.Equal(elletra.ACCESS_TYPE.ONLY_FOR_CHAT, Body<elletra.EachModeAccessReq>(received[1], MessageType.EachModeAccessReq_).ACCESS_TYPE);
			Assert.Equal(elletra.ACCESS_TYPE.INDIVIDUALLY_MATCH, Body<elletra.EachModeAccessReq>(received[2], MessageType.EachModeAccessReq_).ACCESS_TYPE);
			Assert.Equal("IMSubscriptReq_", received[3].msgtype);
			Assert.False(progress.activeSelf);

			chat.DisConnect();
		}
		finally
		{
			listener.Stop();
			LobbyMgr.root = null;
			ComNGCApp.root = null;
			FrameLoop.Reset();
		}
	}

	[Fact]
	public void Rankings_PvPIndividualRankPage_ShowsMyRecordAndRulerAsksFirstRankListPage_TournamentOpensLobby()
	{
		GameWeb.Start();
		NGCCharacterMgr.Instance.CashBuff.clearBuffInfo();
		NGCGameDocument.Instance.LastSelectBatleMode = DefineNGCGamePlay.BATTLE_MODE_TYPE.PVP;
		JobScreens.App();
		BSModalDlgPanel dialog = JobScreens.Dialogs();
		// The player, who holds the PvP ruler's seat, with gold for the ruler's buff.
		typeof(NGCChaInfo).GetField("m_UID", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(JobScreens.Character(), "cha-31");
		NGCCharacterMgr.Instance.SetGold(1000);
		// The data variables, the buff option, cash shop and schedule tables, and the rank line's texts.
		GameObject varGo = new GameObject("DataVariable");
		varGo.AddComponent<ComNGCDataVariable>();
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._21_DataVariable, varGo);
		GameObject optionGo = new GameObject("BuffOption");
		optionGo.AddComponent<ComDBIngamePlayBuffOption>();
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._14000_InGameBuffOption, optionGo);
		GameObject shopGo = new GameObject("CashShop");
		shopGo.AddComponent<ComDBCashShop>().dataInfoList.Add(new DBCashShop { ID = 2001, CostType = DefineNGCGamePlay.CostTypeValue.GOLD, RealCost = 300 });
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._21000_CashShop, shopGo);
		GameObject scheduleGo = new GameObject("Schedule");
		scheduleGo.AddComponent<ComDBSchedule>();
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._24000_Schedule, scheduleGo);
		SolriRel.FLLocalizeMgr.Instance.Set(9999, new List<SolriRel.FLDBLocalTextInfo> {
			new SolriRel.FLDBLocalTextInfo { ID = 211310003, Text = "#{0} " }, new SolriRel.FLDBLocalTextInfo { ID = 211310004, Text = "top {0}%" } });
		// The lobby's money and buff icons, and the PvP mode screen's rank page with its ruler panel and record
		// widgets and its tournament lobby, as the prefabs hold them.
		GameObject lobbyGo = new GameObject("Lobby");
		lobbyGo.SetActive(false);
		LobbyMgr.root = lobbyGo.AddComponent<LobbyMgr>();
		LobbyMgr.root.selPvPMode = lobbyGo.AddComponent<UI_SelPvPMode>();
		LobbyMgr.root.UI_Main = lobbyGo.AddComponent<UI_LobbyMain>();
		LobbyMgr.root.UI_Main.buffIconPos = new[] { new GameObject("b0").AddComponent<UISprite>(), new GameObject("b1").AddComponent<UISprite>(), new GameObject("b2").AddComponent<UISprite>(), new GameObject("b3").AddComponent<UISprite>() };
		LobbyMgr.root.UI_Main.m_laGold = new GameObject("Gold").AddComponent<UILabel>();
		LobbyMgr.root.UI_Main.m_laJewel = new GameObject("Jewel").AddComponent<UILabel>();
		GameObject pageGo = new GameObject("RankPage");
		pageGo.SetActive(false);
		UI_PvP_RankPage page = LobbyMgr.root.selPvPMode.UI_RankPage = pageGo.AddComponent<UI_PvP_RankPage>();
		page.m_objSingle = new GameObject("Single");
		page.m_objGuild = new GameObject("Guild");
		page.m_objWinnerGuild = new GameObject("WinnerGuild");
		UI_RulerInfo ruler = page.UI_Ruler = new GameObject("Ruler").AddComponent<UI_RulerInfo>();
		ruler.m_LabelName = new GameObject("RulerName").AddComponent<UILabel>();
		ruler.m_LabelGreeting = new GameObject("RulerGreeting").AddComponent<UILabel>();
		ruler.m_LabelBuffValue = new GameObject("BuffValue").AddComponent<UILabel>();
		ruler.m_SpriteBuffIcon = new GameObject("BuffIcon").AddComponent<UISprite>();
		ruler.m_BuffDisabled = new GameObject("BuffDisabled");
		ruler.m_BuffBuy = new GameObject("BuffBuy");
		ruler.m_GuildSymbol = new GameObject("RulerSymbol").AddComponent<UI_Guild_Symbol>();
		ruler.m_GuildSymbol.gameObject.AddComponent<UISprite>();
		Guild_Symbol symbol = ruler.m_GuildSymbol.symbol = new GameObject("Symbol").AddComponent<Guild_Symbol>();
		symbol.m_spOutline = new GameObject("Outline").AddComponent<UISprite>();
		symbol.m_spBG = new GameObject("BG").AddComponent<UISprite>();
		symbol.m_spCore = new GameObject("Core").AddComponent<UISprite>();
		symbol.m_spNoGuild = new GameObject("NoGuild").AddComponent<UISprite>();
		page.m_laRanking = new GameObject("Ranking").AddComponent<UILabel>();
		page.m_laPoint = new GameObject("Point").AddComponent<UILabel>();
		page.m_laRecord = new GameObject("Record").AddComponent<UILabel>();
		page.m_spLastRecord = new[] { new GameObject("r0").AddComponent<UISprite>(), new GameObject("r1").AddComponent<UISprite>() };
		page.m_laLastPoint = new[] { new GameObject("p0").AddComponent<UILabel>(), new GameObject("p1").AddComponent<UILabel>() };
		GameObject tLobbyGo = new GameObject("TournamentLobby");
		tLobbyGo.SetActive(false);
		UI_PvP_T_Lobby tLobby = LobbyMgr.root.selPvPMode.UI_T_Lobby = tLobbyGo.AddComponent<UI_PvP_T_Lobby>();
		tLobby.prefabItem = new GameObject("Room").AddComponent<UI_PvP_T_BattleRoomInfo>();
		tLobby.m_View = new GameObject("RoomView").AddComponent<UIScrollView>();
		GameWeb.Replies["PvPIndividualRanking"] = req =>
			"{\"_msgtype\":\"PvPIndividualRanking\",\"ErrorCode\":0,\"Rank\":3,\"TotalCount\":40,\"Score\":1500,\"WinCount\":7,\"LoseCount\":2,\"WinPoint\":[-12]," +
			"\"PvpLeader\":[{\"CharacterUID\":\"cha-31\",\"CharacterName\":\"Ruler\",\"CharacterComment\":\"hi\"}]}";
		GameWeb.Replies["PvPIndividualRankingList"] = req => "{\"_msgtype\":\"PvPIndividualRankingList\",\"ErrorCode\":0,\"RankList\":[]}";
		long endTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600;
		GameWeb.Replies["BuyPvpIndividualLeaderBuff"] = req =>
			"{\"_msgtype\":\"BuyPvpIndividualLeaderBuff\",\"ErrorCode\":0,\"Gold\":700,\"Jewel\":0,\"BuffId\":2001,\"BuffEndTime\":" + endTime + "}";
		try
		{
			// UI_SelPvPMode's individual-ranking button.
			page.Show(UI_PvP_RankPage.Mode.Single);

			Assert.True(GameWeb.RunUntil(() => GameWeb.LastRequest("PvPIndividualRankingList") != null && pageGo.activeSelf));
			Assert.Equal(1, GameWeb.LastRequest("PvPIndividualRankingList").Value.GetProperty("Page").GetInt32());
			Assert.True(page.m_objSingle.activeSelf);
			Assert.False(page.m_objGuild.activeSelf);
			Assert.False(page.m_objWinnerGuild.activeSelf);
			Assert.Equal("#3 top 7.50%", page.m_laRanking.text);
			Assert.Equal("win_stamp", page.m_spLastRecord[0].spriteName);
			Assert.Equal("(-12)", page.m_laLastPoint[0].text);
			Assert.False(page.m_spLastRecord[1].gameObject.activeSelf);
			// The player is the ruler and has not bought the buff yet.
			Assert.True(ruler.gameObject.activeSelf);
			Assert.Equal("Ruler", ruler.m_LabelName.text);
			Assert.True(ruler.m_BuffBuy.activeSelf);
			Settle();

			// The ruler panel's buy button, then the dialog's OK.
			ruler.gameObject.SendMessage("BuyBuff");
			dialog.BN_Ok();

			Assert.True(GameWeb.RunUntil(() => NGCCharacterMgr.Instance.Gold == 700));
			Assert.Equal(2001, GameWeb.LastRequest("BuyPvpIndividualLeaderBuff").Value.GetProperty("ProductID").GetInt32());
			Assert.True(NGCCharacterMgr.Instance.CashBuff.getGlobalBuff(DefineNGCGamePlay.InGameBuffType.LEADER_PVP).IsActive);
			Assert.False(ruler.m_BuffBuy.activeSelf);
			Settle();

			// UI_SelPvPMode's tournament button.
			lobbyGo.SendMessage("BN_PvPModeTournament");

			Assert.True(GameWeb.RunUntil(() => GameWeb.LastRequest("TournamentRanking") != null));
			Assert.Equal(32, GameWeb.LastRequest("TournamentRanking").Value.GetProperty("Class").GetInt32());
			Assert.True(tLobbyGo.activeSelf);
			Settle();
		}
		finally
		{
			SolriRel.FLLocalizeMgr.Instance.Remove(9999);
			LobbyMgr.root = null;
			BSModalDlgMgr.root = null;
			ComNGCApp.root = null;
		}
	}

	// The tournament lobby of the 32-guild group lists its 16 battle rooms: first before any match (each room
	// empty), then, opened again, with each room's two guilds, every room showing its content.
	[Fact]
	public void TournamentLobby_RankReplies_ShowEveryRoomOfTheGroupThenItsGuilds()
	{
		GameWeb.Start();
		JobScreens.App();
		GameObject scheduleGo = new GameObject("Schedule");
		scheduleGo.AddComponent<ComDBSchedule>();
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._24000_Schedule, scheduleGo);
		GameObject lobbyGo = new GameObject("Lobby");
		lobbyGo.SetActive(false);
		LobbyMgr.root = lobbyGo.AddComponent<LobbyMgr>();
		LobbyMgr.root.selPvPMode = lobbyGo.AddComponent<UI_SelPvPMode>();
		GameObject tLobbyGo = new GameObject("TournamentLobby");
		tLobbyGo.SetActive(false);
		UI_PvP_T_Lobby tLobby = LobbyMgr.root.selPvPMode.UI_T_Lobby = tLobbyGo.AddComponent<UI_PvP_T_Lobby>();
		tLobby.m_View = new GameObject("RoomView").AddComponent<UIScrollView>();
		// The room prefab, with its widgets as children, so that each copy has its own.
		UI_PvP_T_BattleRoomInfo room = tLobby.prefabItem = new GameObject("Room").AddComponent<UI_PvP_T_BattleRoomInfo>();
		Func<string, GameObject> child = name => { GameObject go = new GameObject(name); go.transform.parent = room.transform; return go; };
		room.m_objEmpty = child("Empty");
		room.m_objContent = child("Content");
		room.m_objGaming = child("Gaming");
		room.m_objWin = new[] { child("Win0"), child("Win1") };
		room.m_laRanking = new[] { child("Rank0").AddComponent<UILabel>(), child("Rank1").AddComponent<UILabel>() };
		room.m_laName = new[] { child("Name0").AddComponent<UILabel>(), child("Name1").AddComponent<UILabel>() };
		room.m_guildSymbol = new UI_Guild_Symbol[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject symbolGo = child("Symbol" + i);
			symbolGo.AddComponent<UISprite>();
			room.m_guildSymbol[i] = symbolGo.AddComponent<UI_Guild_Symbol>();
			Guild_Symbol symbol = room.m_guildSymbol[i].symbol = child("GuildSymbol" + i).AddComponent<Guild_Symbol>();
			symbol.m_spOutline = child("Outline" + i).AddComponent<UISprite>();
			symbol.m_spBG = child("BG" + i).AddComponent<UISprite>();
			symbol.m_spCore = child("Core" + i).AddComponent<UISprite>();
			symbol.m_spNoGuild = child("NoGuild" + i).AddComponent<UISprite>();
		}
		string guilds = "{\"RoomID\":1,\"Player\":[{\"GuildName\":\"A\",\"Rank\":1,\"Result\":1},{\"GuildName\":\"B\",\"Rank\":2,\"Result\":0}]}";
		bool played = false;
		GameWeb.Replies["TournamentRanking"] = req => "{\"_msgtype\":\"TournamentRanking\",\"ErrorCode\":0,\"BattleRooms\":[" +
			string.Join(",", System.Linq.Enumerable.Repeat(played ? guilds : "null", 16)) + "]}";
		try
		{
			tLobby.Show();
			Assert.True(GameWeb.RunUntil(() => GameWeb.LastRequest("TournamentRanking") != null));
			Settle();
			Assert.False(room.m_objContent.activeSelf);
			played = true;
			tLobby.Show();
			Assert.True(GameWeb.RunUntil(() => room.m_objContent.activeSelf));

			List<UI_PvP_T_BattleRoomInfo> rooms = (List<UI_PvP_T_BattleRoomInfo>)typeof(UI_PvP_T_Lobby)
				.GetField("m_list", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tLobby);
			Assert.Equal(16, rooms.Count);
			foreach (UI_PvP_T_BattleRoomInfo r in rooms)
			{
				Assert.True(r.gameObject.activeSelf);
				Assert.True(r.m_objContent.activeSelf);
				Assert.False(r.m_objEmpty.activeSelf);
				Assert.Equal("B", r.m_laName[1].text);
			}
			Settle();
		}
		finally
		{
			LobbyMgr.root = null;
			ComNGCApp.root = null;
		}
	}
}
