/*
 * Coordinates PvP as a lazily created singleton. It holds the mode, the team manager, the current
 * NGCPvPInGame and the connection settings. ReadyPvP builds the in-game object and either starts
 * loading the PvP scene or reports a fatal error. ExitInGmae and GoToLobby tear the match down and
 * load the lobby. Latency is measured between a Send and a Recv call that share a timestamp and an
 * in-flight flag.
 */
using System;
using Fun;
using UnityEngine;
using torromex;

public class NGCPvPMgr
{
	static volatile NGCPvPMgr instance;
	public static NGCPvPMgr Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new NGCPvPMgr();
			}	
			
			return instance;
		}
	}
	
	private int					m_BGMSoundID;
	
	/// <summary>
	/// Pvp_Mode and PvPMode read the same field; only Pvp_Mode can set it.
	/// </summary>
	DefineNGCNetPvP.PVP_MODE	m_PvPMode	= DefineNGCNetPvP.PVP_MODE.NONE;

	private NGCPvPTeamMgr		m_TeamMgr = null;

	private NGCPvPInGame		m_InGame;
	
	private string				m_Ip;
	private uint				m_Port;
	private string				m_MatchID;
	private string				m_Token;
	
	private float				m_SendLatencyTime;
	private uint				m_LatencyTime;
	private bool				m_IsSendingLatencyPkt;

	Fun.FunapiNetwork			m_networkPvP	= null;
	Fun.FunapiNetwork			m_networkChat	= null;
	

	
	public DefineNGCNetPvP.PVP_MODE Pvp_Mode	{ get{ return m_PvPMode; } set { m_PvPMode = value; } } 
	public int BGMSoundID						{ get{ return m_BGMSoundID; } set { m_BGMSoundID = value; } }
	public NGCPvPTeamMgr TeamMgr { get {return m_TeamMgr; } }
	public NGCPvPInGame InGame					{ get { return m_InGame; } }

	public String Ip							{ get { return m_Ip; } set { m_Ip = value; } }
	public uint	  Port							{ get { return m_Port; } set { m_Port = value; } }
	public String MatchID						{ get { return m_MatchID; } set { m_MatchID = value; } }
	public String Token							{ get { return m_Token; } set { m_Token = value; } }
	public DefineNGCNetPvP.PVP_MODE PvPMode		{ get { return m_PvPMode; } }

	public Fun.FunapiNetwork NetworkPvP			{ get { return m_networkPvP; } set { m_networkPvP = value; } }
	public Fun.FunapiNetwork NetworkChat		{ get { return m_networkChat; } set { m_networkChat = value; } }

	private NGCPvPMgr()
	{
	}	
	
	public NGCPvPTeamMgr CreateEmptyTeam()
	{
		m_TeamMgr = new NGCPvPTeamMgr();

		return m_TeamMgr;
	}
	
	/// <summary>
	/// On success it sends a ping and loads the PvP loading set; on failure it reports
	/// LOAD_DATA_FROM_SERVER_IN_PVP as a fatal client error.
	/// </summary>
	public void ReadyPvP(PVP_AccessRes sdbMapData)
	{
		if (CreateInGame(sdbMapData))
		{
			ComNGCNetIFPvPRoot.root.SendPingReq();
			NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOADING_PVP,
										ComNGCScenePvPLoading.LoadResultScene, false, true);
		}
		else
		{
			NGCErrorCodeMgr.Instance.ProcessClientFatalError((int)DefineError.ERROR_NO.LOAD_DATA_FROM_SERVER_IN_PVP, null, true, null);
		}


	}
	public void UpdateTickOnInGame(float elapsedTime)
	{
		if (m_InGame != null)
		{
			m_InGame.UpdateTickOnInGame(elapsedTime);
		}
	}
	
	// 게임안에 배틀 스테이지에 넘겨준다.
	private bool CreateInGame (PVP_AccessRes sdbMapData)
	{
		// The new object replaces the old one even if SetValue fails, so InGame is then non-null
		// but incomplete.
		m_InGame = new NGCPvPInGame();
		
		if (!m_InGame.SetValue(sdbMapData)) 
		{
			return false;
		}

		return true;
	}
	
	/// <summary>
	/// The in-game object is cleared and dropped before the team manager is cleared.
	/// </summary>
	public void ClearForPvP()
	{
		if (m_InGame != null)
		{
			m_InGame.Clear();	
		}
		
		m_InGame = null;
		
		TeamMgr.ClearForPvP();
		
	}
	
	public void ClearAll()
	{
		ClearForPvP();
	}
	
	
	public void SendCheckLatencyTime()
	{
		// Unity's Time.time in seconds; the flag marks a measurement as in flight.
		m_SendLatencyTime = Time.time;
		m_IsSendingLatencyPkt = true;
	}
	
	public bool IsSendingCheckLatencyTime()
	{
		return m_IsSendingLatencyPkt;
	}
	
	public void RecvCheckLatencyTime()
	{
		// E.g. sent at 12.5 and received at 12.75 gives 250 ms, which is stored on the local
		// player and reported to the server.
		m_LatencyTime = (uint)((Time.time - m_SendLatencyTime) * 1000f);
		m_IsSendingLatencyPkt = false;
		
		Instance.InGame.MyPlayerInfo.Latency = m_LatencyTime;
		
		ComNGCNetIFPvPRoot.root.SendPeerLatencyReq(m_LatencyTime, false);
	}

	// 베틀 스테이지 서버에 npot, ping을 요청한다.
    public void SendMatchProgressAndLatency(bool isLoadingComplete = false)
	{
		if (DefineNGCGamePlay.IS_PVP())
		{
			// Once loading is complete it reports 1.0 without a ping. During loading it reports
			// current progress and pings only when no latency measurement is in flight.
			if (isLoadingComplete)
			{
				ComNGCNetIFPvPRoot.root.SendMatchProgressReq(1.0f, true);
			}
			else
			{
				ComNGCNetIFPvPRoot.root.SendMatchProgressReq(NGCResMgr.Instance.Progress, false);
				
				if (!m_IsSendingLatencyPkt)
				{
					ComNGCNetIFPvPRoot.root.SendPingReq();
				}
			}
		}
	}

	// BS Server connect
	public void StartPvP()
	{
		// Only friendship and individual modes send an entry statistic.
		if (Instance.Pvp_Mode == DefineNGCNetPvP.PVP_MODE.FRIENDSHIP)
		{
			NGCStatisticsMgr.Instance.Send_Scenario_PvP_Enter_Friend();
		}
		else if (Instance.Pvp_Mode == DefineNGCNetPvP.PVP_MODE.INDIVIDUAL)
		{
			NGCStatisticsMgr.Instance.Send_Scenario_PvP_Enter_Individual();
		}
		
		if (!ComNGCNetIFPvPRoot.root.TryConnect())
		{
		}
	}

	public void ExitInGmae()
	{
		// 배틀서버연결클라이언트 객체가 있으면 connect reqt 후에 로비서버로 돌아간다.
		if (Instance.InGame != null
			&& ComNGCNetIFPvPRoot.root.network != null)
		{
			ComNGCNetIFPvPRoot.root.SendExitReq();
		}
		else // 아니면 바로 로비서버로 돌아간다.
		{
			// Without an in-game object or a PvP network it goes to the lobby directly.
			GoToLobby();
		}
	}

	public void GoToLobby()
	{
		// Clears PvP state before the lobby scene is loaded.
		ClearForPvP();
		
		
		ComNGCScenePvP.ProcessWhenCompleteLoadingUI();
		NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOBBY,
			                            ComNGCSceneLobby.LoadResultFromPvP, true, true);
	}

	public NGCPvPLoadImageInfo GetLoadImageInfo()
	{
		NGCPvPLoadImageInfo imageInfo = null;
		
		// Friendship, individual and guild each have their own image; any other mode, including
		// NONE and GUILD_TOURNARMENT, uses the guild tournament image.
		if (Instance.PvPMode == DefineNGCNetPvP.PVP_MODE.FRIENDSHIP)
		{
			imageInfo = NGCDataMgr.Instance.DataVar.PvPLoadImage.PvPUnRank;
		}
		else if (Instance.PvPMode == DefineNGCNetPvP.PVP_MODE.INDIVIDUAL)
		{
			imageInfo = NGCDataMgr.Instance.DataVar.PvPLoadImage.PvPPrivate;
		}
		else if (Instance.PvPMode == DefineNGCNetPvP.PVP_MODE.GUILD)
		{
			imageInfo = NGCDataMgr.Instance.DataVar.PvPLoadImage.PvPGuild;
		}
		else
		{
			imageInfo = NGCDataMgr.Instance.DataVar.PvPLoadImage.PvPGuildTnmt;
		}
		
		return imageInfo;
	}
}
