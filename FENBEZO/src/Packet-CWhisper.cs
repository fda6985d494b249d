/*
 * Sends whisper chat requests carrying a target nickname and a message, and decodes whisper
 * replies that hold an error code, a sender name and a message.
 */
using UnityEngine;
using System;

/// <summary>
/// Whisper 체팅 요청.
/// </summary>
public class NGCPktCWhisperReq
{
	public NGCPktCWhisperReq()
	{
 
	}

	public static void Send( string nickName, string msgName )
	{
		/// Net
		FENBEZO.Network.MyNetBitStream bitStream = new FENBEZO.Network.MyNetBitStream();
		byte[] pktData = ComNGCChat.root.DefaultSendData;

		FENBEZO.Network.MyPacketFH.MakeStart( bitStream, pktData, (int)DefineNGCNetPkt.CHAT_PKT_ID.REQ_WHISPER_CHAT );
		// If either string is null or empty, the method returns before MakeEnd and SendData, so
		// nothing is sent.
		if( String.IsNullOrEmpty(nickName) || String.IsNullOrEmpty(msgName) )
		{
			return ;
		}
		/// Body 변수 입력
		bitStream.Set( nickName, true ); 
		bitStream.Set( msgName , true ); 

		/// Total 변수 입력
		FENBEZO.Network.MyPacketFH.MakeEnd( bitStream, (ushort)(bitStream.Index - 8 ) );

		/// 서버에 보내기
		ComNGCChat.root.ChatConn.SendData( pktData, bitStream.Index );
	}
}



/// <summary>
/// Whisper 체팅 응답.
/// </summary>
public class NGCPktCWhisperAck
{
	public byte			m_ErrorCode;
	
	public ushort		m_NameSize;
	public string		m_Name;
	
	public ushort		m_MessageSize;
	public string		m_Message;
	
	public NGCPktCWhisperAck()
	{
	}
	
	public void Decode( FENBEZO.Network.MyPacketData pktData )
	{
		FENBEZO.Network.MyNetBitStream bitStream = new FENBEZO.Network.MyNetBitStream();
		FENBEZO.Network.MyPacketFH.SetValueStart( bitStream, pktData.PktData );
		
		// Fields are read in order: error byte, name length and name, then message length and
		// message. Each length sets the size of the string read after it.
		bitStream.Get( ref m_ErrorCode );
		bitStream.Get( ref m_NameSize );
		bitStream.Get( ref m_Name, m_NameSize );
		
		bitStream.Get( ref m_MessageSize );
		bitStream.Get( ref m_Message, m_MessageSize );
	}
}
