/*
 * Searches every catalog in abDepRepository for entries whose key, object name or object file name
 * equals m_Keyword, with m_SearchType choosing which fields to check. Each match is appended as
 * one line to m_Log, naming the catalog file, the entry index, the matched field type, the word
 * and the entry key.
 */
using UnityEngine;

public class AB_SearchKeywords : AB_Search
{
	public enum SearchType
	{
		All,
		Key,
		Name,
		FileName,
	}

	// 한 번에 검색 할 키워드
	public string m_Keyword;
	public SearchType m_SearchType;
	private string m_Log;

	protected override void OnInitialize()
	{
	}

	/// <summary>
	/// 검색
	/// </summary>
	protected override void OnSearch()
	{
		for (int i=0 ; i<abDepRepository.Length ; ++i)
		{
			for (int j=0 ; j<abDepRepository[i].resInfo.data.Count ; ++j)
			{
				checkKeyword(j, abDepRepository[i].fileName, abDepRepository[i].resInfo.data[j]);
			}
		}
	}

	protected override void OnCompSearch()
	{
	}

	private void checkKeyword(int index_, string sysResFileName_, ABTool_LightResourceInfoData data_)
	{
		// All checks the key once, then each object's name, then each object's file name, so
		// matches are logged in that order and one object can be logged twice.
		switch (m_SearchType)
		{
		case SearchType.Key:
			checkType(index_, sysResFileName_, data_.key, SearchType.Key, data_.key);
			break;

		case SearchType.Name:
			foreach (ABTool_ObjectData obj in data_.objData)
			{
				checkType(index_, sysResFileName_, data_.key, SearchType.Name, obj.name);
			}
			break;

		case SearchType.FileName:
			foreach (ABTool_ObjectData obj in data_.objData)
			{
				checkType(index_, sysResFileName_, data_.key, SearchType.FileName, obj.fileName);
			}
			break;
			
		case SearchType.All:
			checkType(index_, sysResFileName_, data_.key, SearchType.Key, data_.key);
			foreach (ABTool_ObjectData obj in data_.objData)
			{
				checkType(index_, sysResFileName_, data_.key, SearchType.Name, obj.name);
			}
			foreach (ABTool_ObjectData obj in data_.objData)
			{
				checkType(index_, sysResFileName_, data_.key, SearchType.FileName, obj.fileName);
			}
			break;

		default:
			break;
		}
	}
	
	private void checkType(int index_, string sysResFileName_, string key_, SearchType type_, string dataKeyword_)
	{
		// The comparison is exact and case sensitive; partial matches do not count.
		if (m_Keyword.Equals(dataKeyword_))
		{
			registerLog(string.Format("sysFile : {0}(No.{1}), Type : {2}, Keyword {3} - [{4}]", sysResFileName_, index_, type_, dataKeyword_, key_));
		}
	}
	
	private void registerLog(string log_)
	{
		// Empty messages are dropped. m_Log starts as null, so the first logged line is preceded
		// by a newline.
		if (string.IsNullOrEmpty(log_))
			return;

		m_Log = string.Format("{0}\n{1}", m_Log, log_);
	}
}
