/*
 * Picks the UI prefab for the process set's scene, loads it and exposes its root GameObject
 * through GetAsset. The patch scene loads the login UI, PVP reuses the in-game UI, the common
 * scene uses the fixed common name, and every other scene uses its own name. Lobby and common UI
 * bundles are marked protected so that later release passes keep them.
 */
using UnityEngine;
using System.Collections;
using SolriRel;

// 타이틀 화면 UI 리소스 다운로드

public class NGCResPEComUI : NGCResProcElem
{
	private GameObject      prefab = null;  

    public NGCResPEComUI(NGCResMgr.PROC_ELEM_TYPE elemType) : base( elemType)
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
        SetProgress( 0.0f);


        // ui prefab data
        if( NGCUIInGameLoadingMgr.root != null)
        {     
            NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.UI); //    "글로벌 공통 UI 정보를 다운로드하고 있습니다. ";
        }

		string path = NGCResMgr.GetPath( NGCResMgr.NGC_RESOURCE_TYPE.UI_PREFAB);

        string uiName = null;
        // Scene mapping: for example, a PATCH process set loads the file named for LOGIN, not one
        // named for PATCH.
        if ( m_ProcSet.SceneID == DefineSystem.NGC_SCENE_ID.PATCH)
        {
            uiName = NGCResMgr.GetFileNameForUI( DefineSystem.NGC_SCENE_ID.LOGIN);
        }
        else if ( m_ProcSet.SceneID == DefineSystem.NGC_SCENE_ID.SCENE_COMMON)
        {
            uiName = NGCResMgr.UI_COMMON_STR;
        }
        else if( m_ProcSet.SceneID == DefineSystem.NGC_SCENE_ID.PVP)
        {
            // PVP IN GAME 은 IN GAME 과 같은 UI 를 사용한다.
            uiName = NGCResMgr.GetFileNameForUI( DefineSystem.NGC_SCENE_ID.IN_GAME);
        }
        else
        {
            uiName = NGCResMgr.GetFileNameForUI(  m_ProcSet.SceneID);
        }

		yield return NGCResMgr.Instance.Mono.StartCoroutine( SolriRel.FLResourceMgr.Instance.Load( FL_ASSET_TYPE.PREFAB, path, uiName));
		// A load error gets this class name appended and ends the step before any lookup.
		if ( !string.IsNullOrEmpty( NGCResMgr.Instance.error)) 
		{
			NGCResMgr.Instance.error += "in " + "NGCResPEComUI";
			yield break;
		}

		FLAssetBundleInfo assetInfo = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.PREFAB, uiName);
		if( assetInfo == null)
		{
			NGCResMgr.Instance.error = "error systemData";
			yield break;
		}

        // Lobby UI is protected from release only, while common UI is also protected from unload
        // so it is kept across scenes.
        if( m_ProcSet.SceneID == DefineSystem.NGC_SCENE_ID.LOBBY)
        {
            assetInfo.IsProtectedReleaseInAsset = true;
        }
        else if ( m_ProcSet.SceneID == DefineSystem.NGC_SCENE_ID.SCENE_COMMON)
        {
            assetInfo.IsProtectedReleaseInAsset = true;
            assetInfo.IsProtectedUnloadInAsset = true;
        }

		Set( assetInfo);
		
		m_ProcSet.AddAsset( assetInfo);

		SetProgress( 1.0f);
		yield break;
    }

    public override void Clear()
    {        
        // Only drops this reference; the bundle added to the process set is not touched here.
        prefab = null;
    }
}
