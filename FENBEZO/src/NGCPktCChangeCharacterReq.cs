/*
 * Sends packet id 6 with a character UID string, built in the shared DefaultSendData buffer and
 * sent over ChatConn. The receiver decodes the reply with NGCPktCChangeCharacterAck.
 */
using System;
using SolriRel;
using FENBEZO;
using FENBEZO.Network;

public class NGCPktCChangeCharacterReq
{
	public NGCPktCChangeCharacterReq()
	{
	}

	public static void Send(string CharacterUID)
	{
		MyNetBitStream bitStream = new MyNetBitStream();
		byte[] SendData = ComNGCChat.root.DefaultSendData;

		MyPacketFH.MakeStart(bitStream, SendData, 6);
			
		bitStream.Set(CharacterUID, true);
		
		MyPacketFH.MakeEnd(bitStream, (ushort)(bitStream.Index - 8));
		ComNGCChat.root.ChatConn.SendData(SendData, bitStream.Index);		
	}
}
