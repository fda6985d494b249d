/*
 * Records which post UIDs the player has already seen on this device, so the postbox can mark
 * unseen posts as new. Init reads the saved file into a UID-keyed dictionary, marking loaded
 * entries as not new, then drops entries whose expiry has passed. CheckNewPostUID adds unknown
 * UIDs as new. Release, when the dictionary has entries, rewrites the file with one
 * "uid,expiredTime" line per entry and clears it. The postbox calls these from its init,
 * setMailData and release.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class PostboxSaveData
{
	public string uid;
	public long expiredTime;
	public bool isNew;

	public PostboxSaveData(string saveData)
	{
		// Expects "uid,expiredTime". A line without a comma throws IndexOutOfRangeException, and a
		// non-numeric time throws FormatException. isNew stays false.
		string[] arr = saveData.Split(',');
		uid = arr[0];
		expiredTime = Convert.ToInt64(arr[1]);
	}

	public PostboxSaveData(string uid_, long expiredTime_)
	{
		uid = uid_;
		expiredTime = expiredTime_;
	}

	public string ToString()
	{
		string saveDate = string.Format("{0},{1}", uid, expiredTime);
		return saveDate;
	}
}
public class PostboxFileIO {
	private string FileName = "IsNewPost.assets";
	private Dictionary<string, PostboxSaveData> dataList = new Dictionary<string, PostboxSaveData>();
	private List<string> expiredList;
	
	public PostboxFileIO()
	{
	}
	public void Init()
	{
		if(dataList == null)
		{
			dataList = new Dictionary<string, PostboxSaveData>();
		}
		string filePath = string.Format("{0}/{1}", PatchMgr.Instance.GetAssetBundlePath, FileName);
		string metaData = TextFileIO.Load(filePath);

		if(metaData != null)
		{
			string[] metaDataArray = TextFileIO.MetaDataToArray(metaData);
			
			for(int index = 0; index < metaDataArray.Length; ++index) 
			{
				SetPostUID(new PostboxSaveData(metaDataArray[index]));
			}
		}
		RemoveExpiredPost();
	}
	public void Release()
	{
		if(dataList == null || dataList.Count == 0)
			return;

		string filePath = string.Format("{0}/{1}", PatchMgr.Instance.GetAssetBundlePath, FileName);
		TextFileIO.Delete(filePath);
		TextFileIO.Save(GetDataArray(), filePath);

		dataList.Clear();
	}

	public void SetPostUID(PostboxSaveData data)
	{
		// A duplicate UID keeps the first entry, and an entry added here counts as already seen.
		if(!dataList.ContainsKey(data.uid))
		{
			data.isNew = false;
			dataList.Add(data.uid, data);
		}
	}

	public string[] GetDataArray()
	{
		List<string> saveDate = new List<string>();
		
		foreach(PostboxSaveData data in dataList.Values)
		{
			saveDate.Add(data.ToString());
		}
		
		return saveDate.ToArray();
	}

	public bool CheckNewPostUID(PostboxSaveData data)
	{
		if(!dataList.ContainsKey(data.uid))
		{
			data.isNew = true;
			dataList.Add(data.uid, data);
		}

		// Returns the stored flag, so a UID first met this session stays new until it is saved and
		// reloaded.
		return dataList[data.uid].isNew;
	}

	private void RemoveExpiredPost()
	{
		// Keys are gathered first, because removing from the dictionary while enumerating its
		// values would throw.
		expiredList = new List<string>();

		foreach(PostboxSaveData data in dataList.Values)
		{
			RemoveExpiredPost(data);
		}

		foreach(string key in expiredList)
		{
			RemovePost(key);
		}

		expiredList.Clear();
		expiredList = null;
	}

	private void RemoveExpiredPost(PostboxSaveData data)
	{
		// Zero means the post never expires.
		if(data.expiredTime == 0)
			return;

		System.DateTime tempTime = ComBSTimeConverter.DateTimeFromUnixTimeStamp(data.expiredTime);

		if(ComNGCApp.root.BaseTime.DateTime > tempTime)
		{
			expiredList.Add(data.uid);
		}
	}

	public void RemovePost(string uid)
	{
		if(dataList.ContainsKey(uid))
		{
			dataList.Remove(uid);
		}
	}
}
