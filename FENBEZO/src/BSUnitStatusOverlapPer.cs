/*
 * Keeps, for each of seven overlap types, a set of multipliers keyed by id with a reference count,
 * and folds them into a base value on demand. Initialize must run before any other call, because
 * every slot of the array starts null. AddValue and DelValue pair up, so an id's multiplier stays
 * active until it has been removed as many times as it was added.
 */
using System.Collections.Generic;

public class BSUnitStatusOverlapPer
{
	public class Data
	{
		public int count;
		public float val;

		public Data(int count, float val)
		{
			this.count = count;
			this.val = val;
		}

	}
	
	public class Info
	{
		public Dictionary<int, Data> valHash = new Dictionary<int, Data>();
	}

	/// <summary>
	/// One Info per overlap type; the enum value cast to int is the index, so it must fall in 0 to
	/// 6.
	/// </summary>
	Info[] list = new Info[7];

	public BSUnitStatusOverlapPer()
    {
    }

	public void Initialize()
	{
		for (int type = 0; type < list.Length; type++)
		{
			list[type] = new Info();
		}
	}

	public void AddValue(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE type, int id, float val)
	{
		AddValue(type, id, val, true);
	}

	public void AddValue(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE type, int id, float val, bool refInc)
	{
		// A new id starts with count 1; for an id already present the stored val is left
		// unchanged, and only the count moves, and only when refInc is true.
		if (!list[(int)type].valHash.ContainsKey(id))
		{
			Data v = new Data(id, val);
			list[(int)type].valHash.Add(id, v);
			list[(int)type].valHash[id].count = 1;
		}
		else if (refInc)
		{
			list[(int)type].valHash[id].count++;
		}
	}

	public bool DelValue(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE type, int id)
	{
		if (list[(int)type].valHash.ContainsKey(id))
		{
			list[(int)type].valHash[id].count--;
			// The entry is dropped only when its count reaches zero, and only then does the method
			// return true.
			if (list[(int)type].valHash[id].count <= 0)
			{
				list[(int)type].valHash.Remove(id);
				return true;
			}
		}
		return false;
	}

	public void DeleteAll()
	{
		foreach (Info curInfo in list)
		{
			curInfo.valHash.Clear();
		}
	}

	public bool IsEmpty(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE type)
	{
		return (list[(int)type].valHash.Count == 0);
	}

	public float Calculate(DefineGamePlay.STATUS_UNIT_OVERLAP_PER_TYPE type, float val)
	{
		foreach (Data data in list[(int)type].valHash.Values)
		{
			float v = data.val;
			// Negative entries become a factor above one: with val 100 and entries 1.5 and -0.2
			// the result is 100 * 1.5 * 1.2 = 180. An empty set returns val unchanged.
			if (v < 0)
			{
				val *= (1 - v);
			}
			else
			{
				val *= v;
			}
		}
		return val;
	}
}
