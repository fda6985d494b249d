/*
 * Loads two lobby UI prefabs, the character root and the friend root, one after the other from the
 * UI prefab path. Each bundle is registered with the owning process set, and its GameObject is
 * kept in a public field for callers to read. A failure in either load sets the shared error and
 * stops the step before progress reaches 1. Clear drops both references.
 */
using UnityEngine;
using System.Collections;
using SolriRel;

public class NGCResPELobbyEtc : NGCResProcElem
{
	// control
	public GameObject chaRoot;
	public GameObject friendRoot;
	
	public NGCResPELobbyEtc(NGCResMgr.PROC_ELEM_TYPE elemType)
		: base(elemType)
	{
		
	}
	
	// overriding
	public override IEnumerator Download()
	{
		SetProgress(0.0f);
		
		string path = NGCResMgr.GetPath(NGCResMgr.NGC_RESOURCE_TYPE.UI_PREFAB);
		
		// 캐릭터갖고있을거
		string chaRootName = NGCResMgr.GetFileNameForUI(DefineSystem.NGC_SCENE_ID.LOBBY) + "_ChaRoot";
		yield return NGCResMgr.Instance.Mono.StartCoroutine( FLResourceMgr.Instance.Load( FL_ASSET_TYPE.PREFAB, path, chaRootName ) );
		if( !string.IsNullOrEmpty( NGCResMgr.Instance.error ) )
		{
			NGCResMgr.Instance.error = NGCResMgr.Instance.error + "in NGCResPELobbyEtc";
			yield break;
		}
		
		FLAssetBundleInfo assetInfo = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.PREFAB, chaRootName );
		if( assetInfo == null )
		{
			NGCResMgr.Instance.error = "error systemData";
			yield break;
		}
		// The bundle is registered before its object is taken, so the set tracks it even when
		// GetRef gives no GameObject and chaRoot ends up null.
		m_ProcSet.AddAsset(assetInfo);
		
		chaRoot = assetInfo.GetRef() as GameObject;
		
		// 주변인물갖고있을거
		string friendRootName = NGCResMgr.GetFileNameForUI(DefineSystem.NGC_SCENE_ID.LOBBY) + "_FriendRoot";
		yield return NGCResMgr.Instance.Mono.StartCoroutine( FLResourceMgr.Instance.Load( FL_ASSET_TYPE.PREFAB, path, friendRootName ) );
		if( !string.IsNullOrEmpty( NGCResMgr.Instance.error ) )
		{
			NGCResMgr.Instance.error = NGCResMgr.Instance.error + "in NGCResPELobbyEtc";
			yield break;
		}
		
		assetInfo = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.PREFAB, friendRootName );
		
		if( assetInfo == null )
		{
			NGCResMgr.Instance.error = "error systemData";
			yield break;
		}
		m_ProcSet.AddAsset(assetInfo);
		
		friendRoot = assetInfo.GetRef() as GameObject;
		
		SetProgress(1.0f);
		
		yield break;
	}
	
	public override void Clear()
	{
		chaRoot = null;
		friendRoot = null;
	}
}
