/*
 * One received packet: its id widened to int, and its body bytes, which are null for a header-only
 * packet.
 */
namespace FENBEZO.Network
{
    /// <summary>
    /// 수신한 패킷에 대한 정보
    /// </summary>
    public class MyPacketData
    {
        // 수신한 패킷의 ID
        public int id;

        // 패킷 데이터
        public byte[] pktData;

        public MyPacketData(int id, byte[] pktData)
        {
            this.id = id;
            this.pktData = pktData;
        }

        public int ID
        {
            get
            {
                return this.id;
            }
        }

        public byte[] PktData
        {
            get
            {
                return this.pktData;
            }
        }
    }

}
