/*
 * Walks a catalog's entries looking for objects of a chosen file type, and builds bundle paths
 * under the patch manager's asset bundle folder. OnInitialize always resets to the first catalog,
 * so OnSearch visits only abDepRepository[0] and passes each entry with its key to Check.
 */
using UnityEngine;

public class AB_SearchFileType : AB_Search
{
	// 검색어 설정
	public AssetBundleResToolDefine.FILE_TYPE searchFileType;
	private int searchRepoIdx;

	protected override void OnInitialize()
	{
		searchRepoIdx = 0;
	}

	protected override void OnSearch()
	{
		for (int i=0 ; i<abDepRepository[searchRepoIdx].resInfo.data.Count ; ++i)
		{
			Check(abDepRepository[searchRepoIdx].resInfo.data[i].key, abDepRepository[searchRepoIdx].resInfo.data[i]);
		}
	}

	protected override void OnCompSearch()
	{
	}

	void Check(string rootFileName_, ABTool_LightResourceInfoData resInfoData_)
	{
		for (int j=0 ; j<resInfoData_.objData.Count ; ++j)
		{
			if (resInfoData_.objData[j].fileType != searchFileType)
				continue;
		}
	}
	
	/// <summary>
	/// File size in kilobytes.
	/// </summary>
	/// <returns>The file size.</returns>
	/// <param name="fullPath_">Full path_.</param>
	long FileSize(string fullPath_)
	{
		// Integer division rounds down to whole kilobytes; for example, 2047 bytes gives 1.
		return (TextFileIO.FileSize(fullPath_) / 1024);
	}

	string ABFilePath(string fileName_)
	{		
		return (ABFilePath(searchRepoIdx) + "/" + fileName_ + ".unity3d");
	}
	
	protected string ABFilePath(int abDepRepoIdx_)
	{
		string path = PatchMgr.Instance.GetAssetBundlePath;
		return path+"/"+abDepRepository[abDepRepoIdx_].resType.ToString() + "/" + searchFileType.ToString();
	}
}
