/*
 * Serializable level row keyed by class and level, holding the full experience, HP, a GainCon
 * value and added skill points, plus a comparer for sorting such rows.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class NGCDBLevel
{
	public DefineNGCGamePlay.CHARACTER_CLASS Class;
	public int Level;
	public int FullExp;
	public int HP;
	public int GainCon;
	public int AddSkillPoint;

	public NGCDBLevel()
	{
	}
	/// <summary>
	/// Fills only the two key fields; the other values stay at zero.
	/// </summary>
	public NGCDBLevel(DefineNGCGamePlay.CHARACTER_CLASS Class, int Level)
	{
		this.Class = Class;
		this.Level = Level;
	}
}

public class NGCDBLevelComparer : IComparer<NGCDBLevel>
{
	/// <summary>
	/// Orders rows by Class, then Level, and ignores the other fields. For example, with the same
	/// class, level 5 compares as -1 against level 7.
	/// </summary>
	public int Compare(NGCDBLevel x, NGCDBLevel y)
	{
		if(x.Class > y.Class) {
			return 1;
		}
		if(x.Class < y.Class) {
			return -1;
		}
		if(x.Level > y.Level) {
			return 1;
		}
		if(x.Level < y.Level) {
			return -1;
		}
		return 0;
	}
}
