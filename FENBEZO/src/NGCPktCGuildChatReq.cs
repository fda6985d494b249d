using UnityEngine;
using System;

/// <summary>
/// Guild 체팅 요청.
/// </summary>
public class NGCPktCGuildChatReq
{
	public NGCPktCGuildChatReq()
	{
 
	}

	public static void Send( string msg )
	{
		/// Net
		FENBEZO.Network.MyNetBitStream bitStream = new FENBEZO.Network.MyNetBitStream();
		byte[] pktData = ComNGCChat.root.DefaultSendData;
		
		FENBEZO.Network.MyPacketFH.MakeStart( bitStream, pktData, (int)DefineNGCNetPkt.CHAT_PKT_ID.REQ_GUILD_CHAT );

		/// Body 변수 입력
		bitStream.Set(msg, true); 

		/// Total 변수 입력
		FENBEZO.Network.MyPacketFH.MakeEnd( bitStream, (ushort)(bitStream.Index - 8 ) );

		/// 서버에 보내기
		ComNGCChat.root.ChatConn.SendData( pktData, bitStream.Index );
	}
}
