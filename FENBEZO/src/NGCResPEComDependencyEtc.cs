/*
 * In asset-bundle mode, downloads three category data bundles in order, FX, UI and character, each
 * from its own folder under the resource root, and checks that the resource manager holds each
 * one. IsDownloadingABCategoryFile is raised for the whole sequence and lowered on every exit
 * after that point, on success or failure. Progress moves through 0, 0.3, 0.6 and 1. The bundles
 * are not added to the process set, and Clear does nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;


/// <summary>
/// 응용 프로세스 집합 - dependency지원 리소스들
/// </summary>
public class NGCResPEComDependencyEtc : NGCResProcElem
{
	public NGCResPEComDependencyEtc(NGCResMgr.PROC_ELEM_TYPE elemType)																														: base(elemType)	{}


	/// <summary>
	/// 프로세스를 다운로드 한다.
	/// </summary>
	public override IEnumerator Download()
	{
    SetProgress(0f);

    // AssetBundle 모드가 아닌 경우 의존성 파일이 없다.
    if (NGCResMgr.Instance.ResourceLoadType != FL_RESOURCE_LOAD_TYPE.ASSET_BUNDLE)
    {
      yield break;
    }

    // Set before the first load; every later return resets it to false, so a new early exit must
    // do the same or the flag stays raised.
    FLResourceMgr.Instance.IsDownloadingABCategoryFile = true;

    // fx
    {
      // The folder is rootPath() and the category enum's name joined by a slash.
      string path = string.Format("{0}/{1}", FLResourceMgr.Instance.rootPath(), AssetBundleResToolDefine.RESOURCE_TYPE.FX);
      string fileName = "SystemData_Res_FX.prefab.unity3d";

      yield return NGCResMgr.Instance.Mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, path, fileName));
      // On a load error the shared error text is left as the loader set it; only the flag is
      // reset.
      if (string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
      {
        FLResourceMgr.Instance.IsDownloadingABCategoryFile = false;
        yield break;
      }

      FLAssetBundleInfo assetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, fileName);
      if (assetInfo == null)
      {
        // A missing bundle after a clean load is reported with a generic message.
        NGCResMgr.Instance.error = "error systemData";
        FLResourceMgr.Instance.IsDownloadingABCategoryFile = false;
        yield break;
      }
    }
    SetProgress(0.3f);

    // ui
    {
      string path = string.Format("{0}/{1}", FLResourceMgr.Instance.rootPath(), AssetBundleResToolDefine.RESOURCE_TYPE.UI);
      string fileName = "SystemData_Res_UI.prefab.unity3d";

      yield return NGCResMgr.Instance.Mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, path, fileName));
      if (string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
      {
        FLResourceMgr.Instance.IsDownloadingABCategoryFile = false;
        yield break;
      }

      FLAssetBundleInfo assetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, fileName);
      if (assetInfo == null)
      {
        NGCResMgr.Instance.error = "error systemData";
        FLResourceMgr.Instance.IsDownloadingABCategoryFile = false;
        yield break;
      }
    }
    // 0.3 and 0.6 mark the first and second of the three files as done.
    SetProgress(0.6f);

    // character
    {
      string path = string.Format("{0}/{1}", FLResourceMgr.Instance.rootPath(), AssetBundleResToolDefine.RESOURCE_TYPE.CHARACTER);
      string fileName = "SystemData_Res_CHARACTER.prefab.unity3d";

      yield return NGCResMgr.Instance.Mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, path, fileName));
      if (string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
      {
        FLResourceMgr.Instance.IsDownloadingABCategoryFile = false;
        yield break;
      }

      FLAssetBundleInfo assetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, fileName);
      if (assetInfo == null)
      {
        NGCResMgr.Instance.error = "error systemData";
        FLResourceMgr.Instance.IsDownloadingABCategoryFile = false;
        yield break;
      }
    }

    // Reached only when all three bundles were found.
    FLResourceMgr.Instance.IsDownloadingABCategoryFile = false;

    SetProgress(1f);
	}

	public override void Clear()
	{
	}
}
