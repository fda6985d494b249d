/*
 * Decodes the channel move reply, whose only field is the error byte the receiver's move handler
 * checks.
 */
using SolriRel;
using FENBEZO;
using FENBEZO.Network;

public class NGCPktCChannelMoveAck
{
	public byte m_ErrorCode;
	
	public NGCPktCChannelMoveAck()
	{
	}

	public void Decode(MyPacketData pktData)
	{
		MyNetBitStream bitStream = new MyNetBitStream();
		MyPacketFH.SetValueStart(bitStream, pktData.PktData);		
		bitStream.Get(ref m_ErrorCode);
	}
}
