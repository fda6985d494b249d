using System.Text.Json;
using UnityEngine;
using Xunit;

// The ClientSignature step of login: NGCWCFWebCheckSignature goes through NGCWCFWebMgr (its _msgtype
// from the CHECK_SIGNATURE registration) and FLWCFWeb's POST to the web API; the reply fills the
// account, currency and character state.
public class WebTests
{
	// The inspector-set signature encryptor of ComNGCApp (signatureEncrypt).
	class Signer : NGCEncryptBase
	{
		public override string GetEncrpytSignature(string key) { return "sig:" + key; }
	}

	[Fact]
	public void CheckSignature_SendsSignatureOfRandCode_AndReplySetsLoginState()
	{
		GameWeb.Start();
		GameWeb.Replies["ClientSignature"] = req =>
			"{\"_msgtype\":\"ClientSignature\",\"_sid\":\"sid-1\",\"ErrorCode\":0," +
			"\"UID\":4242,\"Gold\":1200,\"Jewel\":35,\"ServerTime\":1700000000,\"ImmediatelyLoginChat\":true," +
			"\"ChampionNames\":[\"pvp\",\"tower\",\"defense\"],\"LastSelectedCharacterUID\":\"c2\"," +
			"\"Characters\":[{\"CharacterUID\":\"c1\",\"Job\":1,\"Level\":5,\"Name\":\"a\"}," +
			"{\"CharacterUID\":\"c2\",\"Job\":2,\"Level\":9,\"Name\":\"b\"}]}";
		GameObject appGo = new GameObject("app");
		appGo.SetActive(false);
		ComNGCApp.root = appGo.AddComponent<ComNGCApp>();
		ComNGCApp.root.signatureEncrypt = new Signer();

		NGCWCFWebMgr.Instance.Process(new NGCWCFWebCheckSignature("R4ND"), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CHECK_SIGNATURE);

		Assert.True(GameWeb.RunUntil(() => NGCCharacterMgr.Instance.Gold == 1200));
		Assert.Equal("sig:R4ND", GameWeb.LastRequest("ClientSignature").Value.GetProperty("Signature").GetString());
		Assert.Equal("sid-1", NGCGameDocument.Instance.SID);
		Assert.Equal(4242L, NGCGameDocument.Instance.UID);
		Assert.True(NGCGameDocument.Instance.ImmediatelyLoginChat);
		Assert.Equal("tower", NGCGameDocument.Instance.ChampionName_Tower);
		Assert.Equal(35L, NGCCharacterMgr.Instance.Jewel);
		Assert.Equal(2, NGCCharacterMgr.Instance.MyCharacterList.Length);
		Assert.Equal("c2", NGCCharacterMgr.Instance.SelCharacter.CharacterUID);
	}
}
