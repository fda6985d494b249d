/*
 * A test harness that loads packed asset bundles from the persistent data folder, then
 * instantiates or releases them on request. The OnGUI buttons and the public flags only record
 * requests, and Update acts on each one once and clears it. A load applies the quality level to
 * the game options and picks a catalog entry by m_Index. loadSet then fetches that entry's bundles
 * one at a time through load, which appends to m_BundleList and refreshes m_BundleArray. The
 * newest bundle's main asset waits in m_ObjectList until Create instantiates it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static DefineSystem;

/// <summary>
///  AssetBundle Loader Class.
/// </summary>
[System.Serializable]
public class AssetBundleInfo
{
    public string name = null;
    public AssetBundle assetbundle = null;
    public Object mainObj = null;

    /// <summary>
    /// Unload(false) unloads the bundle but keeps the objects already loaded from it, then the main
    /// asset reference is dropped; the bundle reference itself stays set.
    /// </summary>
    public void release()
    {
        if (assetbundle != null) assetbundle.Unload(false);
        mainObj = null;
    }
}

public class AssetBundleLoader : MonoBehaviour
{
	public ABTool_CategoryFile m_ShaderFile;
	public ABTool_CategoryFile m_CategoryFile;
	public AssetBundleResToolDefine.QUALITY_TYPE m_Quality = AssetBundleResToolDefine.QUALITY_TYPE.MIDDLE;
	private List<AssetBundleInfo> m_BundleList = new List<AssetBundleInfo>();
	/// <summary>
	/// Records the file names already loaded by loadSet's default branch, so a file shared by
	/// several entries loads once until release clears the record.
	/// </summary>
	private Dictionary<string, bool> m_FileDictionary = new Dictionary<string, bool>();

	/// <summary>
	/// The catalog entry index that loadSet reads; it is set from the text field, from ResLoad2 or
	/// from ResLoad1's loop.
	/// </summary>
	public int m_Index = 0;
	public bool m_ResLoad = false;
	public bool m_ResCreate = false;
	public bool m_ResLoadScene = false;
	public bool m_Release = false;
	public int m_ReleaseIndex = 0;
	public bool m_ReleaseAt = false;
	public AssetBundleInfo[] m_BundleArray = null;

	private List<Object> m_ObjectList = new List<Object>();
	private List<GameObject> m_LoadedObject = new List<GameObject>();
	private AssetBundle m_SceneAssetBundle;

	/// <summary>
	/// Tears down in order: it destroys the queued main assets and the spawned instances, unloads
	/// each bundle in the list and in the array, and clears the loaded-file record so that later
	/// loads fetch files again.
	/// </summary>
	private void release()
	{
		for (int i=0 ; i<m_ObjectList.Count ; ++i)
		{
			Destroy(m_ObjectList[i]);
		}
		m_ObjectList.Clear();

		for (int i=0 ; i<m_LoadedObject.Count ; ++i)
		{
			Destroy(m_LoadedObject[i] as Object);
		}
		m_LoadedObject.Clear();
		
		for (int i=0 ; i<m_BundleList.Count ; ++i)
		{
			m_BundleList[i].release();
			m_BundleList[i] = null;
		}
		m_BundleList.Clear();

		// m_BundleArray is a snapshot of m_BundleList's entries, so these are the same info
		// objects released above.
		if (m_BundleArray != null)
		{
			for (int i=0 ; i<m_BundleArray.Length ; ++i)
			{
				m_BundleArray[i].release();
				m_BundleArray[i] = null;
			}
		}
		m_BundleArray = null;
		m_FileDictionary.Clear();
	}

	/// <summary>
	/// Releases one bundle chosen by m_ReleaseIndex and leaves it in the list; an index past the
	/// end does nothing.
	/// </summary>
	private void releaseAt()
	{
		if (m_ReleaseIndex >= m_BundleList.Count)
			return;

		m_BundleList[m_ReleaseIndex].release();
	}

	private void Update()
	{
		// Each request flag is cleared before its work runs, so a request fires only once even if
		// that work throws.
		if (m_ResLoad)
		{
			m_ResLoad = false;
			ResLoad();
		}

		if (m_ResCreate)
		{
			m_ResCreate = false;
			for (int i=0 ; i<m_ObjectList.Count ; ++i)
			{
				if (!(m_ObjectList[i] is GameObject))
					continue;
				GameObject gobj = (GameObject)Instantiate(m_ObjectList[i]);
				m_LoadedObject.Add(gobj);
			}
		}

		if (m_ResLoadScene)
		{
			m_ResLoadScene = false;
			// Loads the scene by the name that loadForScene stored on the bundle, which is its
			// file name without the .unity extension.
			if (m_SceneAssetBundle != null)
				Application.LoadLevel(m_SceneAssetBundle.name);
		}

		if (m_Release)
		{
			m_Release = false;
			release();
		}

		if (m_ReleaseAt)
		{
			m_ReleaseAt = false;
			releaseAt();
		}
	}

	private void OnGUI()
	{
		int index;
		if (int.TryParse(GUI.TextField(new Rect(100.0f, 100.0f, 100.0f, 50.0f), m_Index.ToString()), out index))
			m_Index = index;

		if (GUI.Button(new Rect(100.0f, 300.0f, 100.0f, 100.0f), "index "+m_Index))
		{
			ResLoad2(m_Index);
		}

		if (GUI.Button(new Rect(300.0f, 100.0f, 100.0f, 100.0f), "Create"))
		{
			m_ResCreate = true;
		}

		if (GUI.Button(new Rect(300.0f, 300.0f, 100.0f, 100.0f), "Release"))
		{
			m_Release = true;
		}
	}

	/// <summary>
	/// Applies the chosen quality to the game options, then loads every catalog entry in turn.
	/// </summary>
	private void ResLoad()
	{
		// Quality Setting ...
		NGC_HW_QUALITY quality = NGC_HW_QUALITY.MIDDLE;
		if(m_Quality == AssetBundleResToolDefine.QUALITY_TYPE.HIGH) { 
			quality = NGC_HW_QUALITY.HIGH;
		} else if(m_Quality == AssetBundleResToolDefine.QUALITY_TYPE.LOW) {
			quality = NGC_HW_QUALITY.LOW;
		}
		NGCGameDocument.Instance.Option.SetQualityForEditor(quality);
		
		StartCoroutine(ResLoad1());
	}
	
	private void ResLoad2(int index_)
	{
		// Quality Setting ...
		NGC_HW_QUALITY quality = NGC_HW_QUALITY.MIDDLE;
		if(m_Quality == AssetBundleResToolDefine.QUALITY_TYPE.HIGH) {
			quality = NGC_HW_QUALITY.HIGH;
		} else if(m_Quality == AssetBundleResToolDefine.QUALITY_TYPE.LOW) {
			quality = NGC_HW_QUALITY.LOW;
		}		
		NGCGameDocument.Instance.Option.SetQualityForEditor(quality);
		
		m_Index = index_;
		StartCoroutine(loadSet());
	}

	private IEnumerator ResLoad1()
	{
		// Each entry finishes loading before the next one starts, because the nested coroutine is
		// yielded.
		for (int i=0 ; i<m_CategoryFile.resInfo.data.Count ; ++i)
		{
			m_Index = i;
			yield return StartCoroutine(loadSet());
		}
	}

	private IEnumerator loadSet()
	{
		if (m_ShaderFile != null)
		{
			if (m_CategoryFile.resType >= AssetBundleResToolDefine.RESOURCE_TYPE.MODEL || 
			    m_CategoryFile.resType >= AssetBundleResToolDefine.RESOURCE_TYPE.MODEL_CODITIONS_NGUI || 
			    m_CategoryFile.resType >= AssetBundleResToolDefine.RESOURCE_TYPE.MODEL_CHARACTER ||
			    m_CategoryFile.resType >= AssetBundleResToolDefine.RESOURCE_TYPE.MODEL_BACKGROUND ||
			    m_CategoryFile.resType >= AssetBundleResToolDefine.RESOURCE_TYPE.MODEL_BACKGROUND_CHARACTER ||
			    m_CategoryFile.resType >= AssetBundleResToolDefine.RESOURCE_TYPE.MODEL_BACKGROUND_ENVIRONMENT ||
			    m_CategoryFile.resType >= AssetBundleResToolDefine.RESOURCE_TYPE.MODEL_BACKGROUND_BITMAP ||
			    m_CategoryFile.resType >= AssetBundleResToolDefine.RESOURCE_TYPE.MODEL_MAP_EVENT ||
			    m_CategoryFile.resType >= AssetBundleResToolDefine.RESOURCE_TYPE.PARTS ||
			    m_CategoryFile.resType >= AssetBundleResToolDefine.RESOURCE_TYPE.TILE ||
			    m_CategoryFile.resType >= AssetBundleResToolDefine.RESOURCE_TYPE.NGUI ||
			    m_CategoryFile.resType >= AssetBundleResToolDefine.RESOURCE_TYPE.P_MOBILE ||
			    m_CategoryFile.resType >= AssetBundleResToolDefine.RESOURCE_TYPE.FX ||
			    m_CategoryFile.resType >= AssetBundleResToolDefine.RESOURCE_TYPE.P_SHADOW)
			{
				// Builds the path of the shader catalog's first object. It loads only while no
				// bundle is loaded yet, so it ends up first in the list.
				string path = string.Format("{0}/{1}/{2}.unity3d", versionPath(), m_ShaderFile.resType, m_ShaderFile.resInfo.data[0].objData[0].fileName);
				if (m_BundleList.Count==0)
				{
					yield return StartCoroutine(load(path, true));
				}
			}
		}

		// m_Index must fall inside the catalog's data list.
		ABTool_LightResourceInfoData resInfoData = m_CategoryFile.resInfo.data[m_Index];
		if (m_BundleList == null)
			m_BundleList = new List<AssetBundleInfo>();
		int bundleCount = m_BundleList.Count;
		
		if (m_CategoryFile.resType == AssetBundleResToolDefine.RESOURCE_TYPE.SCENE)
		{
			string path = string.Format("{0}/{1}/{2}.unity3d", versionPath(), m_CategoryFile.resType, resInfoData.objData[AssetBundleResToolDefine.rootIndex].fileName);
			yield return StartCoroutine(loadForScene(path, resInfoData.objData[AssetBundleResToolDefine.rootIndex].fileName.Replace(".unity", string.Empty)));
		}
		else if (m_CategoryFile.resType == AssetBundleResToolDefine.RESOURCE_TYPE.DATA ||
		         m_CategoryFile.resType == AssetBundleResToolDefine.RESOURCE_TYPE.SOUND ||
		         m_CategoryFile.resType == AssetBundleResToolDefine.RESOURCE_TYPE.IMAGE ||
		         m_CategoryFile.resType == AssetBundleResToolDefine.RESOURCE_TYPE.FONT)
		{
			// Data, sound, image and font entries load only the root object's file, from a folder
			// named after the resource type.
			string path = string.Format("{0}/{1}/{2}.unity3d", versionPath(), m_CategoryFile.resType, resInfoData.objData[AssetBundleResToolDefine.rootIndex].fileName);
			yield return StartCoroutine(load(path, true));
		}
		else if (m_CategoryFile.resType == AssetBundleResToolDefine.RESOURCE_TYPE.MAP_01 ||
		         m_CategoryFile.resType == AssetBundleResToolDefine.RESOURCE_TYPE.MAP_02 ||
		         m_CategoryFile.resType == AssetBundleResToolDefine.RESOURCE_TYPE.MAP_03 ||
		         m_CategoryFile.resType == AssetBundleResToolDefine.RESOURCE_TYPE.MAP_04 ||
		         m_CategoryFile.resType == AssetBundleResToolDefine.RESOURCE_TYPE.MAP_EVENT)
		{
			for (int i=0 ; i<resInfoData.objData.Count ; ++i)
			{
				AssetBundleResToolDefine.FILE_TYPE fileType = resInfoData.objData[i].fileType;
				// Objects tagged with a quality level load only when that level equals m_Quality;
				// untagged (NULL) objects always load.
				if (resInfoData.objData[i].qualityType != AssetBundleResToolDefine.QUALITY_TYPE.NONE)
				{
					if (m_Quality != resInfoData.objData[i].qualityType)
						continue;
				}
				
				// Every file type from PREFAB_DIV upward shares the PREFAB folder.
				if (fileType >= AssetBundleResToolDefine.FILE_TYPE.PREFAB_DIV)
					fileType = AssetBundleResToolDefine.FILE_TYPE.PREFAB;
				
				string path = string.Format("{0}/{1}/{2}/{3}.unity3d", versionPath(), "MAP", fileType, resInfoData.objData[i].fileName);
				yield return StartCoroutine(load(path, true));   
			}
		}
		else
		{
			for (int i=0 ; i<resInfoData.objData.Count ; ++i)
			{
				AssetBundleResToolDefine.FILE_TYPE fileType = resInfoData.objData[i].fileType;
				if (fileType == AssetBundleResToolDefine.FILE_TYPE.SHADER)
					continue;

				if (fileType >= AssetBundleResToolDefine.FILE_TYPE.PREFAB_DIV)
					fileType = AssetBundleResToolDefine.FILE_TYPE.PREFAB;

				string path = string.Format("{0}/{1}/{2}/{3}.unity3d", versionPath(), m_CategoryFile.resType, fileType, resInfoData.objData[i].fileName);
				// Files already recorded are skipped, and a file is recorded only after its load
				// finishes.
				if (m_FileDictionary.ContainsKey(resInfoData.objData[i].fileName))
					continue;

				yield return StartCoroutine(load(path, true));
				m_FileDictionary.Add(resInfoData.objData[i].fileName, true);
			}
		}

		// Queues the main asset of the newest bundle in m_BundleArray, which load rebuilds after
		// every append, when this entry appended one.
		if (m_BundleArray != null && m_BundleList.Count > bundleCount)
			m_ObjectList.Add(m_BundleArray[m_BundleArray.Length-1].assetbundle.mainAsset);
	}
	
	/// <summary>
	/// Downloads one bundle through WWW, wraps it with its main asset and appends it to
	/// m_BundleList. With toArray_ set, the array snapshot is rebuilt, so the last element of
	/// m_BundleArray is this bundle.
	/// </summary>
	private IEnumerator load(string path_, bool toArray_=false)
	{
		WWW www = new WWW(path_);
		yield return www;

		if (!string.IsNullOrEmpty(www.error) || www.assetBundle == null)
		{
			Debug.LogError("AssetBundle load failed: " + path_ + " " + www.error);
			www.Dispose();
			yield break;
		}

		AssetBundle bundle = www.assetBundle;
		www.Dispose();
		
		AssetBundleInfo info = new AssetBundleInfo();
		info.name = bundle.mainAsset.name;
		info.assetbundle = bundle;
		info.mainObj = bundle.mainAsset;
		
		m_BundleList.Add(info);
		
		if (toArray_)
			m_BundleArray = m_BundleList.ToArray();
    }
	
	private IEnumerator loadForScene(string path_, string sceneName_)
	{
		if (m_SceneAssetBundle != null)
		{
			m_SceneAssetBundle.Unload(false);
			m_SceneAssetBundle = null;
		}
		WWW www = new WWW(path_);
		
		yield return www;

		// Keeps the scene bundle loaded and uses its name field to carry the scene name for
		// LoadLevel.
		m_SceneAssetBundle = www.assetBundle;
		www.Dispose();
		m_SceneAssetBundle.name = sceneName_;
	}

	private string versionPath()
	{
		// Joins file:/, a slash, the persistent data path and AssetBundle, so the bundle root sits
		// inside persistent data.
		string path = string.Format("{0}/{1}/{2}", "file:/", getValidPath(), "AssetBundle"); 
		return path;
	}

	/// <summary>
	/// Gets the valid path.
	/// </summary>
	/// <returns>The valid path.</returns>
	private string getValidPath()
	{
		return Application.persistentDataPath;
	}

	public string rootPath()
	{
		string path = Application.dataPath.Replace("/Assets", string.Empty);		
		string nPath = string.Format("file://{0}/{1}/{2}", path, "AssetBundle", ComNGCApp.root.platform);

		path = Application.persistentDataPath;
		nPath = string.Format("file://{0}/{1}", path, "AssetBundle");
		
		return nPath;
	}
}
