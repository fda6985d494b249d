// 장비 옵션.
public class NGCItemOptionInfo
{
	// 생성자
	public NGCItemOptionInfo(DefineNGCGamePlay.STATUS_TYPE statusType, int val)
	{
		this.statusType	= statusType;
		this.val		= val;
	}
	
	public DefineNGCGamePlay.STATUS_TYPE statusType;
	public int val;
}

public class NGCItemOption
{
	/// <summary>
	/// Filled once by a constructor and returned by reference through OptionList, so changes made
	/// by callers affect this object.
	/// </summary>
	private System.Collections.Generic.List<NGCItemOptionInfo> optionList = new System.Collections.Generic.List<NGCItemOptionInfo>();
	
	public NGCItemOption(NGCItemArmor armor)
	{
		for(int i=0; i<armor.AddOptions.Length; i++)
		{
			// Entries are read in order, and the first ID below OPTION_INTERVAL ends the scan. For
			// example, IDs {valid, valid, below, valid} give two options. Each value is taken from
			// AddOptionValues at the same index.
			if(armor.AddOptions[i] >= DefineWebConvert.OPTION_INTERVAL)
			{
				DefineNGCGamePlay.STATUS_TYPE type = NGCWebConvertData.GetStatusFromWebID(armor.AddOptions[i]);
				
				optionList.Add( new NGCItemOptionInfo(type, armor.AddOptionValues[i]) );
			}
			else
				break;
		}
	}
	
	public NGCItemOption(NGCItemWeapon weapon)
	{
		// Same scan as the armor constructor; AddOptions and AddOptionValues are re-read through
		// the item's properties on each access.
		for(int i=0; i<weapon.AddOptions.Length; i++)
		{
			if(weapon.AddOptions[i] >= DefineWebConvert.OPTION_INTERVAL)
			{		
				DefineNGCGamePlay.STATUS_TYPE type = NGCWebConvertData.GetStatusFromWebID(weapon.AddOptions[i]);
				
				optionList.Add( new NGCItemOptionInfo(type, weapon.AddOptionValues[i]) );
			}
			else
				break;
		}		
	}
	
	public NGCItemOption(NGCItemJinn jinn)
	{
		// Same scan for jinn, with the same stop at the first ID below OPTION_INTERVAL.
		for(int i=0; i<jinn.AddOptions.Length; i++)
		{
			if(jinn.AddOptions[i] >= DefineWebConvert.OPTION_INTERVAL)
			{	
				DefineNGCGamePlay.STATUS_TYPE type = NGCWebConvertData.GetStatusFromWebID(jinn.AddOptions[i]);
				
				optionList.Add( new NGCItemOptionInfo(type, jinn.AddOptionValues[i]) );
			}
			else
				break;
		}	
	}
	
	public System.Collections.Generic.List<NGCItemOptionInfo> OptionList
	{
		get { return optionList; }
	}
}
