// Stand-in for the Prime31 Google IAB plug-in (GoogleIAB): the calls into Google Play billing. Billing
// answers unpaid: the inventory holds no purchase and every purchase fails, through GoogleIABManager.
using System.Collections.Generic;

public class GoogleIAB
{
	// Google Play billing response codes.
	private const int BillingResponseResultItemUnavailable = 4;
	private const int BillingResponseResultItemNotOwned = 8;

	// The service is reached, so billing is supported; it sells nothing.
	public static void init(string publicKey)
	{
		GoogleIABManager.OnBillingSupported();
	}

	// Nothing was ever bought here, so the inventory is empty: no purchases and no product details.
	public static void queryInventory(string[] skus)
	{
		GoogleIABManager.OnQueryInventorySucceeded(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
	}

	public static void purchaseProduct(string sku, string developerPayload)
	{
		GoogleIABManager.OnPurchaseFailed("Item unavailable: no store on this machine sells " + sku, BillingResponseResultItemUnavailable);
	}

	public static void consumeProduct(string sku)
	{
		GoogleIABManager.OnConsumePurchaseFailed("Item not owned: " + sku + " (response " + BillingResponseResultItemNotOwned + ")");
	}
}
