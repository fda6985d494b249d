/*
 * Keeps the TCP link to the PvP server through the Funapi network library and turns server
 * messages into game-state changes, and local actions into requests. TryConnect works only while
 * NGCPvPMgr holds an IP. It builds or reuses a FunapiNetwork with one TCP transport, registers one
 * handler per PvP message type, starts the network and asks for access with the account id and
 * token. Unity's Update pumps the network, then runs a locked queue of deferred calls that
 * transport callbacks use to reach the lobby. Most receive handlers check the match state in
 * NGCPvPMgr.Instance.InGame, unpack the message, find the player by slot index and pass the data
 * to that player's character. Send methods build the matching request, and most of them send only
 * while the transport state is not kNone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Fun;
using dictionary = System.Collections.Generic.Dictionary<string, object>;

/// <summary>
/// Scene component that owns the PvP network objects and exposes itself through the static root.
/// Other code reaches it that way to send requests or to queue work for the Update loop.
/// </summary>
public class ComNGCNetIFPvPRoot : MonoBehaviour 
{
	/// <summary>
	/// Four movement kinds, numbered 0 to 3 in order, matching the four MoveStart request and info
	/// pairs handled below (Gen, BePulled, Anicurve, Dash).
	/// </summary>
	public enum MOVE_TYPE
	{
		GEN = 0,
		BE_PULLED,
		ANICURVE,
		DASH,
	}
	
	#region MEMBER VARIABLE
	/// <summary>
	/// Set in Awake and cleared in OnDestroy. CreateNetwork sends its access request through this
	/// reference, so it must point at the live instance before TryConnect runs.
	/// </summary>
	public static ComNGCNetIFPvPRoot root;
    
    // network
    private FunapiNetwork network_;
	/// <summary>
	/// The transport last built by GetNewTransport. Every send method except SendAccessReq reads
	/// its state first, so CreateNetwork must have run before any of them is called.
	/// </summary>
	private FunapiTransport transport_;
	
	#endregion
	
	/// <summary>
	/// Shape of a parameterless callback that is queued by AddFuncAvoidSubThread and run later by
	/// UpdateQueueAvoidSubThread.
	/// </summary>
	public delegate void DelegateAvoidSubThreadFunc();
	
	/// <summary>
	/// Pending deferred callbacks. Every access is done under a lock on this list, so producers and
	/// the Update loop never touch it at the same time.
	/// </summary>
	private List<DelegateAvoidSubThreadFunc> m_AvoidSubThreadFuncList = new List<DelegateAvoidSubThreadFunc>();
    
    #region PROPERTY
	/// <summary>
	/// The network in use. Reads return the backing field, so after DisConnect or OnSessionClosed
	/// this is null, and the send methods return early on that.
	/// </summary>
	public FunapiNetwork network
	{
		get{ return network_; }
		set
		{
			// Assigning this property pushes the network_ field to NGCPvPMgr.Instance.NetworkPvP,
			// which lets the manager share the same network object. CreateNetwork does this right
			// after building a new network.
			NGCPvPMgr.Instance.NetworkPvP = network_;
		}
	}
	#endregion
    
    // sequence of calling
	void Awake()
	{
		// cache pointers of shared objects
		root = this;
	}
	
	/// <summary>
	/// Empty Unity hook. All setup happens in Awake and TryConnect.
	/// </summary>
	void Start()
	{
	}

    // can create network?
	private bool IsCanCreateNetwork()
	{
        // A connection needs a non-empty IP. OnTransportClosed sets Ip back to null, so after a
        // close TryConnect returns false until something stores a new IP.
        return !string.IsNullOrEmpty(NGCPvPMgr.Instance.Ip);
	}
    
	/// <summary>
	/// Runs once per frame. The network is pumped first, so handlers it fires in this frame can
	/// queue deferred calls that the drain below runs in the same frame.
	/// </summary>
	public void Update()
	{	
		// network_ is null before the first connect and after DisConnect, CheckConnection or
		// OnSessionClosed, so the pump is skipped then.
		if (network_ != null)
		{
			network_.Update();
		}
        
        // Runs the deferred calls even while no network exists, so callbacks queued just before a
        // disconnect still execute.
        UpdateQueueAvoidSubThread();
	}

    // try to connect to server
	public bool TryConnect()
	{
        // Returns false without touching the network when no IP is set. Otherwise it creates or
        // refreshes the network and starts it, then returns true. The start result is not checked.
        if(IsCanCreateNetwork())
        {
            // CreateNetwork ends by calling SendAccessReq, so the access request is attempted
            // before network_.Start runs. Whether it goes out then depends on the guard at the top
            // of SendAccessReq.
            CreateNetwork();
            network_.Start();
            return true;
        }
		return false;
	}
    
    // create transport
	private FunapiTransport GetNewTransport(TransportProtocol protocol, string ip, UInt16 port)
	{
        // Builds a transport for the given protocol. A FunapiConfig transport is preferred.
        // Otherwise only kTcp gets a transport, so any other protocol yields null when no valid
        // config is present.
        FunapiTransport transport = null;
        // Messages are always encoded as protobuf. The handlers below unpack every body as a
        // FunMessage and depend on this.
        FunEncoding encoding = FunEncoding.kProtobuf;
                // try to create from FunapiConfig.
        if (FunapiConfig.IsValid) 
		{
            // The config path ignores the ip and port arguments and always asks for the default
            // encryption type.
            transport = FunapiConfig.CreateTransport(protocol, encoding, EncryptionType.kDefaultEncryption);
        }
        
        // create and configure (if not created from FunapiConfig).
        if (transport == null) 
		{
            // Only reached when the config was invalid or returned null.
            if (protocol == TransportProtocol.kTcp) 
			{
                // Built from the IP and port that CreateNetwork reads from NGCPvPMgr. The port is
                // narrowed to UInt16 by the caller.
                transport = new FunapiTcpTransport(ip, port, encoding);
                
                // Automatic reconnect is turned off. After a drop, the close and timeout callbacks
                // below drive what happens next.
                transport.AutoReconnect = false;
				// Copies the app-wide TCP encryption choice when it is one of the two named engine
				// types. Any other value leaves the encryption the transport was created with.
				// Config-built transports never reach this branch.
				if (ComNGCApp.root.tcpEncryption == EncryptionType.kIFunEngine1Encryption)
				{
                    (transport as FunapiTcpTransport).SetEncryption(EncryptionType.kIFunEngine1Encryption);
				}
				else if (ComNGCApp.root.tcpEncryption == EncryptionType.kIFunEngine2Encryption)
				{
					(transport as FunapiTcpTransport).SetEncryption(EncryptionType.kIFunEngine2Encryption);
				}
            } 
		}
        
        // A null transport is returned without callbacks, and the caller still attaches it.
        if (transport != null) 
		{
            // Wires the lifecycle events to this component. Of these, only the close and timeout
            // handlers do any work.
            transport.StartedCallback += OnTransportStarted;
            transport.StoppedCallback += OnTransportClosed;
            transport.FailureCallback += OnTransportFailure;
            transport.ConnectTimeoutCallback += OnConnectTimeout;
            // The timeout that raises OnConnectTimeout, which offers a retry dialog.
            transport.ConnectTimeout = 10f;
        }
        
        // Returns the configured transport, or null in the cases described above.
        return transport;
	}

	/// <summary>
	/// Prepares the network for TryConnect and then requests access.
	/// </summary>
	private void CreateNetwork()
	{
		// The protocol is always TCP. A fresh network is built when none exists or the existing
		// one has no session reliability. A session-reliable network is reused and only gets a TCP
		// transport if it lacks one.
		TransportProtocol arState_Protocol = TransportProtocol.kTcp;
		
		// create and configure, if needed.
		if (network_ == null || !network_.SessionReliability) 
		{
			// create funapi network.
			network_ = new FunapiNetwork(true);
			
			// set handlers.
			network_.OnSessionInitiated += OnSessionInitiated;  
			// Closing the session drops network_, so the next TryConnect builds a new network.
			network_.OnSessionClosed += OnSessionClosed;
			// Maintenance notices go to OnMaintenanceMessage, which reads the encoding of the
			// default protocol.
			network_.MaintenanceCallback += OnMaintenanceMessage;
			
			
			// Each message-type string is bound to one handler. Inside, each handler unpacks the
			// body with the MessageType member of the same name, so the string and the enum member
			// must match.
			network_.RegisterHandler("PVP_AccessRes_", OnRecvAccessRes);
			network_.RegisterHandler("PVP_UserInfo_", OnRecvUserInfo);
			network_.RegisterHandler("PVP_LocationInfo_", OnRecvLocationInfo);
			network_.RegisterHandler("PVP_MatchBeginInfo_", OnRecvMatchBeginInfo);
			network_.RegisterHandler("PVP_MatchEndInfo_", OnRecvMatchEndInfo);
			network_.RegisterHandler("PVP_MatchProgressInfo_", OnRecvMatchProgressInfo);
			network_.RegisterHandler("PVP_PeerLatencyInfo_", OnRecvPeerLatencyInfo);
			network_.RegisterHandler("PVP_ExitRes_", OnRecvExitRes);
			network_.RegisterHandler("PVP_DropPeerInfo_", OnRecvDropPeerInfo);
			network_.RegisterHandler("PVP_PongRes_", OnRecvPongRes);
			// Skills used by other players arrive here, through the same message family that
			// SendUseSkillReq starts.
			network_.RegisterHandler("PVP_UseSkillReqInfo_", OnRecvUseSkillReqInfo);
			network_.RegisterHandler("PVP_ActionTerminateInfo_", OnRecvActionTerminateInfo);
			network_.RegisterHandler("PVP_ActionFailRes_", OnRecvActionFailRes);
			network_.RegisterHandler("PVP_ActionInfo_", OnRecvActionInfo);
			network_.RegisterHandler("PVP_RevivalInfo_", OnRecvRevivalInfo);
			network_.RegisterHandler("PVP_MetamorphosisEnergyChangeInfo_", OnRecvMetamorphosisEnergyChageInfo);
			network_.RegisterHandler("PVP_DashStartInfo_", OnRecvDashStartInfo);
			network_.RegisterHandler("PVP_DashEndInfo_", OnRecvDashEnd);
			network_.RegisterHandler("PVP_EffectInfo_", OnRecvEffectInfo);
			network_.RegisterHandler("PVP_ApplyFunctionTerminateInfo_", OnRecvApplyFunctionTerminateInfo);
			network_.RegisterHandler("PVP_BuffMaxHPIncreaseInfo_", OnRecvBuffMaxHPIncreaseInfo);
			network_.RegisterHandler("PVP_HPInfo_", OnRecvHPInfo);
            // The seven movement messages mirror the seven movement Send methods at the end of the
            // class. Their handlers skip the local player through IsMine.
            network_.RegisterHandler("PVP_MoveStartGenInfo_", OnRecvMoveStartGenInfo);
            network_.RegisterHandler("PVP_MoveStartBePulledInfo_", OnRecvMoveStartBePulledInfo);
            network_.RegisterHandler("PVP_MoveStartDashInfo_", OnRecvMoveStartDashInfo);
            network_.RegisterHandler("PVP_MoveStartAnicurveInfo_", OnRecvMoveStartAnicurveInfo);
            network_.RegisterHandler("PVP_MoveMoveInfo_", OnRecvMoveMoveInfo);
            network_.RegisterHandler("PVP_MoveStopInfo_", OnRecvMoveStopInfo);
            network_.RegisterHandler("PVP_MoveStopRightNowInfo_", OnRecvMoveStopRightNowInfo);

			
			// set session from network
			network = network_;

			// create TCP transports.
			transport_ = GetNewTransport(arState_Protocol, NGCPvPMgr.Instance.Ip, (UInt16)NGCPvPMgr.Instance.Port);

            // By this point network = network_ has published the new network to NGCPvPMgr, and
            // transport_ now refers to the transport being attached.
            network_.AttachTransport(transport_);
		}
		else
		{
			// if already created, just check if network has protocol transport.
			if (network_.HasTransport(arState_Protocol) == false) 
			{
				// A reused network keeps its old transports. A TCP transport is built and attached
				// only when none exists, and transport_ is refreshed then.
				transport_ = GetNewTransport(arState_Protocol, NGCPvPMgr.Instance.Ip, (UInt16)NGCPvPMgr.Instance.Port);
                network_.AttachTransport(transport_);
			}
			
			// set default protocol.
			network_.SetDefaultProtocol(arState_Protocol);
		}
		
		// Logs whether session reliability is on and the network's config text. This goes through
		// the property, which is non-null here because both branches leave network_ set.
		DebugUtils.LogFormat("Networking [{0}] - {1}", (network.SessionReliability ? "session-reliability" : "non session-reliability"), network.GetConfigInfo());

        // Access is requested right away through the static instance, with the account id and PvP
        // token.
        root.SendAccessReq();
	}	
	
	/// <summary>
	/// Tears down the connection from this side. network_ is nulled at the end in every case, but
	/// transport_ keeps its last reference.
	/// </summary>
	public void DisConnect()
	{
        // Cancels any pending MonoBehaviour Invoke calls on this component, so nothing scheduled
        // runs against a network that is gone.
        CancelInvoke();
        
        if (network_ != null) 
		{
			// Stop is called only on a network that has started. The argument passed depends on
			// session reliability.
			if (network_.Started)
			{
				if (network_.SessionReliability)
				{
					network_.Stop(false);
				}
				else
				{
					network_.Stop(true);
				}
			}
        }
        
        // Runs even when Stop was skipped. From here on, Update stops pumping and the property
        // reads null.
        network_ = null;
	}
	
	/// <summary>
	/// Drops a network that is no longer connected. Nothing happens when there is no network or the
	/// connection is up.
	/// </summary>
	private void CheckConnection()
	{
		if (network_ == null)
		{
			return;
		}
		
		// connected?
		if (network_.Connected == true) 
		{
			return;
		}
		
		// session re-connect failed or temporary disconnected, so clean up funapi network.
		network_.Stop(true);
		// Cleared after Stop(true), so the next TryConnect takes the fresh-network branch of
		// CreateNetwork.
		network_ = null;
	}
    
	#region FUN NETWORK DELEGATE CALLBACK FUNCTION
    /// <summary>
    /// Registered for session start and takes no action.
    /// </summary>
    private void OnSessionInitiated(string session_id)
	{
	}
	
    private void OnSessionClosed()
    {
		// Dropping the reference makes Update skip the pump. The send methods return at their
		// network null check, as long as transport_ is not in state kNone.
		network_ = null;
    }

    /// <summary>
    /// Shows an OK/Cancel dialog when the transport times out. With a live network, OK calls
    /// network.Start to retry. Without one, OK has no action. In both cases Cancel runs this
    /// class's Cancel.
    /// </summary>
    private void OnConnectTimeout(TransportProtocol protocol)
	{
        if (network != null)
        {
            // The text comes from the localizer under a fixed key. The other branch uses a
            // different key.
            BSModalDlgMgr.root.ShowDlg(SolriRel.FLLocalizeMgr.Instance.Find(1006001),
                                       BSModalDlgMgr.TYPE.OKCANCEL,
                                       new BSModalDlgMgr.DelegateFunc(network.Start),
                                       new BSModalDlgMgr.DelegateFunc(Cancel),
                                       DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
        }
        else
        {
            BSModalDlgMgr.root.ShowDlg(SolriRel.FLLocalizeMgr.Instance.Find(-1),
                                       BSModalDlgMgr.TYPE.OKCANCEL,
                                       null,
                                       new BSModalDlgMgr.DelegateFunc(Cancel),
                                       DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
        }
        
        
	}
    
    /// <summary>
    /// Backs out of a failed connection. In the lobby it ends the progress display of the PvP mode
    /// selection. In a match it queues the return to the lobby. With neither, it does nothing.
    /// </summary>
    private void Cancel()
    {
        if(LobbyMgr.root != null && LobbyMgr.root.selPvPMode != null)
        {
            LobbyMgr.root.selPvPMode.OffProgress();
        }
        else if(NGCPvPMgr.Instance.InGame != null)
        {
            // Queued instead of called directly, so GoToLobby runs from Update on the main loop.
            AddFuncAvoidSubThread(NGCPvPMgr.Instance.GoToLobby);
        }
    }
    #endregion

    // transport callback
    private void OnTransportStarted(TransportProtocol protocol)
    {
    }

	/// <summary>
	/// When the transport closes after the match result has been sent (state SEND_END), the return
	/// to the lobby is queued for the Update loop.
	/// </summary>
	private void OnTransportClosed(TransportProtocol protocol)
	{
		if (NGCPvPMgr.Instance.InGame != null && NGCPvPMgr.Instance.InGame.MatchResultState == NGCPvPInGame.MATCH_RESULT_STATE.SEND_END)
        {
            AddFuncAvoidSubThread(NGCPvPMgr.Instance.GoToLobby);
        }

		// Clearing the IP blocks TryConnect until a new address is set, whatever the match state
		// was.
		NGCPvPMgr.Instance.Ip = null;
	}
	
    /// <summary>
    /// Maintenance payloads are decoded by the encoding of the default protocol's transport. This
    /// class always sets up protobuf TCP, so the protobuf branch is the one that applies.
    /// </summary>
    private void OnMaintenanceMessage(string msg_type, object body)
	{
		// get encoding of default transport. (lobby-server use tcp by default)
		FunEncoding arEncoding = network_.GetEncoding(network_.GetDefaultProtocol());
		
		// protocol : Any protocol
		if (arEncoding == FunEncoding.kNone) 
        {
			// kNone means no usable transport encoding, so the body is left untouched.
			return;
        }

		// protocol : protobuf
		if (arEncoding == FunEncoding.kProtobuf) 
		{
			funapi.network.fun_message.FunMessage arMessage = body as funapi.network.fun_message.FunMessage;
			
			// Unpacks the maintenance payload from the FunMessage. A null result ends the handler.
			object arBody_Object = network_.GetMessage(arMessage, MessageType.pbuf_maintenance);
			
			if (null == arBody_Object)
			{
				return;
			}
			
			funapi.management.maintenance_message.MaintenanceMessage arBody = arBody_Object as funapi.management.maintenance_message.MaintenanceMessage;
		}
		// protocol : json
		else if (arEncoding == FunEncoding.kJson)
		{
			// For JSON, the body is expected to be the string-keyed dictionary aliased at the top
			// of the file.
			DebugUtils.Assert(body is dictionary);
			dictionary arBody = body as dictionary;
		}
	}

	/// <summary>
	/// Empty handler. Nothing in this class registers it.
	/// </summary>
	private void OnStoppedAllTransport()
	{
		
	}
	
    #region TRANSPORT CALLBACK
	private void OnTransportConnectFailed(TransportProtocol protocol)
	{
	}

	private void OnTransportDisconnected(TransportProtocol protocol)
	{
	}

	/// <summary>
	/// Registered as the transport's FailureCallback in GetNewTransport. It takes no action.
	/// </summary>
	private void OnTransportFailure(TransportProtocol protocol)
	{
	}
	#endregion
    
	void OnDestroy()
	{
		// Clears the static reference so later callers see no instance. Note that CreateNetwork
		// dereferences root.
		root = null;
	}

	/// <summary>
	/// Stops the network when the application exits, if one still exists.
	/// </summary>
	void OnApplicationQuit()
	{
		if (network_ != null) 
		{
			// stop funapi.
			network_.Stop(true);
		}
	}
    #region CALLBACK FUNCTION FROM OTHER PLACE
	/// <summary>
	/// Queues a callback for the next UpdateQueueAvoidSubThread. The lock makes this callable from
	/// a thread other than the one running Update. Duplicates are kept and run once each.
	/// </summary>
	public void AddFuncAvoidSubThread(DelegateAvoidSubThreadFunc info)
	{
		lock (m_AvoidSubThreadFuncList)
		{
			m_AvoidSubThreadFuncList.Add(info);
		}
	}
	
	/// <summary>
	/// Runs all queued callbacks in the order they were added. It returns at once when the queue is
	/// empty.
	/// </summary>
	public void UpdateQueueAvoidSubThread()
	{
		DelegateAvoidSubThreadFunc[] funcs;
		lock (m_AvoidSubThreadFuncList)
		{
			if (m_AvoidSubThreadFuncList.Count == 0)
			{
				return;
			}
			// The list is copied and cleared while the lock is held, and the copies run after the
			// lock is released. A callback can therefore queue more work without blocking, and
			// that work runs on the next call.
			funcs = m_AvoidSubThreadFuncList.ToArray();
			m_AvoidSubThreadFuncList.Clear();
		}
		
		// If a callback throws, the rest of this batch does not run. They were already removed
		// from the queue, so they are lost.
		for (int i = 0; i < funcs.Length; ++i)
		{
			funcs[i]();
		}
	}
    #endregion
	
    #region HTTP
    
    private void OnHttpRequestFailure(string msg_type)
	{
	}	
	#endregion
    
    #region RECV MESSAGE CALLBACK
    /// <summary>
    /// Handles the reply to SendAccessReq. Only the authentication-success result moves on, by
    /// passing the whole message to NGCPvPMgr.ReadyPvP. Other results are ignored.
    /// </summary>
    public void OnRecvAccessRes(string msg_type, object body)
	{
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		// Every handler unpacks its payload the same way. GetMessage pulls the typed body for the
		// given MessageType, and a null result ends the handler quietly.
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_AccessRes_);
		
		if (null == arMessage_Object)
		{
			return;
		}
		DebugUtils.Log("--- Recv Message : PVP_AccessRes ---");
		torromex.PVP_AccessRes arMessage = arMessage_Object as torromex.PVP_AccessRes;
		if (arMessage.PVP_ACCESS_RESULT_TYPE == torromex.PVP_ACCESS_RESULT_TYPE.PVP_ACCESS_RESULT_TYPE_AUTHENTICATION_SUCCESS)
		{
			NGCPvPMgr.Instance.ReadyPvP(arMessage);
		}
	}

	/// <summary>
	/// Stores each user entry on the player in the slot it names. This needs InGame but not a
	/// started match, so it can arrive during loading.
	/// </summary>
	public void OnRecvUserInfo(string msg_type, object body)
	{
        DebugUtils.Log("--- Recv Message : USER_INFO ---");
		if(NGCPvPMgr.Instance.InGame == null)
		{
			return;
		}
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_UserInfo_);
		
		if (null == arMessage_Object)
		{
			return;
		}
		torromex.UserInfo arMessage = arMessage_Object as torromex.UserInfo;

		foreach(torromex.UserInfos userInfo in arMessage.UserInfos)
		{
			// Slot indices arrive unsigned and are cast to int for the lookup. A slot with no
			// player is logged and skipped, and the remaining entries are still applied.
			NGCPvPPlayerInfo findUser = NGCPvPMgr.Instance.InGame.GetUser((int)userInfo.slotIndex);
			if(findUser != null)
			{
				findUser.SDBChaData = userInfo;
			}
			else
			{
                DebugUtils.LogFormat("##### UserInfo : findUser - {0} #####", userInfo.slotIndex);
			}
		}
	}

    /// <summary>
    /// Handles location updates only while the match is running. It resolves the sending player and
    /// stops for an unknown slot or for the local character.
    /// </summary>
    public void OnRecvLocationInfo(string msg_type, object body)
	{
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if (game == null || false == game.IsStart)
			return;

		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_LocationInfo_);
		
		if (null == arMessage_Object)
		{
			return;
		}

		torromex.LocationInfo arMessage = arMessage_Object as torromex.LocationInfo;
        
        NGCPvPPlayerInfo player = game.GetUser((int)arMessage.id);
        // The local player is recognised by comparing its character object with the main player's.
        // The movement handlers below use IsMine for this instead.
        if(player == null || player.ComBSPvPCha.BSCharacter == ComBSMainPlayer.root.BSCharacter)
            return;
    }
    
	/// <summary>
	/// Starts the match. It is accepted only while InGame is in the SET_DATA state. In any other
	/// state, including no game at all, the client asks to leave through SendExitReq.
	/// </summary>
	public void OnRecvMatchBeginInfo(string msg_type, object body)
	{
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if (game == null || game.State != NGCPvPInGame.STATE.SET_DATA)
        {
			SendExitReq();
			return;
        }
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_MatchBeginInfo_);
		
		if (null == arMessage_Object)
		{
			return;
		}
        
		torromex.MatchBeginInfo arMessage = arMessage_Object as torromex.MatchBeginInfo;
        
        // If game.Start reports failure, the client also asks to exit, so the server is never left
        // waiting on a client that could not start.
        if(false == game.Start())
        {
            SendExitReq();
        }
	}

	/// <summary>
	/// Ends a running match. game.End receives true when the message's TEAM_TYPE is TEAM_TYPE_1,
	/// and false for any other team.
	/// </summary>
	public void OnRecvMatchEndInfo(string msg_type, object body)
	{
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if(null == game || false == game.IsStart)
        {
            return;
        }        
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_MatchEndInfo_);
		
		if (null == arMessage_Object)
		{
			return;
		}
		
		torromex.MatchEndInfo arMessage = arMessage_Object as torromex.MatchEndInfo;
		
		if( game != null )
		{
            game.End(arMessage.TEAM_TYPE == torromex.TEAM_TYPE.TEAM_TYPE_1);
        }
	}
	
	/// <summary>
	/// Records another player's loading progress. It is accepted only while the match has not
	/// started, so late progress reports after the start are dropped.
	/// </summary>
	public void OnRecvMatchProgressInfo(string msg_type, object body)
	{
		NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if(null == game || game.IsStart)
        {
            return;
        }        
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_MatchProgressInfo_);
		
		if (null == arMessage_Object)
		{
			return;
		}
		
		torromex.MatchProgressInfo arMessage = arMessage_Object as torromex.MatchProgressInfo;
		
		//로딩
		if( game != null )
		{
            // Each message carries one progress entry. The value is stored as sent, the same 0 to
            // 100 scale that SendMatchProgressReq produces.
            NGCPvPPlayerInfo findUser = game.GetUser((int)arMessage.ProgressInfos.slotIndex);
            
        	if(null == findUser)
        	{
                DebugUtils.LogFormat("##### MatchProgressInfo : findUser - {0} #####", arMessage.ProgressInfos.slotIndex);
        	    return;
        	}
                	    
            findUser.Progress = arMessage.ProgressInfos.progressValue;
		}
	}
	
	/// <summary>
	/// Records one peer's measured latency. Like loading progress, it is accepted only before the
	/// match starts.
	/// </summary>
	public void OnRecvPeerLatencyInfo(string msg_type, object body)
	{
		NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if(null == game || game.IsStart)
        {
            return;
        }        
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;

		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_PeerLatencyInfo_);

		if (null == arMessage_Object)
		{
			return;
		}
		
		torromex.PeerLatencyInfo arMessage = arMessage_Object as torromex.PeerLatencyInfo;
		
		if( game != null )
		{
            NGCPvPPlayerInfo findUser = game.GetUser((int)arMessage.PeerLatencyInfos.slotIndex);
            
            if(null == findUser)
            {
                DebugUtils.LogFormat("##### PeerLatencyInfo : findUser - {0} #####", arMessage.PeerLatencyInfos.slotIndex);
                return;
            }
            
            findUser.Latency = arMessage.PeerLatencyInfos.latency;
		}
	}
	
	/// <summary>
	/// Handles the reply to SendExitReq. The EXIT UI control state that SendExitReq set is cleared
	/// first, then the connection is closed whatever the result. Only a success result also goes
	/// back to the lobby.
	/// </summary>
	public void OnRecvExitRes(string msg_type, object body)
	{
		if(NGCPvPMgr.Instance.InGame == null)
		{
			return;
		}
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_ExitRes_);
		
		if (null == arMessage_Object)
		{
			return;
		}

		DebugUtils.Log("--- Recv Message : EXIT_RES ---");
		torromex.PVP_ExitRes arMessage = arMessage_Object as torromex.PVP_ExitRes;
        ComNGCScenePvP.root.ClearControlState(ComNGCScenePvP.UI_CONTROL_STATE.EXIT);
        
		if (arMessage.PVP_EXIT_RESULT_TYPE == torromex.PVP_EXIT_RESULT_TYPE.PVP_EXIT_RESULT_TYPE_SUCCESS)
		{
            // DisConnect runs before GoToLobby, so the network is already gone when the lobby
            // takes over.
            DisConnect();
			NGCPvPMgr.Instance.GoToLobby();
        }
        else
        {
            DisConnect();
        }
	}
	
	/// <summary>
	/// Handles a peer leaving. A known player other than the local one gets DropPlayer. The local
	/// player and unknown slots are ignored, and unknown slots are logged.
	/// </summary>
	public void OnRecvDropPeerInfo(string msg_type, object body)
	{
		if(NGCPvPMgr.Instance.InGame == null)
		{
			return;
		}
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_DropPeerInfo_);
		
		if (null == arMessage_Object)
		{
			return;
		}

		torromex.DropPeerInfo	arMessage = arMessage_Object as torromex.DropPeerInfo;
        NGCPvPPlayerInfo player = NGCPvPMgr.Instance.InGame.GetUser((int)arMessage.slotIndex);

        if(null == player)
        {
            DebugUtils.LogFormat("##### DropPeerInfo : player - {0} #####", arMessage.slotIndex);
            return;
        }
        if(player.ComBSPvPCha.BSCharacter == ComBSMainPlayer.root.BSCharacter)
            return;

        player.DropPlayer();
	}

	/// <summary>
	/// Completes a latency sample started by SendPingReq, which records the send time through
	/// SendCheckLatencyTime. Pongs count only before the match starts. Later pongs are dropped.
	/// </summary>
	public void OnRecvPongRes(string msg_type, object body)
	{
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if(null == game || game.IsStart)
        {
            return;
        }
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_PongRes_);
		
		if (null == arMessage_Object)
		{
			return;
		}
		
		torromex.PongRes arMessage = arMessage_Object as torromex.PongRes;

        NGCPvPMgr.Instance.RecvCheckLatencyTime();
	}

	/// <summary>
	/// Replays another player's skill use. The player takes the rotation from the message, and if
	/// the skill is known, its effect and its ACT animation state.
	/// </summary>
	public void OnRecvUseSkillReqInfo(string msg_type, object body)
	{
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if(null == game || false == game.IsStart)
        {
            return;
        }
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_UseSkillReqInfo_);
		
		if (null == arMessage_Object)
		{
			return;
		}

		torromex.UseSkillReqInfo arMessage = arMessage_Object as torromex.UseSkillReqInfo;
        NGCPvPPlayerInfo player = game.GetUser((int)arMessage.slotIndex);
        
        if(null == player)
        {
            DebugUtils.LogFormat("##### UseSkillReqInfo : player - {0} #####", arMessage.slotIndex);
            return;
        }
        if(player.ComBSPvPCha.BSCharacter == ComBSMainPlayer.root.BSCharacter)
            return;

        // The message's rotation fields are copied straight into a quaternion, in the same x, y,
        // z, w order that SendUseSkillReq writes them.
        player.ComBSPvPCha.transform.rotation = new Quaternion((float)arMessage.Vector4.rotX,
                                                        (float)arMessage.Vector4.rotY,
                                                        (float)arMessage.Vector4.rotZ,
                                                        (float)arMessage.Vector4.rotW);
        
        // An unknown skill ID leaves only the rotation applied.
        BSSkill bsSkill = BSSkillMgr.Instance.Find(arMessage.skillID);
        if (bsSkill != null)
        {
            // Effect IDs of zero or below mean no effect, so none is created.
            if (bsSkill.DBSkill.Effect_ID > 0)
            {
                SolriRel.FLEffectMgr.Instance.MakeEffect(bsSkill.DBSkill.Effect_ID, player.ComBSPvPCha.gameObject,
                                                            player.ComBSPvPCha.gameObject, bsSkill,
                                                            null, null, false);
            }
            
            // Buff skills and skills without an animation curve (AniCurve_ID of zero or below)
            // turn off IsRealMove on the received-movement component while the action plays.
            if(DefineNGCGamePlay.IS_BUFF_SKILL(bsSkill.DBSkill.Animation_ID) == true
               || bsSkill.DBSkill.AniCurve_ID <= 0)
            {
                player.ComBSPvPCha.ComRecvMove.IsRealMove = false;
            }
            
            player.ComBSPvPCha.BSCharacter.MyFsm.Fsm.ChangeState((int)DefineEnumGame.EnChaState.ACT, bsSkill.DBSkill.Animation_ID, false, false);
        }
	}
	
	/// <summary>
	/// Passes an action-end message to the player in the given slot, the local player included.
	/// Unknown slots are logged.
	/// </summary>
	public void OnRecvActionTerminateInfo(string msg_type, object body)
	{
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if(null == game || false == game.IsStart)
        {
            return;
        }
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_ActionTerminateInfo_);
		
		if (null == arMessage_Object)
		{
			return;
		}

		torromex.ActionTerminateInfo arMessage = arMessage_Object as torromex.ActionTerminateInfo;
        NGCPvPPlayerInfo player = game.GetUser((int)arMessage.slotIndex);

        if(null != player)
        {
            player.ComBSPvPCha.ActionTerminate(arMessage);
        }
        else
        {
            DebugUtils.LogFormat("##### ActionTerminateInfo : player - {0} #####", arMessage.slotIndex);
        }
	}
	
	/// <summary>
	/// Action failures always concern the local player. The message goes to MyPlayerInfo's
	/// character without a slot lookup.
	/// </summary>
	public void OnRecvActionFailRes(string msg_type, object body)
	{
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if(null == game || false == game.IsStart)
        {
            return;
        }
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_ActionFailRes_);
		
		if (null == arMessage_Object)
		{
			return;
		}

		torromex.ActionFailRes arMessage = arMessage_Object as torromex.ActionFailRes;
        NGCPvPMgr.Instance.InGame.MyPlayerInfo.ComBSPvPCha.ActionStartFail(arMessage);
	}

	/// <summary>
	/// Starts a server-confirmed action on the player in the given slot, the local player included.
	/// Unknown slots are logged.
	/// </summary>
	public void OnRecvActionInfo(string msg_type, object body)
	{
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if(null == game || false == game.IsStart)
        {
            return;
        }
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_ActionInfo_);
		
		if (null == arMessage_Object)
		{
			return;
		}

		torromex.ActionInfo arMessage = arMessage_Object as torromex.ActionInfo;
        NGCPvPPlayerInfo player = game.GetUser((int)arMessage.slotIndex);
        
        if(null != player)
        {
            player.ComBSPvPCha.ActionStart(arMessage);
        }
        else
        {
            DebugUtils.LogFormat("##### ActionInfo : player - {0} #####", arMessage.slotIndex);
        }
	}

	/// <summary>
	/// Revives the player at the sent X and Z. Y is always set to 0.1f and any height in the
	/// message is not used.
	/// </summary>
	public void OnRecvRevivalInfo(string msg_type, object body)
	{
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if(null == game || false == game.IsStart)
        {
            return;
        }
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_RevivalInfo_);
		
		if (null == arMessage_Object)
		{
			return;
		}

		torromex.RevivalInfo arMessage = arMessage_Object as torromex.RevivalInfo;
        NGCPvPPlayerInfo player = game.GetUser((int)arMessage.slotIndex);
        
        if(null != player)
        {
            player.ComBSPvPCha.Revival(new Vector3((float)arMessage.Vector3.posX, 0.1f, (float)arMessage.Vector3.posZ));
        }
        else
        {
            DebugUtils.LogFormat("##### RevivalInfo : player - {0} #####", arMessage.slotIndex);
        }
	}
	
	/// <summary>
	/// Updates the local player's transformation gauge with the sent charged flag, the current
	/// point count narrowed to int, and the availability flag. No slot lookup is made.
	/// </summary>
	public void OnRecvMetamorphosisEnergyChageInfo(string msg_type, object body)
	{
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if(null == game || false == game.IsStart)
        {
            return;
        }
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_MetamorphosisEnergyChangeInfo_);
		
		if (null == arMessage_Object)
		{
			return;
		}

		torromex.MetamorphosisEnergyChangeInfo arMessage = arMessage_Object as torromex.MetamorphosisEnergyChangeInfo;
        NGCPvPMgr.Instance.InGame.MyPlayerInfo.ComBSPvPCha.AddAwakeGage(arMessage.isCharged, (int)arMessage.currentPoint, 
                                                                        arMessage.isMetamorphosisAble);
	}
	
	/// <summary>
	/// Logs a dash start from the server and resolves the sending player. It stops for an unknown
	/// slot or the local character. Dash movement for others arrives through
	/// OnRecvMoveStartDashInfo.
	/// </summary>
	public void OnRecvDashStartInfo(string msg_type, object body)
	{
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if(null == game || false == game.IsStart)
        {
            return;
        }
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_DashStartInfo_);
		
		if (null == arMessage_Object)
		{
			return;
		}

		torromex.DashStartInfo arMessage = arMessage_Object as torromex.DashStartInfo;
        DebugUtils.Log("--- Recv DashStartInfo ---");
        
        if (NGCPvPMgr.Instance.InGame == null)
            return;

        NGCPvPPlayerInfo player = NGCPvPMgr.Instance.InGame.GetUser((int)arMessage.slotIndex);
        if(player == null || player.ComBSPvPCha.BSCharacter == ComBSMainPlayer.root.BSCharacter)
            return;
	}
    
	/// <summary>
	/// Same checks as OnRecvDashStartInfo, for the end of a dash.
	/// </summary>
	public void OnRecvDashEnd(string msg_type, object body)
	{
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if(null == game || false == game.IsStart)
        {
            return;
        }
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_DashEndInfo_);
		
		if (null == arMessage_Object)
		{
			return;
		}

		torromex.DashEndInfo arMessage = arMessage_Object as torromex.DashEndInfo;
        DebugUtils.Log("--- Recv DashEnd ---");
        
        if (NGCPvPMgr.Instance.InGame == null)
            return;

        NGCPvPPlayerInfo player = NGCPvPMgr.Instance.InGame.GetUser((int)arMessage.slotIndex);
        if(player == null || player.ComBSPvPCha.BSCharacter == ComBSMainPlayer.root.BSCharacter)
            return;
	}

	/// <summary>
	/// Applies a batch of damage or effect results. The first loop only logs each apply-function
	/// entry. The second applies each effect once, on its target.
	/// </summary>
	public void OnRecvEffectInfo(string msg_type, object body)
	{
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if(null == game || false == game.IsStart)
        {
            return;
        }
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_EffectInfo_);
		
		if (null == arMessage_Object)
		{
			return;
		}

		torromex.EffectInfo arMessage = arMessage_Object as torromex.EffectInfo;
        
        foreach(torromex.EffectInfos eff in arMessage.EffectInfos)
        {
			foreach(torromex.ApplyFunctionInfos func in eff.ApplyFunctionInfos)
			{
				DebugUtils.LogFormat("EffectInfo / ApplyFunctionInfos = fromSlotIndex:{0} / toSlotIndex:{1} / toClientIndex:{2} / ApplyFunctionType:{3} / fromPlayerIndex:{4} / fromClientIndex:{5} / finalValue:{6} / elementDamage:{7} / uniqueHpDamage:{8} / isCritical:{9}",
				                     eff.fromSlotIndex, eff.toSlotIndex, eff.toClientIndex, eff.ApplyFunctionType, eff.fromPlayerIndex, eff.fromClientIndex, 
				                     func.finalValue, func.elementDamage, func.uniqueHpDamage, func.isCritical);
			}
		}
        
        foreach(torromex.EffectInfos eff in arMessage.EffectInfos)
        {
            // Tower targets go to the game's tower HP handling. Every other object type is looked
            // up as a player by toSlotIndex.
            if (eff.OBJECT_TYPE == torromex.OBJECT_TYPE.OBJECT_TYPE_TOWER)
            {
                NGCPvPMgr.Instance.InGame.SetHPToTower( eff );
            }
            else
            {
                NGCPvPPlayerInfo toPlayer = NGCPvPMgr.Instance.InGame.GetUser((int)eff.toSlotIndex);
                
                if(null != toPlayer)
                {
                    toPlayer.ComBSPvPCha.ApplyDamage(eff);
                }
                else
                {
                    DebugUtils.LogFormat("##### EffectInfo : toPlayer - {0} #####", eff.toSlotIndex);
                }
            }
        }
	}
	
	/// <summary>
	/// Ends an applied function, such as a timed effect, on a player. This happens only while that
	/// player's character still has hit points above zero. At zero HP the message is dropped.
	/// </summary>
	public void OnRecvApplyFunctionTerminateInfo(string msg_type, object body)
	{
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if(null == game || false == game.IsStart)
        {
            return;
        }
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_ApplyFunctionTerminateInfo_);
		
		if (null == arMessage_Object)
		{
            DebugUtils.Log("--- Message is Null ( ApplyFunctionTerminateInfo ) ---");
			return;
		}

		torromex.ApplyFunctionTerminateInfo arMessage = arMessage_Object as torromex.ApplyFunctionTerminateInfo;
        NGCPvPPlayerInfo player = game.GetUser((int)arMessage.slotIndex);
        
        if(null != player)
        {       
            if(player.ComBSPvPCha.CurHitPoint > 0)
            {
                player.ComBSPvPCha.ApplyFunctionTerminate(arMessage);
            }
        }
        else
        {
            DebugUtils.LogFormat("##### ApplyFunctionTerminateInfo : player - {0} #####", arMessage.slotIndex);
        }
	}
	
	/// <summary>
	/// Sets a player's maximum HP from a buff message. maxHP is narrowed to int.
	/// </summary>
	public void OnRecvBuffMaxHPIncreaseInfo(string msg_type, object body)
	{
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if(null == game || false == game.IsStart)
        {
            return;
        }
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_BuffMaxHPIncreaseInfo_);
		
		if (null == arMessage_Object)
		{
			return;
		}

		torromex.BuffMaxHPIncreaseInfo arMessage = arMessage_Object as torromex.BuffMaxHPIncreaseInfo;

		NGCPvPPlayerInfo player = game.GetUser((int)arMessage.slotIndex);
 
        if(null != player)
        {
			player.ComBSPvPCha.SetMaxHP((int)arMessage.maxHP);
        }
        else
        {
            DebugUtils.LogFormat("##### BuffMaxHPIncreaseInfo : player - {0} #####", arMessage.slotIndex);
        }
	}

	/// <summary>
	/// Sets a player's current HP as the server reports it. hp is narrowed to int.
	/// </summary>
	public void OnRecvHPInfo(string msg_type, object body)
	{
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if(null == game || false == game.IsStart)
        {
            return;
        }
        
		DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
		funapi.network.fun_message.FunMessage	arBody = body as funapi.network.fun_message.FunMessage;
		
		object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_HPInfo_);
		
		if (null == arMessage_Object)
		{
			return;
		}

		torromex.HPInfo arMessage = arMessage_Object as torromex.HPInfo;
 
		NGCPvPPlayerInfo player = game.GetUser((int)arMessage.slotIndex);
        
        if(null != player)
        {
			player.ComBSPvPCha.SetHP((int)arMessage.hp);
        }
        else
        {
            DebugUtils.LogFormat("##### HPInfo : player - {0} #####", arMessage.slotIndex);
        }
	}

    /// <summary>
    /// Starts a normal move for another player. Messages about the local player (IsMine) are
    /// ignored, since the local client already moved. An unknown id is logged.
    /// </summary>
    public void OnRecvMoveStartGenInfo(string msg_type, object body)
    {
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if (game == null || false == game.IsStart)
        {
            return;
        }

        DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
        funapi.network.fun_message.FunMessage arBody = body as funapi.network.fun_message.FunMessage;

        object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_MoveStartGenInfo_);

        if (null == arMessage_Object)
        {
            return;
        }

        torromex.MoveStartGenInfo arMessage = arMessage_Object as torromex.MoveStartGenInfo;
        
        // The movement messages name the player by id, which is used the same way as the slotIndex
        // of the other messages.
        NGCPvPPlayerInfo player = game.GetUser((int)arMessage.id);
        if (player != null && player.IsMine)
            return;
        if (player != null)
        {
            player.ComBSPvPCha.RecvMoveStartGen(arMessage);
        }
        else
        {
            DebugUtils.LogFormat("##### MoveStartGenInfo : player - {0} #####", arMessage.id);
        }
    }

    /// <summary>
    /// Same flow for being pulled by another object, passed to RecvMoveStartBePulled.
    /// </summary>
    public void OnRecvMoveStartBePulledInfo(string msg_type, object body)
    {
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if (game == null || false == game.IsStart)
        {
            return;
        }

        DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
        funapi.network.fun_message.FunMessage arBody = body as funapi.network.fun_message.FunMessage;

        object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_MoveStartBePulledInfo_);

        if (null == arMessage_Object)
        {
            return;
        }

        torromex.MoveStartBePulledInfo arMessage = arMessage_Object as torromex.MoveStartBePulledInfo;
        
        NGCPvPPlayerInfo player = game.GetUser((int)arMessage.id);
        if (player != null && player.IsMine)
            return;
        if (player != null)
        {
            player.ComBSPvPCha.RecvMoveStartBePulled(arMessage);
        }
        else
        {
            DebugUtils.LogFormat("##### MoveStartBePulledInfo : player - {0} #####", arMessage.id);
        }
    }

    /// <summary>
    /// Same flow for the start of a dash move.
    /// </summary>
    public void OnRecvMoveStartDashInfo(string msg_type, object body)
    {
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if (game == null || false == game.IsStart)
        {
            return;
        }

        DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
        funapi.network.fun_message.FunMessage arBody = body as funapi.network.fun_message.FunMessage;

        object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_MoveStartDashInfo_);

        if (null == arMessage_Object)
        {
            return;
        }

        torromex.MoveStartDashInfo arMessage = arMessage_Object as torromex.MoveStartDashInfo;
 
        NGCPvPPlayerInfo player = game.GetUser((int)arMessage.id);
        if (player != null && player.IsMine)
            return;
        if (player != null)
        {
            player.ComBSPvPCha.RecvMoveStartDashInfo(arMessage);
        }
        else
        {
            DebugUtils.LogFormat("##### MoveStartDashInfo : player - {0} #####", arMessage.id);
        }
    }
    
    /// <summary>
    /// Same flow for a move driven by an animation curve. The curve id comes from the message.
    /// </summary>
    public void OnRecvMoveStartAnicurveInfo(string msg_type, object body)
    {
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if (game == null || false == game.IsStart)
        {
            return;
        }

        DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
        funapi.network.fun_message.FunMessage arBody = body as funapi.network.fun_message.FunMessage;

        object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_MoveStartAnicurveInfo_);

        if (null == arMessage_Object)
        {
            return;
        }

        torromex.MoveStartAnicurveInfo arMessage = arMessage_Object as torromex.MoveStartAnicurveInfo;
 
        NGCPvPPlayerInfo player = game.GetUser((int)arMessage.id);
        if (player != null && player.IsMine)
            return;
        if (player != null)
        {
            player.ComBSPvPCha.RecvMoveStartAnicurveID(arMessage);
        }
        else
        {
            DebugUtils.LogFormat("##### MoveStartAnicurveInfo : player - {0} #####", arMessage.id);
        }
    }

    /// <summary>
    /// In-progress position updates for another player's move. These are sent by SendMoveMoveReq on
    /// that player's client.
    /// </summary>
    public void OnRecvMoveMoveInfo(string msg_type, object body)
    {
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if (game == null || false == game.IsStart)
        {
            return;
        }

        DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
        funapi.network.fun_message.FunMessage arBody = body as funapi.network.fun_message.FunMessage;

        object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_MoveMoveInfo_);

        if (null == arMessage_Object)
        {
            return;
        }

        torromex.MoveMoveInfo arMessage = arMessage_Object as torromex.MoveMoveInfo;
 
        NGCPvPPlayerInfo player = game.GetUser((int)arMessage.id);
        if (player != null && player.IsMine)
            return;
        if (player != null)
        {
            player.ComBSPvPCha.RecvMoveMoveInfo(arMessage);
        }
        else
        {
            DebugUtils.LogFormat("##### MoveMoveInfo : player - {0} #####", arMessage.id);
        }
    }

    /// <summary>
    /// Normal end of another player's move.
    /// </summary>
    public void OnRecvMoveStopInfo(string msg_type, object body)
    {
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if (game == null || false == game.IsStart)
        {
            return;
        }

        DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
        funapi.network.fun_message.FunMessage arBody = body as funapi.network.fun_message.FunMessage;

        object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_MoveStopInfo_);

        if (null == arMessage_Object)
        {
            return;
        }

        torromex.MoveStopInfo arMessage = arMessage_Object as torromex.MoveStopInfo;
 
        NGCPvPPlayerInfo player = game.GetUser((int)arMessage.id);
        if (player != null && player.IsMine)
            return;
        if (player != null)
        {
            player.ComBSPvPCha.RecvMoveStopInfo(arMessage);
        }
        else
        {
            DebugUtils.LogFormat("##### MoveStopInfo : player - {0} #####", arMessage.id);
        }
    }

    /// <summary>
    /// Immediate stop of another player's movement. It is handled the same way as the other
    /// movement messages.
    /// </summary>
    public void OnRecvMoveStopRightNowInfo(string msg_type, object body)
    {
        NGCPvPInGame game = NGCPvPMgr.Instance.InGame;
        if (game == null || false == game.IsStart)
        {
            return;
        }

        DebugUtils.Assert(body is funapi.network.fun_message.FunMessage);
        funapi.network.fun_message.FunMessage arBody = body as funapi.network.fun_message.FunMessage;

        object arMessage_Object = network_.GetMessage(arBody, MessageType.PVP_MoveStopRightNowInfo_);

        if (null == arMessage_Object)
        {
            return;
        }

        torromex.MoveStopRightNowInfo arMessage = arMessage_Object as torromex.MoveStopRightNowInfo;
 
        NGCPvPPlayerInfo player = game.GetUser((int)arMessage.id);
        if (player != null && player.IsMine)
            return;
        if (player != null)
        {
            player.ComBSPvPCha.RecvMoveStopRightNowInfo(arMessage);
        }
        else
        {
            DebugUtils.LogFormat("##### MoveStopRightNowInfo : player - {0} #####", arMessage.id);
        }
    }
    #endregion RECV MESSAGE CALLBACK
    
    #region SEND MESAGE    
	/// <summary>
	/// Asks for access with the account id and the PvP token. Unlike the other send methods, the
	/// guard checks the network flags and not transport_. It returns only when the network has not
	/// started and also has no session reliability.
	/// </summary>
	public void SendAccessReq()
	{
		if(network_.Started == false && network_.SessionReliability == false)
		{
			return;
		}
		torromex.PVP_AccessReq arMessage = new torromex.PVP_AccessReq();
		arMessage.id = NPAccountMgr.Instance._npsn;
		arMessage.token = NGCPvPMgr.Instance.Token;

        // A null network means DisConnect or a session close came first. Nothing is sent then.
        if (network == null)
            return;
        
		// Every send wraps the typed request in a FunMessage and sends it under the same
		// MessageType, which is the pattern all the methods below follow.
		funapi.network.fun_message.FunMessage arRequestMessage = network.CreateFunMessage(arMessage, MessageType.PVP_AccessReq_);
		network.SendMessage(MessageType.PVP_AccessReq_, arRequestMessage);
		DebugUtils.Log("--- Send Message : PVP_ACCESS_REQ ---");
	}

	/// <summary>
	/// Reports this client's loading progress. The guard relies on transport_, so CreateNetwork
	/// must have run.
	/// </summary>
	public void SendMatchProgressReq(float progress, bool isComplete = false)
	{
		if(transport_.state == TransportState.kNone)
		{
			return;
		}

		torromex.MatchProgressReq arMessage = new torromex.MatchProgressReq();
        
        uint progressValue = 0;
        // progress is a 0 to 1 fraction turned into a percentage. For example, 0.456 becomes 45,
        // 1.0 or more becomes 99, and only isComplete gives 100. The server therefore sees loading
        // finished only when it is explicitly complete.
        if( isComplete == true )
            progressValue = 100;
        else if( progress >= 1f )
            progressValue = 99;
        else
            progressValue = (uint)(progress * 100f);

		arMessage.progressValue = progressValue;
        
        if (network == null)
            return;
        
		funapi.network.fun_message.FunMessage arRequestMessage = network.CreateFunMessage(arMessage, MessageType.PVP_MatchProgressReq_);
		network.SendMessage(MessageType.PVP_MatchProgressReq_, arRequestMessage);
		DebugUtils.Log("--- Send Message : MATCH_PROGRESS_REQ ---");
	}

	/// <summary>
	/// Sends a measured latency value. isComplete has no effect on the message.
	/// </summary>
	public void SendPeerLatencyReq(uint latency, bool isComplete = false)
	{
		if(transport_.state == TransportState.kNone)
		{
			return;
		}

		torromex.PeerLatencyReq arMessage = new torromex.PeerLatencyReq();
		arMessage.latency = latency;

        if (network == null)
            return;
        
		funapi.network.fun_message.FunMessage arRequestMessage = network.CreateFunMessage(arMessage, MessageType.PVP_PeerLatencyReq_);
		network.SendMessage(MessageType.PVP_PeerLatencyReq_, arRequestMessage);
		DebugUtils.Log("--- Send Message : PEER_LATENCY_REQ ---");
	}

	/// <summary>
	/// Asks the server to end this client's PvP session. The answer arrives in OnRecvExitRes.
	/// </summary>
	public void SendExitReq()
	{
		if(transport_.state == TransportState.kNone)
		{
			return;
		}
		
		torromex.PVP_ExitReq arMessage = new torromex.PVP_ExitReq();

        if (network == null)
            return;
        
        // Set only after both guards pass, so the EXIT UI state is entered only when a request
        // really goes out. OnRecvExitRes clears it.
        ComNGCScenePvP.root.SetUIControlState(ComNGCScenePvP.UI_CONTROL_STATE.EXIT);
		funapi.network.fun_message.FunMessage arRequestMessage = network.CreateFunMessage(arMessage, MessageType.PVP_ExitReq_);
		network.SendMessage(MessageType.PVP_ExitReq_, arRequestMessage);
		DebugUtils.Log("--- Send Message : EXIT_REQ ---");
	}

    /// <summary>
    /// Sends a ping for latency measurement.
    /// </summary>
    public void SendPingReq()
	{
		if(transport_.state == TransportState.kNone)
		{
			return;
        }
        
		torromex.PingReq arMessage = new torromex.PingReq();
        // The send time is recorded before the network null check, so a sample can start even when
        // no ping is sent.
        NGCPvPMgr.Instance.SendCheckLatencyTime();
        
        if (network == null)
            return;
        
		funapi.network.fun_message.FunMessage arRequestMessage = network.CreateFunMessage(arMessage, MessageType.PVP_PingReq_);
		network.SendMessage(MessageType.PVP_PingReq_, arRequestMessage);
		DebugUtils.Log("--- Send Message : PING ---");
	}

	/// <summary>
	/// Asks to use a skill. The message carries the skill's quick-slot position and the facing
	/// rotation. dir is not used.
	/// </summary>
	public void SendUseSkillReq(BSSkill bsSkill, Quaternion quat, Vector2 dir)
	{
		if(transport_.state == TransportState.kNone)
		{
			return;
		}

		torromex.UseSkillReq arMessage = new torromex.UseSkillReq();
		arMessage.Vector4 = new torromex.Vector4();
		// One of 0, 1 or 2, or -1 when the skill is in none of the selected slots.
		arMessage.skillSlotID = GetQuickSlotPos(bsSkill);
		
		arMessage.Vector4.rotX = quat.x;
		arMessage.Vector4.rotY = quat.y;
		arMessage.Vector4.rotZ = quat.z;
		arMessage.Vector4.rotW = quat.w;
        
        if (network == null)
            return;
        
		funapi.network.fun_message.FunMessage arRequestMessage = network.CreateFunMessage(arMessage, MessageType.PVP_UseSkillReq_);
		network.SendMessage(MessageType.PVP_UseSkillReq_, arRequestMessage);
	}
	
	/// <summary>
	/// Sends an action request of the given type. Success or failure comes back through
	/// OnRecvActionInfo or OnRecvActionFailRes.
	/// </summary>
	public void SendActionReq(torromex.ACTION_TYPE actionType)
	{
		if(transport_.state == TransportState.kNone)
		{
			return;
		}

		torromex.ActionReq arMessage = new torromex.ActionReq();
		arMessage.ACTION_TYPE = actionType;

        if (network == null)
            return;
        
		funapi.network.fun_message.FunMessage arRequestMessage = network.CreateFunMessage(arMessage, MessageType.PVP_ActionReq_);
		network.SendMessage(MessageType.PVP_ActionReq_, arRequestMessage);
	}

	/// <summary>
	/// Area version of the collision check. area is true and only the 2D position is sent, with
	/// dir.x as posX and dir.y as posZ.
	/// </summary>
	public void SendColliderJudgeReq(Vector2 dir)
	{
		if(transport_.state == TransportState.kNone)
		{
			return;
		}

		torromex.ColliderJudgeReq arMessage = new torromex.ColliderJudgeReq();
		arMessage.Vector2 = new torromex.Vector2();
		
		arMessage.area = true;
		
		arMessage.Vector2.posX = dir.x;
		arMessage.Vector2.posZ = dir.y;
        
        if (network == null)
            return;
        
		funapi.network.fun_message.FunMessage arRequestMessage = network.CreateFunMessage(arMessage, MessageType.PVP_ColliderJudgeReq_);
		network.SendMessage(MessageType.PVP_ColliderJudgeReq_, arRequestMessage);
	}

	/// <summary>
	/// Targeted version of the collision check. area is false and the target slot index is added.
	/// obType and bsSkill are not written into the message.
	/// </summary>
	public void SendColliderJudgeReq(torromex.OBJECT_TYPE obType, int slotIdx, Vector2 dir, BSSkill bsSkill)
	{
		if(transport_.state == TransportState.kNone)
		{
			return;
		}

		torromex.ColliderJudgeReq arMessage = new torromex.ColliderJudgeReq();
		arMessage.Vector2 = new torromex.Vector2();

		arMessage.area = false;
        // The slot index is cast to uint, so a negative slot becomes a large unsigned value.
        arMessage.slotIndex = (uint)slotIdx;
        
        arMessage.Vector2.posX = dir.x;
		arMessage.Vector2.posZ = dir.y;
        
        
        if (network == null)
            return;
        
		funapi.network.fun_message.FunMessage arRequestMessage = network.CreateFunMessage(arMessage, MessageType.PVP_ColliderJudgeReq_);
		network.SendMessage(MessageType.PVP_ColliderJudgeReq_, arRequestMessage);
        DebugUtils.Log("##### Send ColliderJudgeReq #####");
	}

    /// <summary>
    /// Sends the end-of-match request. The message carries no fields.
    /// </summary>
    public void SendEndReq()
	{
		if(transport_.state == TransportState.kNone)
		{
			return;
		}
		
		torromex.EndReq arMessage = new torromex.EndReq();

        if (network == null)
            return;
        
		funapi.network.fun_message.FunMessage arRequestMessage = network.CreateFunMessage(arMessage, MessageType.PVP_EndReq_);
		network.SendMessage(MessageType.PVP_EndReq_, arRequestMessage);
        DebugUtils.Log("--- Send Message : END ---");
	}

    /// <summary>
    /// Starts a normal move. Each movement send fills a UserTransform with the full position and
    /// rotation. The nested Vector3 and Vector4 are created before the fields are written, since
    /// assigning into them needs existing objects.
    /// </summary>
    public void SendMoveStartGenReq(Vector3 pos, Quaternion rot)
    {
        if (transport_.state == TransportState.kNone)
        {
            return;
        }

        torromex.MoveStartGenReq arMessage = new torromex.MoveStartGenReq();
        torromex.UserTransform userTransform = new torromex.UserTransform();
        userTransform.Vector3 = new torromex.Vector3();
        userTransform.Vector4 = new torromex.Vector4();

        arMessage.UserTransform = userTransform;

        arMessage.UserTransform.Vector3.posX = pos.x;
        arMessage.UserTransform.Vector3.posY = pos.y;
        arMessage.UserTransform.Vector3.posZ = pos.z;

        arMessage.UserTransform.Vector4.rotX = rot.x;
        arMessage.UserTransform.Vector4.rotY = rot.y;
        arMessage.UserTransform.Vector4.rotZ = rot.z;
        arMessage.UserTransform.Vector4.rotW = rot.w;

        if (network == null)
            return;

        funapi.network.fun_message.FunMessage arRequestMessage = network.CreateFunMessage(arMessage, MessageType.PVP_MoveStartGenReq_);
        network.SendMessage(MessageType.PVP_MoveStartGenReq_, arRequestMessage);
    }

    /// <summary>
    /// Same shape as SendMoveStartGenReq, for being pulled.
    /// </summary>
    public void SendMoveStartBePulledReq(Vector3 pos, Quaternion rot)
    {
        if (transport_.state == TransportState.kNone)
        {
            return;
        }

        torromex.MoveStartBePulledReq arMessage = new torromex.MoveStartBePulledReq();
        torromex.UserTransform userTransform = new torromex.UserTransform();
        userTransform.Vector3 = new torromex.Vector3();
        userTransform.Vector4 = new torromex.Vector4();

        arMessage.UserTransform = userTransform;

        arMessage.UserTransform.Vector3.posX = pos.x;
        arMessage.UserTransform.Vector3.posY = pos.y;
        arMessage.UserTransform.Vector3.posZ = pos.z;

        arMessage.UserTransform.Vector4.rotX = rot.x;
        arMessage.UserTransform.Vector4.rotY = rot.y;
        arMessage.UserTransform.Vector4.rotZ = rot.z;
        arMessage.UserTransform.Vector4.rotW = rot.w;

        if (network == null)
            return;

        funapi.network.fun_message.FunMessage arRequestMessage = network.CreateFunMessage(arMessage, MessageType.PVP_MoveStartBePulledReq_);
        network.SendMessage(MessageType.PVP_MoveStartBePulledReq_, arRequestMessage);
    }

    /// <summary>
    /// Same shape, for the start of a dash.
    /// </summary>
    public void SendMoveStartDashReq(Vector3 pos, Quaternion rot)
    {
        if (transport_.state == TransportState.kNone)
        {
            return;
        }

        torromex.MoveStartDashReq arMessage = new torromex.MoveStartDashReq();
        torromex.UserTransform userTransform = new torromex.UserTransform();
        userTransform.Vector3 = new torromex.Vector3();
        userTransform.Vector4 = new torromex.Vector4();

        arMessage.UserTransform = userTransform;

        arMessage.UserTransform.Vector3.posX = pos.x;
        arMessage.UserTransform.Vector3.posY = pos.y;
        arMessage.UserTransform.Vector3.posZ = pos.z;

        arMessage.UserTransform.Vector4.rotX = rot.x;
        arMessage.UserTransform.Vector4.rotY = rot.y;
        arMessage.UserTransform.Vector4.rotZ = rot.z;
        arMessage.UserTransform.Vector4.rotW = rot.w;

        if (network == null)
            return;

        funapi.network.fun_message.FunMessage arRequestMessage = network.CreateFunMessage(arMessage, MessageType.PVP_MoveStartDashReq_);
        network.SendMessage(MessageType.PVP_MoveStartDashReq_, arRequestMessage);
    }

    /// <summary>
    /// Same shape, plus the animation curve id cast to uint.
    /// </summary>
    public void SendMoveStartAnicurveReq(Vector3 pos, Quaternion rot, int anicurveID)
    {
        if (transport_.state == TransportState.kNone)
        {
            return;
        }

        torromex.MoveStartAnicurveReq arMessage = new torromex.MoveStartAnicurveReq();
        torromex.UserTransform userTransform = new torromex.UserTransform();
        userTransform.Vector3 = new torromex.Vector3();
        userTransform.Vector4 = new torromex.Vector4();

        arMessage.UserTransform = userTransform;

        arMessage.UserTransform.Vector3.posX = pos.x;
        arMessage.UserTransform.Vector3.posY = pos.y;
        arMessage.UserTransform.Vector3.posZ = pos.z;

        arMessage.UserTransform.Vector4.rotX = rot.x;
        arMessage.UserTransform.Vector4.rotY = rot.y;
        arMessage.UserTransform.Vector4.rotZ = rot.z;
        arMessage.UserTransform.Vector4.rotW = rot.w;

        // A negative anicurveID wraps to a large unsigned value in the message.
        arMessage.anicurveID = (uint)anicurveID;

        if (network == null)
            return;

        funapi.network.fun_message.FunMessage arRequestMessage = network.CreateFunMessage(arMessage, MessageType.PVP_MoveStartAnicurveReq_);
        network.SendMessage(MessageType.PVP_MoveStartAnicurveReq_, arRequestMessage);
    }

    /// <summary>
    /// Intermediate position update during a move.
    /// </summary>
    public void SendMoveMoveReq(Vector3 pos, Quaternion rot)
    {
        if (transport_.state == TransportState.kNone)
        {
            return;
        }

        // Other clients get this position in OnRecvMoveMoveInfo.
        torromex.MoveMoveReq arMessage = new torromex.MoveMoveReq();
        torromex.UserTransform userTransform = new torromex.UserTransform();
        userTransform.Vector3 = new torromex.Vector3();
        userTransform.Vector4 = new torromex.Vector4();

        arMessage.UserTransform = userTransform;

        arMessage.UserTransform.Vector3.posX = pos.x;
        arMessage.UserTransform.Vector3.posY = pos.y;
        arMessage.UserTransform.Vector3.posZ = pos.z;

        arMessage.UserTransform.Vector4.rotX = rot.x;
        arMessage.UserTransform.Vector4.rotY = rot.y;
        arMessage.UserTransform.Vector4.rotZ = rot.z;
        arMessage.UserTransform.Vector4.rotW = rot.w;

        if (network == null)
            return;

        funapi.network.fun_message.FunMessage arRequestMessage = network.CreateFunMessage(arMessage, MessageType.PVP_MoveMoveReq_);
        network.SendMessage(MessageType.PVP_MoveMoveReq_, arRequestMessage);
    }

    /// <summary>
    /// Normal end of a move, with the final transform.
    /// </summary>
    public void SendMoveStopReq(Vector3 pos, Quaternion rot)
    {
        if (transport_.state == TransportState.kNone)
        {
            return;
        }

        torromex.MoveStopReq arMessage = new torromex.MoveStopReq();
        torromex.UserTransform userTransform = new torromex.UserTransform();
        userTransform.Vector3 = new torromex.Vector3();
        userTransform.Vector4 = new torromex.Vector4();

        arMessage.UserTransform = userTransform;

        arMessage.UserTransform.Vector3.posX = pos.x;
        arMessage.UserTransform.Vector3.posY = pos.y;
        arMessage.UserTransform.Vector3.posZ = pos.z;

        arMessage.UserTransform.Vector4.rotX = rot.x;
        arMessage.UserTransform.Vector4.rotY = rot.y;
        arMessage.UserTransform.Vector4.rotZ = rot.z;
        arMessage.UserTransform.Vector4.rotW = rot.w;

        if (network == null)
            return;

        funapi.network.fun_message.FunMessage arRequestMessage = network.CreateFunMessage(arMessage, MessageType.PVP_MoveStopReq_);
        network.SendMessage(MessageType.PVP_MoveStopReq_, arRequestMessage);
    }

    /// <summary>
    /// Immediate stop. The message carries no transform.
    /// </summary>
    public void SendMoveStopRightNowReq()
    {
        if (transport_.state == TransportState.kNone)
        {
            return;
        }

        torromex.MoveStopRightNowReq arMessage = new torromex.MoveStopRightNowReq();

        if (network == null)
            return;

        funapi.network.fun_message.FunMessage arRequestMessage = network.CreateFunMessage(arMessage, MessageType.PVP_MoveStopRightNowReq_);
        network.SendMessage(MessageType.PVP_MoveStopRightNowReq_, arRequestMessage);
    }

    /// <summary>
    /// Maps a skill to its quick-slot number by comparing skill link IDs with the character's
    /// selected skills. Active slot 0 gives 0, active slot 1 gives 1, the selected buff skill gives
    /// 2 and no match gives -1. When IDs repeat, the first match wins.
    /// </summary>
    private static int GetQuickSlotPos(BSSkill bsSkill)
    {
        if (bsSkill.SkillLink.DBSkillLink.SkillLinkID == NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(0).DBSkillLink.SkillLinkID)
            return 0;
        else if (bsSkill.SkillLink.DBSkillLink.SkillLinkID == NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(1).DBSkillLink.SkillLinkID)
            return 1;

        else if (bsSkill.SkillLink.DBSkillLink.SkillLinkID == NGCCharacterMgr.Instance.ChaSkillTree.GetSelectBuffSkillLink().DBSkillLink.SkillLinkID)
            return 2;
        return -1;
    }
    #endregion SEND MESSAGE
}
