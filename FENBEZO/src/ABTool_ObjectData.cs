/*
 * Describes one asset entry of a resource bundle: its file and quality type, names, position in
 * the owning list, guid and flags. The base class is what gets serialized and stored in lists. The
 * tool subclass adds a live Unity object reference and a delete mark. Copies go through setData,
 * which the copy constructors of both classes call.
 */
using UnityEngine;

#region ABTool_ObjectData
[System.Serializable]
public class ABTool_ObjectData
{
	public ABTool_ObjectData() {
		this.fileType = AssetBundleResToolDefine.FILE_TYPE.UNKNOWN;
	}

    public ABTool_ObjectData(ABTool_ObjectData data_)
    {
        this.setData(data_);
    }

    public void setData(ABTool_ObjectData data_)
    {
        this.fileType = data_.fileType;
        this.qualityType = data_.qualityType;
        this.name = data_.name;
        this.fileName = data_.fileName;
        this.index = data_.index;
        this.guid = data_.guid;
        this.isSelection = data_.isSelection;
        this.isUpdate = data_.isUpdate;
        this.noDependency = data_.noDependency;
    }

    public virtual void reset() {
        this.fileType = AssetBundleResToolDefine.FILE_TYPE.UNKNOWN;
        this.qualityType = AssetBundleResToolDefine.QUALITY_TYPE.NONE;
        this.name = string.Empty;
        this.fileName = string.Empty;
        this.index = -1;
        this.guid = string.Empty;
        this.isSelection = false;
        this.isUpdate = false;
        this.noDependency = false;
    }

    public AssetBundleResToolDefine.FILE_TYPE fileType;
    public AssetBundleResToolDefine.QUALITY_TYPE qualityType;
	public string name;
    public string fileName;
    public int index;
    public string guid;
    public bool isSelection;
    public bool isUpdate;
    public bool noDependency;

    /// <summary>
    /// PREFAB and every later FILE_TYPE return "PREFAB", and earlier types return their own name.
    /// For example, TEXTURE gives "TEXTURE" and SCENE gives "PREFAB".
    /// </summary>
    public string FilePath { get { return (fileType >= AssetBundleResToolDefine.FILE_TYPE.PREFAB) ? AssetBundleResToolDefine.FILE_TYPE.PREFAB.ToString() : fileType.ToString(); } }
}
#endregion ABTool_ObjectData


public class ABTool_ObjectDataForTool : ABTool_ObjectData {

    // Params come from ABTool_ObjectData.cs..
    public UnityEngine.Object obj;
    public bool isDelete;

    public ABTool_ObjectDataForTool() {
        this.isDelete = false;
    }

    /// <summary>
    /// setData copies only the base fields, so obj stays null on the copy.
    /// </summary>
    public ABTool_ObjectDataForTool(ABTool_ObjectData data_)
    {
        isDelete = false;
        this.setData(data_);
    }

    /// <summary>
    /// This clears obj as well but leaves isDelete unchanged.
    /// </summary>
    public override void reset()
    {
        base.reset();
        obj = null;
    }
}
