/*
 * Builds a header in a different layout: the id at offset 0, a 2-byte size at offset 2, then the
 * client id. MakeEnd stores the given size unchanged, without adding the header length.
 * SetValueStart loads a buffer and advances the index two bytes.
 */
using System;

namespace FENBEZO.Network
{
    public class MyPacketFHDS
    {
        public MyPacketFHDS()
        {
        }

        protected void MakeStart(MyNetBitStream bitStream, byte[] data, ushort pktID, ushort clientID)
        {
            System.Array.Clear(data, 0, data.Length);

            bitStream.SetData(data);

            bitStream.Set(pktID);
            bitStream.Index += MyNetClientTCPFH.PKT_SIZE_HEADER_TOTAOL_SIZE;
            bitStream.Set(clientID);
        }

        protected void MakeEnd(MyNetBitStream bitStream, ushort pktSize)
        {
            bitStream.Set(pktSize, MyNetClientTCPFH.PKT_SIZE_HEADER_ID);
        }

        protected void SetValueStart(MyNetBitStream bitStream, byte[] data )
        {
            bitStream.SetData(data);

            bitStream.Index += MyNetClientTCPFH.PKT_SIZE_HEADER_TOTAOL_SIZE;
        }
    }
}
