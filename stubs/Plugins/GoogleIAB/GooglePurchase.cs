// Stand-in for the Prime31 Google IAB plug-in (GooglePurchase): one purchase as Google Play reports it.
public class GooglePurchase
{
	public enum GooglePurchaseState
	{
		Purchased,
		Canceled,
		Refunded
	}

	public string orderId { get; private set; }
	public string productId { get; private set; }
	public GooglePurchaseState purchaseState { get; private set; }
	public string purchaseToken { get; private set; }
	// The purchase as Google Play's JSON, which the game sends on to its server as the receipt.
	public string originalJson { get; private set; }
}
