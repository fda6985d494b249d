/*
 * Keeps one TCP connection to a server for a subclass that supplies OnDisconnect and OnWarning.
 * Initialize must run first: it stores the packet distributor and receive procedure, sets byte
 * order and registers handlers. Connect starts a thread that opens the socket. That thread then
 * starts a second one, which runs the receive procedure and feeds packets into the distributor's
 * queue, and afterwards calls the success callback. Update, called from the main loop, hands
 * queued packets to their handlers, while SendData writes whole buffers on the caller's thread.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Threading;

namespace FENBEZO.Network
{
    /// <summary>
    /// 패킷의 크기를 제한하는 방식 (FH == Fixed Header)
    /// 서버와 클라이언트 모두 공통된 패킷을 가진다.
    /// </summary>
    public abstract class MyNetClientTCPFH
    {
        /// <summary>
        /// 서버와 클라이언트가 항상 주고 받는 헤더의 크기
        /// 이 개념을 수정하더라도 항상 일정해야 한다.
        /// </summary>
        public const int PKT_SIZE_HEADER = 8;
        /// <summary>
        /// Field widths that MyPacketFHDS uses as offsets: the id takes the first two header bytes
        /// and the size field the next two.
        /// </summary>
        public const int PKT_SIZE_HEADER_ID = 2;
        public const int PKT_SIZE_HEADER_TOTAOL_SIZE = 2;

        /// <summary>
        /// 수신 가능한 데이터의 크기
        /// </summary>
        public const int PKT_RECV_SIZE = 1024;
        
        /// <summary>
        /// 스트림 쓰기가 이 횟수를 넘게 되지 않을때 연결을 종료한다.
        /// </summary>
        private const int WAIT_WRITE_COUNT = 2;

        /// <summary>
        /// 클라이언트가 패킷을 받지 않을 경우
        /// </summary>
        private bool isMessageQueueRunning = true;

        /// <summary>
        /// Set true once the socket is open, before the receive thread starts; the receive
        /// loop and SendData read it from other threads.
        /// </summary>
        private bool isConnection;
        private float networkTime;
        private int curWaitWriteCount;

        private NetworkStream netStream;
        private TcpClient client;
        /// <summary>
        /// Parsing buffer exposed through MyBitStream; the receive procedure loads every incoming
        /// header into it on the receive thread.
        /// </summary>
        private MyNetBitStream bitStream = new MyNetBitStream();
        private MyPacketDist packetDist;
        private MyNetTCRecvProcImpl impl;

        private string ip;
        private int port;

        public enum WARNING_TYPE
        {
            CAN_NOT_READ,
        }

        /// <summary>
        /// 연결 종료 시점 의미 설명
        /// </summary>
        public enum DISCONNECT_TYPE
        {
            PACKET_HEADER,              // Size가 0 이하인 값을 수신 하였을 경우 
            PACKET_SZIE,                // Packet의 size가 Receive Size보다 클 경우  
            READ_FAIL,                  // 읽기 Fail 할 경우. ( 0 이하의 값을 반환할경우 )
            WRITE_FAIL,                 // 쓰기 Fail 할 경우  
            WRITE_NETWORK_STREAM,		// 쓰기 스트림을 사용하지 못하는 경우
            READ_NETWORK_STREAM,		// 읽기 스트림을 사용하지 못하는 경우
            NS_NOT_NULL,			    // 읽기 스트림 null 확인
            FAIL_TO_CONNECT             // 서버와 연결 실패
        }

        /// <summary>
        /// 패킷의 해석을 시도한 결과
        /// </summary>
        public enum READ_RESULT_TYPE
        {
            SUCCESS,                    //!< 성공
            ERROR_NS_NOT_NULL,          //!< 스트림 널 체크
            ERROR_PACKET_HEADER,        //!< 패킷 헤더 크기 체크
            ERROR_PACKET_SZIE,          //!< 수신 데이터 크기 확인
            ERROR_READ_FAIL,            //!< 패킷 읽기 실패
            ERROR_NETWORK_STREAM,       //!< 네트워크 스트림
        }

        public delegate void DelegateFunc();

        /// <summary>
        /// Also serves as the "connect started" marker: while it is non-null ConnectProcess will
        /// not start another attempt, and both Disconnect overloads clear it.
        /// </summary>
        private DelegateFunc m_ConnectSuccessFunc;


        /// <summary>
        /// Returns false when the distributor's registration fails, but impl and packetDist are
        /// stored either way. Clearing the callback lets a fresh Connect proceed.
        /// </summary>
        public bool Initialize(
            MyPacketDist packetDist, MyNetTCRecvProcImpl impl,
            bool serverSendLittle = false, bool serverRecvLittle = false)
        {
            this.impl = impl;
            this.packetDist = packetDist;
			// Byte-order flags must be set before any packet is built or parsed.
			MyNetBitConvert.Initialize (serverSendLittle, serverRecvLittle);

            if (packetDist.RegisterProc() == false)
            {
                return false;
            }

            isMessageQueueRunning = true;
            m_ConnectSuccessFunc = null;

            return true;
        }

        public NetworkStream NetStream
        {
            get
            {
                return netStream;
            }
        }

        public MyNetBitStream MyBitStream
        {
            get
            {
                return bitStream;
            }
        }

        public MyPacketDist PacketDist
        {
            get
            {
                return packetDist;
            }
        }

        public bool IsConnection
        {
            get
            {
                return isConnection;
            }
        }

        public bool IsMessageQueueRunning
        {
            get
            {
                return isMessageQueueRunning;
            }
            set
            {
                isMessageQueueRunning = value;
            }
        }

        public bool Connect(string ip, int port, DelegateFunc func)
        {
            return ConnectProcess(ip, port, func);
        }

        private bool ConnectProcess(string ip, int port, DelegateFunc func)
        {
            // A second Connect while one is pending or live returns true without starting a new
            // thread.
            if(m_ConnectSuccessFunc != null)
            {
                return true;
            }

            this.ip = ip;
            this.port = port;
            m_ConnectSuccessFunc = func;
            if (CreateThreadConnect() == false)
            {
                // Only a failure to start the thread is reported here; socket errors surface later
                // through OnDisconnect on the connect thread.
                Disconnect(MyNetClientTCPFH.DISCONNECT_TYPE.FAIL_TO_CONNECT);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Queues a packet as if it had arrived from the server; it is dispatched on the next
        /// Update.
        /// </summary>
        public bool MakeTest(ushort pktID, byte[] pktData)
        {
            packetDist.AddPacket(pktID, pktData);

            return true;
        }

        public void Warning(WARNING_TYPE type)
        {
            OnWarning(type);
        }

        public void Connect(DISCONNECT_TYPE type)
        {
            
        }

        /// <summary>
        /// May run on the receive thread, the connect thread or a SendData caller, and OnDisconnect
        /// runs on that same thread. Clearing the callback lets the next Connect start.
        /// </summary>
        public void Disconnect(DISCONNECT_TYPE type)
        {
            m_ConnectSuccessFunc = null;

            if (netStream != null)
                netStream.Close();

            if (client != null)
                client.Close();

            this.isConnection = false;
            OnDisconnect(type);
        }

        /// <summary>
        /// Same teardown but without OnDisconnect, for closes the caller starts itself.
        /// </summary>
        public void Disconnect()
        {
            m_ConnectSuccessFunc = null;

            if (netStream != null)
                netStream.Close();

            if (client != null)
                client.Close();

            this.isConnection = false;
        }


        /// <summary>
        /// Starts the thread that runs impl.RecvPacketProc; any exception while creating or
        /// starting it yields false.
        /// </summary>
        private bool CreateThread()
        {
            try
            {
                Thread t = new Thread(ReceiveData);
                if (t == null)
                {
                    return false;
                }
                t.Start();
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        private bool CreateThreadConnect()
        {
            try
            {
                Thread t = new Thread(ConnectProc);
                if (t == null)
                {
                    return false;
                }
                t.Start();
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs on its own thread. It re-checks the callback because Disconnect may have cleared it
        /// before the thread got here. The TcpClient constructor blocks until it connects or
        /// throws.
        /// </summary>
        private void ConnectProc()
        {
            if(null == m_ConnectSuccessFunc)
            {
                return;
            }

            try
            {
                client = new TcpClient(ip, port);
                netStream = client.GetStream();
            }
            catch (System.Exception)
            {
                Disconnect(MyNetClientTCPFH.DISCONNECT_TYPE.FAIL_TO_CONNECT);
                return;
            }

            // Set before the receive thread starts: its loop ends at once while the flag is false.
            isConnection = true;
            if (CreateThread() == false)
            {
                Disconnect(MyNetClientTCPFH.DISCONNECT_TYPE.FAIL_TO_CONNECT);
                return;
            }

            // The success callback runs on the connect thread, not on Unity's main thread.
            m_ConnectSuccessFunc();
        }

        private void ReceiveData()
        {
            // 접속을 해제할때 까지 수신
            impl.RecvPacketProc(this);
        }

        /// <summary>
        /// Writes the first count bytes of buf and flushes them. Without a connection it returns
        /// false at once; on a write failure it disconnects with a reason and returns false.
        /// </summary>
        public bool SendData(byte[] buf, int count)
        {
            while (true)
            {
                if (isConnection == false)
                {
                    return false;
                }

                try
                {
                    if (netStream.CanWrite == false)
                    {
                        // The counter carries across calls and resets after any successful write.
                        // With WAIT_WRITE_COUNT at 2, the third consecutive non-writable check
                        // disconnects with WRITE_FAIL.
                        ++curWaitWriteCount;
                        if (curWaitWriteCount > WAIT_WRITE_COUNT)
                        {
                            curWaitWriteCount = 0;
                            Disconnect(MyNetClientTCPFH.DISCONNECT_TYPE.WRITE_FAIL);
                            return false;
                        }
                    }

                    netStream.Write(buf, 0, count);
                    netStream.Flush();
                    curWaitWriteCount = 0;
                }
                catch (System.Exception)
                {
                    // Any exception from the write or flush maps to WRITE_NETWORK_STREAM.
                    Disconnect(MyNetClientTCPFH.DISCONNECT_TYPE.WRITE_NETWORK_STREAM);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Must be called from the main loop; packet handlers run on whichever thread calls this.
        /// </summary>
        public void Update()
        {
            packetDist.Update();
        }

        /// <summary>
        /// 연결 종료가 되었을때 종료 이유와 함게 구현 코드로 넘어오는 함수
        /// </summary>
        /// <param name="type"></param>
        protected abstract void OnDisconnect(DISCONNECT_TYPE type);

        /// <summary>
        /// 이 함수가 구현 코드로 넘어오는 시점은 현재 읽으려는 정보가 없는 경우에 발생한다. 
        /// </summary>
        /// <param name="type"></param>
        protected abstract void OnWarning(WARNING_TYPE type);

    }
}
