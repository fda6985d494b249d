/*
 * A serializable record that names one catalog entry by its object data index, file type and name,
 * with an order number for sorting.
 */
using UnityEngine;

/// <summary>
/// ABTool tree data.
/// </summary>
[System.Serializable]
public class ABTool_TreeData
{
	public AssetBundleResToolDefine.FILE_TYPE fileType;
	public int objDataIndex;
	public string name;
	public int orderNumber;

	public ABTool_TreeData()
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="ABTool_TreeData"/> class.
	/// </summary>
	/// <param name="index_">Index_.</param>
	/// <param name="fileType_">File type_.</param>
	/// <param name="name_">Name_.</param>
	public ABTool_TreeData(int index_, AssetBundleResToolDefine.FILE_TYPE fileType_, string name_)
	{
		objDataIndex = index_;
		fileType = fileType_;
		name = name_;
		// Every entry built through this constructor starts at order zero.
		orderNumber = 0;
	}
}
