/*
 * Loads the PvP map's environment prefab named in the process set's MapData, so the PvPData step
 * must fill MapData first. Download picks a route by the resource load type. Both routes call
 * LoadMapAsset, take the result from LastDownlaodAsset, keep its GameObject for GetAsset and
 * register the bundle with the set. Match progress is sent to the server afterwards, whether or
 * not the load succeeded.
 */
using UnityEngine;
using System.Collections;
using SolriRel;

public class NGCResPEPvPMap : NGCResProcElem
{
	// control
	private GameObject	prefab = null;
	
	
	public NGCResPEPvPMap(NGCResMgr.PROC_ELEM_TYPE elemType)
	: base(elemType)
	{
		
	}
	
	/// <summary>
	/// A null asset leaves prefab unchanged, so GetAsset keeps returning whatever was stored
	/// before.
	/// </summary>
	void Set(FLAssetBundleInfo asset)
	{
		if( asset != null )
		{
			prefab = asset.GetRef() as GameObject;

		}
	}
	public override Object GetAsset()
	{
		return prefab;
	}
	
	// overriding
	public override IEnumerator Download()
	{
		SetProgress(0.0f);
		
		if( NGCUIInGameLoadingMgr.root != null )
		{
			NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.MAP);
		}
		
		// 맵 다운로드
		NGCResPSPvP psInGame = (NGCResPSPvP)m_ProcSet;
		
		if( NGCResMgr.Instance.ResourceLoadType == FL_RESOURCE_LOAD_TYPE.RESOURCE )
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine( DownloadResource( psInGame.MapData ) );
		}
		else
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine( DownloadAssetBundle( psInGame.MapData ) );
		}

		
		NGCPvPMgr.Instance.SendMatchProgressAndLatency(false);
		
		yield break;
	}
	
	private IEnumerator DownloadAssetBundle( NGCResMapData mapData )
	{
		yield return NGCResMgr.Instance.Mono.StartCoroutine( NGCResMgr.Instance.LoadMapAsset( FL_ASSET_TYPE.PREFAB, mapData.envPrefabAssetName ) );
		
		// On error this returns before SetProgress(1.0f), so the step's progress stays at 0 while
		// Download still reports to the match server.
		if( !string.IsNullOrEmpty( NGCResMgr.Instance.error ) ) { yield break; }
		
		FLAssetBundleInfo asset = NGCResMgr.Instance.LastDownlaodAsset;
		Set(asset);
		m_ProcSet.AddAsset( asset );
		
		SetProgress(1.0f);
	}
	
	private IEnumerator DownloadResource( NGCResMapData mapData )
	{
		yield return NGCResMgr.Instance.Mono.StartCoroutine( NGCResMgr.Instance.LoadMapAsset( FL_ASSET_TYPE.PREFAB, mapData.envPrefabAssetName ) );
		
		if( !string.IsNullOrEmpty( NGCResMgr.Instance.error ) ) { yield break; }
		
		FLAssetBundleInfo asset = NGCResMgr.Instance.LastDownlaodAsset;
		Set(asset);
		m_ProcSet.AddAsset( asset );
		
		SetProgress(1.0f);
	}
	
	public override void Clear()
	{
		prefab = null;
	}
}
