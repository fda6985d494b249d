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
    [Fact]
    public void Access_SendsAccessReqInsideFunMessageToTheServer()
    {
        int port;
        TcpListener listener = FunServer.Listen(out port);
        Task<FunMessage> server = FunServer.Accept(listener, FunServer.Read);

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

            Assert.True(FunServer.Pump(() => server.IsCompleted), "the server got no message");

            FunMessage msg = server.Result;
            Assert.Equal("AccessReq_", msg.msgtype);
            object value;
            Assert.True(Extensible.TryGetValue(FunServer.Model, typeof(elletra.AccessReq), msg, (int)MessageType.AccessReq_, DataFormat.Default, true, out value));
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
