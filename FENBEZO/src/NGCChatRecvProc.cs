/*
 * Routes incoming chat-server packets to handlers by packet id and passes the decoded results to
 * NGCChatMgr.Instance. OnRegister binds each id to one handler method. Each handler builds a fresh
 * ack object and decodes the raw MyPacketData into it. It then either forwards the payload to the
 * manager or, when the error byte is nonzero, reports that byte through AddErrCodeMsg. Login is
 * sent only when the version ack reports zero, so the session's login step depends on that reply.
 */
using SolriRel;
using FENBEZO;
using FENBEZO.Network;

public class NGCChatRecvProc : MyPacketDistProc
{
	public NGCChatRecvProc()
	{
	}
	
	/// <summary>
	/// Registration stops at the first id that AddServerRecvProc rejects and returns false, so
	/// every handler listed after that one stays unbound. Adding a packet means adding one more
	/// guarded call to this chain.
	/// </summary>
	protected override bool OnRegister()
	{
		if (AddServerRecvProc(5, NGCPktCChatVersionAckProc) == false)
			return false;
		if (AddServerRecvProc(1, NGCPktLoginMasterAckProc) == false)
			return false;		
		if (AddServerRecvProc(11, NGCPktLoginSlaveAckProc) == false)
			return false;		
		if (AddServerRecvProc(3, NGCPktChannelInfoAckProc) == false)
			return false;		
		if (AddServerRecvProc(13, NGCPktChannelMoveAckProc) == false)
			return false;
		if (AddServerRecvProc(15, NGCPktGenChatAckProc) == false)
			return false;
		if (AddServerRecvProc(17, NGCPktGuildChatAckProc) == false)
			return false;
		if (AddServerRecvProc(20, NGCPktSystemMsgAckProc) == false)
			return false;
		if (AddServerRecvProc(19, NGCPktWhisperAckProc) == false)
			return false;
		if (AddServerRecvProc(200, NGCPktCNoticeAckProc) == false)
			return false;
		if (AddServerRecvProc(7, NGCPktCChangeCharacterAckProc) == false)
			return false;
		return true;
	}

    public void NGCPktCNoticeAckProc(MyPacketData pktData)
    {

    }
	
	public void NGCPktCChatVersionAckProc(MyPacketData pktData)
	{	
		NGCPktCChatVersionAck recvData = new NGCPktCChatVersionAck();
		recvData.Decode(pktData);

		// Zero means the version check passed, and only then does the manager send its login
		// request.
		if (0 == recvData.m_ErrorCode)
		{
			NGCChatMgr.Instance.SendLogin();
		}
		else
		{
			// The raw error byte is cast straight to DefineNGCChat.ERR_CODE, so the enum values
			// have to line up with the codes the server sends.
			NGCChatMgr.Instance.AddErrCodeMsg((DefineNGCChat.ERR_CODE)recvData.m_ErrorCode);
		}
	}
	
	public void NGCPktLoginMasterAckProc(MyPacketData pktData)
	{
		NGCPktCLoginMasterAck recvData = new NGCPktCLoginMasterAck();
		recvData.Decode(pktData);

		if (0 == recvData.m_ErrorCode)
		{
			// The master and slave login acks decode into different types, but both hand their
			// decoded ack to NGCChatMgr.Instance.Login.
			NGCChatMgr.Instance.Login(recvData);
		}
		else
		{
			NGCChatMgr.Instance.AddErrCodeMsg((DefineNGCChat.ERR_CODE)recvData.m_ErrorCode);
		}
	}
	
	public void NGCPktLoginSlaveAckProc(MyPacketData pktData)
	{
		NGCPktCLoginSlaveAck recvData = new NGCPktCLoginSlaveAck();
		recvData.Decode(pktData);

		if (0 == recvData.m_ErrorCode)
		{
			NGCChatMgr.Instance.Login(recvData);
		}
		else
		{
			NGCChatMgr.Instance.AddErrCodeMsg((DefineNGCChat.ERR_CODE)recvData.m_ErrorCode);
		}
	}
	
	public void NGCPktChannelInfoAckProc(MyPacketData pktData)
	{
		NGCPktCChannelInfoAck recvData = new NGCPktCChannelInfoAck();
		recvData.Decode(pktData);

		if (0 == recvData.m_ErrorCode)
		{
			NGCChatMgr.Instance.ChannelStatus(recvData);
		}
		else
		{
			NGCChatMgr.Instance.AddErrCodeMsg((DefineNGCChat.ERR_CODE)recvData.m_ErrorCode);
		}
	}	
	
	public void NGCPktChannelMoveAckProc(MyPacketData pktData)
	{
		NGCPktCChannelMoveAck recvData = new NGCPktCChannelMoveAck();
		recvData.Decode(pktData);

		if (0 == recvData.m_ErrorCode)
		{
			NGCChatMgr.Instance.MoveChannel();
		}
		else
		{
			NGCChatMgr.Instance.AddErrCodeMsg((DefineNGCChat.ERR_CODE)recvData.m_ErrorCode);
		}
	}	

	public void NGCPktGenChatAckProc(MyPacketData pktData)
	{
		NGCPktCGenChatAck recvData = new NGCPktCGenChatAck();
		recvData.Decode(pktData);
		// General and guild chat acks carry no error code, so they are forwarded every time. The
		// message type passed on depends only on which packet id arrived.
		NGCChatMgr.Instance.ReceiveChatMsg(DefineNGCChat.MESSAGE_TYPE.GENERAL_CHAT, recvData.m_Message, recvData.m_Name);
	}
	
	public void NGCPktGuildChatAckProc(MyPacketData pktData)
	{
		NGCPktCGuildChatAck recvData = new NGCPktCGuildChatAck();
		recvData.Decode(pktData);		
		NGCChatMgr.Instance.ReceiveChatMsg(DefineNGCChat.MESSAGE_TYPE.GUILD_CHAT, recvData.m_Message, recvData.m_Name);
	}
	
	public void NGCPktSystemMsgAckProc(MyPacketData pktData)
	{
		NGCPktCNoticeAck recvData = new NGCPktCNoticeAck();
		recvData.Decode(pktData);		
		NGCChatMgr.Instance.ReceiveChatSystemMsg(recvData.m_Message);
	}
	
	public void NGCPktWhisperAckProc(MyPacketData pktData)
	{
		NGCPktCWhisperAck recvData = new NGCPktCWhisperAck();
		recvData.Decode(pktData);

		// Unlike general and guild chat, whisper acks carry an error code, so a failed whisper
		// shows up as an error message instead of a chat line.
		if (0 == recvData.m_ErrorCode)
		{
			NGCChatMgr.Instance.ReceiveChatMsg(DefineNGCChat.MESSAGE_TYPE.WHISPER_CHAT, recvData.m_Message, recvData.m_Name);
		}
		else
		{
			NGCChatMgr.Instance.AddErrCodeMsg((DefineNGCChat.ERR_CODE)recvData.m_ErrorCode);
		}
	}
	
	public void NGCPktCChangeCharacterAckProc(MyPacketData pktData)
	{
		NGCPktCChangeCharacterAck recvData = new NGCPktCChangeCharacterAck();
		recvData.Decode(pktData);

		// Success needs no action here; only a nonzero code is reported.
		if (0 != recvData.m_ErrorCode)
		{
			NGCChatMgr.Instance.AddErrCodeMsg((DefineNGCChat.ERR_CODE)recvData.m_ErrorCode);
		}
	}	
}


/// <summary>
/// Decoded by the id 7 handler above; its whole payload is a single error byte.
/// </summary>
public class NGCPktCChangeCharacterAck
{
	public byte m_ErrorCode;
	
	public NGCPktCChangeCharacterAck()
	{
	}

	public void Decode(MyPacketData pktData)
	{
		MyNetBitStream bitStream = new MyNetBitStream();
		MyPacketFH.SetValueStart(bitStream, pktData.PktData);		
		bitStream.Get(ref m_ErrorCode);
	}
}
