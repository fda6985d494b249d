using System;
using System.Text;
using UnityEngine;
using Xunit;

// The cash shop: UICashShopPopup.OnOK (the popup's OK button) buys the item applied to it.
// A gold/jewel item goes straight to BuyProduct; the reply's remaining currency is set and shown on
// the lobby's money labels. A cash item with useIAB on asks AbleBuying, then Google billing (the
// stand-in, which answers unpaid): the purchase fails there and BuyProduct is never sent.
public class ShopJobsTests
{
	static DBCashShop LoadShopItem(int id, int costType, long cost, string storeID)
	{
		// The data prefab: the data variables and the cash shop table.
		GameObject varGO = new GameObject("DataVariable");
		varGO.AddComponent<ComNGCDataVariable>();
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._21_DataVariable, varGO);
		DBCashShop row = new DBCashShop();
		row.ID = id;
		row.CostType = costType;
		row.RealCost = cost;
		row.StoreID = storeID;
		GameObject shopGO = new GameObject("CashShop");
		shopGO.AddComponent<ComDBCashShop>().dataInfoList.Add(row);
		JobScreens.LoadTable(NGCDataMgr.DATA_TYPE._21000_CashShop, shopGO);
		return row;
	}

	// The app (inspector settings only, kept inactive), the lobby with its money labels, and the popup.
	static UICashShopPopup OpenShop(bool useIAB, out UI_LobbyMain main)
	{
		GameObject appGO = new GameObject("app");
		appGO.SetActive(false);
		ComNGCApp.root = appGO.AddComponent<ComNGCApp>();
		ComNGCApp.root.useIAB = useIAB;
		ComNGCApp.root.useWELVIVIK = false;

		GameObject lobbyGO = new GameObject("lobby");
		lobbyGO.SetActive(false);
		LobbyMgr.root = lobbyGO.AddComponent<LobbyMgr>();
		main = lobbyGO.AddComponent<UI_LobbyMain>();
		main.m_laGold = new GameObject("gold").AddComponent<UILabel>();
		main.m_laJewel = new GameObject("jewel").AddComponent<UILabel>();
		main.m_laKey_B = new GameObject("keyB").AddComponent<UILabel>();
		main.m_laKey_R = new GameObject("keyR").AddComponent<UILabel>();
		LobbyMgr.root.UI_Main = main;

		UICashShopPopup popup = new GameObject("popup").AddComponent<UICashShopPopup>();
		popup.m_ItemName = new GameObject("name").AddComponent<UILabel>();
		popup.m_ItemPrice = new GameObject("price").AddComponent<UILabel>();
		popup.m_CostIcon = new GameObject("icon").AddComponent<UISprite>();
		return popup;
	}

	[Fact]
	public void CashShop_BuyJewelItem_SendsBuyProductAndShowsRemainingJewel()
	{
		GameWeb.Start();
		GameWeb.Replies["BuyProduct"] = req => "{\"_msgtype\":\"BuyProduct\",\"ErrorCode\":0,\"RemainInfo\":{\"Type\":2,\"Value\":\"70\"}}";
		DBCashShop item = LoadShopItem(501, (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.JEWEL, 30, "");
		UI_LobbyMain main;
		UICashShopPopup popup = OpenShop(false, out main);
		NGCCharacterMgr.Instance.SetJewel(100);

		popup.Apply(item);
		popup.OnOK();

		Assert.True(GameWeb.RunUntil(() => NGCCharacterMgr.Instance.Jewel == 70));
		Assert.Equal(501, GameWeb.LastRequest("BuyProduct").Value.GetProperty("ProductID").GetInt32());
		Assert.Equal("70", main.m_laJewel.text);
	}

	[Fact]
	public void CashShop_BuyCashItemWithIAB_BillingAnswersUnpaid_NoBuyProductSent()
	{
		GameWeb.Start();
		GameWeb.Replies["AbleBuying"] = req => "{\"_msgtype\":\"AbleBuying\",\"ErrorCode\":0,\"PayLoad\":\"payload-1\"}";
		GameWeb.Replies["BuyProduct"] = req => "{\"_msgtype\":\"BuyProduct\",\"ErrorCode\":0,\"RemainInfo\":{\"Type\":2,\"Value\":\"9999\"}}";
		DBCashShop item = LoadShopItem(502, (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.CASH, 1100, "jewel_pack_1");
		UI_LobbyMain main;
		UICashShopPopup popup = OpenShop(true, out main);
		NGCCharacterMgr.Instance.SetJewel(100);
		// The market key as PurchaseSet leaves it, then billing set up as the login chain does.
		PlayerPrefs.SetString(DefineSystem.GOOGLE_PUBLIC_KEY_PLAYERPREFS_KEY, Convert.ToBase64String(Encoding.UTF8.GetBytes("market-key")));
		IABMgr.Instance.Initialize("private", null);

		string failedSku = null;
		Action<string, int> onFailed = (error, response) => failedSku = error;
		GoogleIABManager.purchaseFailedEvent += onFailed;
		try
		{
			popup.Apply(item);
			popup.OnOK();

			Assert.True(GameWeb.RunUntil(() => failedSku != null));
			Assert.Contains("jewel_pack_1", failedSku);
			Assert.Equal(502, GameWeb.LastRequest("AbleBuying").Value.GetProperty("ProductID").GetInt32());
			GameWeb.RunUntil(() => false, 30);
			Assert.Null(GameWeb.LastRequest("BuyProduct"));
			Assert.Equal(100L, NGCCharacterMgr.Instance.Jewel);
		}
		finally
		{
			GoogleIABManager.purchaseFailedEvent -= onFailed;
		}
	}

	// Without IAB (useIAB off) a cash item goes straight to BuyProduct with no market and no
	// receipt: the check is the server's. A refusal (an error code) takes the game's error path and
	// gives nothing.
	[Fact]
	public void CashShop_CashItemWithoutIAB_SendsNoReceipt_ServerRefusalShowsErrorAndGivesNothing()
	{
		GameWeb.Start();
		GameWeb.Replies["BuyProduct"] = req => "{\"_msgtype\":\"BuyProduct\",\"ErrorCode\":515151}";
		DBCashShop item = LoadShopItem(503, (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.CASH, 1100, "jewel_pack_2");
		UI_LobbyMain main;
		UICashShopPopup popup = OpenShop(false, out main);
		BSModalDlgPanel dialog = JobScreens.Dialogs();
		NGCCharacterMgr.Instance.SetJewel(100);

		popup.Apply(item);
		popup.OnOK();

		Assert.True(GameWeb.RunUntil(() => dialog.gameObject.activeSelf));
		System.Text.Json.JsonElement sent = GameWeb.LastRequest("BuyProduct").Value;
		Assert.Equal(503, sent.GetProperty("ProductID").GetInt32());
		Assert.Equal("", sent.GetProperty("Market").GetString());
		Assert.Equal("", sent.GetProperty("ReceiptData").GetString());
		Assert.Equal("515151", dialog.labelContent.text);
		Assert.Equal(100L, NGCCharacterMgr.Instance.Jewel);
		Assert.Null(GameWeb.LastRequest("AbleBuying"));
	}
}
