/*
 * Serializable ranking reward row with a Type, a SectionMin to SectionMax range and a RewardID,
 * plus a comparer for sorting such rows.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class NGCDBDefenseRanking
{
	public int Type;
	public int SectionMin;
	public int SectionMax;
	public int RewardID;
}

public class NGCDBDefenseRankingComparer : IComparer<NGCDBDefenseRanking>
{
	/// <summary>
	/// Orders rows by Type, then SectionMin, then SectionMax. For example, (1,10,20) sorts before
	/// (1,11,15), and (0,50,60) sorts before both; RewardID is ignored.
	/// </summary>
	public int Compare(NGCDBDefenseRanking x, NGCDBDefenseRanking y)
	{
		if (x.Type < y.Type) {
			return -1;
		} else if (x.Type > y.Type) {
			return 1;
		}
		if (x.SectionMin < y.SectionMin) {
			return -1;
		} else if (x.SectionMin > y.SectionMin) {
			return 1;
		}
		if (x.SectionMax < y.SectionMax) {
			return -1;
		} else if (x.SectionMax > y.SectionMax) {
			return 1;
		}
		return 0;
	}
}
