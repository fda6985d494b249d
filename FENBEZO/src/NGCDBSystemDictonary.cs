using System.Collections.Generic;

//-------------------------------------------------------------
// キーで引くデータテーブル (NGCDataMgr が各テーブルを保持する)
public class NGCDBSystemDictonary<TKey, T> where T : class
{
	private Dictionary<TKey, T> dic = new Dictionary<TKey, T>();

	public Dictionary<TKey, T> Dic
	{
		get { return dic; }
	}

	// 同じキーが既にあれば追加せず false
	public bool Add(TKey key, T data)
	{
		if (dic.ContainsKey(key))
		{
			return false;
		}
		dic.Add(key, data);
		return true;
	}

	// 見つからなければ null
	public T Get(TKey key)
	{
		T data;
		if (dic.TryGetValue(key, out data))
		{
			return data;
		}
		return null;
	}
}

//-------------------------------------------------------------
// int キーのデータテーブル
public class NGCDBSystemDictonary<T> : NGCDBSystemDictonary<int, T> where T : class
{
}
