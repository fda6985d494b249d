/*
 * Stores the analysed assets of one resource bundle and the dependency order they are listed in.
 * ABTool_ResourceInfoData is the full record. Its addObjData filters each asset by resource and
 * file type, sets its quality, appends it and records its guid-to-position mapping, and its search
 * methods find entries by guid, name or type. Tree root data keeps the dependency order, and its
 * comparer sorts by order number. ABTool_LightResourceInfoData is a reduced copy that holds only a
 * key, a type and the entries picked out by the default tree root's dependency order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

#region ABTool_TreeRootData
[System.Serializable]
public class ABTool_TreeRootData
{
    /* @ 실제 데이터와 연관된 곳. */
    public List<ABTool_TreeData> dependenciesOrder = new List<ABTool_TreeData>();

    public ABTool_TreeRootData() { }

    /* @ Release */
    public void release()
    {
        if (dependenciesOrder != null)
            dependenciesOrder.Clear();
        dependenciesOrder = null;
    }
}

/// <summary>
/// Sorts by descending orderNumber, so the largest number comes first: order numbers 1, 3, 2 sort
/// to 3, 2, 1.
/// </summary>
public class ABTool_TreeDataComparer : IComparer<ABTool_TreeData>
{
    #region IComparer<ABTool_TreeData>
    public int Compare(ABTool_TreeData x, ABTool_TreeData y)
    {
        if(x.orderNumber > y.orderNumber)
        {
            return -1;
        }
        else if(x.orderNumber < y.orderNumber)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
    #endregion
}

#endregion ABTool_TreeRootData


#region ABTool_ResourceInfoData

[System.Serializable]
public class ABTool_ResourceInfoData
{
    public string key;
    public AssetBundleResToolDefine.RESOURCE_TYPE resType;

    public List<ABTool_ObjectData> objData = new List<ABTool_ObjectData>();
    public List<ABTool_TreeRootData> treeRootData = new List<ABTool_TreeRootData>(); //해석시, 대상이 되는 리스트가 될 수 있음.      
    /// <summary>
    /// Only addObjData fills this, mapping each accepted guid to its position in objData. Nothing
    /// here removes entries, so the stored positions stay valid only while objData is appended to
    /// and never shrunk.
    /// </summary>
    public Dictionary<string, int> objGUIDToIndexDic = new Dictionary<string, int>();
    /// <summary>
    /// addMeshNameDic fills this. The first guid added for a name is kept and later ones are
    /// ignored.
    /// </summary>
    public Dictionary<string, string> meshNameToGUIDDic = new Dictionary<string, string>();

    public int[] selectedIndex;

	/// <summary>
	/// The constructor always creates one tree root, so DefaultTreeRootData at index 0 is valid
	/// until release sets treeRootData to null.
	/// </summary>
	public ABTool_ResourceInfoData() {
		this.treeRootData.Add(new ABTool_TreeRootData()); //기본적으로 한개의 TreeRootData를 가진다.
    }

    public ABTool_TreeRootData DefaultTreeRootData
    {
        get { return this.treeRootData[AssetBundleResToolDefine.defaultTreeRootIndex]; }
    }

    public void logObjDataList()
    {
        string s = string.Empty;
        foreach (ABTool_ObjectData data in this.objData) {
			s += string.Format("index : {0}, {1}, {2}\n", data.index, data.fileType, data.name);
		}
    }

    /* @ 릴리즈시키나? */
    public void release()
    {
        // Only the Clear call is guarded by each if, so every field is set to null whether or not
        // it was already null.
        if (objGUIDToIndexDic != null)
            objGUIDToIndexDic.Clear(); objGUIDToIndexDic = null;
        if (meshNameToGUIDDic != null)
            meshNameToGUIDDic.Clear(); meshNameToGUIDDic = null;
        if (objData != null)
            objData.Clear(); objData = null;
        if(treeRootData != null)
        {
            for (int i = 0; i < treeRootData.Count; ++i)
                treeRootData[i].release();

            treeRootData.Clear();
        }
        treeRootData = null;
    }

    /* 루트데이터 */
    public bool searchForDataByRootGUID(string guid_)
    {
		// Needs objData to hold an entry at rootIndex, and compares that entry's guid with guid_
		// exactly.
		return objData[AssetBundleResToolDefine.rootIndex].guid.Equals(guid_);
    }

    /* Object data */
    public ABTool_ObjectData searchForObjDataByGUID(string guid_)
    {
		ABTool_ObjectData data = null;
		// Returns null when addObjData never accepted the guid.
		if (objGUIDToIndexDic.ContainsKey(guid_))
			data = objData[objGUIDToIndexDic[guid_]];

		return data;
    }

    public ABTool_ObjectData searchForObjDataByNameAndType(string name_, AssetBundleResToolDefine.FILE_TYPE fileType_)
    {
        ABTool_ObjectData data = null;
        foreach (ABTool_ObjectData obj in objData)
        {
            // An entry matches when the query contains the stored name, not only when the two are
            // equal. For example, querying "Hero_Body_01" matches an entry named "Hero_Body". The
            // first match in list order is returned.
            if (!name_.Contains(obj.name))
                continue;
            if (fileType_ != obj.fileType)
                continue;
            data = obj;
			break;
        }
        return data;
    }

	public ABTool_ObjectData searchForFBXDataByName(string name_)
	{
		ABTool_ObjectData data = null;
		// Two lookups run in turn, mesh name to guid and then guid to position. The result is null
		// if either step misses.
		if (meshNameToGUIDDic.ContainsKey(name_) && objGUIDToIndexDic.ContainsKey(meshNameToGUIDDic[name_])) 
			data = objData[objGUIDToIndexDic[meshNameToGUIDDic[name_]]];

		return data;
	}

    /* * 파일형식으로 리턴 */
    public ABTool_ObjectData[] searchForObjDatasByType(AssetBundleResToolDefine.FILE_TYPE fileType_)
    {
        ABTool_ObjectData[] datas = null;
        List<ABTool_ObjectData> lObjData = new List<ABTool_ObjectData>();
        foreach (ABTool_ObjectData obj in objData)
        {
            if (fileType_ != obj.fileType)
                continue;

            lObjData.Add(obj);
        }
        // Returns an empty array, never null, when no entry has the type.
        datas = lObjData.ToArray();
        return datas;
    }

    public ABTool_TreeRootData[] getTreeRootData()
    {
        // Returns null after release. Otherwise it returns a new array, so replacing its elements
        // does not change treeRootData.
        if (treeRootData == null)
            return null;
        return treeRootData.ToArray();
    }

    public void addMeshNameDic(ABTool_ObjectData data_) { this.addMeshNameDic(data_.name, data_.guid); }
    public void addMeshNameDic(string name_, string guid_)
    {
        if (meshNameToGUIDDic.ContainsKey(name_)) {
			return;
		}
		meshNameToGUIDDic.Add(name_, guid_);
    }

    /* @ Add OBJ data : Returns index. */
	public int addObjData(AssetBundleResToolDefine.RESOURCE_TYPE resType_, ABTool_ObjectData data_, AssetBundleResToolDefine.QUALITY_TYPE qualityType_ = AssetBundleResToolDefine.QUALITY_TYPE.NONE)
    {
        // The checks run in this order, and each rejection returns -1 without adding anything. A
        // duplicate guid is rejected first.
        if (objGUIDToIndexDic.ContainsKey(data_.guid))
            return -1;

        /*******************************************************************/
        //FX
        if (resType_ == AssetBundleResToolDefine.RESOURCE_TYPE.FX && 
            (data_.fileType != AssetBundleResToolDefine.FILE_TYPE.PREFAB && data_.fileType != AssetBundleResToolDefine.FILE_TYPE.TEXTURE))
            return -1;  //PREFAB, Texture만 허용.

        //HC일 경우..
		if (resType_ == AssetBundleResToolDefine.RESOURCE_TYPE.MONSTER || resType_ == AssetBundleResToolDefine.RESOURCE_TYPE.CHARACTER)
			data_.qualityType = qualityType_;
		else if (data_.fileType == AssetBundleResToolDefine.FILE_TYPE.MATERIAL || data_.fileType == AssetBundleResToolDefine.FILE_TYPE.TEXTURE)
            data_.qualityType = this.setQualityMaterialTexture(resType_, data_.name);

        //Characters, Weapons --> FBX 리소스 불필요. -> 분석되면 안된다. // @ 분석에서 제외시키ㅕ야하ㅁ..
        if (resType_ == AssetBundleResToolDefine.RESOURCE_TYPE.CHARACTER ||
            resType_ == AssetBundleResToolDefine.RESOURCE_TYPE.WEAPON || AssetBundleResToolDefine.RESOURCE_MAP_TYPE(resType_))
        {
            // FBX entries are rejected for characters, weapons and all map types. The quality
            // written above stays on data_ even when -1 is returned.
            if (data_.fileType == AssetBundleResToolDefine.FILE_TYPE.FBX)
                return -1;
        }

        if(resType_ == AssetBundleResToolDefine.RESOURCE_TYPE.UI)
        {
            if (data_.fileType != AssetBundleResToolDefine.FILE_TYPE.PREFAB && data_.fileType != AssetBundleResToolDefine.FILE_TYPE.UI_ATLAS)
                return -1;  //UI는 Atlas와 Prefab만 허용
            data_.qualityType = AssetBundleResToolDefine.QUALITY_TYPE.NONE; //UI는 품질 셋팅 피룡없다.
        }
            
        /* @  고립된 머엍성 Materaisl -> 자산화 시키지 않는다!! */
        if (data_.fileType == AssetBundleResToolDefine.FILE_TYPE.MATERIAL)
            return -1;
        /*******************************************************************/

        objData.Add(data_);
		// The new entry's index is its position in objData. With two entries already present it
		// becomes 2, and that value is what the dictionary stores and the method returns.
		data_.index = objData.Count - 1;

	    objGUIDToIndexDic.Add(data_.guid, data_.index);
        return data_.index;
    }
    /// <summary>
    /// Derives quality from the name and resource type. "__L" gives LOW and "__M" gives MIDDLE.
    /// Otherwise a "W_Mon" or "W_Cha" prefix gives HIGH, a name containing "Atlas" resets it to
    /// NONE, and FX, WEAPON or map types then force HIGH. For example, "Atlas_Main" ends as HIGH
    /// under FX and as NONE under SOUND.
    /// </summary>
    private AssetBundleResToolDefine.QUALITY_TYPE setQualityMaterialTexture(AssetBundleResToolDefine.RESOURCE_TYPE resType_, string name_)
    {
        AssetBundleResToolDefine.QUALITY_TYPE qualityType = AssetBundleResToolDefine.QUALITY_TYPE.NONE;

        if (name_.Contains("__L")) qualityType = AssetBundleResToolDefine.QUALITY_TYPE.LOW;
        else if (name_.Contains("__M")) qualityType = AssetBundleResToolDefine.QUALITY_TYPE.MIDDLE;
        else
        {
            // Names shorter than five characters that lack "__L" and "__M" return NONE here and
            // skip the resource-type rules below. This also keeps Substring(0, 5) from running
            // past the end.
            if (name_.Length < 5) return qualityType;
            string strTemp = name_.Substring(0, 5);
            if (strTemp.Equals("W_Mon") || strTemp.Equals("W_Cha"))
                qualityType = AssetBundleResToolDefine.QUALITY_TYPE.HIGH;
            if (name_.Contains("Atlas"))
                qualityType = AssetBundleResToolDefine.QUALITY_TYPE.NONE;

            if (resType_ == AssetBundleResToolDefine.RESOURCE_TYPE.FX || resType_ == AssetBundleResToolDefine.RESOURCE_TYPE.WEAPON)
                qualityType = AssetBundleResToolDefine.QUALITY_TYPE.HIGH;
            if (AssetBundleResToolDefine.RESOURCE_MAP_TYPE(resType_))
                qualityType = AssetBundleResToolDefine.QUALITY_TYPE.HIGH;
        }

        return qualityType;
    }
}
#endregion ABTool_ResourceInfoData


#region ABTool_LightResourceInfoData

[System.Serializable]
public class ABTool_LightResourceInfoData
{
    public AssetBundleResToolDefine.RESOURCE_TYPE resType;
    public string key;

    public List<ABTool_ObjectData> objData = new List<ABTool_ObjectData>();

    /// <summary>
    /// Keeps only the entries named by the default tree root's dependenciesOrder, in that order.
    /// For example, objDataIndex values [4, 1] give objData[4] and then objData[1]. The entry
    /// objects are shared with the source, not copied.
    /// </summary>
    public ABTool_LightResourceInfoData(ABTool_ResourceInfoData resInfoData_)
    {
        this.key = resInfoData_.key;
        this.resType = resInfoData_.resType;
		for (int i = 0; i < resInfoData_.DefaultTreeRootData.dependenciesOrder.Count; ++i)
		{
			int temp = resInfoData_.DefaultTreeRootData.dependenciesOrder[i].objDataIndex;
			this.objData.Add(resInfoData_.objData[temp]);
		}
    }

    /// <summary>
    /// Copies the list but shares its entry objects with the source.
    /// </summary>
    public ABTool_LightResourceInfoData(ABTool_LightResourceInfoData resInfoData_)
    {
        this.key = resInfoData_.key;
        this.resType = resInfoData_.resType;

        for (int i = 0; i < resInfoData_.objData.Count; ++i)
            this.objData.Add(resInfoData_.objData[i]);
    }

    /// <summary>
    /// Uses an exact, case-sensitive match on fileName. The first match wins, and the result is
    /// null if there is none.
    /// </summary>
    public ABTool_ObjectData searchFileName(string fileName_)
    {
        ABTool_ObjectData data = null;
        foreach(ABTool_ObjectData obj in objData)
        {
            if(obj.fileName.Equals(fileName_))
            {
                data = obj;
                break;
            }
        }
        return data;
    }

    /* @ 릴리즈시키나? */
    public void release()
    {
        if (objData != null)
            objData.Clear(); objData = null;
    }
	
}
#endregion ABTool_LightResourceInfoData
