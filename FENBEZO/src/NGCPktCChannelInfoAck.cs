/*
 * Decodes the channel list reply: an error byte, a ushort entry count, then for each channel a
 * ushort number and a byte state.
 */
using SolriRel;
using FENBEZO;
using FENBEZO.Network;
using System.Collections.Generic;

public class NGCChatChannelStatusInfo
{
	public ushort m_Num;
	public byte m_State;
	
	public NGCChatChannelStatusInfo()
	{
	}
}

public class NGCPktCChannelInfoAck
{
	public byte m_ErrorCode;
	public ushort m_Count;
	public ushort m_InfoSize;
	public List<NGCChatChannelStatusInfo> m_Infos = new List<NGCChatChannelStatusInfo>();
	
	public NGCPktCChannelInfoAck()
	{
	}

	public void Decode(MyPacketData pktData)
	{
		MyNetBitStream bitStream = new MyNetBitStream();
		MyPacketFH.SetValueStart(bitStream, pktData.PktData);
		bitStream.Get(ref m_ErrorCode);
		bitStream.Get(ref m_InfoSize);
				
		// Decode appends to m_Infos, so a reused instance would keep its old entries; the receiver
		// creates a new one per packet. A count of zero leaves the list empty.
		for (int i = 0; i < m_InfoSize; ++i)
		{
			NGCChatChannelStatusInfo vInfo = new NGCChatChannelStatusInfo();
			bitStream.Get(ref vInfo.m_Num);
			bitStream.Get(ref vInfo.m_State);
			m_Infos.Add(vInfo);
		}
	}
}
