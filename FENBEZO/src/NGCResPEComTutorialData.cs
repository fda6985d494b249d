/*
 * Loads the tutorial UI prefab and the tutorial data prefab as one loading step, then hands both
 * to TutorialMgr. Download first prepares UI dependency data, loads the UI prefab and releases the
 * dependency data. It then loads the tutorial data with dependency use switched off. Any failure
 * sets or extends NGCResMgr.Instance.error and ends the coroutine, so callers check that shared
 * string rather than a return value. The UI bundle is registered with the process set, while the
 * tutorial data bundle is kept in a field so Clear can unload it.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

using SolriRel;

// 튜토리얼 관련 리소스 다운로드

public class NGCResPEComTutorialData : NGCResProcElem
{
    private GameObject      prefab = null;
    /// <summary>
    /// Kept so Clear can unload the tutorial data bundle; it stays null if Download stopped before
    /// loading it.
    /// </summary>
    private FLAssetBundleInfo tutorialAssetInfo = null;

    public NGCResPEComTutorialData( NGCResMgr.PROC_ELEM_TYPE elemType) : base( elemType)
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

        string pathTutorial = null;
        string fileNameTutorial = null;

        string pathTutorialUI = NGCResMgr.GetPath(NGCResMgr.NGC_RESOURCE_TYPE.UI_PREFAB);
        string fileNameTutorialUI = NGCResMgr.GetFileNameForTutorialUI();

        // Dependency data for UI resources has to be ready before the UI prefab load; an error
        // left here skips that load entirely.
        yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.SetDependencyData(AssetBundleResToolDefine.RESOURCE_TYPE.UI));
        if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
        {
            NGCResMgr.Instance.error += "in " + "NGCResPEComTutorialData";
            yield break;
        }

        yield return NGCResMgr.Instance.Mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, pathTutorialUI, fileNameTutorialUI));

        // Released straight after the load, whether or not the load failed, so the dependency data
        // lasts for this one load only.
        NGCResMgr.Instance.ReleaseDependencyData();

        if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
        {
            NGCResMgr.Instance.error += "in " + "NGCResPEComTutorialData";
            yield break;
        }

        var tutorialUIAssetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, fileNameTutorialUI);

        if( tutorialUIAssetInfo == null)
        {
            NGCResMgr.Instance.error = "error not found Asset in " + "NGCResPEComTutorialData";
            yield break;
        }

        Set(tutorialUIAssetInfo);
        
        m_ProcSet.AddAsset(tutorialUIAssetInfo);


        pathTutorial = NGCResMgr.GetPath(NGCResMgr.NGC_RESOURCE_TYPE.DATA_TUTORIAL);
        fileNameTutorial = NGCResMgr.GetFileNameForTutorial();

        // Dependency handling is switched off on the shared resource manager before the tutorial
        // data load.
        FLResourceMgr.Instance.IsUsingDependency = false;

        yield return NGCResMgr.Instance.Mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, pathTutorial, fileNameTutorial));

        tutorialAssetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, fileNameTutorial);

        if( tutorialAssetInfo == null)
        {
            NGCResMgr.Instance.error = "error not found Asset in " + "NGCResPEComTutorialData";
            yield break;
        }

        GameObject tutorialGO = tutorialAssetInfo.GetRef() as GameObject;
        if ( tutorialGO == null)
        {
            NGCResMgr.Instance.error = "error not found Asset tutorialGO in " + "NGCResPEComTutorialData";
            yield break;
        }

        GameObject tutorialUIGO = tutorialUIAssetInfo.GetRef() as GameObject;
        if ( tutorialUIGO == null)
        {
            NGCResMgr.Instance.error = "error not found Asset  tutorialUIGO  in " + "NGCResPEComTutorialData";
            yield break;
        }

        // Both prefabs are checked for null above before either is handed over, so TutorialMgr
        // never gets only one of the pair.
        TutorialMgr.Instance.LoadUITutorialMgrInMemory(tutorialUIGO);
        TutorialMgr.Instance.LoadTutorialDataListGOMemory( tutorialGO);
       
        SetProgress(1.0f);
        yield break;
    }

    public override void Clear()
    {
        // Clears the data registered under this process set's load ID, then unloads the tutorial
        // data bundle.
        NGCDataMgr.Instance.Clear((int)m_ProcSet.LoadID);

        FLResourceMgr.Instance.UnLoad( tutorialAssetInfo);
    }
}
