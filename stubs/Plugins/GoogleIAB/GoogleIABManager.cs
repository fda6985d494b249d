// Stand-in for the Prime31 Google IAB plug-in (GoogleIABManager): the events through which Google Play
// billing answers the game. GoogleIAB raises them; on this machine billing never takes a payment.
using System;
using System.Collections.Generic;

public class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void OnBillingSupported()
	{
		if (billingSupportedEvent != null)
			billingSupportedEvent();
	}

	internal static void OnQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		if (queryInventorySucceededEvent != null)
			queryInventorySucceededEvent(purchases, skus);
	}

	internal static void OnPurchaseFailed(string error, int response)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent(error, response);
	}

	internal static void OnConsumePurchaseFailed(string error)
	{
		if (consumePurchaseFailedEvent != null)
			consumePurchaseFailedEvent(error);
	}
}
