/*
 * Collects every monster type placed on the spawn points of the already loaded map, turns each
 * type into a resource name through the monster resource table, and downloads those prefabs one at
 * a time into dataList. Download only shows the loading text and wraps DownloadProcess between
 * progress 0 and 1, while DownloadProcess does the work. DownloadProcess reports failure by
 * writing NGCResMgr.Instance.error and stopping. The MAP element of the same set must be
 * downloaded before this one, because the spawn points are read from its prefab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;
public class NGCResPEInGameMonster : NGCResProcElem
{
	/// <summary>
	/// Keys are the quality-adjusted names from GetResStringByQuality, not the raw RES_NAME, so
	/// GetAsset must be called with the adjusted name.
	/// </summary>
	Dictionary<string, GameObject> dataList = new Dictionary<string, GameObject>();
	
	// ______________________________________________________________________________________________________
	// instance
	public NGCResPEInGameMonster(NGCResMgr.PROC_ELEM_TYPE elemType) : base(elemType)
	{
	}
	
	// ______________________________________________________________________________________________________
	// property
	public Dictionary<string, GameObject> DataList { get { return dataList; }}
	
	// ______________________________________________________________________________________________________
	// private method
	bool Add(string name, SolriRel.FLAssetBundleInfo asset) 
	{ 
		// A null bundle counts as success with nothing stored. A null reference, or a name already
		// present, returns false, which the caller turns into an error.
		if(asset == null) return true;
		if(asset.GetRef() != null && dataList.ContainsKey(name) == false) 
		{
			dataList.Add(name, asset.GetRef() as GameObject);
			return true;
		}
		
		return false;
	}
	
	// ______________________________________________________________________________________________________
	// public method
	public override Object GetAsset(string name)
	{
		if(dataList.ContainsKey(name)) return dataList[name];
		return null;
	}
	
	// ______________________________________________________________________________________________________
	// IEnumerator
	public override IEnumerator Download()
	{
		// Load start
		SetProgress(0.0f);
		
		if (NGCUIInGameLoadingMgr.root != null)
		{
			NGCUIInGameLoadingMgr.root.loadingTextLab.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.MONSETER);
		}
		// in game
		NGCResPSInGame psInGame = (NGCResPSInGame)m_ProcSet;
		
		DBMap dbMap = NGCInGameStoryModeMgr.Instance.SelectedMap.DBMap;
		
		// Progress is set to 1 below whether or not DownloadProcess stopped on an error.
		yield return NGCResMgr.Instance.Mono.StartCoroutine(DownloadProcess());
		
		// Load end
		SetProgress(1.0f);
	}
	
	// ______________________________________________________________________________________________________
	// private method
	IEnumerator DownloadProcess()
	{
		// in game
		NGCResPSInGame psInGame = (NGCResPSInGame)m_ProcSet;
		NGCResPEInGameMap peMap = (NGCResPEInGameMap)psInGame.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.MAP);
		
		
		List<DefineGamePlay.MONSTER_TYPE> monTypeList = new List<DefineGamePlay.MONSTER_TYPE>();
		
		GameObject mapPrefab = peMap.GetAsset() as GameObject;
		ComBSMapMgr comMap = mapPrefab.GetComponent<ComBSMapMgr>();
		// Passing true also finds spawn elements on inactive children.
		BSComSpawnElement[] spawnElems = comMap.spawnGO.GetComponentsInChildren<BSComSpawnElement>(true);
		foreach (BSComSpawnElement se in spawnElems)
		{
			// Types are deduplicated, so ten spawns of one type still produce one load.
			if (monTypeList.Contains(se.monType) == false)
			{
				monTypeList.Add(se.monType);
			}	
		}
		
		List<string> monsterResList = new List<string>();
		foreach(DefineGamePlay.MONSTER_TYPE monType in monTypeList)
		{
			NGCDBMonsterRes res = NGCDataMgr.Instance.DBMonsterResDic.Get((int)monType);
			// One missing table entry aborts the whole element before any prefab is loaded.
			if(res == null)
			{
				NGCResMgr.Instance.error = "not found resource name for monster : " + monType.ToString();
				yield break;
			}
			
			monsterResList.Add(res.RES_NAME);
		}
		
		for(int i=0; i<monsterResList.Count; i++)
		{
			string name = NGCResMgr.Instance.GetResStringByQuality(monsterResList[i]);
			yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.MONSTER, SolriRel.FL_ASSET_TYPE.PREFAB, name));
			if(string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
			{
				yield break;
			}
			
			SolriRel.FLAssetBundleInfo asset = NGCResMgr.Instance.LastDownlaodAsset;
			m_ProcSet.AddAsset(asset);
			
			// If two monster types map to the same resource name, the second Add finds the key
			// already present and the download stops here.
			if(Add(name, asset) == false) 
			{
				NGCResMgr.Instance.error = "fail to add monster : " + name + " in NGCResPEInGameMonster";
				yield break;
			}
		}
	}
	
	// ______________________________________________________________________________________________________
	// public method
	public override void Clear()
	{
		dataList.Clear();
	}
}
