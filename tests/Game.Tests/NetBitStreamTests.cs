using System;
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using FENBEZO.Network;
using Xunit;

// The legacy chat connection (FENBEZO.Network): a packet is built with MyPacketFH and
// MyNetBitStream and sent with MyNetClientTCPFH.SendData; a reply from the server is read by
// MyNetTCRecvProcGenImpl, queued by the packet distributor and decoded by NGCPktCGenChatAck.
// The chat connector initializes both directions little-endian (ComNGCChat.Start).
public class NetBitStreamTests
{
    class Conn : MyNetClientTCPFH
    {
        public volatile bool dropped;
        protected override void OnDisconnect(DISCONNECT_TYPE type) { dropped = true; }
        protected override void OnWarning(WARNING_TYPE type) { }
    }

    class Dist : MyPacketDist
    {
        public MyPacketData received;
        protected override bool OnRegister() { return true; }
        public override void Distribute(MyPacketData pktData) { received = pktData; }
    }

    static void ReadExactly(NetworkStream s, byte[] buf, int count)
    {
        int got = 0;
        while (got < count)
        {
            int n = s.Read(buf, got, count - got);
            if (n <= 0) throw new Exception("closed");
            got += n;
        }
    }

    [Fact]
    public void GenChat_IsWrittenOnTheWire_AndTheAckIsReadBack()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;

        Conn conn = new Conn();
        Dist dist = new Dist();
        Assert.True(conn.Initialize(dist, new MyNetTCRecvProcGenImpl(), true, true));
        ManualResetEventSlim connected = new ManualResetEventSlim();
        Assert.True(conn.Connect("127.0.0.1", port, () => connected.Set()));

        using (TcpClient server = listener.AcceptTcpClient())
        {
            Assert.True(connected.Wait(5000));
            NetworkStream ns = server.GetStream();

            // Client -> server: REQ_GEN_CHAT with a sized string body, as NGCPktCGenChatReq.Send.
            string msg = "hello 안녕";
            byte[] send = new byte[1024];
            MyNetBitStream bs = new MyNetBitStream();
            MyPacketFH.MakeStart(bs, send, (int)DefineNGCNetPkt.CHAT_PKT_ID.REQ_GEN_CHAT);
            bs.Set(msg, true);
            MyPacketFH.MakeEnd(bs, (ushort)(bs.Index - 8));
            Assert.True(conn.SendData(send, bs.Index));

            byte[] msgBytes = Encoding.UTF8.GetBytes(msg);
            byte[] wire = new byte[8 + 2 + msgBytes.Length];
            ReadExactly(ns, wire, wire.Length);
            Assert.Equal(wire.Length, BinaryPrimitives.ReadInt32LittleEndian(wire.AsSpan(0)));
            Assert.Equal(0xffff, BinaryPrimitives.ReadUInt16LittleEndian(wire.AsSpan(4)));
            Assert.Equal(14, BinaryPrimitives.ReadUInt16LittleEndian(wire.AsSpan(6)));
            Assert.Equal(msgBytes.Length, BinaryPrimitives.ReadUInt16LittleEndian(wire.AsSpan(8)));
            Assert.Equal(msg, Encoding.UTF8.GetString(wire, 10, msgBytes.Length));

            // Server -> client: ACK_GEN_CHAT (name size, name, message size, message).
            byte[] name = Encoding.UTF8.GetBytes("기사");
            byte[] text = Encoding.UTF8.GetBytes("welcome");
            byte[] ack = new byte[8 + 2 + name.Length + 2 + text.Length];
            BinaryPrimitives.WriteInt32LittleEndian(ack.AsSpan(0), ack.Length);
            BinaryPrimitives.WriteUInt16LittleEndian(ack.AsSpan(4), 0xffff);
            BinaryPrimitives.WriteUInt16LittleEndian(ack.AsSpan(6), 15);
            BinaryPrimitives.WriteUInt16LittleEndian(ack.AsSpan(8), (ushort)name.Length);
            name.CopyTo(ack, 10);
            BinaryPrimitives.WriteUInt16LittleEndian(ack.AsSpan(10 + name.Length), (ushort)text.Length);
            text.CopyTo(ack, 12 + name.Length);
            ns.Write(ack, 0, ack.Length);

            DateTime until = DateTime.Now.AddSeconds(5);
            while (dist.received == null && DateTime.Now < until)
            {
                conn.Update();
                Thread.Sleep(10);
            }

            Assert.NotNull(dist.received);
            Assert.Equal(15, dist.received.ID);

            NGCPktCGenChatAck decoded = new NGCPktCGenChatAck();
            decoded.Decode(dist.received);
            Assert.Equal(name.Length, decoded.m_NameSize);
            Assert.Equal("기사", decoded.m_Name);
            Assert.Equal(text.Length, decoded.m_MessageSize);
            Assert.Equal("welcome", decoded.m_Message);
            Assert.False(conn.dropped);
        }

        conn.Disconnect();
        listener.Stop();
    }

    // A chat packet sent while the chat server is not connected (before Connect or after a drop):
    // SendData reports the failure instead of waiting on the caller's thread for a connection.
    [Fact]
    public async Task SendData_WithoutConnection_ReturnsFalseAtOnce()
    {
        Conn conn = new Conn();
        Assert.True(conn.Initialize(new Dist(), new MyNetTCRecvProcGenImpl(), true, true));
        byte[] send = new byte[1024];
        MyNetBitStream bs = new MyNetBitStream();
        MyPacketFH.MakeStart(bs, send, (int)DefineNGCNetPkt.CHAT_PKT_ID.REQ_GEN_CHAT);
        MyPacketFH.MakeEnd(bs, 0);

        Task<bool> sent = Task.Run(() => conn.SendData(send, bs.Index));

        Assert.Same(sent, await Task.WhenAny(sent, Task.Delay(2000)));
        Assert.False(await sent);
    }
}
