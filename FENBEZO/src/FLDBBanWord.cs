/*
 * Serializable record for one banned word and the lists it belongs to, with a comparer that orders
 * records by BanWordText using String.CompareTo.
 */
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class FLDBBanWord
{
    /// <summary>
	/// 除外文字列
	/// </summary>
    public string BanWordText;
	public bool UseCommon;
	public bool UseName;
	public bool UseMessage;
}

public class FLDBBanWordComparer : IComparer<FLDBBanWord>
{
	public int Compare( FLDBBanWord x, FLDBBanWord y)
	{
		if( x.BanWordText.CompareTo( y.BanWordText ) < 0 )
		{
			return -1;
		}
		else if( x.BanWordText.CompareTo(y.BanWordText) > 0 )
		{
			return 1;
		}
		return 0;
	}
}
