/*
 * Routes each packet to the one handler registered for its id. AddServerRecvProc rejects an id
 * that is already taken by returning false, and Distribute silently ignores packets that have no
 * handler.
 */
using System.Collections.Generic;

namespace FENBEZO.Network
{
    public abstract class MyPacketDistProc : MyPacketDist
    {
        private Dictionary<int, MyPacketDist.DelegateCallbackRecvPacket> recvProcList = new Dictionary<int, MyPacketDist.DelegateCallbackRecvPacket>();

        protected MyPacketDistProc()
        {
        }

        public bool AddServerRecvProc(int pktID, DelegateCallbackRecvPacket recvProc)
        {
            if (recvProcList.ContainsKey(pktID) == true)
            {
                return false;
            }

            recvProcList.Add(pktID, recvProc);

            return true;
        }

        public override void Distribute(MyPacketData pktData)
        {
            if (recvProcList.ContainsKey(pktData.ID) == true)
            {
                recvProcList[pktData.ID].Invoke(pktData);
            }
        }

    }
}
