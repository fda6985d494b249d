/*
 * In asset-bundle mode, loads the shader list bundle from the shader folder under the resource
 * root and checks that the resource manager holds it; in other modes it returns at once. The
 * bundle is not added to the process set, and Clear does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using SolriRel;


/// <summary>
/// 응용 프로세스 집합 - 쉐이더
/// </summary>
public class NGCResPEComShader : NGCResProcElem
{
	public NGCResPEComShader(NGCResMgr.PROC_ELEM_TYPE elemType)																							: base(elemType)	{}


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

    // 쉐이더
    {
      string path = string.Format("{0}/{1}", FLResourceMgr.Instance.rootPath(), AssetBundleResToolDefine.RESOURCE_TYPE.SHADER);
      string fileName = "SystemList_Shader";
      
      yield return NGCResMgr.Instance.Mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, path, fileName));
      // A load error leaves the shared error text as the loader set it and stops before progress
      // 1.
      if (string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
      {
        yield break;
      }

      FLAssetBundleInfo assetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, fileName);
      if (assetInfo == null)
      {
        // The bundle was not found despite a clean load.
        NGCResMgr.Instance.error = "error systemData";
        yield break;
      }
    }
    
    SetProgress(1f);
	}

	public override void Clear()
	{
	}
}
