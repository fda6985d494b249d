/*
 * Sends packet id 4 with the platform name and a fixed four-character version. Login is sent only
 * after the reply to this packet reports success.
 */
using System;
using SolriRel;
using FENBEZO;
using FENBEZO.Network;

public class NGCPktCChatVersionReq
{
	public NGCPktCChatVersionReq()
	{
	}

	public static void Send()
	{
		MyNetBitStream bitStream = new MyNetBitStream();
		byte[] SendData = ComNGCChat.root.DefaultSendData;
		string platform = DefineSystem.PLATFORM();
		string version = "0101";

		MyPacketFH.MakeStart(bitStream, SendData, 4);		
		bitStream.Set(platform, System.Text.Encoding.UTF8, true);
		bitStream.Set(version, System.Text.Encoding.UTF8, false);
		// MakeEnd gets the stream index minus 8, so an index of 20 passes 12.
		MyPacketFH.MakeEnd(bitStream, (ushort)(bitStream.Index - 8));
		ComNGCChat.root.ChatConn.SendData(SendData, bitStream.Index);
	}
}
