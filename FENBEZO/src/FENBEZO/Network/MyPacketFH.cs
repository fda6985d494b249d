/*
 * Builds outgoing packets in the layout the receive procedure reads. MakeStart zeroes the buffer,
 * skips 4 bytes for the size and writes flag 0xffff and the id, and the caller then writes the
 * body. MakeEnd writes body size plus 8 at offset 0, so a 12-byte body gives 20.
 */
using System;

namespace FENBEZO.Network
{
    public class MyPacketFH
    {
        public MyPacketFH()
        {
        }
        
		public static void MakeStart(MyNetBitStream bitStream, byte[] data, ushort pktID)
        {
            System.Array.Clear(data, 0, data.Length);
            
            bitStream.SetData(data);

            bitStream.Index += sizeof(int);
            bitStream.Set((ushort)0xffff);
            bitStream.Set(pktID);
            
        }

        public static void MakeEnd(MyNetBitStream bitStream, int pktSize)
        {
            bitStream.Set(pktSize+MyNetClientTCPFH.PKT_SIZE_HEADER, 0);
        }

        public static void SetValueStart(MyNetBitStream bitStream, byte[] data )
        {
            bitStream.SetData(data);
        }


    }
}
