/// <summary>
/// Builds a stackable medal item from a server etc record and a medal table row, with star grade
/// fixed at 1. The amount comes from the record and the stack cap from the row. UseUpFame returns
/// the row's per-count increase value.
/// </summary>
public class NGCItemFamMedal : NGCItem
{
	NGCWCFWebItemEtcVo	webDBEtc;
	DBMedal dbMedal;
	
	
	public NGCItemFamMedal( NGCWCFWebItemEtcVo webDBEtc, DBMedal dbMedal )
	{
		this.webDBEtc	= webDBEtc;
		this.dbMedal	= dbMedal;
		
		itemType	= (DefineNGCGamePlay.ITEM_TYPE)dbMedal.ItemType;
		id			= webDBEtc.ID;
		itemUID		= webDBEtc.ItemUID;
		starGrade	= 1;
		sellGold	= dbMedal.SellGold;
		icon_name	= dbMedal.Icon_Name;
		
		
		takeCount	= webDBEtc.Amount;	
		maxTakeCount = dbMedal.MaxAmmount;
		isOverlap	= true;
		
		
		nameID				= dbMedal.Name_Text_ID;
		toolTipID			= dbMedal.Tooltip_Text_ID;

	}
	
	
	
	public int UseUpFame
	{
		get { return dbMedal.IncreaseValuePerCnt; }
	}
	
	
}
