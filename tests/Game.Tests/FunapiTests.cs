using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Fun;
using funapi.network.fun_message;
using ProtoBuf;
using UnityEngine;
using Xunit;

// ComNGCNetIFLobbyChatRoot.Access builds the chat network (FunapiNetwork over a FunapiTcpTransport), queues its
// AccessReq (Send_Access: the game's token, the account's npsn, ONLY_FOR_CHAT) and starts the link; the root's
// Update drives the network, which sends the request once the TCP link is up, as a length-framed FunMessage whose
// extension numbered AccessReq_ holds the body.
public class FunapiTests
{
    static readonly FunMessageSerializer Model = new FunMessageSerializer();

    static byte[] ReadExactly(NetworkStream stream, int count)
    {
        byte[] buffer = new byte[count];
        int offset = 0;
        while (offset < count)
        {
            int read = stream.Read(buffer, offset, count - offset);
            if (read <= 0) throw new EndOfStreamException();
            offset += read;
        }
        return buffer;
    }

    [Fact]
    public void Access_SendsAccessReqInsideFunMessageToTheServer()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        Task<FunMessage> server = Task.Run(() =>
        {
            using (TcpClient client = listener.AcceptTcpClient())
            {
                NetworkStream stream = client.GetStream();
                byte[] header = ReadExactly(stream, 4);
                int length = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
                byte[] body = ReadExactly(stream, length);
                return (FunMessage)Model.Deserialize(new MemoryStream(body), null, typeof(FunMessage));
            }
        });

        try
        {
            GameWeb.Start();	// a fresh engine (an earlier test may have quit the frame loop)
            // ComNGCApp only for its tcpEncryption setting (left at its default): kept inactive, so it doesn't wake.
            GameObject appGO = new GameObject("App");
            appGO.SetActive(false);
            ComNGCApp.root = appGO.AddComponent<ComNGCApp>();
            NGCGameDocument.Instance.Token = "token-5150";
            NPAccountMgr.Instance._npsn = "npsn-2718";

            ComNGCNetIFLobbyChatRoot chat = new GameObject("Chat").AddComponent<ComNGCNetIFLobbyChatRoot>();
            chat.Access("127.0.0.1", (ushort)port);

            DateTime end = DateTime.UtcNow.AddSeconds(10);
            while (!server.IsCompleted && DateTime.UtcNow < end)
            {
                FrameLoop.Run(1);
                System.Threading.Thread.Sleep(5);
            }
            Assert.True(server.IsCompleted, "the server got no message");

            FunMessage msg = server.Result;
            Assert.Equal("AccessReq_", msg.msgtype);
            object value;
            Assert.True(Extensible.TryGetValue(Model, typeof(elletra.AccessReq), msg, (int)MessageType.AccessReq_, DataFormat.Default, true, out value));
            elletra.AccessReq req = (elletra.AccessReq)value;
            Assert.Equal("token-5150", req.token);
            Assert.Equal("npsn-2718", req.sid);
            Assert.Equal(elletra.ACCESS_TYPE.ONLY_FOR_CHAT, req.ACCESS_TYPE);

            chat.DisConnect();
        }
        finally
        {
            listener.Stop();
            ComNGCApp.root = null;
            FrameLoop.Reset();
        }
    }
}
