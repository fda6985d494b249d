/*
 * Routes packets through two tables. Ids registered as server ids go to their server handler; any
 * other packet is routed to a client handler by a ushort read from the start of its body.
 * BinarySearch needs the id list sorted, which OnProcessAfterRegister does once during
 * RegisterProc, so server handlers must be added before then, for example in OnRegister.
 */
using System;
using System.Collections.Generic;

namespace FENBEZO.Network
{
    abstract class MyPacketDistProcOnRS : MyPacketDist
    {
        private List<int> serverRecvIDList = new List<int>();
        private Dictionary<int, MyPacketDist.DelegateCallbackRecvPacket> serverRecvProcList = new Dictionary<int, MyPacketDist.DelegateCallbackRecvPacket>();
        private Dictionary<int, MyPacketDist.DelegateCallbackRecvPacket> clientRecvProcList = new Dictionary<int, MyPacketDist.DelegateCallbackRecvPacket>();
        /// <summary>
        /// Used only by Distribute, so it lives on whichever thread calls Update.
        /// </summary>
        private MyNetBitStream bitStream = new MyNetBitStream();


		protected MyPacketDistProcOnRS()
        {
        }

        public bool AddServerRecvProc(int pktID, DelegateCallbackRecvPacket recvProc)
        {
            if (serverRecvProcList.ContainsKey(pktID) == true)
            {
                return false;
            }

            serverRecvProcList.Add(pktID, recvProc);
            serverRecvIDList.Add(pktID);

            return true;
        }

        public bool AddClientRecvProc(int clientID, DelegateCallbackRecvPacket recvProc)
        {
            if (clientRecvProcList.ContainsKey(clientID) == true)
            {
                return false;
            }

            clientRecvProcList.Add(clientID, recvProc);

            return true;
        }

        protected override void OnProcessAfterRegister()
        {
            serverRecvIDList.Sort();
        }

        public override void Distribute(MyPacketData pktData)
        {
            ushort flag = 0xffff;       // 안넘어왔을 경우

            // A negative index means the id is not a server id. Example: with list {3, 7, 10}, id
            // 5 returns a negative index and takes the client path.
            int idIndex = serverRecvIDList.BinarySearch(pktData.ID);

            if (idIndex < 0)
            {
                bitStream.SetData(pktData.pktData);
                // Reads the ushort at offset 0 of the body; that value is the key into the client
                // handler table.
                bitStream.Get(ref flag, 0);

                if (clientRecvProcList.ContainsKey(flag) == true)
                {
                    clientRecvProcList[flag].Invoke(pktData);
                } 
            }
            else
            {
                if (serverRecvProcList.ContainsKey(pktData.ID) == true)
                {
                    serverRecvProcList[pktData.ID].Invoke(pktData);
                }
            }
        }



    }
}
