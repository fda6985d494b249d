/*
 * Shared constants and enums that classify asset-bundle resources, plus a component that describes
 * one bundle file. AssetBundleResToolDefine is a static holder whose index fields and enums are
 * read by the object, resource-info and setting classes. ABTool_CategoryFile is filled through a
 * setData overload. makeDictionary must run after that to build its key-to-position lookup, which
 * stays null until then.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssetBundleResToolDefine
{
	#region CONST defines.. 
	/// <summary>
	/// ABTool_SettingData.getObjCnt reads this to find the placeholder slot, which it leaves out of
	/// the count while its guid is empty.
	/// </summary>
	public static int emptyDataIndex = 0;	//treeArray[0], objData[0]은 비어있는채로 시작한다.		
	/// <summary>
	/// This is never assigned here, so it holds 0 unless other code sets it.
	/// searchForDataByRootGUID reads objData at this position.
	/// </summary>
	public static int rootIndex;
	
	public static int layoutIndex = -1;		// layout는 index가 필요없지만, 쾌적함을 위해 int 형태를 가진다.
	#endregion CONST defines..

	public static int defaultTreeRootIndex = 0;

    private AssetBundleResToolDefine() { }

    /// <summary>
    /// Returns true only for the nine map types from MAP_01 through MAP_TUTORIAL (values 11 to 19).
    /// MAP_ALL and every other type give false.
    /// </summary>
    public static bool RESOURCE_MAP_TYPE(RESOURCE_TYPE resType_)
    {
        if (resType_ == RESOURCE_TYPE.MAP_01 || resType_ == RESOURCE_TYPE.MAP_02 || resType_ == RESOURCE_TYPE.MAP_03 || resType_ == RESOURCE_TYPE.MAP_04
            || resType_ == RESOURCE_TYPE.MAP_EVENT || resType_ == RESOURCE_TYPE.MAP_DEFENSE || resType_ == RESOURCE_TYPE.MAP_WORLDBOSS
			|| resType_ == RESOURCE_TYPE.MAP_PVP || resType_ == RESOURCE_TYPE.MAP_TUTORIAL)
            return true;

        return false;
    }

    /// <summary>
    /// Declaration order matters here. ABTool_ObjectData.FilePath treats PREFAB and every later
    /// member as PREFAB, so inserting a member before PREFAB changes which types share that path.
    /// </summary>
    public enum FILE_TYPE
    {
        UNKNOWN  = 0,
        GAMEOBJECT  ,   // GAMEOBJECT met
        TEXTURE     ,   // Texture2D       met
        FBX         ,   // Mesh              met
        ANIMATION   ,   // AnimationClip     met
        SOUND       ,   // AudioClip         
        MATERIAL    ,   // Material         met
        PREFAB      ,   // PREFAB            
        SCENE       ,   // SCENE          
        UI_FONT     ,   // Font          
        UI_ATLAS    ,   // UIAtlas          
        UI_ROOT     ,   // 입력불가                        
        MAP_ROOT    ,   // 입력불가                        
        LAYOUT      ,   // Layout           met                        
        NGUI        ,   // NGUIFile             
        OBJECT      ,   // PREFAB or Material or Texture
    }


	public enum RESOURCE_TYPE {
		SHADER		= 0,	
		SCENE		= 1,
		SOUND		= 2,
		IMAGE		= 3,
		FONT		= 4,
		DATA		= 5,	
		CHARACTER	= 6,	
		WEAPON		= 7,	
		MONSTER		= 8,	
		FX			= 9,
        UI          = 10,
        MAP_01      = 11,	
        MAP_02      = 12,   
        MAP_03      = 13,   
        MAP_04      = 14,   
        MAP_EVENT   = 15,   
        MAP_DEFENSE = 16,   
        MAP_WORLDBOSS=17,   
        MAP_PVP     = 18,   
		MAP_TUTORIAL = 19,
		CACHE		= 20,
		FX_TABLE	= 21,
		END			= 22,

		MAP_ALL		= 23,
	};
    public enum QUALITY_TYPE
    {
        NONE = 0,
        HIGH = 1,
        MIDDLE = 2,
        LOW = 3
    }

    public enum PLATFORM { EDITOR, ANDROID, IOS }

}

public class ABTool_CategoryFile : MonoBehaviour {

    public string fileName;
    public string fileVersion;
	public AssetBundleResToolDefine.PLATFORM platform = AssetBundleResToolDefine.PLATFORM.EDITOR;
    public AssetBundleResToolDefine.RESOURCE_TYPE resType = AssetBundleResToolDefine.RESOURCE_TYPE.SHADER;
    public ABTool_LightResourceInfo resInfo = null;

    /* @ rumtime only */
    public Dictionary<string, int> resDic = null;

    /// <summary>
    /// Both overloads overwrite every field and replace resInfo with a new ABTool_LightResourceInfo
    /// built from the argument. resDic is left untouched, so makeDictionary has to be run again to
    /// match the new data.
    /// </summary>
    public void setData(string fileName_, string fileVersion_, AssetBundleResToolDefine.PLATFORM platform_, AssetBundleResToolDefine.RESOURCE_TYPE resType_, ABTool_ResourceInfo resInfo_)
    {
        fileName = fileName_;
        fileVersion = fileVersion_;
        platform = platform_;
        resType = resType_;
        resInfo = new ABTool_LightResourceInfo(ref resInfo_);
    }

    public void setData(string fileName_, string fileVersion_, AssetBundleResToolDefine.PLATFORM platform_, AssetBundleResToolDefine.RESOURCE_TYPE resType_, ABTool_LightResourceInfo resInfo_)
    {
        fileName = fileName_;
        fileVersion = fileVersion_;
        platform = platform_;
        resType = resType_;
        resInfo = new ABTool_LightResourceInfo(ref resInfo_);
    }

    /// <summary>
    /// Maps each entry's key to its position in resInfo.data and needs resInfo to be set first. On
    /// duplicate keys the first position wins: keys [a, b, a] give a→0 and b→1.
    /// </summary>
    public void makeDictionary()
    {
        resDic = new Dictionary<string, int>();
        for (int i = 0; i < resInfo.data.Count; ++i)
        {
            if (!resDic.ContainsKey(resInfo.data[i].key))
                resDic.Add(resInfo.data[i].key, i);
        }
    }
}
