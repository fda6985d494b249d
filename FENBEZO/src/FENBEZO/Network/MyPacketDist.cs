/*
 * Base class that turns queued packets into handler calls. The receive thread calls AddPacket and
 * the main loop calls Update, while subclasses implement OnRegister and Distribute. Queue access
 * is locked on pktQueue because producer and consumer run on different threads.
 */
using System.Collections;
using System.Collections.Generic;

namespace FENBEZO.Network
{
    public abstract class MyPacketDist
    {
        /// <summary>
        /// 함수 인터페이스
        /// </summary>
        public delegate void DelegateCallbackRecvPacket(MyPacketData pktData);

        /// <summary>
        /// 패킷 분배
        /// </summary>
        /// <param name="pktData"></param>
        public abstract void Distribute(MyPacketData pktData);

        protected Queue pktQueue = new Queue();
        protected List<MyPacketData> recvPktList = new List<MyPacketData>();

        /// <summary>
        /// 등록 과정 ( 실패하면 이 Packet Dist는 실패로 판정된다 )
        /// </summary>
        /// <returns></returns>
        protected abstract bool OnRegister();

        /// <summary>
        /// 패킷 분배 생성 후 처리를 따로 하고 싶다면 여기서 하면된다.
        /// 패킷 프로세스 등록 후 진행할 함수
        /// </summary>
        protected virtual void OnProcessAfterRegister()
        {
        }

        public void AddPacket(ushort pktID, byte[] pktData)
        {
            MyPacketData data = new MyPacketData(pktID, pktData);
            lock (pktQueue)
            {
                pktQueue.Enqueue(data);
            }
        }

        public int GetPacketCount()
        {
            lock (pktQueue)
            {
                return pktQueue.Count;
            }
        }

        /// <summary>
        /// Takes no lock itself; the caller must already hold the lock on pktQueue, as Update does.
        /// </summary>
        protected MyPacketData GetPacket()
        {
            MyPacketData data = (MyPacketData)pktQueue.Dequeue();

            return data;
        }

        public void Update()
        {
            // Packets that arrive after the drain below wait for the next Update.
            if (GetPacketCount() <= 0)
            {
                return;
            }

            {
                // The queue is drained into a local list under the lock and dispatched after it is
                // released, so the receive thread can keep enqueueing while handlers run.
                List<MyPacketData> tempPktQueue = new List<MyPacketData>();

                lock (pktQueue)
                {
                    while (pktQueue.Count > 0)
                    {
                        MyPacketData pktData = null;

                        pktData = GetPacket();

                        tempPktQueue.Add(pktData);
                    }
                }

                foreach (MyPacketData pktData in tempPktQueue)
                {
                    Distribute(pktData);
                }
            }
        }

        /// <summary>
        /// If OnRegister fails, this returns false and OnProcessAfterRegister is never called.
        /// </summary>
        public bool RegisterProc()
        {
            if (OnRegister() == false)
            {
                return false;
            }
            OnProcessAfterRegister();
            return true;
        }

    }
}
