/*
 * Loads the map data prefab for the current PvP map id. It stores the prefab's
 * ComNGCDBResMapData.mapData on the process set as MapData, which the Map and Scene steps read.
 * The loaded asset is unloaded right after, so later steps use MapData and not this bundle. Match
 * progress is sent to the server at the end.
 */
using UnityEngine;
using System.Collections;
using SolriRel;

public class NGCResPEPvPData : NGCResProcElem
{
	
	public NGCResPEPvPData(NGCResMgr.PROC_ELEM_TYPE elemType)
		: base(elemType)
	{
		
	}
	
    public override IEnumerator Download()
	{
		SetProgress(0.0f);

		NGCResPSPvP psInGame = (NGCResPSPvP)m_ProcSet;

		if( NGCUIInGameLoadingMgr.root != null )
		{
			NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.SYSTEM_DATA);
		}
		
		int mapID = NGCPvPMgr.Instance.InGame.MapID;
		
		yield return NGCResMgr.Instance.Mono.StartCoroutine( NGCResMgr.Instance.LoadMapDataAsset( mapID,FL_ASSET_TYPE.PREFAB ) );
		
		if( !string.IsNullOrEmpty( NGCResMgr.Instance.error ) )
		{
			NGCResMgr.Instance.error = NGCResMgr.Instance.error + "in NGCResPEInGameData";
			
			yield break;
		}
		
		// 이건 ComNGCMapData가 아니다.
		FLAssetBundleInfo asset = NGCResMgr.Instance.LastDownlaodAsset;
		GameObject mapDataGO = asset.GetRef() as GameObject;
		ComNGCDBResMapData comMapData = mapDataGO.GetComponent<ComNGCDBResMapData>();
		if( comMapData == null )
		{
			NGCResMgr.Instance.error = "not found ComNGCDBResMapData in NGCResPEInGameData";
			NGCResMgr.Instance.UnLoad(asset, false);
			yield break;
		}
		
		// MapData is taken from the component before UnLoad runs, because the component lives on
		// the asset's GameObject.
		psInGame.MapData = comMapData.mapData;

		// Asset Unload
		NGCResMgr.Instance.UnLoad(asset, false);
		
		SetProgress(1.0f);
		
		NGCPvPMgr.Instance.SendMatchProgressAndLatency(false);
		
		yield break;
	}
	
	public override void Clear()
	{
	}
}
