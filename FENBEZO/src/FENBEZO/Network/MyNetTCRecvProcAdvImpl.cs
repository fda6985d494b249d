/*
 * Receive procedure whose RecvPacketProc returns at once without reading.
 */
namespace FENBEZO.Network
{
    public class MyNetTCRecvProcAdvImpl : MyNetTCRecvProcImpl
    {

        public MyNetTCRecvProcAdvImpl()
        {
        }

        public void RecvPacketProc(MyNetClientTCPFH client)
        {
        }
    }
}
