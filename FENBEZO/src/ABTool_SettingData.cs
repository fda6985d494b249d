/*
 * Settings for one resource type, built around a list of asset entries whose slot 0 starts as an
 * empty placeholder. Entries are added only when they have a non-empty guid that is not already
 * present. getObjCnt and IsNullOrEmpty leave an unfilled placeholder out of the count.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ABTool_SettingData
{
    public AssetBundleResToolDefine.RESOURCE_TYPE resType;
    public bool checkMatQuality;
	public List<ABTool_ObjectData> objData = new List<ABTool_ObjectData>();

	public ABTool_SettingData(AssetBundleResToolDefine.RESOURCE_TYPE resType_)
	{
        this.resType = resType_;
		this.addObjData();
	}

    public ABTool_SettingData(ABTool_SettingData setting_)
    {
		this.resType = setting_.resType;
        for (int i = 0; i < setting_.objData.Count; ++i)
        {
			// Each entry is rebuilt as a new ABTool_ObjectDataForTool from the source's base
			// fields, so the two lists share no entry objects.
			this.objData.Add(new ABTool_ObjectDataForTool(setting_.objData[i]));
        }
    }

    /* @ 릴리즈시키냐? */
    public void release()
    {
        for (int i = 0; i < objData.Count; ++i)
            objData[i] = null;
        objData = null;
    }

    #region operator objData...
	public void addObjData() { objData.Add(new ABTool_ObjectDataForTool()); }
    public bool addObjData(ABTool_ObjectDataForTool data_)
    {
        if (this.checkDuplication(data_.guid))
            return false;
        objData.Add(data_);
        return true;
    }
    public bool removeObjData(ABTool_ObjectDataForTool data_)
    {
        if (!objData.Contains(data_))
            return false;
        objData.Remove(data_);
        return true;
    }

     //emptyData(0번째)를 제외한 개수를 리턴 -> 실제 데이터 사이즈
	public int getObjCnt()
	{
		// Recreates the list and its placeholder if either is missing, then subtracts one only
		// when slot 0 has no guid. For example, [empty, A, B] counts 2 and [X, A] also counts 2.
		if(objData == null)
			objData = new List<ABTool_ObjectData>();
		if(objData.Count == 0)
			this.addObjData();

		//emptyData -> 데이터를 가진경우 0 즉, isEmpty = false-> 0 리턴, ture -> 1 리턴..
		int isEmpty = (!string.IsNullOrEmpty(objData[AssetBundleResToolDefine.emptyDataIndex].guid)) ? 0 : 1; 

		return objData.Count - isEmpty;
	}

    private bool checkDuplication(string guid_)
    {
        bool isRes = false;

        // A null or empty guid counts as a duplicate, so addObjData refuses it.
        if (string.IsNullOrEmpty(guid_))
            return true;

        foreach(ABTool_ObjectData data in objData)
        {
            if(guid_.Equals(data.guid))
            {
                isRes = true;
                break;
            }
        }
        return isRes;
    }
    #endregion operator objData

    public bool IsNullOrEmpty()
    {
        if (objData == null) return true;
        if (objData.Count == 0) return true;
        // A list that holds only the unfilled placeholder counts as empty.
        if (objData.Count == 1 && string.IsNullOrEmpty(objData[0].guid)) return true;
        return false;
    }
}
