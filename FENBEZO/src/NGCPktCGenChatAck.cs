/*
 * Decodes a general chat line: a ushort name length, the name, a ushort message length, then the
 * message. Each length has to be read before its string, since it sets how much the next read
 * consumes.
 */
using FENBEZO;
using FENBEZO.Network;
using SolriRel;

public class NGCPktCGenChatAck
{
	public ushort m_NameSize;
	public string m_Name;
	public ushort m_MessageSize;
	public string m_Message;
	
	public NGCPktCGenChatAck()
	{
	}

	public void Decode(MyPacketData pktData)
	{
		MyNetBitStream bitStream = new MyNetBitStream();
		MyPacketFH.SetValueStart(bitStream, pktData.PktData);
		bitStream.Get(ref m_NameSize);
		
		bitStream.Get(ref m_Name, (int)m_NameSize);
		
		bitStream.Get(ref m_MessageSize);
		bitStream.Get(ref m_Message, (int)m_MessageSize);
	}
}
