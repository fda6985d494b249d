/*
 * Decodes a notice reply made of a ushort length followed by the message string.
 */
using UnityEngine;

/// <summary>
/// 공지사항 응답.
/// </summary>
public class NGCPktCNoticeAck
{
	public ushort	m_MessageSize;
	public	string	m_Message;

	public NGCPktCNoticeAck()
	{
	}

	public void Decode( FENBEZO.Network.MyPacketData pktData )
	{
		FENBEZO.Network.MyNetBitStream bitStream = new FENBEZO.Network.MyNetBitStream();
		FENBEZO.Network.MyPacketFH.SetValueStart( bitStream, pktData.PktData );
		
		// The size must be read first because the string read that follows depends on it.
		bitStream.Get( ref m_MessageSize );
		bitStream.Get( ref m_Message, m_MessageSize );
	}
}
