/*
 * Serializable map row listing the IDs that open from a MapID, plus a comparer by MapID.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class NGCDBMapOpen
{
	public int MapID;
	public List<int> ListOpenID = new List<int>();
}

public class NGCDBMapOpenComparer : IComparer<NGCDBMapOpen>
{
	/// <summary>
	/// Compares MapID alone, so rows with equal MapIDs count as equal whatever their lists hold.
	/// </summary>
	public int Compare(NGCDBMapOpen x, NGCDBMapOpen y)
	{
		if (x.MapID > y.MapID) {
			return 1;
		} else if (x.MapID < y.MapID) {
			return -1;
		}
		return 0;
	}
}
