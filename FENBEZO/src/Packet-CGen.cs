/*
 * Builds and sends General chat requests and decodes Guild chat replies, both through
 * MyNetBitStream over the chat connection.
 */
using UnityEngine;
using System;

/// <summary>
/// General 체팅 요청.
/// </summary>
public class NGCPktCGenChatReq
{
	public NGCPktCGenChatReq()
	{
 
	}

	public static void Send( string msg )
	{
		/// Net
		FENBEZO.Network.MyNetBitStream bitStream = new FENBEZO.Network.MyNetBitStream();
		// The packet is written into the array from ComNGCChat.root.DefaultSendData, and only its
		// first bitStream.Index bytes are sent.
		byte[] pktData = ComNGCChat.root.DefaultSendData;
		
		FENBEZO.Network.MyPacketFH.MakeStart( bitStream, pktData, (int)DefineNGCNetPkt.CHAT_PKT_ID.REQ_GEN_CHAT );

		/// Body 변수 입력
		bitStream.Set(msg, true); 

		/// Total 변수 입력
		FENBEZO.Network.MyPacketFH.MakeEnd( bitStream, (ushort)(bitStream.Index - 8 ) );

		/// 서버에 보내기
		ComNGCChat.root.ChatConn.SendData( pktData, bitStream.Index );
	}
}



/// <summary>
/// Guild 체팅 응답.
/// </summary>
public class NGCPktCGuildChatAck
{
	public ushort	m_NameSize;
	public	string	m_Name;

	public ushort	m_MessageSize;
	public	string	m_Message;

	public NGCPktCGuildChatAck()
	{
	}

	public void Decode( FENBEZO.Network.MyPacketData pktData )
	{
		FENBEZO.Network.MyNetBitStream bitStream = new FENBEZO.Network.MyNetBitStream();
		FENBEZO.Network.MyPacketFH.SetValueStart( bitStream, pktData.PktData );

		// Fields are read in wire order: name length, name, message length, message. Each string
		// read uses the length read just before it.
		bitStream.Get( ref m_NameSize );
		bitStream.Get( ref m_Name, m_NameSize );
		
		bitStream.Get( ref m_MessageSize );
		bitStream.Get( ref m_Message, m_MessageSize );
	}
}
