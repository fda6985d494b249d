/*
 * Holds one version file's name, version, platform and resource info, and looks up resource
 * entries by key through a dictionary from key to list index that is built on first use. setData
 * replaces the fields and clears resDic, so the dictionary is rebuilt on the next lookup.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ABTool version file.
/// </summary>
public class ABTool_VersionFile : MonoBehaviour
{
	public string fileName;
	public string fileVersion;
	public AssetBundleResToolDefine.PLATFORM platform;
	public string[] resFileNames;
	public ABTool_ResourceInfo resInfo = new ABTool_ResourceInfo();

	public Dictionary<string, int> resDic;

	public void setData(string fileName_, string fileVersion_, AssetBundleResToolDefine.PLATFORM platform_, string[] resFileNames_, ABTool_ResourceInfo resInfo_)
	{
		fileName = fileName_;
		fileVersion = fileVersion_;
		platform = platform_;
		resFileNames = resFileNames_;
		resInfo = resInfo_;
		resDic = null;
	}

	/// <summary>
	/// Makes the dictionary.
	/// </summary>
	public void makeDictionary()
	{
		resDic = new Dictionary<string, int>();
		for (int i=0 ; i<resInfo.data.Count ; ++i)
		{
			// On duplicate keys the first occurrence wins, and later entries with the same key
			// cannot be reached by lookup.
			if (resDic.ContainsKey(resInfo.data[i].key))
				continue;
			resDic.Add(resInfo.data[i].key, i);
		}
	}

	/// <summary>
	/// Gets the res data.
	/// </summary>
	/// <returns>The res data.</returns>
	/// <param name="key_">Key_.</param>
	public ABTool_ResourceInfoData getResData(string key_)
	{
		if (resDic == null)
			makeDictionary();

		if (!resDic.ContainsKey(key_))
			return null;

		int index = resDic[key_];
		if (index >= resInfo.data.Count)
			return null;

		ABTool_ResourceInfoData resInfoData = resInfo.data[index];
		return resInfoData;
	}
}
