/*
 * Decodes the version check reply: an error byte, then a four-byte ASCII version string. The
 * receiver uses only the error byte.
 */
using SolriRel;
using FENBEZO;
using FENBEZO.Network;

public class NGCPktCChatVersionAck
{
	public byte m_ErrorCode;
	public string m_Version;
	
	public NGCPktCChatVersionAck()
	{
	}

	public void Decode(MyPacketData pktData)
	{
		MyNetBitStream bitStream = new MyNetBitStream();
		MyPacketFH.SetValueStart(bitStream, pktData.PktData);		
		bitStream.Get(ref m_ErrorCode);		
		bitStream.Get(ref m_Version, 4, System.Text.Encoding.ASCII);
	}
}
