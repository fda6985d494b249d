/*
 * A thin wrapper over a List<T>. The list property returns the live list, so changes made through
 * it also show through the other methods.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDataMgr<T>
{
	private List<T> m_DataList = new List<T>();
	public List<T> list {
		get {
			return m_DataList;
		}
	}

	public void AddData(T data)
	{
		m_DataList.Add(data);
	}

	public void RemoveData(T data)
	{
		m_DataList.Remove(data);
	}

	public T GetData(int index)
	{
		return m_DataList[index];
	}

	/// <summary>
	/// Ignores an index at or past Count instead of throwing, while GetData throws for any index
	/// out of range.
	/// </summary>
	public void ChangeData(int index, T data)
	{
		if(m_DataList.Count > index)
		{
			m_DataList[index] = data;
		}
	}

	public void ClearData()
	{
		m_DataList.Clear();
	}

	public int Count()
	{
		return m_DataList.Count;
	}

	public bool ValidIndex(int index)
	{
		if (index < 0 || index >= m_DataList.Count) return false;
		return true;
	}
};
