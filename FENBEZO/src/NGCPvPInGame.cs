/*
 * Holds one PvP match's client state from setup to the result screen. NGCPvPMgr creates it and
 * calls SetValue with the server's map data, which sets state SET_DATA, collects every player from
 * the team manager and loads the map record. Start then brings up connected characters, music and
 * the timer and moves to START. End moves to END and TaskEndUI shows the result. While START,
 * UpdateTickOnInGame drives the match countdown and each character's tick; while END it drives the
 * guild or tournament result countdown once end info has arrived. Tower HP is kept as two values,
 * indexed by team type, that add up to MaxTowerHP.
 */
using SolriRel;
using UnityEngine;
using System.Collections.Generic;
using System;
using torromex;

public class NGCPvPInGame
{
	/// <summary>
	/// NONE after Clear, SET_DATA after SetValue, START after Start, END after End; only START and
	/// END do work in UpdateTickOnInGame.
	/// </summary>
	public enum STATE
	{
		NONE = 0x00,
		START,
		END,
		SET_DATA
	}
	
	/// <summary>
	/// TaskEndUI sets KEEP in guild modes while the result is pending;
	/// SetMatchInfoInTournamentOrGuild sets END once the remaining time is zero or less.
	/// </summary>
	public enum MATCH_RESULT_STATE
	{
		NONE	= 0x00,
		KEEP,
		END,
		SEND_END
	}

	
	private int							m_BGMSoundID;
	private int							m_MapID;					// 맵 ID
	private float						m_PlayTime;					// 플레이 시간
	/// <summary>
	/// Seconds of remaining time below which the timer switches from the formatted clock to an
	/// animated whole-second count.
	/// </summary>
	private float						m_WarnningTime;
	/// <summary>
	/// Written by End and passed to ShowResult in TaskEndUI.
	/// </summary>
	private bool						m_IsWinRedInResult;			// 결과 show
	private NGCPvPPlayerInfo			m_MyPlayerInfo;				// 내 정보

	/// <summary>
	/// Sorted with NGCPvPPlayerInfoIComparer in SetValue, because GetUser binary-searches it with
	/// the same comparer; any insert must keep that order.
	/// </summary>
	private List<NGCPvPPlayerInfo>		m_PlayerInfoList = new List<NGCPvPPlayerInfo>();	// 플레이어 정보

	private STATE						m_State;			// 게임 상태
	private MATCH_RESULT_STATE			m_MatchResultState;
		
	private DBMap						m_DBMap;
	private PVP_AccessRes				m_SDBMapData;			// 사전 데이터맵

	private int							m_MaxTowerHP;
	/// <summary>
	/// One slot per team, indexed by (int)TEAM_TYPE; allocated in SetValue, filled by
	/// AddPvPTowerObj, set to null by Clear.
	/// </summary>
	private ComNGCPvPTower[]			m_Toweres;

	private float						m_StatusDescCoolTime;

	/// <summary>
	/// Wall-clock end of the match: the moment Start ran plus m_PlayTime seconds.
	/// </summary>
	private System.DateTime				m_EndDateTime;
	/// <summary>
	/// Last whole second shown in the warning phase, so the animation fires only when the second
	/// changes; Start resets it to 0.
	/// </summary>
	private int							m_CurWarnningTime;

	private elletra.GMEndInfo		m_EndInfo;
	private NGCPvPPlayerInfo			m_ResultDetailPlayerInfo;
	/// <summary>
	/// Receipt time of the end info plus its endTime in seconds.
	/// </summary>
	private System.DateTime				m_EndMatchTimeInTournamentOrGuild;

	public NGCPvPInGame()
	{
	}


	public PVP_AccessRes SDBMapData		{ get{ return m_SDBMapData; } }
	public STATE State					{ get{ return m_State; } }
	public MATCH_RESULT_STATE MatchResultState { get{ return m_MatchResultState; } }
	public bool IsStart					{ get { return m_State == STATE.START; } }
	public int MapID 					{ get{ return m_MapID; } }
	public DBMap	DataMap				{ get{ return m_DBMap; } }
	public int MaxTowerHP				{ get { return m_MaxTowerHP; } }
	public float StatusDescCoolTime		{ get { return m_StatusDescCoolTime; } }
	public NGCPvPPlayerInfo ResultDetailPlayerInfo { get { return m_ResultDetailPlayerInfo; } set { m_ResultDetailPlayerInfo = value; } }
	public NGCPvPPlayerInfo MyPlayerInfo { get { return m_MyPlayerInfo; } }

	/// <summary>
	/// Only towers and both states are reset; the player list, map data and local player info stay
	/// as they are.
	/// </summary>
	public void Clear()
	{
		m_Toweres	= null;
		m_State = STATE.NONE;
		m_MatchResultState = MATCH_RESULT_STATE.NONE;
	}
	
	// 남은 시간 출력 
	public string GetPlayTimeToString(TimeSpan remainTime)
	{
		return MyMath.GetElapsedTimeToStringToExceptHour(remainTime);
	}
	
	// set data
	public bool SetValue(PVP_AccessRes sdbMapData)
	{
		// The play mode and SET_DATA are set before any check, so they stay set even when this
		// returns false.
		NGCGameDocument.Instance.PlayMode = NGCGameDocument.PLAY_MODE.PVP;
		m_State = STATE.SET_DATA;

		m_SDBMapData = sdbMapData;
		m_PlayTime = (float)sdbMapData.matchEndTime;		// 원데이터가 초 이다.
		m_MapID = (int)sdbMapData.mapID;
		// Scaled by 0.0001, so a stored 20000 becomes 2.0.
		m_StatusDescCoolTime = (float)sdbMapData.statusDescCooltime *0.0001f;

		m_WarnningTime = NGCDataMgr.Instance.DataVar.pvp.warnningTime;

		// 타워 계산	
		m_MaxTowerHP = (int)(m_SDBMapData.towerHPs[0] + m_SDBMapData.towerHPs[1]);
	

		// Looks up the map record by ID; a null result makes setup fail.
		m_DBMap = NGCDataMgr.Instance.DBNMapListB.Get(new DBMap(m_MapID), new DBMapComparer());
		
		m_Toweres	= new ComNGCPvPTower[2];
		if (m_DBMap == null) 
		{
			return false;
		}
		m_BGMSoundID = m_DBMap.MapBGM;

		if (m_SDBMapData.towerHPs.Count != 2)
		{
			return false;
		}

			
		bool result = false;
		// Every non-null PlayerInfo of every team is added; setup succeeds only if one of them is
		// IsMine, and if several are, the last one becomes m_MyPlayerInfo.
		foreach (NGCPvPTeam team in NGCPvPMgr.Instance.TeamMgr.Teames)
		{
			foreach (NGCPvPTeamElem elem in team.ElemList)
			{
				if (elem.PlayerInfo != null)
				{
					m_PlayerInfoList.Add(elem.PlayerInfo);
					if (elem.PlayerInfo.IsMine)
					{
						m_MyPlayerInfo = elem.PlayerInfo;
						result = true;
					}
				}
			}
		}		

		m_PlayerInfoList.Sort(new NGCPvPPlayerInfoIComparer());

		if (!result) return false;

		return true;
	}
	
	// 배틀스테이지에 게임 벙사 데이터 전달, 게임 시작
	public bool Start()
	{
		// Start needs SetValue's data; a second call while already started returns true without
		// redoing anything.
		if (m_SDBMapData == null)
		{
			return false;
		}
		if (m_State == STATE.START)
		{
			return true;
		}

		// The guide manager is started before the loop adds enemy points to it.
		PathGuideMgr.Instance.Startup();

		foreach (NGCPvPTeam team in NGCPvPMgr.Instance.TeamMgr.Teames)
		{
			foreach (NGCPvPTeamElem elem in team.ElemList)
			{
				if (elem.PlayerInfo != null)
				{
					// A player without a character aborts with false before the state becomes
					// START; characters handled earlier in the loop stay started.
					if (elem.PlayerInfo.ComBSPvPCha == null)
					{
						return false;
					}
					// A connected player's character gets its server data and starts its state
					// machine; a failed apply hides it and aborts. A disconnected player's
					// character is only hidden.
					if (elem.PlayerInfo.ConnectState == NGCPvPPlayerInfo.CONNECT_STATE.CONNECT)
					{
						if (elem.PlayerInfo.ComBSPvPCha.ApplyServerData())
						{
							elem.PlayerInfo.ComBSPvPCha.BSCharacter.MyFsm.StartFSM(-1);

							// 가이드 점을 찍는다.
							if (NGCPvPMgr.Instance.InGame.MyPlayerInfo.TeamElem.Team != elem.Team)
							{
								PathGuideMgr.Instance.AddPoint(elem.PlayerInfo.ComBSPvPCha.gameObject);
							}
						}
						else
						{
							elem.PlayerInfo.ComBSPvPCha.gameObject.SetActive(false);
							return false;
						}
					}
					else
					{
						elem.PlayerInfo.ComBSPvPCha.gameObject.SetActive(false);
					}
				}
			}
		}


		// Enables the cameras, clears the control action mask and clears the main character's
		// conditions before play begins.
		ComNGCApp.root.CameraList.Enable(true);
		BSControlMgr.Instance.ControlActionBitMask.Clear();
		ComBSMainPlayer.root.BSCharacter.ClearCondition();

		ComBSCharacter characher = ComBSMainPlayer.root.BSCharacter;
		characher.comBGMSound.PlayGameSound(m_BGMSoundID);
		m_MyPlayerInfo.Play(true);


		m_State = STATE.START;
		m_MatchResultState = MATCH_RESULT_STATE.NONE;

		// E.g. m_PlayTime 180 at 10:00:00 gives an end of 10:03:00.
		m_EndDateTime = System.DateTime.Now.AddSeconds(m_PlayTime);
		m_CurWarnningTime = 0;

		ComNGCScenePvP.ProcessWhenCompleteLoadingUI();


		// direction
		NGCUIInGamePanelPlay.root.StartDirection();

		return true;
	}

	// 게임 끝
	public void End(bool isWinRedTeam)
	{
		// Switching to END stops the match timer and the character ticks in UpdateTickOnInGame.
		m_IsWinRedInResult = isWinRedTeam;
		m_State = STATE.END;
		m_MyPlayerInfo.Play(false);

		// time over direction
		NGCUIInGamePanelPlay.root.TimeOverDirection();
	}

	/// <summary>
	/// Used as the OK handler of the network error dialog that TaskEndUI shows.
	/// </summary>
	public void Retry()
	{
		if (ComNGCNetIFLobbyChatRoot.root != null)
		{
			ComNGCNetIFLobbyChatRoot.root.GetTcpIP();
		}
	}

	/// <summary>
	/// Shows the result panel with the winner stored by End. In guild modes it then waits with
	/// KEEP, and if the lobby chat network is missing or disconnected it offers a Retry or an exit
	/// through ExitInGmae.
	/// </summary>
	public void TaskEndUI()
	{
		ComNGCApp.root.CameraList.Enable(true);
		NGCUIInGamePanelPvPResult.root.SetActive(true);
		NGCUIInGamePanelPvPResult.root.ShowResult(m_IsWinRedInResult);

		if (NGCPvPMgr.Instance.PvPMode == DefineNGCNetPvP.PVP_MODE.GUILD ||
			NGCPvPMgr.Instance.PvPMode == DefineNGCNetPvP.PVP_MODE.GUILD_TOURNARMENT)
		{
			// 길드전 혹은 길드토너먼트라면 결과를 얻을 때까지 기다린다.
			m_MatchResultState = MATCH_RESULT_STATE.KEEP;

			if (ComNGCNetIFLobbyChatRoot.root.network == null || ComNGCNetIFLobbyChatRoot.root.network.Connected == false)
			{
				if (BSModalDlgMgr.root != null)
				{
					BSModalDlgMgr.root.ShowDlg(FLLocalizeMgr.Instance.Find(eLocalize.NET_ERROR_DESC_1006001),
										BSModalDlgMgr.TYPE.OKCANCEL,
										Retry,
										NGCPvPMgr.Instance.ExitInGmae,
										DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel); 
				}
			}
		}
	}

	public void SetCanShowMatchResult()
	{
		NGCUIInGamePanelPvPResult.root.IsCanShowMatchResult = true;
	}

	public void SetTournamentFinalResult(elletra.GTMFinalResultInfo result)
	{
		NGCUIInGamePanelPvPResult.root.ShowTournamentFinalResult(true);		
	}

	// 길드와 토너먼트에서 경기 정보 얻기.
	public void SetMatchInfoInTournamentOrGuild(elletra.GMEndInfo endInfo)
	{
		// E.g. an endTime of 30 puts the countdown target 30 seconds from now; zero or less ends
		// the wait at once.
		m_EndInfo = endInfo;
		m_EndMatchTimeInTournamentOrGuild = System.DateTime.Now.AddSeconds(m_EndInfo.endTime);
		if (m_EndInfo.endTime <= 0)
		{
			m_MatchResultState = MATCH_RESULT_STATE.END;
		}
		
		NGCUIInGamePanelPvPResult.root.ShowTotalResultInTournamentOrGuild(m_EndInfo);
	}


	public NGCPvPPlayerInfo GetUser(int uid)
	{
		// Probes the sorted list with a PlayerInfo built from the uid; a negative index means no
		// match and yields null.
		int idx = m_PlayerInfoList.BinarySearch(new NGCPvPPlayerInfo(uid), new NGCPvPPlayerInfoIComparer());
		if (idx < 0)
		{
			return null;
		}
		return m_PlayerInfoList[idx];
	}

	// 타워 오브젝트 붙인다.
	public void AddPvPTowerObj(ComNGCPvPTower tower)
	{
		// The tower's TeamType is both its array slot and its index into towerHPs, so it must be 0
		// or 1; the tower's starting HP comes from the map data.
		m_Toweres[(int)tower.TeamType] = tower;
		tower.SetHP((int)m_SDBMapData.towerHPs[(int)tower.TeamType], true);
	}

	public ComNGCPvPTower GetTower(DefineNGCNetPvP.TEAM_TYPE m_TeamType)
	{
		return m_Toweres[(int)m_TeamType];
	}
	public ComNGCPvPTower GetMyTower()
	{
		return m_Toweres[(int)m_MyPlayerInfo.TeamElem.Team.TeamType];
	}
	/// <summary>
	/// Any team type other than BLUE counts as the red side, whose enemy is BLUE.
	/// </summary>
	public ComNGCPvPTower GetEnemyTower()
	{
		if (m_MyPlayerInfo.TeamElem.Team.TeamType == DefineNGCNetPvP.TEAM_TYPE.BLUE)
		{
			return m_Toweres[(int)DefineNGCNetPvP.TEAM_TYPE.RED];
		}
		return m_Toweres[(int)DefineNGCNetPvP.TEAM_TYPE.BLUE];		
	}

	/// <summary>
	/// effectInfo.hp is the new HP of the tower in slot toSlotIndex, and the other tower gets
	/// MaxTowerHP minus it. E.g. with a max of 2000 and my tower at 900, an hp of 800 gives mine
	/// 800, the enemy 1200, and a HUD drop of 900 - 800 = 100. The drop is computed before SetHP
	/// changes curHitPoint.
	/// </summary>
	public void SetHPToTower(EffectInfos effectInfo)
	{
		ComNGCPvPTower myTower = this.GetMyTower();
		ComNGCPvPTower enemyTower = this.GetEnemyTower();
		if (effectInfo.toSlotIndex == (int)myTower.TeamType)
		{
			int changedHP = myTower.curHitPoint - (int)effectInfo.hp;
			
			myTower.SetHP((int)effectInfo.hp, true);
			
			enemyTower.SetHP((NGCPvPMgr.Instance.InGame.MaxTowerHP - (int)effectInfo.hp), true);
			// In both branches the panel shows the local player's tower HP.
			NGCUIInGamePanelPlay.root.SetTowerHPOnPvP(myTower.curHitPoint);
			
			myTower.PlayAttkEffect();
			
			myTower.HIt();
			
			if (myTower.HitText != null)
			{
				NGCUIInGamePanelPlay.CreateHudTextTowerHP (myTower.HitText, changedHP); 
			}			
		}
		else
		{
			int changedHP = enemyTower.curHitPoint - (int)effectInfo.hp;
			
						
			myTower.SetHP((NGCPvPMgr.Instance.InGame.MaxTowerHP - (int)effectInfo.hp), true);
			
			enemyTower.SetHP((int)effectInfo.hp, true);
			
			NGCUIInGamePanelPlay.root.SetTowerHPOnPvP(myTower.curHitPoint);
			
			enemyTower.PlayAttkEffect();
			
			enemyTower.HIt();
			
			if (enemyTower.HitText != null)
			{
				NGCUIInGamePanelPlay.CreateHudTextTowerHP (enemyTower.HitText, changedHP); 
			}			
		}
	}	
	
	/// <summary>
	/// Per-frame guide update, only while START.
	/// </summary>
	public void Update()
	{
		if (State == STATE.START)
		{
			PathGuideMgr.Instance.UpdateGuideOnPvP();
		}
	}

	public void UpdateTickOnInGame(float elapsedTime)
	{
		if (m_State == STATE.START)
		{
			// Timer update
			TimeSpan remainTimeSpan = m_EndDateTime - System.DateTime.Now;

			// Once the remaining time is negative, the display is no longer updated.
			if (remainTimeSpan.TotalSeconds >= 0)
			{
				if (remainTimeSpan.TotalSeconds <= m_WarnningTime)
				{
					// E.g. with a warning time of 10 and 7.6 seconds left, sec is 7 and is shown
					// once; 0 is never shown.
					int sec = (int)remainTimeSpan.TotalSeconds;
					if (sec > 0 && m_CurWarnningTime != sec)
					{
						m_CurWarnningTime = sec;
						NGCUIInGamePanelPlay.root.SetTimeWithAniOnPvP(m_CurWarnningTime.ToString());
					}				
				}
				else
				{
					NGCUIInGamePanelPlay.root.SetTimeOnPvP(GetPlayTimeToString(remainTimeSpan));
				}
			}
			
			// Every listed player must have a ComBSPvPCha here.
			foreach (NGCPvPPlayerInfo user in m_PlayerInfoList)
			{
				user.ComBSPvPCha.UpdateTickOnInGame(elapsedTime);
			}
		}
		else if (m_State == STATE.END)
		{
			// count down on end
			if (m_EndInfo != null)
			{
				// Shown only after SetMatchInfoInTournamentOrGuild has stored end info.
				TimeSpan remainTimeSpan = m_EndMatchTimeInTournamentOrGuild - System.DateTime.Now;
				
				NGCUIInGamePanelPvPResult.root.SetEndMatchTimeInTournamentOrGuild(GetPlayTimeToString(remainTimeSpan));
			}
		}
	}
	
	
	/// <summary>
	/// Turns the player's character toward the opposite team's tower, found by tag; returns without
	/// change if that tower isn't found.
	/// </summary>
	public void LookEnemyTower(NGCPvPTeamElem elem)
	{
		GameObject enemyTower	= null;
		if (elem.Team.TeamType == DefineNGCNetPvP.TEAM_TYPE.BLUE)
		{
			enemyTower = GameObject.FindGameObjectWithTag(DefineSystem.TAG_PvP_Tower_Red);
			if (enemyTower == null)
			{
				return;
			}
		}
		else if (elem.Team.TeamType == DefineNGCNetPvP.TEAM_TYPE.RED)
		{
			enemyTower = GameObject.FindGameObjectWithTag(DefineSystem.TAG_PvP_Tower_Blue);
			if (enemyTower == null)
			{
				return;
			}
		}		
		
		
		Quaternion rotation = Quaternion.identity;
		rotation = MyMath.GetLookQuaternionFromObjectToOjbect(elem.PlayerInfo.ComBSPvPCha.transform, enemyTower.transform);	
		elem.PlayerInfo.ComBSPvPCha.transform.rotation = rotation;	
	}

	/// <summary>
	/// Sets every bit of the control action mask while the option menu shows and clears it when the
	/// menu hides, the same clear that Start does.
	/// </summary>
	public void ProcessOnShowOptionMenu(bool isShow)
	{
		if (isShow)
		{
			BSControlMgr.Instance.ControlActionBitMask.SetTotal();
		}
		else
		{
			BSControlMgr.Instance.ControlActionBitMask.Clear();
		}
	}

}
