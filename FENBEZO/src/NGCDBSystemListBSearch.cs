using System.Collections.Generic;

//-------------------------------------------------------------
// 比較子の順に並べたデータテーブル、二分探索で引く
public class NGCDBSystemListBSearch<TRow, TComparer> where TRow : class where TComparer : IComparer<TRow>
{
	private List<TRow> list;

	public NGCDBSystemListBSearch(List<TRow> list, TComparer comparer)
	{
		this.list = new List<TRow>(list);
		this.list.Sort(comparer);
	}

	public List<TRow> List
	{
		get { return list; }
	}

	// key と比較子で等しい行、なければ null
	public TRow Get(TRow key, TComparer comparer)
	{
		int index = list.BinarySearch(key, comparer);
		if (index < 0)
		{
			return null;
		}
		return list[index];
	}
}
