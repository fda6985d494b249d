/*
 * Reads packets from the client's stream on the receive thread. Each pass reads the 8-byte header
 * (4-byte total size, 2-byte flag, 2-byte id), checks the size, reads the remaining body bytes and
 * queues the packet on the client's distributor. Any result other than SUCCESS ends the loop and
 * disconnects with READ_NETWORK_STREAM, whatever the specific error was.
 */
using System;
using System.Net.Sockets;

namespace FENBEZO.Network
{
    public class MyNetTCRecvProcGenImpl : MyNetTCRecvProcImpl
    {

        public MyNetTCRecvProcGenImpl()
        {
        }

        public void RecvPacketProc(MyNetClientTCPFH client)
        {
            // The loop ends when a read fails or when another thread's Disconnect clears the
            // connection flag.
            while (client.IsConnection == true)
            {
                MyNetClientTCPFH.READ_RESULT_TYPE ret = PktProcess(client);
                if (ret != MyNetClientTCPFH.READ_RESULT_TYPE.SUCCESS)
                {
                    client.Disconnect(MyNetClientTCPFH.DISCONNECT_TYPE.READ_NETWORK_STREAM);
                    break;
                }
            }
        }


        
        private MyNetClientTCPFH.READ_RESULT_TYPE PktProcess(MyNetClientTCPFH client)
        {
            // 스트림이 연결되지 않은 위치
            if (client.NetStream == null)
                return MyNetClientTCPFH.READ_RESULT_TYPE.ERROR_NS_NOT_NULL;

            MyNetBitStream bitStream = client.MyBitStream;

			// Placeholder values that the Get calls below overwrite.
			int pktTotalSize = int.MaxValue;
            ushort pktFlag = 65535;
            ushort pktID = 65535;

            byte[] buf = new byte[MyNetClientTCPFH.PKT_SIZE_HEADER];
            byte[] pktData = null;
			
			try
			{
	            if (ReadData(client, buf, MyNetClientTCPFH.PKT_SIZE_HEADER) == false)
	            {
	                return MyNetClientTCPFH.READ_RESULT_TYPE.ERROR_NETWORK_STREAM;
	            }

	            bitStream.SetData(buf);

	            // Read order matches what MyPacketFH.MakeStart writes: total size, then flag, then
	            // id.
	            bitStream.Get(ref pktTotalSize);
                bitStream.Get(ref pktFlag);
                bitStream.Get(ref pktID);

	            // The total size includes the header, so the largest accepted body is 1024 - 8 =
	            // 1016 bytes.
	            if (pktTotalSize > MyNetClientTCPFH.PKT_RECV_SIZE)
	            {
	                return MyNetClientTCPFH.READ_RESULT_TYPE.ERROR_PACKET_SZIE;
	            }

	            if (pktTotalSize > 0)
	            {
	                // Example: a total of 20 leaves 12 body bytes to read. A total from 1 to 8 has
	                // no body, so pktData stays null.
	                int remainSize = pktTotalSize - MyNetClientTCPFH.PKT_SIZE_HEADER;
	                if (remainSize > 0)
	                {
	                    pktData = new byte[pktTotalSize - MyNetClientTCPFH.PKT_SIZE_HEADER];

	                    if (ReadData(client, pktData, pktTotalSize - MyNetClientTCPFH.PKT_SIZE_HEADER) == false)
	                    {
	                        return MyNetClientTCPFH.READ_RESULT_TYPE.ERROR_NETWORK_STREAM;
	                    }
	                }
	            }
	            else
	            {
	                return MyNetClientTCPFH.READ_RESULT_TYPE.ERROR_PACKET_SZIE;
	            }
	        }
			catch(System.Exception )
			{
	            return MyNetClientTCPFH.READ_RESULT_TYPE.ERROR_NETWORK_STREAM;
			}


            // When the queue is switched off, the packet is still read in full and then dropped,
            // which keeps the stream aligned on packet boundaries.
            if (client.IsMessageQueueRunning == true)
            {
                client.PacketDist.AddPacket(pktID, pktData);
            }

            return MyNetClientTCPFH.READ_RESULT_TYPE.SUCCESS;
        }


        /// <summary>
        /// Loops until exactly count bytes are in pktData. Example: 12 are requested and Read
        /// returns 5, so offset becomes 5 and 7 remain; a following Read of 7 returns true. A Read
        /// of 0 or less means the peer closed the connection, and that yields false.
        /// </summary>
        private bool ReadData(MyNetClientTCPFH client, byte[] pktData, int count)
        {
            int curReadSize = 0;
            int offset = 0;
            int remainReadSize = count;
            NetworkStream ns = client.NetStream;

            while (true)
            {
                try
                {
                    if (ns.CanRead == true)
                    {
                        curReadSize = ns.Read(pktData, offset, remainReadSize);

                        if (curReadSize <= 0)
                        {
                            return false;
                        }

						if (curReadSize == remainReadSize)
						{
							return true;
						}
						else
						{
							remainReadSize -= curReadSize;
							offset += curReadSize;
						}
                    }
                    else
                    {
                        // A stream that cannot read triggers a warning and the read fails.
                        client.Warning(MyNetClientTCPFH.WARNING_TYPE.CAN_NOT_READ);
                        return false;
                    }
                }
                catch (System.Exception )
                {
                    return false;
                }
            }

        }
    }
}
