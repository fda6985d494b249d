/*
 * Loads the world-boss map's monster data and then its spawn data, building NGCDataMgr's monster
 * table and world-boss spawn table in that order for the map selected in NGCMapMgr. Each load is
 * checked for a shared error, a missing bundle and a missing GameObject. Any failure sets the
 * error and ends the step before progress reaches 1. Clear empties both tables.
 */
using UnityEngine;
using System.Collections;
using SolriRel;

public class NGCResPEWorldBossData : NGCResProcElem
{
	public NGCResPEWorldBossData(NGCResMgr.PROC_ELEM_TYPE elemType)
		: base(elemType)
	{
		
	}
	
	// overriding
	public override IEnumerator Download()
	{
		SetProgress(0.0f);

		NGCMap map = NGCMapMgr.Instance.GetSelMap();

		if( NGCUIInGameLoadingMgr.root != null )
		{
			NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.SYSTEM_DATA);
		}
		
		
		// Monster (DataResource에서는 MonsterDummy가 필요없다. InGameMonsterProcessor에서 Model의 name을 가지고 판단한다.)
		string pathMon = NGCResMgr.GetPathForMonsterData();
		string fileNameMon = NGCResMgr.GetFileNameForMonsterData((int)map.MapType, map.SubType, map.ThemeID);
		yield return NGCResMgr.Instance.Mono.StartCoroutine( FLResourceMgr.Instance.Load( FL_ASSET_TYPE.PREFAB, pathMon, fileNameMon ) );
		if( !string.IsNullOrEmpty( NGCResMgr.Instance.error ) )
		{
			NGCResMgr.Instance.error = NGCResMgr.Instance.error + "in NGCResPEWorldBossData";
			yield break;
		}
		FLAssetBundleInfo monAssetInfo = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.PREFAB, fileNameMon );
		if( monAssetInfo == null )
		{
			NGCResMgr.Instance.error = "error not found Asset in NGCResPEWorldBossData";
			yield break;
		}
		
		GameObject monDataGO = monAssetInfo.GetRef() as GameObject;
		if( monDataGO == null )
		{
			NGCResMgr.Instance.error = "error not found Asset in NGCResPEWorldBossData";
			yield break;
		}
		
		
		// The spawn data is loaded only after the monster table is built, so a failure here skips
		// the spawn load entirely.
		if( !NGCDataMgr.Instance.Make_15_Monster(monDataGO) )
		{
			NGCResMgr.Instance.error = "error initialize data at Monster in NGCResPEWorldBossData";
			yield break;
		}
		
		// WorldBossSpawn
		int worldBossNo = map.SubType + NGCInGameWorldBossModeMgr.WORLD_BOSS_NO_INTERVAL;
		
		string pathSpawn = NGCResMgr.GetPathForWorldBossData();
		string fileNameSpawn = NGCResMgr.GetFileNameForWorldBossSpawnData(worldBossNo);
		yield return NGCResMgr.Instance.Mono.StartCoroutine( FLResourceMgr.Instance.Load( FL_ASSET_TYPE.PREFAB, pathSpawn, fileNameSpawn ) );
		if( !string.IsNullOrEmpty( NGCResMgr.Instance.error ) )
		{
			NGCResMgr.Instance.error = NGCResMgr.Instance.error + "in NGCResPEWorldBossData";
			yield break;
		}
		
		FLAssetBundleInfo spawnAssetInfo = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.PREFAB, fileNameSpawn );
		if( spawnAssetInfo == null )
		{
			NGCResMgr.Instance.error = "error not found Asset in NGCResPEWorldBossData";
			yield break;
		}
		
		GameObject spawnDataGO = spawnAssetInfo.GetRef() as GameObject;
		if( spawnDataGO == null )
		{
			NGCResMgr.Instance.error = "error not found Asset in NGCResPEWorldBossData";
			yield break;
		}
		
		if( !NGCDataMgr.Instance.Make_37_WorldBossSpawn(spawnDataGO) )
		{
			NGCResMgr.Instance.error = "error initialize data at Spawn in NGCResPEWorldBossData";
			yield break;
		}

		SetProgress(1.0f);
		
		yield break;
	}
	
	/// <summary>
	/// Empties both NGCDataMgr tables that Download fills, including the monster table, which the
	/// lobby data step also fills.
	/// </summary>
	public override void Clear()
	{
		NGCDataMgr.Instance.Clear_15_Monster();
		
		NGCDataMgr.Instance.Clear_37_WorldBossSpawn();
	}
}
