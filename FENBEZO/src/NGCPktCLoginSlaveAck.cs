/*
 * Decodes the slave server login reply by reading a single error-code byte from the start of the
 * packet's value area into m_ErrorCode.
 */
using UnityEngine;

/// <summary>
/// 슬레이브 로그인 응답.
/// </summary>
public class NGCPktCLoginSlaveAck
{
	public byte m_ErrorCode;
	
	public NGCPktCLoginSlaveAck()
	{
	}
	
	public void Decode( FENBEZO.Network.MyPacketData pktData )
	{
		FENBEZO.Network.MyNetBitStream bitStream = new FENBEZO.Network.MyNetBitStream();
		FENBEZO.Network.MyPacketFH.SetValueStart( bitStream, pktData.PktData );
		
		bitStream.Get( ref m_ErrorCode );
	}
}
