/*
 * Loads the single map prefab for the world-boss battle, named by NGCInGameWorldBossModeMgr, and
 * keeps it for GetAsset. Download picks one of two coroutines by NGCResMgr's resource load type.
 * Both coroutines call LoadMapAsset, read the last downloaded asset, store it and register it with
 * the process set.
 */
using UnityEngine;
using System.Collections;
using SolriRel;

public class NGCResPEWorldBossMap : NGCResProcElem
{
    private GameObject prefab = null;

    public NGCResPEWorldBossMap(NGCResMgr.PROC_ELEM_TYPE elemType)
        : base(elemType)
    {
    }

    /// <summary>
    /// A null asset leaves any earlier prefab in place; a reference that is not a GameObject sets
    /// prefab to null.
    /// </summary>
    void Set(FLAssetBundleInfo asset)
    {
        if (asset == null)
            return;
        prefab = asset.GetRef() as GameObject;
    }

    public override Object GetAsset()
    {
        return prefab;
    }

    public override IEnumerator Download()
    {
        SetProgress(0.0f);

        if (null != NGCUIInGameLoadingMgr.root)
        {
            NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.MAP);
        }

        string mapName = GetMapName();

        // The RESOURCE load type goes through DownloadResource; every other type goes through
        // DownloadAssetBundle.
        if (NGCResMgr.Instance.ResourceLoadType == FL_RESOURCE_LOAD_TYPE.RESOURCE)
        {
            yield return NGCResMgr.Instance.Mono.StartCoroutine(DownloadResource(mapName));
        }
        else
        {
            yield return NGCResMgr.Instance.Mono.StartCoroutine(DownloadAssetBundle(mapName));
        }
    }

    IEnumerator DownloadAssetBundle(string mapName)
    {
        // Load
        yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.LoadMapAsset(FL_ASSET_TYPE.PREFAB, mapName));
        // On error the coroutine ends before Set and SetProgress, so progress stays at 0 and
        // prefab keeps its old value.
        if (false == string.IsNullOrEmpty(NGCResMgr.Instance.error))
        {
            yield break;
        }

        // LastDownlaodAsset holds whatever NGCResMgr loaded most recently, so it is read right
        // after the load finishes.
        FLAssetBundleInfo asset = NGCResMgr.Instance.LastDownlaodAsset;
        Set(asset);
        m_ProcSet.AddAsset(asset);   // 이번에 로드한 Asset List에 추가

        SetProgress(1.0f);
    }

    /// <summary>
    /// Follows the same steps as DownloadAssetBundle, used for the RESOURCE load type.
    /// </summary>
    IEnumerator DownloadResource(string mapName)
    {
        yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.LoadMapAsset(FL_ASSET_TYPE.PREFAB, mapName));

        if (false == string.IsNullOrEmpty(NGCResMgr.Instance.error))
        {
            yield break;
        }

        FLAssetBundleInfo asset = NGCResMgr.Instance.LastDownlaodAsset;
        Set(asset);
        m_ProcSet.AddAsset(asset);

        SetProgress(1.0f);
    }

    public override void Clear()
    {
        // After this, GetAsset returns null until the next download.
        prefab = null;
    }

    string GetMapName()
    {
        return NGCInGameWorldBossModeMgr.Instance.MapName();
    }
}
