/*
 * Holds a resource list made of a latest version, an entry count and an array of CDN_ResourceInfo.
 * setResourceInfo reads a string array where index 0 is the version, 1 is the count and each later
 * element is one entry, and toArray produces that same layout. doUpdate then picks the entries
 * that are newer than a given version.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class CDN_ResourceList
{
	public int latestVersion;	//1.2.1.3.2 in 1.2.[1].3.2 하위리소스의 최신버전정보
	public int listCount;
	public CDN_ResourceInfo[] resourceMap;

	#region Constructor
	public CDN_ResourceList()
	{
	}
	#endregion

	#region Method
	/// <summary>
	/// A second call returns early because resourceMap is then null.
	/// </summary>
	public void Destroy()
	{
		if (resourceMap == null)
		{
			return;
		}

		for (int i = 0; i < resourceMap.Length; i++)
		{
			resourceMap[i].Destroy();
			resourceMap[i] = null;
		}
		resourceMap = null;
	}

	public string[] toArray()
	{
		List<string> metaData = new List<string>();

		metaData.Add(latestVersion.ToString());
		metaData.Add(listCount.ToString());

		for(int i =0; i < listCount; i++)
		{
			metaData.Add(resourceMap[i].toString());
		}
		return metaData.ToArray();
	}

	public void setResourceInfo(string[] metaDataArray_)
	{
		latestVersion = Convert.ToInt32(metaDataArray_[0]);
		listCount = Convert.ToInt32(metaDataArray_[1]);

		int start_ = 2;
		// listCount decides how many elements after index 1 are read, and any further elements are
		// ignored.
		resourceMap = new CDN_ResourceInfo[listCount];

		for(int i=0; i<listCount; i++)
		{
			resourceMap[i] = new CDN_ResourceInfo(metaDataArray_[start_ + i]);
		}
	}

	/// <summary>
	/// Collects the indexes of entries whose version is strictly greater than curVersion_. For
	/// example, with current version 3 and entry versions 2, 4 and 5, the list is [1, 2] and the
	/// result is true.
	/// </summary>
	public bool doUpdate(int curVersion_, out List<int> updateList_)
	{
		bool doUpdate = false;
		updateList_ = new List<int>();

		for (int i = 0; i < listCount; i++)
		{
			if (curVersion_ < resourceMap[i].version)
			{
				updateList_.Add(i);
			}
		}

		if (updateList_.Count > 0)
		{
			doUpdate = true;
		}

		return doUpdate;
	}

	public CDN_ResourceInfo getResourceInfo(int index_)
	{
		if(index_ >= resourceMap.Length)
		{
			return null;
		}

		return resourceMap[index_];
	}
	#endregion

	#region Property
	#endregion
}
