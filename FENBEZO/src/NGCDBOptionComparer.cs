using System.Collections.Generic;

public class NGCDBOptionComparer : IComparer<NGCDBOption>
{
	public int Compare(NGCDBOption x, NGCDBOption y)
	{
		if(x.OptionID > y.OptionID) {
			return 1;
		}
		if(x.OptionID < y.OptionID) {
			return -1;
		}
		return 0;
	}
}
