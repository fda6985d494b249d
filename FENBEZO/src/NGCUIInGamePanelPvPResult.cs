/*
 * Builds the PvP end-of-match result panel, choosing which sub-panels to show from the PvP mode
 * held by NGCPvPMgr. Initialization hides every result root, and each Show path turns on only the
 * roots it fills. ShowResult sends guild and guild-tournament modes to a win/lose popup text and
 * every other mode to a per-slot team view; both first call ShowActive to toggle the roots. Guild
 * match totals arrive through ShowTotalResultInTournamentOrGuild, which holds the end info until
 * IsCanShowMatchResult is set true and the setter replays it. The static root points at the live
 * instance from initialization until destruction.
 */
using SolriRel;
using UnityEngine;

/// <summary>
/// PvP Result
/// </summary>
public class NGCUIInGamePanelPvPResult : NGCUIInGamePanel
{
	/// <summary>
	/// Set in OnInitializeBeforeActive and cleared in OnDestroy; SetDetailInfo writes through this
	/// reference rather than through this.
	/// </summary>
	public static NGCUIInGamePanelPvPResult root;

	public ResultMatchTournamentOrGuild m_ResultMatchTournamentOrGuild = null;
	public ResultTournamentOrGuild m_ResultTournamentOrGuild = null;
	public UserDetailInfo m_UserDetailInfo = null;
	public ResultGenAndFriend m_ResultGenFri = null;

	public Guild_Symbol m_PreGuildSymbol = null;	// NGUI Preview

	public GameObject m_GuildTournamentFinalResult = null;

	#region SERIALIZE

	[System.Serializable]
	public class UserDetailInfo
	{
		public GameObject m_UserDetailInfoRoot = null;
		public UILabel m_uiLabNickName = null;
		public UILabel m_uiLabEquipPoint = null;
	}

	[System.Serializable]
	public class ResultGenAndFriend
	{
		public GameObject m_Root = null;
		public UILabel m_uiLabWonPoint = null;
		public UISprite m_uiSpWinA = null;
		public UISprite m_uiSpWinB = null;
		public UISprite m_uiSpTeam1Red = null;
		public UISprite m_uiSpTeam1Blue = null;
		public UISprite m_uiSpTeam2Red = null;
		public UISprite m_uiSpTeam2Blue = null;
		/// <summary>
		/// Indexed by each team element's AbsSlotPosition in ShowFriendlyResult, so six entries
		/// cover slots 0 to 5 and a higher slot would index past the array.
		/// </summary>
		public NGCUIPvPResultChaInfo[] m_uiLabChaInfos = new NGCUIPvPResultChaInfo[6];
	}

	[System.Serializable]
	public class ResultGenAndFriendChaInfo
	{
		public GameObject m_OnRoot = null;
		public GameObject m_OffRoot = null;
		public UISprite m_uiSpFace = null;
		public UILabel m_uiLabNickName = null;
		public UILabel m_uiLabLevel = null;
		public UILabel m_uiLabWonPoint = null;
	}

	[System.Serializable]
	public class ResultMatchTournamentOrGuild
	{
		[System.Serializable]
		public class GuildInfo
		{
			public UI_Guild_Symbol m_GuildSymbol = null;
			public UILabel m_uiLabGuildName = null;
			public UISprite m_uiSpWinner = null;
		}

		[System.Serializable]
		public class RoomInfo
		{
			public UILabel m_uiLabResult = null;
			public UILabel m_uiLabState = null;
		}

		public GameObject m_Root = null;
		public UILabel m_uiLablRemainTime = null;

		public GameObject m_GetPointGO = null;
		public UILabel m_uiLabGetPoint = null;

		/// <summary>
		/// Indexed by the integer value of TEAM_TYPE.RED and TEAM_TYPE.BLUE; the RED entry shows
		/// the home guild and the BLUE entry shows the away guild.
		/// </summary>
		public GuildInfo[] m_GuildInfo = new GuildInfo[2];
		/// <summary>
		/// Row i shows GMEndInfos[i], so an end info with more than five entries would index past
		/// this array.
		/// </summary>
		public RoomInfo[] m_RoomInfo = new RoomInfo[5];
	}

	[System.Serializable]
	public class ResultTournamentOrGuild
	{
		public GameObject m_Root = null;
		public UILabel m_uiLabResult = null;
	}

	#endregion
	#region PROPERTY

	/// <summary>
	/// Holds end info that arrived while showing was not yet allowed, so the IsCanShowMatchResult
	/// setter can draw it later.
	/// </summary>
	private elletra.GMEndInfo m_LastGMEndInfo = null;
	private bool m_IsCanShowMatchResult;
	/// <summary>
	/// Write-only. Setting true while end info is stored redraws the summary at once, and setting
	/// it true again redraws the same data. Setting false hides nothing that is already shown.
	/// </summary>
	public bool IsCanShowMatchResult { set { m_IsCanShowMatchResult = value;  if (m_IsCanShowMatchResult && m_LastGMEndInfo != null) { ShowTotalResultInTournamentOrGuild(m_LastGMEndInfo); } } }

	#endregion

	#region MONOBEHAVIOUR

	private void OnDestroy()
	{
		root = null;
	}

	#endregion

	#region MEMBER FUNCTION

	public override bool OnInitializeBeforeActive()
	{
		root = this;

		return true;
	}

	public override bool OnInitializeAfterActive()
	{
		// Hides all five result roots, so nothing is visible until a Show call picks one.
		m_ResultMatchTournamentOrGuild.m_Root.SetActive(false);
		m_ResultTournamentOrGuild.m_Root.SetActive(false);
		m_ResultGenFri.m_Root.SetActive(false);
		m_UserDetailInfo.m_UserDetailInfoRoot.gameObject.SetActive(false);
		m_GuildTournamentFinalResult.SetActive(false);

		return true;
	}

	/// <summary>
	/// Activates the panel, hides the detail box and chooses between the team-result root and the
	/// per-slot root. Guild tournament and guild are handled alike. Individual mode also shows the
	/// won-point label, and any other mode hides it. The match-summary root is left as it is.
	/// </summary>
	private void ShowActive()
	{
		gameObject.SetActive(true);

		m_UserDetailInfo.m_UserDetailInfoRoot.gameObject.SetActive(false);

		if (NGCPvPMgr.Instance.PvPMode == DefineNGCNetPvP.PVP_MODE.GUILD_TOURNARMENT)
		{
			m_ResultGenFri.m_Root.SetActive(false);
			m_ResultTournamentOrGuild.m_Root.gameObject.SetActive(true);
		}
		else if (NGCPvPMgr.Instance.PvPMode == DefineNGCNetPvP.PVP_MODE.GUILD)
		{
			m_ResultGenFri.m_Root.SetActive(false);
			m_ResultTournamentOrGuild.m_Root.gameObject.SetActive(true);
		}
		else if (NGCPvPMgr.Instance.PvPMode == DefineNGCNetPvP.PVP_MODE.INDIVIDUAL)
		{
			m_ResultGenFri.m_Root.SetActive(true);
			m_ResultTournamentOrGuild.m_Root.gameObject.SetActive(false);
			m_ResultGenFri.m_uiLabWonPoint.gameObject.SetActive(true);
		}
		else
		{
			m_ResultGenFri.m_Root.SetActive(true);
			m_ResultTournamentOrGuild.m_Root.gameObject.SetActive(false);
			m_ResultGenFri.m_uiLabWonPoint.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// isWinRed tells whether the red team won; the guild paths turn it into win or lose text
	/// relative to the local player's team.
	/// </summary>
	public void ShowResult(bool isWinRed)
	{
		if (NGCPvPMgr.Instance.PvPMode == DefineNGCNetPvP.PVP_MODE.GUILD_TOURNARMENT
			|| NGCPvPMgr.Instance.PvPMode == DefineNGCNetPvP.PVP_MODE.GUILD)
		{
			ShowTournamentOrGuildResult(isWinRed);
		}
		else
		{
			ShowFriendlyResult(isWinRed);
		}
	}

	public void ShowTournamentFinalResult(bool isShow)
	{
		m_GuildTournamentFinalResult.SetActive(isShow);
	}

	/// <summary>
	/// If showing is not yet allowed, the info is stored and the method returns. When endTime is
	/// above zero, both winner marks are hidden and no points appear. Otherwise rooms with a WIN
	/// result are counted: results W,L,W,W,L give 3, so the RED (home) winner mark shows; two wins
	/// show BLUE instead. Points appear only in GUILD mode with retainScore above zero.
	/// </summary>
	public void ShowTotalResultInTournamentOrGuild(elletra.GMEndInfo endInfo)
	{
		if (false == m_IsCanShowMatchResult)
		{
			m_LastGMEndInfo = endInfo;
			return;
		}

		m_ResultGenFri.m_Root.SetActive(false);
		m_ResultTournamentOrGuild.m_Root.gameObject.SetActive(false);
		m_UserDetailInfo.m_UserDetailInfoRoot.gameObject.SetActive(false);

		m_ResultMatchTournamentOrGuild.m_Root.SetActive(true);
		// Hidden first on every call, so points from an earlier call do not stay visible when this
		// one has none.
		m_ResultMatchTournamentOrGuild.m_GetPointGO.SetActive(false);

		if (endInfo.endTime > 0)
		{
			// 매치 타임 아웃이면 승패가 나지 않는 것으로 처리.
			m_ResultMatchTournamentOrGuild.m_GuildInfo[(int)DefineNGCNetPvP.TEAM_TYPE.RED].m_uiSpWinner.gameObject.SetActive(false);
			m_ResultMatchTournamentOrGuild.m_GuildInfo[(int)DefineNGCNetPvP.TEAM_TYPE.BLUE].m_uiSpWinner.gameObject.SetActive(false);
		}
		else
		{
			// 승리팀
			int value = 0;
			for (int i = 0; i < endInfo.GMEndInfos.Count; i++)
			{
				if (endInfo.GMEndInfos[i].GM_MATCH_RESULT == elletra.GM_MATCH_RESULT.GM_MATCH_STATUS_WIN)
				{
					++value;
				}
			}

			if (3 <= value)
			{
				m_ResultMatchTournamentOrGuild.m_GuildInfo[(int)DefineNGCNetPvP.TEAM_TYPE.RED].m_uiSpWinner.gameObject.SetActive(true);
				m_ResultMatchTournamentOrGuild.m_GuildInfo[(int)DefineNGCNetPvP.TEAM_TYPE.BLUE].m_uiSpWinner.gameObject.SetActive(false);
			}
			else
			{
				m_ResultMatchTournamentOrGuild.m_GuildInfo[(int)DefineNGCNetPvP.TEAM_TYPE.RED].m_uiSpWinner.gameObject.SetActive(false);
				m_ResultMatchTournamentOrGuild.m_GuildInfo[(int)DefineNGCNetPvP.TEAM_TYPE.BLUE].m_uiSpWinner.gameObject.SetActive(true);
			}

			if (NGCPvPMgr.Instance.PvPMode == DefineNGCNetPvP.PVP_MODE.GUILD && endInfo.retainScore > 0)
			{
				m_ResultMatchTournamentOrGuild.m_GetPointGO.SetActive(true);
				m_ResultMatchTournamentOrGuild.m_uiLabGetPoint.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.PvPGuildMach_GetPoint, endInfo.retainScore.ToString());
			}
		}

		m_ResultMatchTournamentOrGuild.m_GuildInfo[(int)DefineNGCNetPvP.TEAM_TYPE.RED].m_uiLabGuildName.text = endInfo.HomeGuildName;
		m_ResultMatchTournamentOrGuild.m_GuildInfo[(int)DefineNGCNetPvP.TEAM_TYPE.RED].m_GuildSymbol.Show((int)endInfo.HomeGuildImageVersion);

		m_ResultMatchTournamentOrGuild.m_GuildInfo[(int)DefineNGCNetPvP.TEAM_TYPE.BLUE].m_uiLabGuildName.text = endInfo.AwayGuildName;
		m_ResultMatchTournamentOrGuild.m_GuildInfo[(int)DefineNGCNetPvP.TEAM_TYPE.BLUE].m_GuildSymbol.Show((int)endInfo.AwayGuildImageVersion);

		// A canceled room shows the cancel text in both labels, and a pending room shows an empty
		// result with in-progress state. For any other status, state reads End only for END and
		// in-progress otherwise, and the result reads Win only for WIN and Lose for every other
		// result.
		for (int i = 0; i < endInfo.GMEndInfos.Count; i++)
		{
			if (endInfo.GMEndInfos[i].GM_MATCH_STATUS == elletra.GM_MATCH_STATUS.GM_MATCH_STATUS_CANCELED)
			{
				m_ResultMatchTournamentOrGuild.m_RoomInfo[i].m_uiLabResult.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.PvPGuildMach_Cancel);
				m_ResultMatchTournamentOrGuild.m_RoomInfo[i].m_uiLabState.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.PvPGuildMach_Cancel);
			}
			else if (endInfo.GMEndInfos[i].GM_MATCH_STATUS == elletra.GM_MATCH_STATUS.GM_MATCH_STATUS_PENDING)
			{
				m_ResultMatchTournamentOrGuild.m_RoomInfo[i].m_uiLabResult.text = string.Empty;
				m_ResultMatchTournamentOrGuild.m_RoomInfo[i].m_uiLabState.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.PvPGuildMach_Ing);
			}
			else
			{
				string state = null;
				string result = null;
				if (endInfo.GMEndInfos[i].GM_MATCH_STATUS == elletra.GM_MATCH_STATUS.GM_MATCH_STATUS_END)
				{
					state = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.PvPGuildMach_End);
				}
				else
				{
					state = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.PvPGuildMach_Ing);
				}

				if (endInfo.GMEndInfos[i].GM_MATCH_RESULT == elletra.GM_MATCH_RESULT.GM_MATCH_STATUS_WIN)
				{
					result = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.PvPGuildMach_Win);
				}
				else
				{
					result = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.PvPGuildMach_Lose);
				}

				m_ResultMatchTournamentOrGuild.m_RoomInfo[i].m_uiLabResult.text = result;
				m_ResultMatchTournamentOrGuild.m_RoomInfo[i].m_uiLabState.text = state;
			}
		}
	}

	public void SetEndMatchTimeInTournamentOrGuild(string time)
	{
		// Only sets the label; the caller supplies the already formatted time string.
		m_ResultMatchTournamentOrGuild.m_uiLablRemainTime.text = time;
	}

	private void ShowTournamentOrGuildResult(bool isWinRed)
	{
		ShowActive();

		// The player wins when their team is red and red won, or blue and blue lost nothing,
		// meaning isWinRed is false. Any other team type falls to the lose text.
		if ((DefineNGCNetPvP.TEAM_TYPE.RED == NGCPvPMgr.Instance.InGame.MyPlayerInfo.TeamElem.Team.TeamType && isWinRed)
			|| (DefineNGCNetPvP.TEAM_TYPE.BLUE == NGCPvPMgr.Instance.InGame.MyPlayerInfo.TeamElem.Team.TeamType && !isWinRed))
		{
			m_ResultTournamentOrGuild.m_uiLabResult.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.PvPGuildMach_WinPopup);
		}
		else
		{
			m_ResultTournamentOrGuild.m_uiLabResult.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.PvPGuildMach_LosePopup);
		}
	}

	private void ShowFriendlyResult(bool isWinRed)
	{
		ShowActive();

		// Team1 sprites show the local player's colour and Team2 the opposite one. A local red
		// player gets Team1 red and Team2 blue, and any non-red team is treated as blue.
		if (DefineNGCNetPvP.TEAM_TYPE.RED == NGCPvPMgr.Instance.InGame.MyPlayerInfo.TeamElem.Team.TeamType)
		{
			m_ResultGenFri.m_uiSpTeam1Red.gameObject.SetActive(true);
			m_ResultGenFri.m_uiSpTeam1Blue.gameObject.SetActive(false);
			m_ResultGenFri.m_uiSpTeam2Red.gameObject.SetActive(false);
			m_ResultGenFri.m_uiSpTeam2Blue.gameObject.SetActive(true);
		}
		else
		{
			m_ResultGenFri.m_uiSpTeam1Red.gameObject.SetActive(false);
			m_ResultGenFri.m_uiSpTeam1Blue.gameObject.SetActive(true);
			m_ResultGenFri.m_uiSpTeam2Red.gameObject.SetActive(true);
			m_ResultGenFri.m_uiSpTeam2Blue.gameObject.SetActive(false);
		}

		// WinA shows when red won and WinB otherwise, whichever team the local player is on.
		if (isWinRed)
		{
			m_ResultGenFri.m_uiSpWinA.gameObject.SetActive(true);
			m_ResultGenFri.m_uiSpWinB.gameObject.SetActive(false);
		}
		else
		{
			m_ResultGenFri.m_uiSpWinA.gameObject.SetActive(false);
			m_ResultGenFri.m_uiSpWinB.gameObject.SetActive(true);
		}

		// Each element of each team fills the slot at its AbsSlotPosition. The per-player point
		// label is always hidden here, and slots that no element visits keep their previous state.
		foreach (var team in NGCPvPMgr.Instance.TeamMgr.Teames)
		{
			foreach (var teamElem in team.ElemList)
			{
				m_ResultGenFri.m_uiLabChaInfos[teamElem.AbsSlotPosition].m_uiLabWonPoint.gameObject.SetActive(false);

				if (teamElem.PlayerInfo != null)
				{
					// PlayInfo가 있을 경우 On Root.
					m_ResultGenFri.m_uiLabChaInfos[teamElem.AbsSlotPosition].m_OnRoot.SetActive(true);
					m_ResultGenFri.m_uiLabChaInfos[teamElem.AbsSlotPosition].m_OffRoot.SetActive(false);

					m_ResultGenFri.m_uiLabChaInfos[teamElem.AbsSlotPosition].m_uiSpFace.spriteName = DefineNGCGamePlay.GET_FACE_INFO_NAME(teamElem.PlayerInfo.GetFaceName());
					m_ResultGenFri.m_uiLabChaInfos[teamElem.AbsSlotPosition].m_uiLabLevel.text = "Lv." + teamElem.PlayerInfo.Level.ToString();
					m_ResultGenFri.m_uiLabChaInfos[teamElem.AbsSlotPosition].m_uiLabNickName.text = teamElem.PlayerInfo.Name;

					// Dropped players get the disconnect colours from the shared data
					// configuration, and the disconnect label is shown.
					if (teamElem.PlayerInfo.ConnectState == NGCPvPPlayerInfo.CONNECT_STATE.DROP)
					{
						m_ResultGenFri.m_uiLabChaInfos[teamElem.AbsSlotPosition].m_uiLabLevel.color = NGCDataMgr.Instance.DataVar.pvp.ui.disconnectTextColor;
						m_ResultGenFri.m_uiLabChaInfos[teamElem.AbsSlotPosition].m_uiLabNickName.color = NGCDataMgr.Instance.DataVar.pvp.ui.disconnectTextColor;
						m_ResultGenFri.m_uiLabChaInfos[teamElem.AbsSlotPosition].m_uiSpFace.color = NGCDataMgr.Instance.DataVar.pvp.ui.disconnectFaceColor;
						m_ResultGenFri.m_uiLabChaInfos[teamElem.AbsSlotPosition].m_uiSBG.color = NGCDataMgr.Instance.DataVar.pvp.ui.disconnectBGColor;

						m_ResultGenFri.m_uiLabChaInfos[teamElem.AbsSlotPosition].m_uiLabDisconnect.gameObject.SetActive(true);
					}
					else
					{
						m_ResultGenFri.m_uiLabChaInfos[teamElem.AbsSlotPosition].m_uiLabDisconnect.gameObject.SetActive(false);
					}
				}
				else
				{
					// PlayInfo가 없을 경우 Off Root.
					m_ResultGenFri.m_uiLabChaInfos[teamElem.AbsSlotPosition].m_OnRoot.SetActive(false);
					m_ResultGenFri.m_uiLabChaInfos[teamElem.AbsSlotPosition].m_OffRoot.SetActive(true);
				}
			}
		}
	}

	public void SetDetailInfo(NGCPvPPlayerInfo info)
	{
		// Writes through the static root, so it fills whichever instance is registered and needs
		// OnInitializeBeforeActive to have run.
		root.m_UserDetailInfo.m_UserDetailInfoRoot.SetActive(true);
		root.m_UserDetailInfo.m_uiLabNickName.text = info.Name;
		root.m_UserDetailInfo.m_uiLabEquipPoint.text = info.DataAdaptor.EquipTotalPoint.ToString(); 
	}


	public Guild_Symbol Instantiate_GuildSymbol(Transform parent, Vector3 scale)
	{
		// Clones the preview prefab, parents it under the given transform, applies the scale and
		// zeroes the local position; the caller owns the returned clone.
		var guildSymbol = Object.Instantiate(m_PreGuildSymbol) as Guild_Symbol;
		guildSymbol.transform.parent = parent;
		guildSymbol.transform.localScale = scale;
		guildSymbol.transform.localPosition = Vector3.zero;

		return guildSymbol;
	}
	#endregion
}
