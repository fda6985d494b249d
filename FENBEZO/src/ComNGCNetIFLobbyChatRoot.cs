/*
 * Keeps one Funapi TCP session to a chat and PvP lobby server and turns its protobuf replies into
 * calls on the chat, PvP lobby, in-game and UI managers. Access builds a FunapiNetwork, registers
 * a handler per reply type, attaches a transport and sends AccessReq; the AccessRes_ reply stores
 * pid, sets isAccessing and sends an EachModeAccessReq picked from the current PvP mode. Send_
 * methods check the transport state and build a request, and several store a value (m_eAccessType,
 * sendRoomOut, sendInviteAgree, kick_pid, m_funcExitEnd) that the matching reply handler reads
 * back. Session closes, transport failures, connect timeouts and failed authentication set
 * isConnectTryStart, after which Update waits 3 seconds and asks for a fresh server address
 * through GetTcpIP. Update also pumps the network and runs delegates queued with
 * AddFuncAvoidSubThread.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using JsonFx.Json;
using funapi.network.fun_message;
using funapi.management.maintenance_message;
using elletra;

using Fun;
using SolriRel;

/*************************************/
/** Game Client Network Module Root **/
/*************************************/
public class ComNGCNetIFLobbyChatRoot : MonoBehaviour
    {
    /// <summary>
    /// Signature of the parameterless callbacks that AddFuncAvoidSubThread queues and
    /// UpdateQueueAvoidSubThread runs from Update.
    /// </summary>
    public  delegate    void        DelegateAvoidSubThreadFunc();

	/// <summary>
	/// Static handle to the live component: Awake sets it, OnDestroy clears it, and several
	/// handlers and Send_SyncCharNameReq call through it rather than through this.
	/// </summary>
	public static ComNGCNetIFLobbyChatRoot root;
    /// <summary>
    /// The current session; null before Access and after DisConnect. Handlers and Send_ methods
    /// dereference it without a null check, so they assume a session exists.
    /// </summary>
    private		FunapiNetwork		network_;
    public      FunapiNetwork       network
        {
        get{
            return network_;
            }
        // The setter hands the current network_ to NGCPvPMgr.Instance.NetworkChat; CreateNetwork
        // assigns network_ first and then goes through this setter.
        set {
            NGCPvPMgr.Instance.NetworkChat = network_;   // NGCMem 개체의 정리에 용이하도록 하기위해...
            }
        }
    /// <summary>
    /// Set by CreateNetwork; most Send_ methods read transport_.state directly, so they need
    /// CreateNetwork to have run at least once.
    /// </summary>
    private FunapiTransport transport_;

    public      float       sendTime_ = 0;
    public      float       recvTime_ = 0;
	public		float		testPingTime_ = 0;

	/// <summary>
	/// Set by AccessRes_ on authentication success; cleared by DisConnect and by the close, failure
	/// and timeout callbacks. Send_ChatReq and Send_ExitReq refuse to send while it is false.
	/// </summary>
	public bool isAccessing = false;		// Ack 받았는지 1회 검증 변수
	public bool isChatStart = false;

	/// <summary>
	/// Stops GetTcpIP from sending a second server-address request; nothing in this class clears
	/// it, so it is reset only through the IsSendGetTcpIp setter.
	/// </summary>
	private bool isSendGetTcpIp = false;
	private bool sendInviteAgree = false;
	private bool sendRoomOut = false;
	/// <summary>
	/// Server-assigned id of the local player, taken from AccessRes_; used to find or update the
	/// player's own entry in the lobby and wait-room lists.
	/// </summary>
	private uint pid;
	/// <summary>
	/// Target of the last Send_FMRoomKickReq, read back by FMRoomKickRes_ when the kick succeeds.
	/// </summary>
	private uint kick_pid;
	/// <summary>
	/// Mode of the last EachModeAccessReq; EachModeAccessRes_ uses it to decide what a success
	/// means, and ChatXXRes_ resets it to ONLY_FOR_CHAT.
	/// </summary>
	private ACCESS_TYPE m_eAccessType = ACCESS_TYPE.ONLY_FOR_CHAT;

	public ACCESS_TYPE AccessType
		{
		get { return m_eAccessType; }
		}

	public bool IsSendGetTcpIp
		{
		get { return isSendGetTcpIp; }
		set { isSendGetTcpIp = value; }
		}

	public uint Pid
		{
		get { return pid; }
		}

	/// <summary>
	/// True only while a session exists and reports Started.
	/// </summary>
	public bool IsChatStart
		{
		get { return network_ != null && network_.Started; }
		}

	void Awake()
		{
		// Publishes this instance as root as soon as the component wakes, before any Start runs.
		root = this;
		}

	void Start ()
		{
        }

	/// <summary>
	/// CreateNetwork already calls Send_Access, so the access request is attempted before Start;
	/// Send_Access's guard drops it unless the network is Started or session reliability is on.
	/// </summary>
	public void Access( string IP, ushort port )
		{
		CreateNetwork( IP, port );
		network_.Start();
		}

	/// <summary>
	/// Builds a transport for the given endpoint and wires its lifecycle callbacks to this
	/// component. Returns null when the config does not supply one and the protocol is not TCP.
	/// </summary>
	private FunapiTransport GetNewTransport( TransportProtocol protocol, string ip, ushort port )
		{
		FunapiTransport transport = null;
		FunEncoding encoding = FunEncoding.kProtobuf;

		// A valid FunapiConfig takes priority; ip and port are then ignored and the config decides
		// the endpoint.
		if( FunapiConfig.IsValid )
			transport = FunapiConfig.CreateTransport( protocol, encoding, EncryptionType.kDefaultEncryption );

		// Fallback TCP transport; AutoReconnect is off because reconnection is driven by
		// isConnectTryStart and GetTcpIP instead.
		if( transport == null && protocol == TransportProtocol.kTcp )
			{
			FunapiTcpTransport tcpTransport = new FunapiTcpTransport( ip, port, encoding );
			tcpTransport.AutoReconnect = false;

			// Only the two IFunEngine encryption types from ComNGCApp are applied; any other
			// setting leaves the transport without a SetEncryption call.
			if( ComNGCApp.root.tcpEncryption == EncryptionType.kIFunEngine1Encryption )
				tcpTransport.SetEncryption( EncryptionType.kIFunEngine1Encryption );
			else if( ComNGCApp.root.tcpEncryption == EncryptionType.kIFunEngine2Encryption )
				tcpTransport.SetEncryption( EncryptionType.kIFunEngine2Encryption );

			transport = tcpTransport;
			}

		if( transport != null )
			{
			transport.StartedCallback += OnTransportStarted;
			transport.StoppedCallback += OnTransportClosed;
			transport.FailureCallback += OnTransportFailure;
			transport.ConnectTimeoutCallback += OnConnectTimeout;
			// When the connection takes longer than this value, OnConnectTimeout fires and
			// schedules a retry.
			transport.ConnectTimeout = 10f;
			}

		return transport;
		}

    /// <summary>
    /// Builds a fresh FunapiNetwork with all reply handlers, attaches a new transport, and sends
    /// AccessReq.
    /// </summary>
    void CreateNetwork( string IP, ushort port )
        {
        TransportProtocol protocol = TransportProtocol.kTcp;

        if ( network_ != null ) {
            network_ = null;
            }

        if ( network_ == null ||
             ( !network_.SessionReliability ) ) {

            // New session objects get the session and maintenance callbacks; every server reply
            // this class understands is then registered by its message type name.
            network_ = new FunapiNetwork( true );
            network_.OnSessionInitiated  += OnSessionInitiated;
            network_.OnSessionClosed     += OnSessionClosed;

            network_.MaintenanceCallback += OnMaintenanceMessage;

			// MESSAGE REG
			network_.RegisterHandler( "ChatXXRes_" , ChatXXRes_ );
			network_.RegisterHandler( "IMSubscriptRes_" , IMSubscriptRes_ );
			network_.RegisterHandler( "EachModeAccessRes_" , EachModeAccessRes_ );
			network_.RegisterHandler( "IMSearchingCancelRes_" , IMSearchingCancelRes_ );
			network_.RegisterHandler( "IMUserCountInfo_" , IMUserCountInfo_ );
			network_.RegisterHandler( "ExitRes_" , ExitRes_ );
			network_.RegisterHandler( "BeginInfo_" , BeginInfo_ );
			network_.RegisterHandler( "PvPQuitRes_" , PvPQuitRes_ );
			network_.RegisterHandler( "ChatInfo_" , ChatInfo_ );
			network_.RegisterHandler( "ChatChannelChangeRes_" , ChatChannelChangeRes_ );
			network_.RegisterHandler( "AccessRes_" , AccessRes_ );
			network_.RegisterHandler( "FMBeginRes_" , FMBeginRes_ );
			network_.RegisterHandler( "FMMakeRoomRes_" , FMMakeRoomRes_ );
			network_.RegisterHandler( "FMRoomKickRes_" , FMRoomKickRes_ );
			network_.RegisterHandler( "FMRoomKickedByMasterInfo_" , FMRoomKickedByMasterInfo_ );
			network_.RegisterHandler( "FMRoomInviteRes_" , FMRoomInviteRes_ );
			network_.RegisterHandler( "FMRoomInviteByMasterRes_" , FMRoomInviteByMasterRes_ );
			network_.RegisterHandler( "FMRoomInviteAnswerRes_" , FMRoomInviteAnswerRes_ );
			network_.RegisterHandler( "FMRoomInviteRejectRes_" , FMRoomInviteRejectRes_ );
			network_.RegisterHandler( "FMRoomInfo_" , FMRoomInfo_ );
			network_.RegisterHandler( "FMSetRoomSlotInfo_" , FMSetRoomSlotInfo_ );
			network_.RegisterHandler( "FMChannelInfo_" , FMChannelInfo_ );
			network_.RegisterHandler( "FMInviteDeniedRes_" , FMInviteDeniedRes_ );
			network_.RegisterHandler( "FMSetRoomSlotRes_" , FMSetRoomSlotRes_ );
			network_.RegisterHandler( "FMReadyRes_" , FMReadyRes_ );
			network_.RegisterHandler( "GMEndInfo_" , GMEndInfo_ );
			network_.RegisterHandler( "GTMFinalResultInfo_" , GTMFinalResultInfo_ );

            // Routes through the property setter so NGCPvPMgr sees the new session.
            this.network = network_;

            transport_ = this.GetNewTransport(protocol, IP, port);

            // The transport has to be attached before Start is called in Access, otherwise the
            // network has nothing to connect.
            network_.AttachTransport(transport_);
            }
        else {
            if ( network_.HasTransport( protocol ) == false ) {
                transport_ = this.GetNewTransport( protocol, IP, port );
                                    
                network_.AttachTransport(transport_);
                }
            network_.SetDefaultProtocol( protocol );
            }
        // Sent right after building the network; see Access for when this request goes out.
        this.Send_Access();
        }

    /// <summary>
    /// Tears down the session and stops any pending retry. Called by ExitRes_ and by AccessRes_ on
    /// failed authentication.
    /// </summary>
    public void DisConnect()
		{
		isConnectTryStart = false;
		// Cancels every Invoke scheduled on this MonoBehaviour.
		CancelInvoke();
		if( network_ != null )
			{
			// Stop is only called on a started network; the argument passed depends on
			// SessionReliability.
			if( network_.Started == true )
			{
				if( network_.SessionReliability == true )
					network_.Stop(false);
				else
					network_.Stop(true);
				
			}
			}
		// Dropped even when the network was never started, so the next Access always builds a new
		// one.
		network_ = null;
		isAccessing = false;
		
		}

    /// <summary>
    /// Stops and discards the session when it exists but reports not connected.
    /// </summary>
    private void CheckConnection()
        {
        if( network_ == null )
            return;
        if (network_.Connected == false) {
            network_.Stop(true);
            network_ = null;
            }
        }

    //
    //  Session EventHandler.
    //
    private void OnSessionInitiated( string session_id )
        {
		}
    
    /// <summary>
    /// Re-arms the retry loop: Update will call GetTcpIP once 3 seconds of frames have passed,
    /// unless a PvP game is running or chat is neither auto-logged-in nor open.
    /// </summary>
    private void OnSessionClosed()
        {
		isAccessing = false;
		fConnectTryTime = 0.0f;
		isConnectTryStart = true;
        }

    /// 서버 연결 시간이 초과되었을 경우 호출된다.
    ///
    /// @param[in]	protocol 실패한 전송계층의 프로토콜.
    /// @return  없음.
    private void OnConnectTimeout(TransportProtocol protocol)
        {
		// Same reset as OnSessionClosed, so a timeout leads to the same delayed GetTcpIP.
		isAccessing = false;
		fConnectTryTime = 0.0f;
		isConnectTryStart = true;
        }
	private void OnTransportStarted(TransportProtocol protocol)
		{
		}

    /// <summary>
    /// Marks the session as unusable, warns the player when a match result screen is up, and
    /// re-arms the retry loop.
    /// </summary>
    private void OnTransportClosed(TransportProtocol protocol)
        {
        this.isAccessing = false;

        // Only shown inside a PvP game; the Update retry loop is paused while InGame is set, so in
        // that case the dialog's Retry button is the way back.
        if (NGCPvPMgr.Instance.InGame != null)
            {
            // 메치고 결과 창에서는 이뤄지는 연결이 끊어진 경우
            if (NGCPvPMgr.Instance.InGame.MatchResultState == NGCPvPInGame.MATCH_RESULT_STATE.KEEP)
                {
                if (BSModalDlgMgr.root != null)
                    BSModalDlgMgr.root.ShowDlg(FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.PvPGuildMach_ReQuest_Error), BSModalDlgMgr.TYPE.OKCANCEL, Retry, NGCPvPMgr.Instance.ExitInGmae, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
                }
            else if (NGCPvPMgr.Instance.InGame.MatchResultState == NGCPvPInGame.MATCH_RESULT_STATE.END)
                {
                if (BSModalDlgMgr.root != null)
                    BSModalDlgMgr.root.ShowDlg(FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Already_EndGame), BSModalDlgMgr.TYPE.OK, NGCPvPMgr.Instance.ExitInGmae, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
                }
            }

		// Set after the dialog so the lobby retry starts once the player is out of the game.
		isConnectTryStart = true;
		fConnectTryTime = 0f;

        }

    /// <summary>
    /// Requests a new server address; it goes through GetTcpIP's SID and duplicate checks.
    /// </summary>
    public void Retry()
    {
		GetTcpIP();
	}

	/// <summary>
	/// Defers NGCPvPMgr.GoToLobby to the next Update instead of running it inside the current
	/// callback.
	/// </summary>
	public void GoToLobby()
	{
		AddFuncAvoidSubThread( (DelegateAvoidSubThreadFunc)(NGCPvPMgr.Instance.GoToLobby));
	}


    /// <summary>
    /// Decodes a maintenance message according to the default protocol's encoding.
    /// </summary>
    private void OnMaintenanceMessage(string msg_type, object body)
        {
        FunEncoding enc = network_.GetEncoding(network_.GetDefaultProtocol());

        // kNone means no encoding is set for the default protocol, so there is nothing to decode.
        if (enc == FunEncoding.kNone)
            {
            return;
            }

        if (enc == FunEncoding.kProtobuf)
            {
            FunMessage                  msg = body as FunMessage;
            object                      reply  = network_.GetMessage( msg, MessageType.pbuf_maintenance );

            if( reply == null )
                return;

            MaintenanceMessage msg1 = reply as MaintenanceMessage;
            }
        else
        if ( enc == FunEncoding.kJson ) {
            DebugUtils.Assert( body is Dictionary<string, object> );

            Dictionary<string, object> msg1 = body as Dictionary<string, object>;
            }
        }

    private void OnStoppedAllTransport()
        {
        }

    private void OnTransportConnectFailed(TransportProtocol protocol)
        {
        }

    private void OnTransportDisconnected(TransportProtocol protocol)
        {
        }

    /// <summary>
    /// Same reset as OnSessionClosed and OnConnectTimeout.
    /// </summary>
    void OnTransportFailure(TransportProtocol protocol)
        {
		isAccessing = false;
		fConnectTryTime = 0.0f;
		isConnectTryStart = true;
        }

    // Application Quit Pending
    private void OnDestroy()
        {
        // Only a session that passed authentication is told about the exit; root is cleared either
        // way so later callers see null.
        if (isAccessing) {
            Send_ExitReq();
            }
        root = null;
        }

    void OnApplicationQuit ()
		{
        // Stops the session on quit; the true argument is the one DisConnect uses when
        // SessionReliability is off.
        if (network_ != null) {
            network_.Stop(true);	            
            }
        }


		/// <summary>
		/// Pending callbacks filled by AddFuncAvoidSubThread and emptied once per Update.
		/// </summary>
		List<DelegateAvoidSubThreadFunc> m_AvoidSubThreadFuncList = new List<DelegateAvoidSubThreadFunc>();

		public void AddFuncAvoidSubThread( DelegateAvoidSubThreadFunc info )
		{
			m_AvoidSubThreadFuncList.Add( info );
		}

		/// <summary>
		/// Runs every queued callback in insertion order from Update, then empties the queue.
		/// </summary>
		public void UpdateQueueAvoidSubThread()
		{
			if( m_AvoidSubThreadFuncList.Count <= 0 )
				return;

			// Count is read on each pass, so a callback that queues another one during this loop
			// gets it run in the same pass before Clear.
			for( int i = 0 ; i < m_AvoidSubThreadFuncList.Count ; i ++ )
			{
				m_AvoidSubThreadFuncList[ i ].Invoke();
			}

			// Clearing after the loop means a callback that throws leaves the whole list,
			// including already-run entries, to be run again next frame.
			m_AvoidSubThreadFuncList.Clear();
		}

    /// <summary>
    /// Seconds accumulated toward the next reconnect attempt; reset to 0 whenever a retry is armed
    /// or fired.
    /// </summary>
    public float fConnectTryTime = 0.0f;
	/// <summary>
	/// Arms the delayed reconnect in Update; set by the close, failure and timeout callbacks and by
	/// failed authentication, cleared by DisConnect.
	/// </summary>
	public bool isConnectTryStart = false;

    /// <summary>
    /// Per-frame driver: runs the reconnect timer, pumps the Funapi network, then drains the
    /// deferred-callback queue.
    /// </summary>
    void Update()
        {
        if (this.isConnectTryStart && NGCPvPMgr.Instance.InGame == null)
            {
            // Retrying is dropped, not paused, when chat is neither auto-logged-in nor open; a
            // later close or failure has to re-arm it.
            if (!NGCGameDocument.Instance.ImmediatelyLoginChat && !UI_Chat.root.IsActive)
                {
                this.isConnectTryStart = false;
                return;
                }

            // At 60 frames per second deltaTime is about 0.0167, so the 3.0 threshold is reached
            // after roughly 180 frames.
            this.fConnectTryTime += Time.deltaTime;

            // Flag and timer are cleared before GetTcpIP, so a single arming produces one request.
            if (this.fConnectTryTime >= 3.0f)
                {
                this.isConnectTryStart = false;
                this.fConnectTryTime = 0.0f;
                this.GetTcpIP();
                }
            }



        // Network Update runs every frame a session exists, whether or not a reconnect is pending.
        if (network_ != null) 
            network_.Update();

        // Drained after the network update, so callbacks queued by this frame's message handlers
        // also run this frame.
        UpdateQueueAvoidSubThread();
		}

	/// <summary>
	/// Asks the web manager for a chat server address; the reply is handled outside this class.
	/// </summary>
	public void GetTcpIP()
	{
		// Without a session id from login there is nothing to authenticate with, so no request is
		// made.
		if( string.IsNullOrEmpty( NGCGameDocument.Instance.SID ) )
			return;

		// Suppresses duplicates while an earlier request is still marked as sent.
		if( isSendGetTcpIp )
			return;

		NGCWCFWebMgr.Instance.Process( new NGCWCFWebGetTcpIP( ACCESS_TYPE.ONLY_FOR_CHAT , false ) , DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GETTING_SERVER );
		// Set only after Process was called, so a throw inside Process leaves the flag clear.
		isSendGetTcpIp = true;
	}

	private void OnHttpRequestFailure( string msg_type )
	{
	}

	/// <summary>
	/// The ErrorMsg overloads show a plain OK dialog with the result enum's name appended to a type
	/// label.
	/// </summary>
	private void ErrorMsg( ACCESS_RESULT_TYPE eType )
	{
		BSModalDlgMgr.root.ShowDlg( "ACCESS_RESULT_TYPE - " + eType , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
	}

	private void ErrorMsg( FM_RESULT_TYPE eType )
	{
		BSModalDlgMgr.root.ShowDlg( "FM_RESULT_TYPE - " + eType , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
	}

	private void ErrorMsg( FM_INVITE_DENIED_RESULT_TYPE eType )
	{
		BSModalDlgMgr.root.ShowDlg( "FM_INVITE_DENIED_RESULT_TYPE - " + eType , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
	}

	private void ErrorMsg( IM_SUBSCRIT_RESULT_TYPE eType )
	{
		BSModalDlgMgr.root.ShowDlg( "IM_SUBSCRIT_RESULT_TYPE - " + eType , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
	}

	private void ErrorMsg( IM_SEARCHING_CANCEL_RESULT_TYPE eType )
	{
		BSModalDlgMgr.root.ShowDlg( "IM_SEARCHING_CANCEL_RESULT_TYPE - " + eType , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
	}

	private void ErrorMsg( CHAT_RESULT_TYPE eType )
	{
		// Full channel is the one result with a localized text id; every other chat result falls
		// through to the generic labelled text.
		if( eType == CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_CHANNEL_HAS_FULL )
			BSModalDlgMgr.root.ShowDlg( (int)DefineBuiltInTextID.Chatting_Channel_Full , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
		else
			BSModalDlgMgr.root.ShowDlg( "INDIVIDUALY_MATCH_ACCESS_RESULT_TYPE - " + eType , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
	}

	#region COMMAND

	/// <summary>
	/// Reply to chat access: on success it seeds the chat manager with one channel range and enters
	/// the assigned channel.
	/// </summary>
	public void ChatXXRes_( string msg_type , object body )
        {
		// This handler returns on a null body before the assert, which the other handlers do not
		// do.
		if( body == null )
			return;
		
		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		object                  reply  = network_.GetMessage( msg , MessageType.ChatXXRes_ ) ;
		if( reply == null )
			return ;
		
		ChatXXRes res = reply as ChatXXRes ;
		
		// TRY_AGAIN falls through both branches and is ignored.
		if( res.ACCESS_RESULT_TYPE == ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_SUCCESS)
			{
			// If chat is not set to log in automatically and the chat window has closed while
			// access was in flight, the session is exited instead of entering a channel.
			if( !NGCGameDocument.Instance.ImmediatelyLoginChat && isAccessing && UI_Chat.root != null && !UI_Chat.root.IsActive )
				{
				ComNGCNetIFLobbyChatRoot.root.Send_ExitReq() ;
				return;
				}
			
			m_eAccessType = ACCESS_TYPE.ONLY_FOR_CHAT ;
			
			NGCChatChannelInfo newInfo = new NGCChatChannelInfo() ;
			// Channels are numbered from 1, so for 5 entries in ChattingChannelInfo the range is 1
			// to 5; counts above 65535 would be cut down by the ushort cast.
			newInfo.m_StartNum = 1 ;
			newInfo.m_EndNum   = (ushort)res.ChattingChannelInfo.Count ;
			
			NGCPktCLoginMasterAck lastPack = new NGCPktCLoginMasterAck() ;
			// Converts the server's zero-based index to the one-based number the chat manager
			// uses: channelIndex 2 becomes channel 3.
			lastPack.m_ChannelNum = (ushort)( res.channelIndex + 1 ) ;
			lastPack.m_ChannelInfo.Add( newInfo ) ;

			NGCChatMgr.Instance.SetData( lastPack ) ;
			NGCChatMgr.Instance.MoveChannel() ;   // 채팅 가능 이벤트
		    }		
		else if( res.ACCESS_RESULT_TYPE != ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_TRY_AGAIN )
			{
			// TRY_AGAIN is excluded here, so only real failures reach a dialog.
			ErrorMsg( res.ACCESS_RESULT_TYPE ) ;
			return;
		    }
		}

	/// <summary>
	/// Loads the friendly-match channel users and indices into the lobby manager, switches the PvP
	/// mode to FRIENDSHIP and opens the channel lobby.
	/// </summary>
	void Access_Friendly( EachModeAccessRes pb )
	{
		NGCPvPLobbyMgr.Instance.Set_ChannelInfo( pb.ChannelUsers , (int)pb.serverIndex , (int)pb.channelIndex );
		NGCPvPMgr.Instance.Pvp_Mode = DefineNGCNetPvP.PVP_MODE.FRIENDSHIP;
		LobbyMgr.root.selPvPMode.UI_ChannelLobby.Show();
	}

	/// <summary>
	/// Reply to Send_EachModeAccessReq; what a success does depends on the m_eAccessType stored
	/// when the request was sent.
	/// </summary>
	public void EachModeAccessRes_( string msg_type , object body )
		{
		// The progress indicator is hidden before decoding, so it goes away even when the reply
		// cannot be read.
		LobbyMgr.root.selPvPMode.OffProgress();

		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		object                  reply  = network_.GetMessage( msg , MessageType.EachModeAccessRes_ ) ;
		if( reply == null )
			return ;
		
		EachModeAccessRes pb = reply as EachModeAccessRes ;
		
		if( pb.ACCESS_RESULT_TYPE == ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_SUCCESS )
		{
            // Only friendly and individual match modes act on success here; guild, tournament and
            // chat-only successes do nothing in this handler.
            if( m_eAccessType == ACCESS_TYPE.FRIENDLY_MATCH )
            {
                Access_Friendly( pb );
            }
			else if( m_eAccessType == ACCESS_TYPE.INDIVIDUALLY_MATCH )
            {
                // Individual match access is followed straight away by a matchmaking subscription.
                Send_IMSubscriptReq();
            }
        }
		else if( pb.ACCESS_RESULT_TYPE != ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_TRY_AGAIN )
			{
			// Any failure other than TRY_AGAIN ends the attempt with a dialog.
			ErrorMsg( pb.ACCESS_RESULT_TYPE ) ;
			}
		else
			{
			// TRY_AGAIN resends the same mode with progress shown; there is no delay or count
			// limit, so each TRY_AGAIN reply produces another request.
			Send_EachModeAccessReq( m_eAccessType , true );
			return;
		    }
		}

	/// <summary>
	/// Reply to Send_Access: on authentication success it records the player id and picks the next
	/// request from the game state.
	/// </summary>
	private void AccessRes_( string msg_type , object body )
		{
		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		object                  reply  = network_.GetMessage( msg , MessageType.AccessRes_ ) ;
		if( reply == null )
			return ;
		
		AccessRes pb = reply as AccessRes ;
		
		// Only AUTHENTICATION_SUCCESS counts; every other result is treated as a failed login.
		if( pb.ACCESS_RESULT_TYPE == ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_SUCCESS )
		{
			this.pid = pb.pid;
			isAccessing = true;

			// A finished in-game match takes priority: GMEndReq asks for its result before any
			// lobby mode access.
			if( NGCPvPMgr.Instance.InGame != null && NGCPvPMgr.Instance.InGame.State == NGCPvPInGame.STATE.END )
			{
				Send_GMEndReq();
			}
			else if( NGCPvPMgr.Instance.Pvp_Mode == DefineNGCNetPvP.PVP_MODE.FRIENDSHIP )
			{
				// The PvP mode maps one to one onto an access type: FRIENDSHIP to FRIENDLY_MATCH,
				// GUILD to GUILD_MATCH, GUILD_TOURNARMENT to GUILD_TOURNAMENT_MATCH, INDIVIDUAL to
				// INDIVIDUALLY_MATCH.
				ComNGCNetIFLobbyChatRoot.root.Send_EachModeAccessReq( ACCESS_TYPE.FRIENDLY_MATCH , true );
			}
			else if( NGCPvPMgr.Instance.Pvp_Mode == DefineNGCNetPvP.PVP_MODE.GUILD )
			{
				ComNGCNetIFLobbyChatRoot.root.Send_EachModeAccessReq( ACCESS_TYPE.GUILD_MATCH , true );
			}
			else if( NGCPvPMgr.Instance.Pvp_Mode == DefineNGCNetPvP.PVP_MODE.GUILD_TOURNARMENT )
			{
				ComNGCNetIFLobbyChatRoot.root.Send_EachModeAccessReq( ACCESS_TYPE.GUILD_TOURNAMENT_MATCH , true );
			}
			else if( NGCPvPMgr.Instance.Pvp_Mode == DefineNGCNetPvP.PVP_MODE.INDIVIDUAL )
			{
				ComNGCNetIFLobbyChatRoot.root.Send_EachModeAccessReq( ACCESS_TYPE.INDIVIDUALLY_MATCH , true );
			}
			else
			{
				// With no PvP mode matched the session is chat only, and the request is sent
				// without a progress indicator.
				ComNGCNetIFLobbyChatRoot.root.Send_EachModeAccessReq( ACCESS_TYPE.ONLY_FOR_CHAT , false );
			}
		}
		else
		{
			// DisConnect clears isConnectTryStart, so the retry flag must be set after it to
			// schedule a new attempt.
			DisConnect();			
			fConnectTryTime = 0.0f;
			isConnectTryStart = true;
		}
	}

	/// <summary>
	/// Capacity from the last successful subscription; IMUserCountInfo_ shows it as the
	/// denominator, and it is 0 until the first success.
	/// </summary>
	private int matchUserMaxCount;
	private void IMSubscriptRes_( string msg_type , object body )
	{
		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		object                  reply  = network_.GetMessage( msg , MessageType.IMSubscriptRes_ ) ;
		
		if( reply == null )
			return ;
		
		IMSubscriptRes pb = reply as IMSubscriptRes ;
		
		if( pb.IM_SUBSCRIT_RESULT_TYPE == IM_SUBSCRIT_RESULT_TYPE.IM_SUBSCRIT_RESULT_TYPE_SUCCESS )
		{
			// Shows the queue as current over maximum, for example 3 of 10 members gives 3/10.
			string strCount = string.Format( "{0}/{1}", pb.currentMember, pb.maxMember );
			LobbyMgr.root.selPvPMode.UI_Popup.ShowSingleMatching( strCount );
			matchUserMaxCount = (int)pb.maxMember;
			// Closes the web request that led to this subscription.
			NGCWCFWebMgr.Instance.EndProcess(null);
		}
		else
		{
			ErrorMsg( pb.IM_SUBSCRIT_RESULT_TYPE );
		}
	}
	
	/// <summary>
	/// Reply to Send_IMSearchingCancelReq: success closes the matching popup, failure shows the
	/// result.
	/// </summary>
	private void IMSearchingCancelRes_( string msg_type , object body )
	{
		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		object                  reply  = network_.GetMessage( msg , MessageType.IMSearchingCancelRes_ ) ;
		if( reply == null )
			return ;
		
		IMSearchingCancelRes pb = reply as IMSearchingCancelRes ;
		
		if( pb.IM_SEARCHING_CANCEL_RESULT_TYPE == IM_SEARCHING_CANCEL_RESULT_TYPE.IM_SEARCHING_CANCEL_RESULT_TYPE_SUCCESS )
		{
			LobbyMgr.root.selPvPMode.UI_Popup.Close();
		}
		else
		{
			ErrorMsg( pb.IM_SEARCHING_CANCEL_RESULT_TYPE );
		}
	}
	
	private void IMUserCountInfo_( string msg_type , object body )
	{
		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		object                  reply  = network_.GetMessage( msg , MessageType.IMUserCountInfo_ ) ;
		if( reply == null )
			return ;
		
		IMUserCountInfo pb = reply as IMUserCountInfo ;

		// Combines the pushed user count with the stored capacity; before any subscription, 4
		// users show as 4/0.
		string strCount = string.Format( "{0}/{1}", pb.userCount, matchUserMaxCount );
		LobbyMgr.root.selPvPMode.UI_Popup.ShowSingleMatching( strCount );
	}
	
	/// <summary>
	/// Reply to Send_ExitReq: drops the session, then runs the callback stored by Send_ExitReq.
	/// </summary>
	private void ExitRes_( string msg_type , object body )
	{
		DisConnect();

		// m_funcExitEnd keeps its value after this call; only Send_ExitReq replaces it.
		if( m_funcExitEnd != null )
			m_funcExitEnd();
	}
	
	/// <summary>
	/// Match start: records the PvP server endpoint, match id and token, fills both teams from the
	/// user list and starts PvP.
	/// </summary>
	private void BeginInfo_( string msg_type , object body )
	{
		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		object                  reply  = network_.GetMessage( msg , MessageType.BeginInfo_ ) ;
		if( reply == null )
			return ;
		
		BeginInfo pb = reply as BeginInfo ;
		
		// Teams are recreated before filling, so Teames[0] and Teames[1] below refer to empty
		// teams.
		NGCPvPMgr.Instance.CreateEmptyTeam();
		NGCPvPMgr.Instance.Ip = pb.pvpServerIP;
		NGCPvPMgr.Instance.Port = pb.pvpServerPort;
		NGCPvPMgr.Instance.MatchID = pb.matchID;
		NGCPvPMgr.Instance.Token = pb.token;
		
		NGCPvPTeam team1 = NGCPvPMgr.Instance.TeamMgr.Teames[0];
		NGCPvPTeam team2 = NGCPvPMgr.Instance.TeamMgr.Teames[1];
		NGCPvPPlayerDataAdaptor player = null;
		// Each user in the packet becomes one player; the local player is the entry whose name
		// matches the local character name.
		foreach( PvPUserInfos user in pb.PvPUserInfos )
		{
			// For the local player, level, class, equipment and skills come from the local
			// character managers rather than the packet.
			if( user.name == NGCCharacterMgr.Instance.ChaInfo.Name )
			{
				NGCStatus  status = new NGCStatus();
				NGCCharacterMgr.Instance.ChaInfo.UnitStatus.GetUIStatus( status );

				player = new NGCPvPPlayerDataAdaptor(
					user,
					(int)user.slotIndex,
					NGCCharacterMgr.Instance.ChaInfo.Level,
					NGCCharacterMgr.Instance.ChaInfo.Class,
					NGCCharacterMgr.Instance.ChaEquip.Armor.ID,
					NGCCharacterMgr.Instance.ChaEquip.Weapon.ID,
					(DefineNGCGamePlay.SKILL_ACTIVE_TYPE)NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(0).DBSkillLink.Order, 
					(DefineNGCGamePlay.SKILL_ACTIVE_TYPE)NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(1).DBSkillLink.Order, 
					(DefineNGCGamePlay.SKILL_BUFF_TYPE)NGCCharacterMgr.Instance.ChaSkillTree.GetSelectBuffSkillLink 	().DBSkillLink.Order, 
					user.name, 0, null );
			}
			else
			{
				// Other players are built from packet fields; SkillIDs must hold at least three
				// entries, and ids not found by GetSkillActiveSkill become enum value 0.
				player = new NGCPvPPlayerDataAdaptor(
					user, 
					(int)user.slotIndex,
					(int)user.level,
					(DefineNGCGamePlay.CHARACTER_CLASS)(int)user.jobCode,
					(int)user.ArmorItemIDs,
					(int)user.WeaponItemIDs,
					(DefineNGCGamePlay.SKILL_ACTIVE_TYPE)GetSkillActiveSkill( user.SkillIDs[0] ),
					(DefineNGCGamePlay.SKILL_ACTIVE_TYPE)GetSkillActiveSkill( user.SkillIDs[1] ),
					(DefineNGCGamePlay.SKILL_BUFF_TYPE)GetSkillActiveSkill( user.SkillIDs[2] ),					
					user.name, 0, null );
			}
			
			NGCPvPPlayerInfo playerInfo = new NGCPvPPlayerInfo();
			// The second argument flags this entry as the local player, again by name.
			playerInfo.Initialize( player, NGCCharacterMgr.Instance.ChaInfo.Name == user.name );
			
			// Slots 0 to 2 go to team 1; higher slots go to team 2 at slot modulo 3, so slot 4
			// becomes team 2 position 1.
			if( user.slotIndex < 3 )
				team1.AddPlayer( (int)user.slotIndex, playerInfo );
			else
				team2.AddPlayer( (int)(user.slotIndex) % 3, playerInfo );
		}
		
		// Ready marks from the wait room are cleared so they do not carry over into the next room.
		for( int i = 0; i < NGCPvPLobbyMgr.Instance.ListRoomUser.Count; i++ )
			NGCPvPLobbyMgr.Instance.ListRoomUser[ i ].isReady = false;
		
		// Runs after both teams are filled and the endpoint is stored.
		NGCPvPMgr.Instance.StartPvP();
	}

	/// <summary>
	/// Reply to Send_PvPQuitReq; sendRoomOut from that request decides whether only the wait room
	/// or the whole mode is closed.
	/// </summary>
	private void PvPQuitRes_( string msg_type , object body )
	{
        if (LobbyMgr.root != null)
            LobbyMgr.root.selPvPMode.OffProgress();

        // Leaving just the room puts the player back in the channel with invite status NONE and
        // refreshes the channel slots.
        if (sendRoomOut)
        {
            NGCPvPLobbyMgr.Instance.Change_ChannelUsersList_Status(this.pid, CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_NONE);
            if (LobbyMgr.root != null)
            {
                LobbyMgr.root.selPvPMode.UI_ChannelLobby.Off_WaitRoom();
                LobbyMgr.root.selPvPMode.UI_ChannelLobby.UpdateSlot(false);
            }
        }
        else
        {
            // Unlike the room-out branch, this line does not check LobbyMgr.root for null.
            LobbyMgr.root.selPvPMode.Off_AllMode();
        }
	}

    /// <summary>
    /// Forwards incoming chat text to the chat manager; chat types other than the two below are
    /// ignored.
    /// </summary>
    private void ChatInfo_(string msg_type, object body)
	{
		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		object                  reply  = network_.GetMessage( msg , MessageType.ChatInfo_ ) ;
		if( reply == null )
			return ;
		
		ChatInfo pb = reply as ChatInfo ;

        // ENTIRE_CHAT maps to general chat and GUILD_CHANNEL to guild chat.
        switch( pb.CHAT_TYPE )
        {
        case CHAT_TYPE.ENTIRE_CHAT:
            NGCChatMgr.Instance.ReceiveChatMsg( DefineNGCChat.MESSAGE_TYPE.GENERAL_CHAT, pb.msg, pb.name );
            break;
		case CHAT_TYPE.GUILD_CHANNEL:
            NGCChatMgr.Instance.ReceiveChatMsg( DefineNGCChat.MESSAGE_TYPE.GUILD_CHAT, pb.msg, pb.name );
            break;	
        }
	}

	/// <summary>
	/// Reply to Send_ChatChannelChangeReq: success moves the chat manager into the new channel,
	/// failure shows the chat result.
	/// </summary>
	private void ChatChannelChangeRes_(string msg_type, object body)
	{
		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		
		object                  reply  = network_.GetMessage( msg , MessageType.ChatChannelChangeRes_ ) ;
		if( reply == null )
			return ;
		
		ChatChannelChangeRes pb = reply as ChatChannelChangeRes ;
		
		if( pb.CHAT_RESULT_TYPE == CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_SUCCESS )
		{
			NGCChatMgr.Instance.MoveChannel() ;
		}
		else
		{
			ErrorMsg( pb.CHAT_RESULT_TYPE );
			return;
		}
	}


    /// <summary>
    /// Linear search of the skill link table for the given id, returning its Order.
    /// </summary>
    private int GetSkillActiveSkill(uint skillLinkID)
    {
        foreach (BSDBSkillLink dbSkill in BSSkillMgr.Instance.DBSkillLinkList)
        {
            if (dbSkill.SkillLinkID == skillLinkID)
            {
                return dbSkill.Order;
            }
        }

        // An unknown id gives 0, which callers cast straight to a skill enum.
        return 0;
    }

	/// <summary>
	/// Applies pushed changes to the channel user list and redraws the channel slots.
	/// </summary>
	public void FMChannelInfo_( string msg_type , object body )
	{
		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		
		object                  reply  = network_.GetMessage( msg , MessageType.FMChannelInfo_ ) ;;
		if( reply == null )
			return ;
		
		FMChannelInfo pb = reply as FMChannelInfo ;

		// A null user list skips both the update and the redraw.
		if( pb.ChannelUsers != null )
		{
			for( int i = 0 ; i < pb.ChannelUsers.Count ; i ++ )
			{
				NGCPvPLobbyMgr.Instance.Change_ChannelUsersList( pb.ChannelUsers[i] );
			}

			if( LobbyMgr.root != null )
				LobbyMgr.root.selPvPMode.UI_ChannelLobby.UpdateSlot( false );
		}
	}

	/// <summary>
	/// Reply to Send_FMMakeRoomReq: on success the local player becomes the only wait-room member.
	/// </summary>
	public void FMMakeRoomRes_( string msg_type , object body )
	{
		LobbyMgr.root.selPvPMode.OffProgress();

		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		
		object                  reply  = network_.GetMessage( msg , MessageType.FMMakeRoomRes_ ) ;;
		if( reply == null )
			return ;
		
		FMMakeRoomRes pb = reply as FMMakeRoomRes ;
		
		if( pb.FM_RESULT_TYPE == FM_RESULT_TYPE.FM_RESULT_TYPE_SUCCESS )
		{
			// The creator is entered at slot 0 with the name, level and pid of the local
			// character.
			RoomUsers user = new RoomUsers();
			user.pid = root.Pid;
			user.name = NGCCharacterMgr.Instance.ChaInfo.Name;
			user.level = (uint)NGCCharacterMgr.Instance.ChaInfo.Level;
			user.slotIndex = 0;
			
			NGCPvPLobbyMgr.Instance.Change_WaitRoomUserList( user );
			NGCPvPLobbyMgr.Instance.Change_ChannelUsersList_Status( pid , CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_JOINED );

			LobbyMgr.root.selPvPMode.UI_ChannelLobby.UpdateSlot( false );
			// Opened with true here, while FMRoomInviteAnswerRes_ opens it with false when joining
			// someone else's room.
			LobbyMgr.root.selPvPMode.UI_ChannelLobby.Show_WaitRoom( true );
		}
		else
		{
			ErrorMsg( pb.FM_RESULT_TYPE );
		}
	}

	/// <summary>
	/// Reply to Send_FMRoomKickReq: on success the kicked player is removed from the wait room and
	/// reset in the channel list.
	/// </summary>
	public void FMRoomKickRes_( string msg_type , object body )
	{
		LobbyMgr.root.selPvPMode.OffProgress();

		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		
		object                  reply  = network_.GetMessage( msg , MessageType.FMRoomKickRes_ ) ;;
		if( reply == null )
			return ;
		
		FMRoomKickRes pb = reply as FMRoomKickRes ;
		
		if( pb.FM_RESULT_TYPE == FM_RESULT_TYPE.FM_RESULT_TYPE_SUCCESS )
		{
			// The pid comes from kick_pid, so it refers to the most recent kick request sent.
			NGCPvPLobbyMgr.Instance.Delete_WaitRoomUserList( this.kick_pid );
			NGCPvPLobbyMgr.Instance.Change_ChannelUsersList_Status( this.kick_pid , CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_NONE );
			LobbyMgr.root.selPvPMode.UI_ChannelLobby.UpdateSlot( false );
			LobbyMgr.root.selPvPMode.UI_ChannelLobby.UI_WaitRoom.UpdateSlot();
		}
		else
		{
			ErrorMsg( pb.FM_RESULT_TYPE );
		}
	}

	/// <summary>
	/// Pushed when the room master removes a player; every member, including the removed one,
	/// receives it.
	/// </summary>
	public void FMRoomKickedByMasterInfo_( string msg_type , object body )
	{
		LobbyMgr.root.selPvPMode.OffProgress();

		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		
		object                  reply  = network_.GetMessage( msg , MessageType.FMRoomKickedByMasterInfo_ ) ;
		if( reply == null )
			return ;

		FMRoomKickedByMasterInfo pb = reply as FMRoomKickedByMasterInfo ;
        
		NGCPvPLobbyMgr.Instance.Delete_WaitRoomUserList( pb.pid );
		NGCPvPLobbyMgr.Instance.Change_ChannelUsersList_Status( pb.pid , CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_NONE );
		// When the removed pid is the local player the wait room is closed; otherwise only the
		// room slots are redrawn.
		if( pb.pid == pid )
		{
			BSModalDlgMgr.root.ShowDlg( "you van" , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
			LobbyMgr.root.selPvPMode.UI_ChannelLobby.Off_WaitRoom();
		}
		else
		{
			LobbyMgr.root.selPvPMode.UI_ChannelLobby.UI_WaitRoom.UpdateSlot();
		}
		LobbyMgr.root.selPvPMode.UI_ChannelLobby.UpdateSlot( false );
	}

	/// <summary>
	/// Reply to Send_FMBeginReq; only a failure is handled here, and it hides the progress
	/// indicator before the dialog.
	/// </summary>
	public void FMBeginRes_( string msg_type , object body )
	{
		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		
		object                  reply  = network_.GetMessage( msg , MessageType.FMBeginRes_ ) ;;
		if( reply == null )
			return ;
		
		FMBeginRes pb = reply as FMBeginRes ;
		
		// On success nothing here hides the progress indicator.
		if( pb.FM_RESULT_TYPE != FM_RESULT_TYPE.FM_RESULT_TYPE_SUCCESS )
		{
			LobbyMgr.root.selPvPMode.OffProgress();
			ErrorMsg( pb.FM_RESULT_TYPE );
		}
	}

	/// <summary>
	/// Reply to Send_FMRoomInviteReq: success marks the local player as JOINED, closes the popup
	/// and redraws the channel slots.
	/// </summary>
	public void FMRoomInviteRes_( string msg_type , object body )
	{
		LobbyMgr.root.selPvPMode.OffProgress();

		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		
		object                  reply  = network_.GetMessage( msg , MessageType.FMRoomInviteRes_ ) ;;
		if( reply == null )
			return ;
		
		FMRoomInviteRes pb = reply as FMRoomInviteRes ;
		
		if( pb.FM_RESULT_TYPE == FM_RESULT_TYPE.FM_RESULT_TYPE_SUCCESS )
		{
			NGCPvPLobbyMgr.Instance.Change_ChannelUsersList_Status( Pid , CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_JOINED );
			LobbyMgr.root.selPvPMode.UI_Popup.Close();
			LobbyMgr.root.selPvPMode.UI_ChannelLobby.UpdateSlot( false );
		}
		else
			ErrorMsg( pb.FM_RESULT_TYPE );
	}

	/// <summary>
	/// Shows an invite popup naming the inviter; the player's answer goes out through
	/// Send_FMRoomInviteAnswerReq.
	/// </summary>
	public void FMRoomInviteByMasterRes_( string msg_type , object body )
	{
		LobbyMgr.root.selPvPMode.OffProgress();

		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		
		object                  reply  = network_.GetMessage( msg , MessageType.FMRoomInviteByMasterRes_ ) ;;
		if( reply == null )
			return ;
		
		FMRoomInviteByMasterRes pb = reply as FMRoomInviteByMasterRes ;
		
		LobbyMgr.root.selPvPMode.UI_Popup.ShowInvite( pb.name );
	}

	/// <summary>
	/// Reply to Send_FMRoomInviteAnswerReq; the popup is closed before decoding, so it closes
	/// whatever the reply holds.
	/// </summary>
	public void FMRoomInviteAnswerRes_( string msg_type , object body )
	{
		LobbyMgr.root.selPvPMode.OffProgress();
		// Closed here in addition to the progress indicator, because this reply ends the invite
		// dialog.
		LobbyMgr.root.selPvPMode.UI_Popup.Close();

		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		
		object                  reply  = network_.GetMessage( msg , MessageType.FMRoomInviteAnswerRes_ ) ;;
		if( reply == null )
			return ;
		
		FMRoomInviteAnswerRes pb = reply as FMRoomInviteAnswerRes;
		
		if( pb.FM_RESULT_TYPE == FM_RESULT_TYPE.FM_RESULT_TYPE_SUCCESS )
		{
			// Room members are loaded only when the stored answer was an agreement; this field is
			// also written by Send_FMInviteDeniedReq, so the most recent of those two sends
			// decides.
			if( this.sendInviteAgree )
			{
				for( int i = 0 ; i < pb.RoomUsers.Count ; i ++ )
				{
					NGCPvPLobbyMgr.Instance.Change_WaitRoomUserList( pb.RoomUsers[i] );
				}
				LobbyMgr.root.selPvPMode.UI_ChannelLobby.Show_WaitRoom( false );

				NGCPvPLobbyMgr.Instance.Change_ChannelUsersList_Status( Pid , CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_JOINED );
				LobbyMgr.root.selPvPMode.UI_ChannelLobby.UpdateSlot( false );
			}
		}
		else
			ErrorMsg( pb.FM_RESULT_TYPE );
	}
	/// <summary>
	/// Shows a plain dialog naming the player who turned down the invite.
	/// </summary>
	public void FMRoomInviteRejectRes_( string msg_type , object body )
	{
		LobbyMgr.root.selPvPMode.OffProgress();

		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		
		object                  reply  = network_.GetMessage( msg , MessageType.FMRoomInviteRejectRes_ ) ;;
		if( reply == null )
			return ;
		
		FMRoomInviteRejectRes pb = reply as FMRoomInviteRejectRes;
		BSModalDlgMgr.root.ShowDlg( "invite reject - " + pb.name , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
		
	}
	/// <summary>
	/// Pushed room change; only the first RoomUsers entry is read, so the list must hold at least
	/// one entry.
	/// </summary>
	public void FMRoomInfo_( string msg_type , object body )
	{
		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		
		object                  reply  = network_.GetMessage( msg , MessageType.FMRoomInfo_ ) ;;
		if( reply == null )
			return ;
		
		FMRoomInfo pb = reply as FMRoomInfo;

		// The local player with status OUT clears the whole wait room list; any other first entry
		// is merged into the list.
		if( (pb.RoomUsers[0].name == NGCCharacterMgr.Instance.ChaInfo.Name && pb.RoomUsers[0].ROOM_USER_STATUS == ROOM_USER_STATUS.ROOM_USER_STATUS_OUT) // 내가 제거 혹은 방이 사라짐
			)
		{
			NGCPvPLobbyMgr.Instance.ListRoomUser.Clear();
		}
		else
		{
			NGCPvPLobbyMgr.Instance.Change_WaitRoomUserList( pb.RoomUsers[0] );
		}
		if( LobbyMgr.root != null )
		{
			// An empty list after the update closes the wait room; otherwise its slots are
			// redrawn.
			if( NGCPvPLobbyMgr.Instance.ListRoomUser.Count == 0 )
			{
				LobbyMgr.root.selPvPMode.UI_ChannelLobby.Off_WaitRoom();
			}
			else
			{
				LobbyMgr.root.selPvPMode.UI_ChannelLobby.UI_WaitRoom.UpdateSlot();
			}
		}
	}

	/// <summary>
	/// Reply to Send_FMInviteDeniedReq; the local invite status follows the flag that request
	/// stored.
	/// </summary>
	public void FMInviteDeniedRes_( string msg_type , object body )
	{
		LobbyMgr.root.selPvPMode.OffProgress();

		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;

		
		object                  reply  = network_.GetMessage( msg , MessageType.FMInviteDeniedRes_ ) ;;
		if( reply == null )
			return ;
		
		FMInviteDeniedRes pb = reply as FMInviteDeniedRes;
		
		if( pb.FM_INVITE_DENIED_RESULT_TYPE == FM_INVITE_DENIED_RESULT_TYPE.FM_INVITE_DENIED_RESULT_TYPE_SUCCESS )
		{
			// With the stored flag true the status becomes NONE, with false it becomes DENIED.
			LobbyMgr.root.selPvPMode.UI_ChannelLobby.Set_InviteAgree( sendInviteAgree );
			if( sendInviteAgree )
			{
				NGCPvPLobbyMgr.Instance.Change_ChannelUsersList_Status( Pid , CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_NONE );
			}
			else
			{
				NGCPvPLobbyMgr.Instance.Change_ChannelUsersList_Status( Pid , CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_DENIED );
			}
			LobbyMgr.root.selPvPMode.UI_ChannelLobby.UpdateSlot( false );
		}
		else
		{
			ErrorMsg( pb.FM_INVITE_DENIED_RESULT_TYPE );
		}
	}

	/// <summary>
	/// Pushed slot layout; non-masters apply every slot change and redraw, while the room master
	/// skips the update.
	/// </summary>
	public void FMSetRoomSlotInfo_( string msg_type , object body )
	{
		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		
		object                  reply  = network_.GetMessage( msg , MessageType.FMSetRoomSlotInfo_ ) ;;
		if( reply == null )
			return ;
		
		FMSetRoomSlotInfo pb = reply as FMSetRoomSlotInfo;
		
		// A null RoomSlot list also skips the update and redraw.
		if( !NGCPvPLobbyMgr.Instance.IsIamRoomMaster() && pb.RoomSlot != null)
		{
			for( int i = 0 ; i < pb.RoomSlot.Count ; i ++ )
			{
				NGCPvPLobbyMgr.Instance.ChangeSlot_WaitRoom( pb.RoomSlot[i] );
			}
			LobbyMgr.root.selPvPMode.UI_ChannelLobby.UI_WaitRoom.UpdateSlot();
		}
		// Runs for master and non-master alike, so any open change-position view is closed on each
		// slot push.
		LobbyMgr.root.selPvPMode.UI_ChannelLobby.UI_WaitRoom.Close_ChangePosition();
	}
	
	/// <summary>
	/// Reply to Send_FMSetRoomSlotReq: success applies the pending position change, failure shows
	/// the result and cancels it.
	/// </summary>
	public void FMSetRoomSlotRes_( string msg_type , object body )
	{
		LobbyMgr.root.selPvPMode.OffProgress();

		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		
		object                  reply  = network_.GetMessage( msg , MessageType.FMSetRoomSlotRes_ ) ;;
		if( reply == null )
			return ;
		
		FMSetRoomSlotRes pb = reply as FMSetRoomSlotRes;
		
		if( pb.FM_RESULT_TYPE == FM_RESULT_TYPE.FM_RESULT_TYPE_SUCCESS )
		{
			LobbyMgr.root.selPvPMode.UI_ChannelLobby.UI_WaitRoom.ChangePosition();
		}
		else
		{
			ErrorMsg( pb.FM_RESULT_TYPE );
			LobbyMgr.root.selPvPMode.UI_ChannelLobby.UI_WaitRoom.Cancel_ChangePosition();
		}
	}
	
	/// <summary>
	/// Reply to Send_FMReadyReq: on success the local player's ready mark and button are set to the
	/// status the server returns.
	/// </summary>
	public void FMReadyRes_( string msg_type , object body )
	{
		LobbyMgr.root.selPvPMode.OffProgress();

		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		
		object                  reply  = network_.GetMessage( msg , MessageType.FMReadyRes_ ) ;;
		if( reply == null )
		{
			return;
		}
		
		FMReadyRes pb = reply as FMReadyRes;
		
		if( pb.FM_RESULT_TYPE == FM_RESULT_TYPE.FM_RESULT_TYPE_SUCCESS )
		{
			// Stops at the first entry with the local pid; if none is found nothing is changed or
			// redrawn.
			foreach( RoomUsers user in NGCPvPLobbyMgr.Instance.ListRoomUser )
			{
				if( user.pid == pid )
				{
					user.isReady = pb.readyStatus;
					LobbyMgr.root.selPvPMode.UI_ChannelLobby.UI_WaitRoom.Set_ReadyBtn( user.isReady );
					LobbyMgr.root.selPvPMode.UI_ChannelLobby.UI_WaitRoom.UpdateSlot();

					break;
				}
			}
		}
		else
		{
			ErrorMsg( pb.FM_RESULT_TYPE );
		}
	}
	

	/// <summary>
	/// Match result for a guild or tournament game, accepted only while the in-game state is END.
	/// </summary>
	public void GMEndInfo_( string msg_type , object body )
	{
        // The state is checked before decoding, so a reply that arrives outside the END state is
        // dropped unread.
        if (NGCPvPMgr.Instance.InGame == null || NGCPvPMgr.Instance.InGame.State != NGCPvPInGame.STATE.END)
            return;

		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		
		object                  reply  = network_.GetMessage( msg , MessageType.GMEndInfo_ ) ;;
		if( reply == null )
		{
			return;
		}
		
		GMEndInfo pb = reply as GMEndInfo;
		
		if( pb.GM_RESULT_TYPE == GM_RESULT_TYPE.GM_RESULT_TYPE_SUCCESS )
		{
            NGCPvPMgr.Instance.InGame.SetMatchInfoInTournamentOrGuild(pb);
		}
	}


	/// <summary>
	/// Final tournament result, guarded by the same END check as GMEndInfo_.
	/// </summary>
	public void GTMFinalResultInfo_( string msg_type , object body )
	{
        if (NGCPvPMgr.Instance.InGame == null || NGCPvPMgr.Instance.InGame.State != NGCPvPInGame.STATE.END)
            return;

		DebugUtils.Assert( body is FunMessage );
		
		FunMessage              msg = body as FunMessage;
		
		object                  reply  = network_.GetMessage( msg , MessageType.GTMFinalResultInfo_ ) ;;
		if( reply == null )
		{
			return;
		}
		
		GTMFinalResultInfo pb = reply as GTMFinalResultInfo;
		
		if( pb.GTM_RESULT_TYPE == GTM_RESULT_TYPE.GTM_RESULT_TYPE_SUCCESS )
		{
            NGCPvPMgr.Instance.InGame.SetTournamentFinalResult(pb);
        }
	}




	#endregion

	#region SEND COMMAND

	// GameClient -> Lobby Jump +++
	public void Send_Access()
	{
        // Without a started network and without session reliability the request is dropped with no
        // retry.
        if (!network_.Started && !network_.SessionReliability)
            return;

		elletra.AccessReq pb = new elletra.AccessReq();
		
		// Authenticates with the login token and account serial; AccessRes_ handles the reply.
		pb.token = NGCGameDocument.Instance.Token ;
		pb.sid = NPAccountMgr.Instance._npsn ;
		pb.ACCESS_TYPE = ACCESS_TYPE.ONLY_FOR_CHAT;

		FunMessage msg = network_.CreateFunMessage(pb, MessageType.AccessReq_);
		// Sent through the property getter, which returns network_.
		this.network.SendMessage (MessageType.AccessReq_, msg, EncryptionType.kDefaultEncryption, TransportProtocol.kDefault, null, 0, null);
        
		return;
		
		}
    /// <summary>
    /// Requests access to one game mode; EachModeAccessRes_ handles the reply.
    /// </summary>
    public void Send_EachModeAccessReq(ACCESS_TYPE eAccessType, bool bShowProgress = true)
		{
		// A disabled transport shows a dialog instead of sending; like the other Send_ methods
		// that read transport_.state, this needs transport_ to have been created.
		if( (int)transport_.state == (int)ComponentState.kDisabled )
			{
				BSModalDlgMgr.root.ShowDlg( "You should connect first." , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
			return;
		    }
		
		elletra.EachModeAccessReq pb = new elletra.EachModeAccessReq();
		
		pb.ACCESS_TYPE = eAccessType ;
		// Stored before sending so EachModeAccessRes_, including its TRY_AGAIN resend, knows which
		// mode the reply belongs to.
		m_eAccessType = eAccessType;
		FunMessage msg = network_.CreateFunMessage(pb, MessageType.EachModeAccessReq_);
		this.network_.SendMessage (MessageType.EachModeAccessReq_, msg, EncryptionType.kDefaultEncryption, TransportProtocol.kDefault, null, 0, null);
		
		// Progress is only shown when the lobby's mode selector exists and the caller asked for
		// it.
		if( LobbyMgr.root != null && LobbyMgr.root.selPvPMode != null && bShowProgress == true )
			LobbyMgr.root.selPvPMode.ShowProgress();

		return;
		
		}

	/// <summary>
	/// Subscribes to individual matchmaking; a disabled transport returns silently, without the
	/// dialog other senders show.
	/// </summary>
	public void Send_IMSubscriptReq()
	{
		if( (int)transport_.state == (int)ComponentState.kDisabled )
		{
			return;
		}
		
		elletra.IMSubscriptReq pb = new elletra.IMSubscriptReq();
		
		FunMessage msg = network_.CreateFunMessage(pb, MessageType.IMSubscriptReq_);
		this.network_.SendMessage (MessageType.IMSubscriptReq_, msg, EncryptionType.kDefaultEncryption, TransportProtocol.kDefault, null, 0, null);
		
		return;
	}

	/// <summary>
	/// Leaves the individual matchmaking queue; IMSearchingCancelRes_ closes the popup on success.
	/// </summary>
	public void Send_IMSearchingCancelReq()
	{
		if( (int)transport_.state == (int)ComponentState.kDisabled )
		{
			return;
		}
		
		elletra.IMSearchingCancelReq pb = new elletra.IMSearchingCancelReq();
		
		FunMessage msg = network_.CreateFunMessage(pb, MessageType.IMSearchingCancelReq_);
		this.network_.SendMessage (MessageType.IMSearchingCancelReq_, msg, EncryptionType.kDefaultEncryption, TransportProtocol.kDefault, null, 0, null);
		
		return;
	}

	/// <summary>
	/// Quits the current PvP mode, or only the wait room when isRoomOut is true.
	/// </summary>
	public void Send_PvPQuitReq( bool isRoomOut = false)
    {
		if( (int)transport_.state == (int)ComponentState.kDisabled )
		{
			// With no usable transport the mode window is closed locally, since no reply will
			// come.
			LobbyMgr.root.selPvPMode.BN_Close();
			return;
		}
		
		elletra.PvPQuitReq pb = new elletra.PvPQuitReq();
		pb.isRoomOut = isRoomOut;
		// Stored for PvPQuitRes_, which uses it to pick which UI to close.
		sendRoomOut = isRoomOut;
		
		FunMessage msg = network_.CreateFunMessage(pb, MessageType.PvPQuitReq_);
		this.network_.SendMessage (MessageType.PvPQuitReq_, msg, EncryptionType.kDefaultEncryption, TransportProtocol.kDefault, null, 0, null);		
		
		LobbyMgr.root.selPvPMode.ShowProgress();
		return;
}

    /// <summary>
    /// Callback passed to Send_ExitReq and run by ExitRes_ after the disconnect.
    /// </summary>
    DefineNGCGamePlay.FUNC_DEFAULT m_funcExitEnd = null;
    /// <summary>
    /// Exits the session; the callback runs immediately when no exit can be sent, otherwise once
    /// ExitRes_ arrives.
    /// </summary>
    public void Send_ExitReq(DefineNGCGamePlay.FUNC_DEFAULT funcEnd = null)
        {
        // Unlike the other senders this checks for a null transport, so it can be called before
        // any connection was made.
        if ( (this.transport_ == null) || ((int)transport_.state == (int)ComponentState.kDisabled) || !isAccessing)
            {
            if ( funcEnd != null )
                funcEnd();
            return;
            }

        elletra.ExitReq pb = new elletra.ExitReq();

		FunMessage msg = network_.CreateFunMessage(pb, MessageType.ExitReq_);
		this.network_.SendMessage (MessageType.ExitReq_, msg , EncryptionType.kDefaultEncryption, TransportProtocol.kDefault, null, 0, null);

        // Stored only after the send; a callback from an earlier exit is replaced.
        m_funcExitEnd = funcEnd;
        return;
        }

	/// <summary>
	/// Sends one chat line; the returned true means it was queued for sending, not acknowledged.
	/// </summary>
	public bool Send_ChatReq( CHAT_TYPE chatType, string msg, bool isYell )
	{
		// Without a successful AccessRes_ nothing is sent and the caller gets false.
		if( this.isAccessing == false )
			return false;

		elletra.ChatReq pb = new elletra.ChatReq();
		
		pb.CHAT_TYPE		= chatType;
		pb.msg				= msg;
		pb.isYell			= isYell;
		
		FunMessage msg1 = network_.CreateFunMessage(pb, MessageType.ChatReq_);
		this.network_.SendMessage (MessageType.ChatReq_, msg1, EncryptionType.kDefaultEncryption, TransportProtocol.kDefault, null, 0, null);

		return true;
}

	/// <summary>
	/// Requests a move to another chat channel; a disabled transport returns silently.
	/// ChatChannelChangeRes_ handles the reply.
	/// </summary>
	public void Send_ChatChannelChangeReq( uint channelIndex )
	{
		if( (int)transport_.state == (int)ComponentState.kDisabled )
		{
			return;
		}
		
		elletra.ChatChannelChangeReq pb = new elletra.ChatChannelChangeReq();
		
		pb.index = channelIndex;
		
		FunMessage msg1 = network_.CreateFunMessage(pb, MessageType.ChatChannelChangeReq_);
		this.network_.SendMessage (MessageType.ChatChannelChangeReq_, msg1, EncryptionType.kDefaultEncryption, TransportProtocol.kDefault, null, 0, null);
}

    /// <summary>
    /// Re-logs into chat: exit first, then GetTcpIP runs from ExitRes_ to fetch a new address.
    /// </summary>
    public void Send_SyncCharNameReq()
    {
        if (root.isAccessing && NGCGameDocument.Instance.ImmediatelyLoginChat)
            root.Send_ExitReq(GetTcpIP);
        }


	/// <summary>
	/// Answers a room invite; the answer is also stored for FMRoomInviteAnswerRes_.
	/// </summary>
	public void Send_FMRoomInviteAnswerReq(bool bAgree)
	{
		if( (int)transport_.state == (int)ComponentState.kDisabled )
			{
			BSModalDlgMgr.root.ShowDlg( "You should connect first." , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
			return;
		    }


      elletra.FMRoomInviteAnswerReq pb = new elletra.FMRoomInviteAnswerReq();
      pb.isAgreed = bAgree;
      // Shares sendInviteAgree with Send_FMInviteDeniedReq, so the later of the two calls sets
      // what the replies read.
      this.sendInviteAgree	= bAgree;

      FunMessage msg = network_.CreateFunMessage(pb, MessageType.FMRoomInviteAnswerReq_);
	  this.network_.SendMessage (MessageType.FMRoomInviteAnswerReq_, msg, EncryptionType.kDefaultEncryption, TransportProtocol.kDefault, null, 0, null);

	LobbyMgr.root.selPvPMode.ShowProgress();

      return;
    }


/// <summary>
/// Asks the server to create a room with the local player as master; FMMakeRoomRes_ handles the
/// reply.
/// </summary>
public void Send_FMMakeRoomReq()
{
	if( (int)transport_.state == (int)ComponentState.kDisabled )
		{
		BSModalDlgMgr.root.ShowDlg( "You should connect first." , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
		return;
	    }

	
	elletra.FMMakeRoomReq pb = new elletra.FMMakeRoomReq();
	
	FunMessage msg = network_.CreateFunMessage(pb, MessageType.FMMakeRoomReq_);
	this.network_.SendMessage (MessageType.FMMakeRoomReq_, msg, EncryptionType.kDefaultEncryption, TransportProtocol.kDefault, null, 0, null);
	
	LobbyMgr.root.selPvPMode.ShowProgress();
	
	return;
}

/// <summary>
/// Turns invite refusal on or off for the local player; FMInviteDeniedRes_ handles the reply.
/// </summary>
public void Send_FMInviteDeniedReq( bool bDenied)
	{
		if( (int)transport_.state == (int)ComponentState.kDisabled )
			{
			BSModalDlgMgr.root.ShowDlg( "You should connect first." , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
			return;
		    }


	elletra.FMInviteDeniedReq pb = new elletra.FMInviteDeniedReq();
	
	pb.isInviteDenied	= bDenied;
	
	FunMessage msg = network_.CreateFunMessage(pb, MessageType.FMInviteDeniedReq_);
	this.network_.SendMessage (MessageType.FMInviteDeniedReq_, msg, EncryptionType.kDefaultEncryption, TransportProtocol.kDefault, null, 0, null);

      // The denial flag is written into sendInviteAgree, which FMInviteDeniedRes_ and
      // FMRoomInviteAnswerRes_ both read.
      this.sendInviteAgree = bDenied;

	LobbyMgr.root.selPvPMode.ShowProgress();

	return;
	}


/// <summary>
/// Sets the local ready status in the wait room; FMReadyRes_ applies the server's answer.
/// </summary>
public void Send_FMReadyReq( bool bReady)
{
	if( (int)transport_.state == (int)ComponentState.kDisabled )
	{
		BSModalDlgMgr.root.ShowDlg( "You should connect first." , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
		return;
	}
	
	elletra.FMReadyReq pb = new elletra.FMReadyReq();
	
	pb.readyStatus	= bReady;
	
	FunMessage msg = network_.CreateFunMessage(pb, MessageType.FMReadyReq_);
	this.network_.SendMessage (MessageType.FMReadyReq_, msg, EncryptionType.kDefaultEncryption, TransportProtocol.kDefault, null, 0, null);
	
	LobbyMgr.root.selPvPMode.ShowProgress();

	return;
}

/// <summary>
/// Asks to remove a player from the room; FMRoomKickRes_ handles the reply.
/// </summary>
public void Send_FMRoomKickReq( uint pid )
{
	if( (int)transport_.state == (int)ComponentState.kDisabled )
	{
		BSModalDlgMgr.root.ShowDlg( "You should connect first." , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
		return;
	}
	
	elletra.FMRoomKickReq pb = new elletra.FMRoomKickReq();
	
	pb.pid	= pid;
    	// Kept so FMRoomKickRes_ knows which player to remove when the kick succeeds.
    	this.kick_pid = pid;
	
	FunMessage msg = network_.CreateFunMessage(pb, MessageType.FMRoomKickReq_);
	this.network_.SendMessage (MessageType.FMRoomKickReq_, msg, EncryptionType.kDefaultEncryption, TransportProtocol.kDefault, null, 0, null);
	
	LobbyMgr.root.selPvPMode.ShowProgress();

	return;
}

/// <summary>
/// Invites a channel user by pid into the local player's room; FMRoomInviteRes_ handles the reply.
/// </summary>
public void Send_FMRoomInviteReq( uint pid )
{
	if( (int)transport_.state == (int)ComponentState.kDisabled )
	{
		BSModalDlgMgr.root.ShowDlg( "You should connect first." , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
		return;
	}
	
	elletra.FMRoomInviteReq pb = new elletra.FMRoomInviteReq();
	
	pb.pid	= pid;
	
	FunMessage msg = network_.CreateFunMessage(pb, MessageType.FMRoomInviteReq_);
	this.network_.SendMessage (MessageType.FMRoomInviteReq_, msg, EncryptionType.kDefaultEncryption, TransportProtocol.kDefault, null, 0, null);
	
	LobbyMgr.root.selPvPMode.ShowProgress();

	return;
}

/// <summary>
/// Sends a new slot layout for the room; FMSetRoomSlotRes_ handles the reply.
/// </summary>
public void Send_FMSetRoomSlotReq( List<elletra.RoomSlot> list )
{
	if( (int)transport_.state == (int)ComponentState.kDisabled )
	{
		BSModalDlgMgr.root.ShowDlg( "You should connect first." , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
		return;
	}
	
	elletra.FMSetRoomSlotReq pb = new elletra.FMSetRoomSlotReq();
	
	// Entries are copied one by one into the request's own RoomSlot list; an empty list sends a
	// request with no slots.
	for( int i = 0 ; i < list.Count ; i ++ )
	{
		pb.RoomSlot.Add( list[i] );
	}
	
	FunMessage msg = network_.CreateFunMessage(pb, MessageType.FMSetRoomSlotReq_);
	this.network_.SendMessage (MessageType.FMSetRoomSlotReq_, msg, EncryptionType.kDefaultEncryption, TransportProtocol.kDefault, null, 0, null);
	
	LobbyMgr.root.selPvPMode.ShowProgress();
	return;
}

/// <summary>
/// Asks to start the room's match; failures come back in FMBeginRes_, and the match data arrives
/// through BeginInfo_.
/// </summary>
public void Send_FMBeginReq()
{
	if( (int)transport_.state == (int)ComponentState.kDisabled )
		{
		BSModalDlgMgr.root.ShowDlg( "You should connect first." , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
		return;
	    }


	elletra.FMBeginReq pb = new elletra.FMBeginReq();


	
    FunMessage msg1 = network_.CreateFunMessage(pb, MessageType.FMBeginReq_);
	   this.network_.SendMessage (MessageType.FMBeginReq_, msg1, EncryptionType.kDefaultEncryption, TransportProtocol.kDefault, null, 0, null);
	
	LobbyMgr.root.selPvPMode.ShowProgress();
}

/// <summary>
/// Requests the result of the finished match; AccessRes_ sends it when the game is already in its
/// END state.
/// </summary>
public void Send_GMEndReq()
{
	if( (int)transport_.state == (int)ComponentState.kDisabled )
	{
		BSModalDlgMgr.root.ShowDlg( "You should connect first." , BSModalDlgMgr.TYPE.OK , null , null , DefineNGCGamePlay.TEXT_ID_OK , DefineNGCGamePlay.TEXT_ID_Cancel ) ;
		return;
	}
	
	elletra.GMEndReq pb = new elletra.GMEndReq();
	// Uses the match id stored by BeginInfo_, so it refers to the most recently started match.
	pb.MatchID = NGCPvPMgr.Instance.MatchID;

	FunMessage msg = network_.CreateFunMessage(pb, MessageType.GMEndReq_);
	this.network_.SendMessage (MessageType.GMEndReq_, msg, EncryptionType.kDefaultEncryption, TransportProtocol.kDefault, null, 0, null);
}
#endregion
}
