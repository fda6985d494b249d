/*
 * Requests the status of a group's channel range by sending packet id 2 with the group's start and
 * end numbers as 16-bit values.
 */
using System;
using SolriRel;
using FENBEZO;
using FENBEZO.Network;

public class NGCPktCChannelInfoReq
{
	public NGCPktCChannelInfoReq()
	{
	}
	
	public static void Send(NGCChatChannelGroup group)
	{
		MyNetBitStream bitStream = new MyNetBitStream();
		byte[] SendData = ComNGCChat.root.DefaultSendData;
		MyPacketFH.MakeStart(bitStream, SendData, 2);
		
		bitStream.Set((UInt16)group.StartNum);
		bitStream.Set((UInt16)group.EndNum);
		
		MyPacketFH.MakeEnd(bitStream, (ushort)(bitStream.Index - 8));
		ComNGCChat.root.ChatConn.SendData(SendData, bitStream.Index);
	}
}
