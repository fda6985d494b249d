/// <summary>
/// Declares an etc record and a material row as fields, but its empty constructor assigns neither
/// of them.
/// </summary>
public class NGCItemEnchantStone : NGCItem
{
	NGCWCFWebItemEtcVo	webDBEtc;
	
	DBMaterial	dbMaterial;
	
	public NGCItemEnchantStone ()
	{		
	}
}
