/*
 * Handles chat login. Send builds either the master or the slave login request, and
 * NGCPktCLoginMasterAck decodes the master's reply, which includes a counted list of channel
 * ranges.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FENBEZO.Network;

/// <summary>
/// One channel range entry from the master login reply, given as a start number and an end number.
/// </summary>
public class NGCChatChannelInfo
{
	public ushort m_StartNum;
	public ushort m_EndNum;
}

/// <summary>
/// マスターログイン응답.
/// </summary>
public class NGCPktCLoginMasterAck
{
	public byte		m_ErrorCode;

	public ushort	m_MaxChannelNum;
	public ushort	m_ChannelNum;

	public ushort	m_ChannelInfoSize;
	public List<NGCChatChannelInfo> m_ChannelInfo = new List<NGCChatChannelInfo>();

	public NGCPktCLoginMasterAck()
	{
	}

	public void Decode( FENBEZO.Network.MyPacketData pktData )
	{
		FENBEZO.Network.MyNetBitStream bitStream = new FENBEZO.Network.MyNetBitStream();
		FENBEZO.Network.MyPacketFH.SetValueStart( bitStream, pktData.PktData );

		// The rest of the reply is read whatever the error code is, and this read order must match
		// the server's field order.
		bitStream.Get( ref m_ErrorCode );
		
		bitStream.Get( ref m_MaxChannelNum );
		bitStream.Get( ref m_ChannelNum );
		
		bitStream.Get( ref m_ChannelInfoSize );
		// Reads m_ChannelInfoSize pairs of ushorts, and a size of 0 leaves the list empty. Entries
		// are appended, so decoding the same object twice accumulates entries.
		for( int i = 0;	i < m_ChannelInfoSize;	++ i )
		{
			NGCChatChannelInfo ch = new NGCChatChannelInfo();
			bitStream.Get( ref ch.m_StartNum );
			bitStream.Get( ref ch.m_EndNum );

			m_ChannelInfo.Add( ch );
		}
	}
}

/// <summary>
/// マスターログイン要求.
/// </summary>
public class NGCPktCLoginReq
{
	public NGCPktCLoginReq()
	{
 
	}

	public static void Send()
	{
		/// Net
		FENBEZO.Network.MyNetBitStream bitStream = new FENBEZO.Network.MyNetBitStream();
		byte[] pktData = ComNGCChat.root.DefaultSendData;
		
		FENBEZO.Network.MyPacketFH.MakeStart( bitStream, pktData, (int)DefineNGCNetPkt.CHAT_PKT_ID.REQ_LOGIN_MASTER );

		/// Body 변수 입력
		bitStream.Set( NGCGameDocument.Instance.UID );
		bitStream.Set( NGCCharacterMgr.Instance.ChaInfo.UID, true );
		// Sends 0 as the channel number, the same position where the channel overload sends
		// channel.Num.
		bitStream.Set( (ushort)0 );

		/// Total 변수 입력
		FENBEZO.Network.MyPacketFH.MakeEnd( bitStream, (ushort)( bitStream.Index - 8 ) );

		/// 서버에 보내기
		ComNGCChat.root.ChatConn.SendData( pktData, bitStream.Index );
	}

	/// <summary>
	/// Picks the packet by channel.IsMasterServer. A master login carries the channel number after
	/// both UIDs, while a slave login carries only the two UIDs.
	/// </summary>
	public static void Send( NGCChatChannel channel )
	{
		/// Net
		FENBEZO.Network.MyNetBitStream bitStream = new FENBEZO.Network.MyNetBitStream();
		byte[] pktData = ComNGCChat.root.DefaultSendData;
		
		if( channel.IsMasterServer )
		{
			FENBEZO.Network.MyPacketFH.MakeStart( bitStream, pktData, (int)DefineNGCNetPkt.CHAT_PKT_ID.REQ_LOGIN_MASTER );

			/// Body 변수 입력
			bitStream.Set( NGCGameDocument.Instance.UID );
			bitStream.Set( NGCCharacterMgr.Instance.ChaInfo.UID, true );
			bitStream.Set( (ushort)channel.Num );

			/// Total 변수 입력
			FENBEZO.Network.MyPacketFH.MakeEnd( bitStream, (ushort)( bitStream.Index - 8 ) );
		}
		else
		{
			FENBEZO.Network.MyPacketFH.MakeStart( bitStream, pktData, (int)DefineNGCNetPkt.CHAT_PKT_ID.REQ_LOGIN_SLAVE );

			/// Body 변수 입력
			bitStream.Set( NGCGameDocument.Instance.UID );
			bitStream.Set( NGCCharacterMgr.Instance.ChaInfo.UID, true );
			
			/// Total 변수 입력
			FENBEZO.Network.MyPacketFH.MakeEnd( bitStream, (ushort)( bitStream.Index - 8 ) );
		}

		/// 서버에 보내기
		ComNGCChat.root.ChatConn.SendData( pktData, bitStream.Index );
	}
}
