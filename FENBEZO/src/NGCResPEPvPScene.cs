/*
 * Loads the PvP scene named by MapData.sceneAssetName, which the PvPData step sets. The scene
 * bundle is looked up and registered with the process set only in asset-bundle mode and only when
 * the load left no error.
 */
using UnityEngine;
using System.Collections;
using SolriRel;

public class NGCResPEPvPScene : NGCResProcElem
{
	
	public NGCResPEPvPScene(NGCResMgr.PROC_ELEM_TYPE elemType)
		: base(elemType)
	{
		
	}
	
	// overriding
	public override IEnumerator Download()
	{
		SetProgress(0.0f);

		NGCResPSPvP psInGame = (NGCResPSPvP)m_ProcSet;
		
		string sceneName = psInGame.MapData.sceneAssetName;
		// An empty scene name sets the error but still falls through to progress 1, so a caller
		// has to check the error string rather than progress to detect it.
		if( !string.IsNullOrEmpty( sceneName ) )
		{
			string path = NGCResMgr.GetPath(NGCResMgr.NGC_RESOURCE_TYPE.SCENE);

			yield return NGCResMgr.Instance.Mono.StartCoroutine( FLResourceMgr.Instance.Load( FL_ASSET_TYPE.SCENE, path, sceneName ) );
			
			// Scene은 실제 FLSceneManager에서 로딩한다.(UnityEditor에서는 경우랑 FLResourceMgr을 통해 로딩한 경우를 다르게 처리해야 하기 때문에..)
			// 로딩되었는지는 FLSceneManager로 체크해서 리턴한다. 여기선 메모리에 로딩된 형태가 다르기 때문에 다르다..
			if( string.IsNullOrEmpty( NGCResMgr.Instance.error ) &&
				NGCResMgr.Instance.ResourceLoadType == FL_RESOURCE_LOAD_TYPE.ASSET_BUNDLE )
			{
				FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.SCENE, sceneName );
				if( asset == null )
				{
					NGCResMgr.Instance.error = string.Format("not found asset ( name : {0} ) in NGCResPEPvPScene ", sceneName);
					yield break;
				}
				
				m_ProcSet.AddAsset( asset );
			}
		}
		else
		{
			NGCResMgr.Instance.error = "error load scene in NGCResPEPvPScene";
		}
		
		
		SetProgress(1.0f);
		
		yield break;
	}
}
