/*
 * Loads the scene for the process set's SceneID through the resource manager and, in asset-bundle
 * mode, registers the scene bundle with the process set. An empty scene name sets the shared error
 * string. Progress still reaches 1 when the load fails or the name is empty; only a missing bundle
 * stops it early.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;


/// <summary>
/// 응용 프로세스 집합 - Scene
/// </summary>
public class NGCResPEComScene : NGCResProcElem
{
	public NGCResPEComScene(NGCResMgr.PROC_ELEM_TYPE elemType)																							: base(elemType)	{}


	/// <summary>
	/// 프로세스를 다운로드 한다.
	/// </summary>
	public override IEnumerator Download()
  {
    SetProgress(0f);

    string sceneName = NGCResMgr.Instance.GetSceneName(m_ProcSet.SceneID);

    if (string.IsNullOrEmpty(sceneName) == false)
    {
      string path = NGCResMgr.GetPath(NGCResMgr.NGC_RESOURCE_TYPE.SCENE);
      yield return NGCResMgr.Instance.Mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.SCENE, path, sceneName));
      // Outside asset-bundle mode there is no bundle to register, so a clean load ends here.
      if (string.IsNullOrEmpty(NGCResMgr.Instance.error) && NGCResMgr.Instance.ResourceLoadType == FL_RESOURCE_LOAD_TYPE.ASSET_BUNDLE)
      {
        FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.SCENE, sceneName);
        if (asset == null)
        {
          NGCResMgr.Instance.error = string.Format("not found asset ( name : {0} ) in NGCResPEComScene ", sceneName);
          yield break;
        }

        m_ProcSet.AddAsset(asset);
      }
    }
    else
    {
      // The error is set but execution goes on to progress 1, leaving the caller to read it.
      NGCResMgr.Instance.error = "error load scene ";
    }

    SetProgress(1f);
	}
}
