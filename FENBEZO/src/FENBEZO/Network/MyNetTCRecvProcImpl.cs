/*
 * Implementers handle received packets in RecvPacketProc, which is passed a MyNetClientTCPFH.
 */
using System.Net.Sockets;

namespace FENBEZO.Network
{
	/////////////////////////////////////////////////////////////////////////////////
	// MyNetTCRecvProcImpl
	
	public interface MyNetTCRecvProcImpl
	{
		void RecvPacketProc(MyNetClientTCPFH client);
	}
}
