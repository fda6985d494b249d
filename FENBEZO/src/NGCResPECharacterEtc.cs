/*
 * Loads the character scene's root prefab from the UI prefab folder, keeps its loaded object in
 * chaRoot and registers the bundle with the owning process set. Clear only drops the chaRoot
 * reference.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;


/// <summary>
/// Character 응용 프로세스 집합
/// </summary>
public class NGCResPECharacterEtc : NGCResProcElem
{
  public GameObject chaRoot;

  public NGCResPECharacterEtc(NGCResMgr.PROC_ELEM_TYPE elemType)																							: base(elemType)	{}



  /// <summary>
  /// 프로세스를 다운로드 한다.
  /// </summary>
  public override IEnumerator Download()
  {
    SetProgress(0f);

    // 캐릭터 루트
    {
      string path = NGCResMgr.GetPath(NGCResMgr.NGC_RESOURCE_TYPE.UI_PREFAB);
      // The name is the character scene's UI file name followed by "_ChaRoot".
      string chaRootName = NGCResMgr.GetFileNameForUI(DefineSystem.NGC_SCENE_ID.CHARACTER) + "_ChaRoot";

      yield return NGCResMgr.Instance.Mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, path, chaRootName));
      if (string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
      {
        NGCResMgr.Instance.error += "in NGCResPECharacterEtc";
        yield break;
      }

      // Success is checked twice: by the shared error string and by looking up the bundle by name.
      FLAssetBundleInfo assetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, chaRootName);
      if (assetInfo == null)
      {
        NGCResMgr.Instance.error = "error systemData";
        yield break;
      }
      chaRoot = assetInfo.GetRef() as GameObject;
      m_ProcSet.AddAsset(assetInfo);
    }

    SetProgress(1f);
  }

	public override void Clear()
  {
    // 캐릭터 루트
    {
      // The bundle registered with m_ProcSet is not unloaded here.
      chaRoot = null;
    }
	}
}
