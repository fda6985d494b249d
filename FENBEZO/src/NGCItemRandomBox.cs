/// <summary>
/// Builds a stackable random box item from a server record and a table row. It sets the type, ID,
/// UID, icon and amount, and fixes star grade at 1. It leaves the price and text ids unset.
/// </summary>
public class NGCItemRandomBox : NGCItem
{
	NGCWCFWebAPIUserRandomBoxVo		webDBRandomBox;
	DBRandombox				dbRandomBox;
	
	
	public NGCItemRandomBox( NGCWCFWebAPIUserRandomBoxVo webDBRandomBox, DBRandombox dbRandomBox )
	{	
		itemType				= DefineNGCGamePlay.ITEM_TYPE.RANDOM_BOX;
		
		this.webDBRandomBox		= webDBRandomBox;
		this.dbRandomBox		= dbRandomBox;
		id						= webDBRandomBox.ID;
		itemUID					= webDBRandomBox.ItemUID;
		starGrade				= 1;
		icon_name				= dbRandomBox.Icon_Name;
		
		takeCount				= webDBRandomBox.Amount;	
		isOverlap				= true;
	}
}
