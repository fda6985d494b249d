/// <summary>
/// Builds a stackable material item from a server etc record and a material table row. The item
/// type, star grade, price, icon, stack cap and text ids come from the row. The ID, UID and current
/// amount come from the record.
/// </summary>
public class NGCItemEtc : NGCItem
{
	
	NGCWCFWebItemEtcVo	webDBEtc;
	
	DBMaterial	dbMaterial;
	
	public NGCItemEtc( NGCWCFWebItemEtcVo webDBEtc, DBMaterial dbMaterial )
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
	
	
	
	
	
}
