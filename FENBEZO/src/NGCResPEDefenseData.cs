/*
 * Builds the defense mode's map, monster and spawn tables through three loads in a row. The map
 * data prefab supplies the map data stored on the NGCResPSDefense process set and is unloaded at
 * once. The monster and spawn prefabs are passed to NGCDataMgr to build its tables. Each stage
 * ends the coroutine on the first error and leaves NGCResMgr.Instance.error set for the caller.
 * The process set must be an NGCResPSDefense, and a map must be selected in NGCMapMgr before
 * Download runs.
 */
using UnityEngine;	
using System.Collections;
using SolriRel;

// Defense Map 데이터를 위한 리소스 다운로드
public class NGCResPEDefenseData : NGCResProcElem
{
    public NGCResPEDefenseData( NGCResMgr.PROC_ELEM_TYPE elemType) : base( elemType)
    {
    }

	public override IEnumerator Download()
	{
		SetProgress( 0.0f);

		NGCMap map = NGCMapMgr.Instance.GetSelMap();
		
        if( NGCUIInGameLoadingMgr.root != null)
		{     
            NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.SYSTEM_DATA); //    "Map 구성요소를 다운로드하고 있습니다.";
		}
	
		// The cast throws if this element is placed in any other kind of process set.
		NGCResPSDefense psDefense = (NGCResPSDefense) m_ProcSet;

        yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.LoadDefenseMapDataAsset(NGCInGameDefenseModeMgr.Instance.MapName(), FL_ASSET_TYPE.PREFAB));
        if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
        {
            NGCResMgr.Instance.error += "in " + "NGCResPEDefenseData";
            yield break;
        }

        // init map data 
        FLAssetBundleInfo asset = NGCResMgr.Instance.LastDownlaodAsset;
        GameObject mapDataGO = asset.GetRef() as GameObject;
        ComNGCDBResMapData comMapData = mapDataGO.GetComponent<ComNGCDBResMapData>();
        if (comMapData == null)
        {
            NGCResMgr.Instance.error = "not found ComNGCDBResMapData in NGCResPEDefenseData";
            NGCResMgr.Instance.UnLoad(asset);
            yield break;
        }
        // Only the map data is kept, so its prefab bundle is unloaded right away.
        psDefense.MapData = comMapData.mapData;
        NGCResMgr.Instance.UnLoad(asset);

        // monster
		string pathMon = NGCResMgr.GetPathForMonsterData();
        // The monster table file is chosen from the selected map's type, sub type and theme.
        string fileNameMon = NGCResMgr.GetFileNameForMonsterData((int)map.MapType, map.SubType, map.ThemeID);
		yield return NGCResMgr.Instance.Mono.StartCoroutine(SolriRel.FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, pathMon, fileNameMon));
		
		if ( !string.IsNullOrEmpty( NGCResMgr.Instance.error)) {
			NGCResMgr.Instance.error += "in " + "NGCResPEDefenseData";
			yield break;
		}
		
		FLAssetBundleInfo monAssetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, fileNameMon);
		if( monAssetInfo == null) {
			NGCResMgr.Instance.error = "error not found Asset in " + "NGCResPEDefenseData";
			yield break;
		}	
		
		GameObject monDataGO = monAssetInfo.GetRef() as GameObject;
		if ( monDataGO == null) {
			NGCResMgr.Instance.error = "error not found Asset in " + "NGCResPEDefenseData";
			yield break;
		}	
				
		// NGCDataMgr builds the monster table from the prefab, and a false result ends the step
		// with an error.
		if( !NGCDataMgr.Instance.Make_15_Monster( monDataGO))
		{
			NGCResMgr.Instance.error = "error initialize data at Monster in " + "NGCResPEDefenseData";
			yield break;
		}

        // spawn
        int floor = NGCInGameDefenseModeMgr.Instance.curFloor + NGCInGameDefenseModeMgr.FLOOR_NO_INTERVAL;
        string pathSpawn = NGCResMgr.GetPathForDefenseData();
        string fileNameSpawn = NGCResMgr.GetFileNameForDefenseSpawnData(floor);
        yield return NGCResMgr.Instance.Mono.StartCoroutine(SolriRel.FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, pathSpawn, fileNameSpawn));

        if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
        {
            NGCResMgr.Instance.error += "in " + "NGCResPEDefenseData";
            yield break;
        }

        FLAssetBundleInfo spawnAssetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, fileNameSpawn);
        if (spawnAssetInfo == null)
        {
            NGCResMgr.Instance.error = "error not found Asset in " + "NGCResPEDefenseData";
            yield break;
        }

        GameObject spawnDataGO = spawnAssetInfo.GetRef() as GameObject;
        if (spawnDataGO == null)
        {
            NGCResMgr.Instance.error = "error not found Asset in " + "NGCResPEDefenseData";
            yield break;
        }

        // The spawn table built here is later read by NGCResPEDefenseMonster.DownloadAdditional to
        // decide which monster models to load.
        if (!NGCDataMgr.Instance.Make_33_DefenseSpawn(spawnDataGO))
        {
            NGCResMgr.Instance.error = "error initialize data at Spawn in " + "NGCResPEDefenseData";
            yield break;
        }

        SetProgress(1.0f);
		yield break;
	}

	/// <summary>
	/// Drops the monster and spawn tables built in Download; the map data on the process set is
	/// left as it is.
	/// </summary>
	public override void Clear() {
		NGCDataMgr.Instance.Clear_15_Monster();
        NGCDataMgr.Instance.Clear_33_DefenseSpawn();
	}
}
