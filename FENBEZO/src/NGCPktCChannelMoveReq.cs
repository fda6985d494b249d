/*
 * Sends packet id 12 to ask for a move to a channel. The channel number is written as a 16-bit
 * value, the same width as the number field in the channel list reply.
 */
using System;
using SolriRel;
using FENBEZO;
using FENBEZO.Network;

public class NGCPktCChannelMoveReq
{
	public NGCPktCChannelMoveReq()
	{
	}
	
	public static void Send(NGCChatChannel moveChannel)
	{
		MyNetBitStream bitStream = new MyNetBitStream();

		byte[] SendData = ComNGCChat.root.DefaultSendData;
		MyPacketFH.MakeStart(bitStream, SendData, 12);
		
		bitStream.Set((UInt16)moveChannel.Num);
		
		MyPacketFH.MakeEnd(bitStream, (ushort)(bitStream.Index - 8));
		ComNGCChat.root.ChatConn.SendData(SendData, bitStream.Index);
	}
}
