/*
 * Loads the defense map prefab named by NGCInGameDefenseModeMgr and exposes its root GameObject
 * through GetAsset. Download picks a coroutine based on the resource manager's load type. Each of
 * those coroutines calls LoadMapAsset, takes NGCResMgr.Instance.LastDownlaodAsset, registers it
 * with the process set and sets progress to 1.
 */
using UnityEngine;	
using System.Collections;
using SolriRel;


// defense Map 을 위한 리소스 다운로드
public class NGCResPEDefenseMap : NGCResProcElem
{
	private GameObject      prefab = null;

    public NGCResPEDefenseMap(NGCResMgr.PROC_ELEM_TYPE elemType) : base( elemType)
    {
    }

    private void Set( FLAssetBundleInfo asset)
    {
        if ( asset != null)
        {
  			prefab = asset.GetRef() as GameObject;
        }
    }

    public override Object GetAsset()
    {
        return prefab;
    }

    public override IEnumerator Download()
    {
        SetProgress(0.0f);

        if(NGCUIInGameLoadingMgr.root != null)
        {     
            NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.MAP); //    "Kook Map을 다운로드하고 있습니다.";
        }

        string mapName = GetMapName();

        // The RESOURCE load type goes through DownloadResource, and every other type goes through
        // DownloadAssetBundle.
        if( NGCResMgr.Instance.ResourceLoadType == FL_RESOURCE_LOAD_TYPE.RESOURCE)
        {
            yield return NGCResMgr.Instance.Mono.StartCoroutine(DownloadResource(mapName));
        }
        else
        {
            yield return NGCResMgr.Instance.Mono.StartCoroutine(DownloadAssetBundle(mapName));
        }

        yield break;
    }

    private IEnumerator DownloadAssetBundle(string mapName)
    {
        yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.LoadMapAsset(FL_ASSET_TYPE.PREFAB, mapName));

        // On error the step stops without adding its own name to the message, and progress stays
        // at 0.
        if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
        {
            yield break;
        }

        // LastDownlaodAsset holds the result of the LoadMapAsset call just awaited, so it must be
        // read before another load starts.
        FLAssetBundleInfo asset = NGCResMgr.Instance.LastDownlaodAsset;

        Set(asset);

        m_ProcSet.AddAsset(asset);
        SetProgress(1.0f);
    }

    private IEnumerator DownloadResource(string mapName)
    {
        yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.LoadMapAsset(FL_ASSET_TYPE.PREFAB, mapName));

        if ( !string.IsNullOrEmpty(NGCResMgr.Instance.error))
        {
            yield break;
        }

        FLAssetBundleInfo asset = NGCResMgr.Instance.LastDownlaodAsset;

        Set( asset);
        
        m_ProcSet.AddAsset( asset);
        SetProgress( 1.0f);
    }

    public override void Clear()
    {        
        // Only drops the reference; the bundle stays registered with the process set.
        prefab = null;
    }

    private string GetMapName()
    {
        return NGCInGameDefenseModeMgr.Instance.MapName();
    }
}
