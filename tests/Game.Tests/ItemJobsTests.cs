using System.Reflection;
using UnityEngine;
using Xunit;

// Lobby jobs on items (equip, sell, enchant, options, compose, upgrade, card level-up, medals):
// each screen's entry sends its request through NGCWCFWebMgr to the loopback web API; the reply's
// effect is read off the inventory, the currencies and the lobby's widgets (Lobby, in
// CharacterJobsTests.cs, builds the lobby).
public class ItemJobsTests
{
	static NGCItemStuff Stuff(string uid, int id, int amount, int sellGold)
	{
		DBMaterial row = new DBMaterial { ItemID = id, ItemType = (int)DefineNGCGamePlay.ITEM_TYPE.GEM, SellGold = sellGold, MaxAmmount = 999 };
		return new NGCItemStuff(new NGCWCFWebItemEtcVo { ID = id, ItemUID = uid, Amount = amount }, row);
	}

	[Fact]
	public void SellItem_SendsItemUID_AndReplySetsGoldAndRemovesItem()
	{
		Lobby.Start();
		NGCItemStuff gem = Stuff("gem-1", 7001, 3, 50);
		NGCCharacterMgr.Instance.InsertItem(gem);
		GameWeb.Replies["SellItem"] = req => "{\"ErrorCode\":0,\"Gold\":150}";
		UI_Item_Sell sell = LobbyMgr.root.UI_Sell;
		typeof(UI_Item_Sell).GetField("m_Item", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sell, gem);

		sell.BN_Sell();

		Lobby.RunUntil(() => NGCCharacterMgr.Instance.Gold == 150);
		Lobby.AssertNoErrors();
		Assert.Equal("gem-1", GameWeb.LastRequest("SellItem").Value.GetProperty("ItemUIDs")[0].GetString());
		Assert.Null(NGCCharacterMgr.Instance.ChaInven.FindItem_UID("gem-1"));
	}
}
