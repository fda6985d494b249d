/// <summary>
/// Data shapes for cash shop purchase replies and purchase logging. NGCWCFWebResultBuyProduct
/// gathers what was given, what remains, monthly item rewards, grade cost info and totals. The log
/// entry holds the product, order and token strings of a purchase.
/// </summary>
public class ZENREROWebAPICashShopGiveInfo
{
	#region Public Properties
	
	public int	AttachType	{ get; set; }
	public string	AttachInfo	{ get; set; }
		
	#endregion
}

public class ZENREROWebAPICashShopRemainInfo
{
	#region Public Properties
	
	public int	Type	{ get; set; }
	public string	Value	{ get; set; }

	#endregion
}

public class NGCWebAPIMonthlyItem
{
	#region Public Properties

	public int ProductID { get; set; }
	public int Order { get; set; }

	public RewardInfo[] Rewards { get; set; }

	/// <summary>
	/// This Order belongs to a single reward and is separate from the item's own Order above.
	/// </summary>
	public class RewardInfo
	{
		public int ItemType { get; set; }
		public int ItemID { get; set; }
		public int ItemAmount { get; set; }
		public int Order { get; set; }
	}
	#endregion
}

/// <summary>
/// Also used by NGCWCFWebResultDefaultAndJewel.
/// </summary>
public class NGCWebAPIGradeInfo
{
	#region Public Properties

	public int Grade { get; set; }
	public int GradeCost { get; set; }
	public int MonthCost { get; set; }
	public int GradeRate { get; set; }
	public int TotalCost { get; set; }
	
	#endregion
}

public class NGCWCFWebResultBuyProduct
{
	#region Public Properties

	public int ErrorCode { get; set; }
	
	public bool FirstBuyReward { get; set; }
	public int	PopupPackageGrade { get; set; }
	
	public ZENREROWebAPICashShopGiveInfo[] Infos { get; set; }
	public ZENREROWebAPICashShopRemainInfo	RemainInfo { get; set; }
	public NGCWebAPIMonthlyItem[] Monthly { get; set; }
	public NGCWebAPIGradeInfo[] GradeInfo { get; set; }
	
	public int TotalCashCount { get; set; }
	public int TotalMoneyCount { get; set; }

	#endregion
}

public class ZENREROPurchaseLogData
{
	public string purchaseProductId{ get; set; } //구매상품 ID
	public string purchaseOrderId{ get; set; }
	public string purchaseToken{ get; set; }
}
