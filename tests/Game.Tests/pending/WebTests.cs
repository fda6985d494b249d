using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The ClientSignature step of login: NGCWCFWebCheckSignature goes through NGCWCFWebMgr (its
// _msgtype from the CHECK_SIGNATURE registration) and FLWCFWeb's POST to DefineSystem.SERVER_URL,
// here a listener on 127.0.0.1; the reply fills the account, currency and character state.
public class WebTests
{
	class Host : MonoBehaviour { }

	// The inspector-set signature encryptor of ComNGCApp (signatureEncrypt).
	class Signer : NGCEncryptBase
	{
		public override string GetEncrpytSignature(string key) { return "sig:" + key; }
	}

	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	[Fact]
	public void CheckSignature_SendsSignatureOfRandCode_AndReplySetsLoginState()
	{
		FrameLoop.Reset();
		int port = FreePort();
		HttpListener http = new HttpListener();
		http.Prefixes.Add("http://127.0.0.1:" + port + "/v1/");
		http.Start();

		string msgType = null, signature = null;
		Task server = Task.Run(() =>
		{
			HttpListenerContext ctx = http.GetContext();
			string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
			using (JsonDocument doc = JsonDocument.Parse(body))
			{
				msgType = doc.RootElement.GetProperty("_msgtype").GetString();
				signature = doc.RootElement.GetProperty("Signature").GetString();
			}
			string reply = "{\"_msgtype\":\"ClientSignature\",\"_sid\":\"sid-1\",\"ErrorCode\":0," +
				"\"UID\":4242,\"Gold\":1200,\"Jewel\":35,\"SpecialKey\":3,\"WorldBossKey\":2," +
				"\"ServerTime\":1700000000,\"ImmediatelyLoginChat\":true,\"IsAttendance\":true," +
				"\"ChampionNames\":[\"pvp\",\"tower\",\"defense\"],\"LastSelectedCharacterUID\":\"c2\"," +
				"\"MaxSummonItemSlotCount\":10,\"CurrentSummonItemSlotCount\":4," +
				"\"Characters\":[{\"CharacterUID\":\"c1\",\"Job\":1,\"Level\":5,\"Name\":\"a\"}," +
				"{\"CharacterUID\":\"c2\",\"Job\":2,\"Level\":9,\"Name\":\"b\"}]}";
			byte[] bytes = Encoding.UTF8.GetBytes(reply);
			ctx.Response.AddHeader("Set-Cookie", "ifun=1");
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		});

		GameObject appGo = new GameObject("app");
		appGo.SetActive(false);
		ComNGCApp.root = appGo.AddComponent<ComNGCApp>();
		ComNGCApp.root.signatureEncrypt = new Signer();

		Host host = new GameObject("host").AddComponent<Host>();
		DefineSystem.SERVER_URL = "http://127.0.0.1:" + port + "/v1/";
		NGCWCFWebMgr.Instance.Initialize(false, SolriRel.FLWebEncodeType.UTF8, host, NGCWCFWebMgr.Request);

		NGCWCFWebMgr.Instance.Process(new NGCWCFWebCheckSignature("R4ND"), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CHECK_SIGNATURE);
		FrameLoop.Run(600, () => NGCGameDocument.Instance.SID == "sid-1" && NGCCharacterMgr.Instance.Gold == 1200);

		Assert.True(server.Wait(5000));
		http.Stop();

		Assert.Equal("ClientSignature", msgType);
		Assert.Equal("sig:R4ND", signature);

		Assert.Equal("sid-1", NGCGameDocument.Instance.SID);
		Assert.Equal(4242L, NGCGameDocument.Instance.UID);
		Assert.True(NGCGameDocument.Instance.ImmediatelyLoginChat);
		Assert.Equal("tower", NGCGameDocument.Instance.ChampionName_Tower);
		Assert.Equal(1200L, NGCCharacterMgr.Instance.Gold);
		Assert.Equal(35L, NGCCharacterMgr.Instance.Jewel);
		Assert.Equal(2, NGCCharacterMgr.Instance.MyCharacterList.Length);
		Assert.Equal("c2", NGCCharacterMgr.Instance.SelCharacter.CharacterUID);
		Assert.InRange(ComNGCApp.root.BaseTime.TimeStamp, 1700000000L, 1700000600L);
	}
}
