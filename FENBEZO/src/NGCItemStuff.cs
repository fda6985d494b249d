/// <summary>
/// Builds a stackable upgrade material item from a server etc record and a material table row,
/// filled the same way as other material items. It adds read-only accessors for the row's upgrade
/// data: result item ID, required count, gold cost and tooltip text ID. Each accessor reads the row
/// on every call.
/// </summary>
public class NGCItemStuff : NGCItem
{
	
	NGCWCFWebItemEtcVo	webDBEtc;
	
	DBMaterial	dbMaterial;
	
	public NGCItemStuff( NGCWCFWebItemEtcVo webDBEtc, DBMaterial dbMaterial )
	{
		this.webDBEtc	= webDBEtc;
		this.dbMaterial	= dbMaterial;
		
		itemType	= (DefineNGCGamePlay.ITEM_TYPE)dbMaterial.ItemType;
		id			= webDBEtc.ID;
		itemUID		= webDBEtc.ItemUID;
		starGrade	= dbMaterial.StarGrade;
		sellGold	= dbMaterial.SellGold;
		icon_name	= dbMaterial.Icon_Name;
	
		takeCount	= webDBEtc.Amount;	
		maxTakeCount = dbMaterial.MaxAmmount;
		isOverlap	= true;
		
		
		
		nameID				= dbMaterial.Name_Text_ID;
		toolTipID			= dbMaterial.Tooltip_Text_ID;
		
	}
	
	public int UpgradeItem_ID
	{
		get { return dbMaterial.Result_Item_ID; }
	}
	
	public int UpgradeItem_NeedCnt
	{
		get { return dbMaterial.UP_STUFF_REQ; }
	}
	
	public int UpgradeItem_Cost
	{
		get { return dbMaterial.UP_GOLD; }
	}
	
	public int ToolTip_Text_ID
	{
		get { return dbMaterial.Tooltip_Text_ID;	}
	}
	
}
