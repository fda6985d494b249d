/*
 * Loads the assets for one in-game session as a set of processing elements that share a proc set
 * (m_ProcSet) and the NGCResMgr, FLResourceMgr and NGCDataMgr singletons. Each Download coroutine
 * resets progress, shows a localized loading line when the loading UI exists, and starts loads on
 * NGCResMgr.Instance.Mono. After each load it checks the shared NGCResMgr.Instance.error string
 * and stops on the first error, adding a location suffix. Loaded assets are kept per element by
 * name and registered with the proc set through AddAsset. The elements read each other's results,
 * so order matters: the data element sets MapData for the map and effect elements, the effect
 * element reads the monster element, and the sound element reads the effect and character
 * elements.
 */
using UnityEngine;
using System;
using System.Collections;
using SolriRel;
using System.Collections.Generic;

/// <summary>
/// Collects the audio clips for defence mode, keyed by resource name. Download loads character
/// sounds plus the sounds tied to the map BGM and to effect prefabs; DownloadAdditional loads map,
/// monster and effect sounds.
/// </summary>
public class NGCResPEDefenseSound : NGCResProcElem
{
	/// <summary>
	/// Holds one clip per resource name; the first clip stored under a name is kept, because Add
	/// refuses a name that is already present.
	/// </summary>
	Dictionary<string, AudioClip> dataList = new Dictionary<string, AudioClip>();

	public NGCResPEDefenseSound( NGCResMgr.PROC_ELEM_TYPE elemType )
		: base( elemType )
	{
	}

	public Dictionary<string, AudioClip> DataList
	{
		get { return dataList; }
	}

	/// <summary>
	/// return true is "sucess add".
	/// if result false then proc asset's destroy.
	/// </summary>
	bool Add( string name, FLAssetBundleInfo asset )
	{
		if( asset == null )
		{
			return true;
		}

		if( asset.GetRef() != null && !dataList.ContainsKey(name) )
		{
			dataList.Add( name, asset.GetRef() as AudioClip ); return true;
		}

		return false;
	}

	/// <summary>
	/// Returns null for a name that was never loaded or was dropped by Clear.
	/// </summary>
	public override UnityEngine.Object GetAsset( string name )
	{
		if( dataList.ContainsKey( name ) )
		{
			return dataList[name];
		}

		return null;
	}

	/// <summary>
	/// Loads all character sound names first, then the distinct BGM and effect sound names,
	/// advancing one shared progress counter across both loops.
	/// </summary>
	public override IEnumerator Download()
	{
        SetProgress(0.0f);
		// Loading continues with or without the loading UI; only the label update depends on it.
		if( NGCUIInGameLoadingMgr.root != null )
		{
			NGCUIInGameLoadingMgr.root.loadingTextLab.text =
				SolriRel.FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.SOUND);
		}

		// The hard cast needs a NGCResPSDefense proc set. The effect element must already hold its
		// prefabs, because their sound IDs are read below.
		NGCResPSDefense psDefense	= (NGCResPSDefense)m_ProcSet;
		NGCResPECharacter peCha		= (NGCResPECharacter)psDefense.GetProcElem( NGCResMgr.PROC_ELEM_TYPE.CHARACTER );	
		NGCResMapData mapData		= psDefense.MapData;
		NGCResPEDefenseEffect peEffect = m_ProcSet.GetProcElem( NGCResMgr.PROC_ELEM_TYPE.EFFECT ) as NGCResPEDefenseEffect;

		// Gathers the distinct resource names for the map BGM and for effect sounds; the Contains
		// check keeps each name once.
		List<string> exceptMapSoundNameList = new List<string>();
		{
			// A DBMap carrying only the ID serves as the search key for the comparer-based lookup.
			DBMap searchMap = new DBMap();
			searchMap.ID	= NGCInGameDefenseModeMgr.Instance.GetMapID();
            
			DBMap dbMap = NGCDataMgr.Instance.DBNMapListB.Get( searchMap, new DBMapComparer() );
			if( dbMap != null )
			{
				// BGMSoundID is stored on the mode manager as a side effect, and only when the map
				// row is found.
				NGCInGameDefenseModeMgr.Instance.BGMSoundID = dbMap.MapBGM;
                List<DBSoundData> soundDatas = GameSoundDataMgr.Instance.GetGameSoundDataList(NGCInGameDefenseModeMgr.Instance.BGMSoundID);
				foreach( DBSoundData sData in soundDatas )
				{
					if( !exceptMapSoundNameList.Contains( sData.m_ResourceName ) )
					{
						exceptMapSoundNameList.Add( sData.m_ResourceName );
					}
				}
			}
		}

		// A prefab adds names only if it has FLComEffectProcessNor with a soundID above zero.
		foreach( GameObject fxPrefab in peEffect.DataList.Values )
		{
			FLComEffectProcessNor comFX = fxPrefab.GetComponent<FLComEffectProcessNor>();
			if( comFX != null && comFX.soundID > 0 )
			{
			    List<DBSoundData> soundDatas = GameSoundDataMgr.Instance.GetGameSoundDataList(comFX.soundID);
    			foreach( DBSoundData sData in soundDatas )
				{
					if( !exceptMapSoundNameList.Contains( sData.m_ResourceName ) )
					{
						exceptMapSoundNameList.Add( sData.m_ResourceName );
					}
				}
            }
		}
		
		// Example: with 3 character sounds and 5 gathered names, totalCnt is 8, and after the
		// fourth load progress is 4/8 = 0.5. When both lists are empty, neither loop runs, so no
		// division happens and progress goes straight from 0 to 1.
		int totalCnt = exceptMapSoundNameList.Count + peCha.ChaResourceInfo.soundNameList.Count;
		int curCnt = 0;
        foreach( string name in peCha.ChaResourceInfo.soundNameList )
		{
			// The yield waits for the load coroutine to finish. Any non-empty error string,
			// whatever set it, then ends this coroutine.
			yield return NGCResMgr.Instance.Mono.StartCoroutine ( NGCResMgr.Instance.Load( NGCResMgr.NGC_RESOURCE_TYPE.SOUND, FL_ASSET_TYPE.AUDIO_CLIP, name ) );
			if( !string.IsNullOrEmpty(NGCResMgr.Instance.error) )
			{
				// Appends the location so the proc set can report where loading stopped; the
				// leading space separates it from the earlier text.
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + " in NGCResPEInGameSound";
				yield break;
			}
			
			// The asset is looked up by type and name after the load has finished.
			FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.AUDIO_CLIP, name );
			// A name found in both lists is loaded twice, but the second Add returns false, so the
			// asset is registered only once.
			if( Add( name, asset ) )
			{
				m_ProcSet.AddAsset( asset );
			}

			++curCnt;
            SetProgress((float)curCnt / (float)totalCnt);
		}
		
		foreach( string name in exceptMapSoundNameList )
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine ( NGCResMgr.Instance.Load( NGCResMgr.NGC_RESOURCE_TYPE.SOUND, FL_ASSET_TYPE.AUDIO_CLIP, name ) );
			if( !string.IsNullOrEmpty(NGCResMgr.Instance.error) )
			{
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + " in NGCResPEInGameSound";
				yield break;
			}
			
			FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.AUDIO_CLIP, name );
			if( Add( name, asset ) )
			{
				m_ProcSet.AddAsset( asset );
			}

			++curCnt;
            SetProgress((float)curCnt / (float)totalCnt);
		}
		
        // Sets progress to exactly 1 whatever counts were reached above.
        SetProgress(1.0f);
	}

	/// <summary>
	/// Reports no progress. It gathers effect sounds again, then monster prefab sounds and monster
	/// BGM sounds from the spawn table, and loads them after the map's own clip list.
	/// </summary>
	public override IEnumerator DownloadAdditional()
	{
		NGCResPSDefense psDefense	= (NGCResPSDefense)m_ProcSet;
		NGCResPEDefenseMonster peMon= (NGCResPEDefenseMonster)psDefense.GetProcElem( NGCResMgr.PROC_ELEM_TYPE.MONSTER );
		NGCResPEDefenseMap peMap	= (NGCResPEDefenseMap)psDefense.GetProcElem( NGCResMgr.PROC_ELEM_TYPE.MAP );	
		NGCResMapData mapData		= psDefense.MapData;
		NGCResPEDefenseEffect peEffect = m_ProcSet.GetProcElem( NGCResMgr.PROC_ELEM_TYPE.EFFECT ) as NGCResPEDefenseEffect;
		
		List<string> exceptMapSoundNameList = new List<string>();

		foreach( GameObject fxPrefab in peEffect.DataList.Values )
		{
			FLComEffectProcessNor comFX = fxPrefab.GetComponent<FLComEffectProcessNor>();
			if( comFX != null && comFX.soundID > 0 )
			{
			    List<DBSoundData> soundDatas = GameSoundDataMgr.Instance.GetGameSoundDataList(comFX.soundID);
    			foreach( DBSoundData sData in soundDatas )
				{
					if( !exceptMapSoundNameList.Contains( sData.m_ResourceName ) )
					{
						exceptMapSoundNameList.Add( sData.m_ResourceName );
					}
				}
            }
		}

		List<string> monsterSoundNameList = new List<string>();
		foreach( GameObject monGO in peMon.DataList.Values )
		{
			// Every monster prefab must carry FLComObjectResource, since its sound list is read
			// without a null check.
			FLComObjectResource obRes = monGO.GetComponent<FLComObjectResource>();
			foreach( string name in obRes.soundResource.list )
			{
				if( !monsterSoundNameList.Contains( name ) )
				{
					monsterSoundNameList.Add( name );
				}
			}
		}

		// Each spawn entry is matched to a monster row by MONSTER_PK and LEVEL. Only rows with
		// MONSTER_BGM_ID above zero add names, and names already listed are skipped.
		foreach( KeyValuePair<int, NGCDBDefenseSpawn> dbSpawn in NGCDataMgr.Instance.DBDefenseSpawnDic.Dic )
		{
			NGCDBMonster searchMonster = new NGCDBMonster();
			searchMonster.MONSTER_PK = dbSpawn.Value.MONSTER_PK;
			searchMonster.LEVEL = dbSpawn.Value.LEVEL;
			
			NGCDBMonster findDBMon = NGCDataMgr.Instance.DBMonsterListB.Get( searchMonster, new NGCDBMonsterComparer() );
			if( findDBMon != null && findDBMon.MONSTER_BGM_ID > 0 )
			{
			    List<DBSoundData> soundDatas = GameSoundDataMgr.Instance.GetGameSoundDataList(findDBMon.MONSTER_BGM_ID);
				foreach( DBSoundData sData in soundDatas )
				{
					if( !monsterSoundNameList.Contains( sData.m_ResourceName ) )
					{
						monsterSoundNameList.Add( sData.m_ResourceName );
					}
				}
			}
		}
		
		// Map clips are registered with the proc set before Add and whatever Add returns, unlike
		// the loops below.
		foreach( string name in mapData.audioClipList )
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine ( NGCResMgr.Instance.Load( NGCResMgr.NGC_RESOURCE_TYPE.SOUND, FL_ASSET_TYPE.AUDIO_CLIP, name ) );
			if( !string.IsNullOrEmpty(NGCResMgr.Instance.error) )
			{
				// The " map sound" suffix tells this failure apart from the other sound loops.
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + " map sound in NGCResPEInGameSound";
				yield break;
			}
			
			FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.AUDIO_CLIP, name );
			m_ProcSet.AddAsset( asset );
			
			Add( name, asset );
		}
		
		foreach( string name in monsterSoundNameList )
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine ( NGCResMgr.Instance.Load( NGCResMgr.NGC_RESOURCE_TYPE.SOUND, FL_ASSET_TYPE.AUDIO_CLIP, name ) );
			if( !string.IsNullOrEmpty(NGCResMgr.Instance.error) )
			{
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + " in NGCResPEInGameSound";
				yield break;
			}
			
			FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.AUDIO_CLIP, name );
			if( Add( name, asset ) )
			{
				m_ProcSet.AddAsset( asset );
			}
		}
		
		// Effect sound names that were already stored in Download fail Add here and are not
		// registered again.
		foreach( string name in exceptMapSoundNameList )
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine ( NGCResMgr.Instance.Load( NGCResMgr.NGC_RESOURCE_TYPE.SOUND, FL_ASSET_TYPE.AUDIO_CLIP, name ) );
			if( !string.IsNullOrEmpty(NGCResMgr.Instance.error) )
			{
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + " in NGCResPEInGameSound";
				// This loop is the last statement, so break ends the coroutine just as yield break
				// would, leaving the error set.
				break;
			}
			
			FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.AUDIO_CLIP, name );
			if( Add( name, asset ) )
			{
				m_ProcSet.AddAsset( asset );
			}
		}
	}

	/// <summary>
	/// Only forgets the name-to-clip entries; the assets stay registered with the proc set.
	/// </summary>
	public override void Clear()
	{
		dataList.Clear();
	}
}


/// <summary>
/// Loads the in-game UI prefab once and keeps a reference to it.
/// </summary>
public class NGCResPEDefenseUI : NGCResProcElem
{
	GameObject prefab = null;

	public NGCResPEDefenseUI( NGCResMgr.PROC_ELEM_TYPE elemType )
		: base( elemType )
	{
	}

	/// <summary>
	/// A null asset leaves the previous prefab in place.
	/// </summary>
	void Set( FLAssetBundleInfo asset )
	{
		if( asset != null )
			prefab = asset.GetRef() as GameObject;
	}

	public override UnityEngine.Object GetAsset()
	{
		return prefab;
	}
		
	public override IEnumerator Download()
	{
        SetProgress(0.0f);	
		if( NGCUIInGameLoadingMgr.root != null )
		{
			NGCUIInGameLoadingMgr.root.loadingTextLab.text =
				SolriRel.FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.UI);
		}

		// The result is read from LastDownlaodAsset right after this yield, with no other load in
		// this element in between.
		yield return NGCResMgr.Instance.Mono.StartCoroutine ( NGCResMgr.Instance.LoadUIPrefab( DefineSystem.NGC_SCENE_ID.IN_GAME ) );
		if( !string.IsNullOrEmpty( NGCResMgr.Instance.error ) )
		{
			// This suffix has no leading space, unlike the sound element's.
			NGCResMgr.Instance.error = NGCResMgr.Instance.error + "in NGCResPEDefenseUI";
			yield break;
		}
		
		Set( NGCResMgr.Instance.LastDownlaodAsset );
		m_ProcSet.AddAsset( NGCResMgr.Instance.LastDownlaodAsset );		

        SetProgress(1.0f);	
	}

	public override void Clear()
	{
		prefab = null;
	}
}

/// <summary>
/// Builds the data tables for story, special and tutorial play: map data, optional scenario data
/// and text, and monster data. In any other mode it only moves progress from 0 to 1.
/// </summary>
public class NGCResPEInGameData : NGCResProcElem
{
	public NGCResPEInGameData( NGCResMgr.PROC_ELEM_TYPE elemType )
		: base( elemType )
	{
	}

	public override IEnumerator Download()
	{
        SetProgress(0.0f);

		if( NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.STORY ||
            NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.SPECIAL ||
            NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.TUTORIAL )
		{
			NGCResPSInGame psInGame		= (NGCResPSInGame)m_ProcSet;
			if( NGCUIInGameLoadingMgr.root != null )
			{
				NGCUIInGameLoadingMgr.root.loadingTextLab.text =
					SolriRel.FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.SYSTEM_DATA);
			}

			yield return NGCResMgr.Instance.Mono.StartCoroutine( NGCResMgr.Instance.LoadMapDataAsset( psInGame.MapID, FL_ASSET_TYPE.PREFAB ) );
			if( !string.IsNullOrEmpty(NGCResMgr.Instance.error) )
			{
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + "in NGCResPEInGameData";
				yield break;
			}

			// Takes the asset of the map data load that just finished.
			FLAssetBundleInfo asset = NGCResMgr.Instance.LastDownlaodAsset;
			GameObject mapDataGO = asset.GetRef() as GameObject; 
			ComNGCDBResMapData comMapData = mapDataGO.GetComponent<ComNGCDBResMapData>();
			if( comMapData == null )
			{
				NGCResMgr.Instance.error = "not found ComNGCDBResMapData in NGCResPEInGameData";
				NGCResMgr.Instance.UnLoad( asset, false );
				yield break;
			}
			// The MapData set here is read later through psInGame.MapData by the map and effect
			// elements, so this element must finish first.
			psInGame.MapData = comMapData.mapData;
			// The bundle is unloaded once its mapData reference has been copied to the proc set,
			// and that copied reference stays in use.
			NGCResMgr.Instance.UnLoad( asset, false );

			// The map row always comes from the story mode manager's selection, even in special or
			// tutorial play.
			DBMap dbMap			= NGCInGameStoryModeMgr.Instance.SelectedMap.DBMap;
			int mapID			= dbMap.ID;

            // Scenario assets are loaded only for scenario maps, and only while no ComNGCSelectMap
            // root exists.
            if (dbMap.ScenarioMode && ComNGCSelectMap.root == null)
            {
                GameObject scenarioDataGO = null;
                GameObject scenarioTextGO = null;
                
                // An empty file name skips the scenario data part and leaves scenarioDataGO null.
                string scenarioDataName = NGCResMgr.GetFileNameForScenarioData(mapID);
                if (!string.IsNullOrEmpty(scenarioDataName))
                {
                    string path = NGCResMgr.GetPath(NGCResMgr.NGC_RESOURCE_TYPE.DATA_SCENARIO);
                    yield return NGCResMgr.Instance.Mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, path, scenarioDataName));
                    // This error is passed on without a location suffix.
                    if( !string.IsNullOrEmpty(NGCResMgr.Instance.error) )
                        yield break;

                    FLAssetBundleInfo assetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, scenarioDataName);
			        if( assetInfo == null )
			        {
				        NGCResMgr.Instance.error = "error not found Asset in NGCResPEInGameData";
				        yield break;
			        }

                    scenarioDataGO = assetInfo.GetRef() as GameObject;
			        if( scenarioDataGO == null )
			        {
				        NGCResMgr.Instance.error = "error not found Asset in NGCResPEInGameData";
				        yield break;
			        }
                }

                int mapDBID = dbMap.ID;
                string scenarioTextName = NGCResMgr.Instance.GetFileNameForScenarioText(mapDBID);
                if (!string.IsNullOrEmpty(scenarioTextName))
                {
                    string path = NGCResMgr.GetPath(NGCResMgr.NGC_RESOURCE_TYPE.SCENARIO_TEXT);
                    yield return NGCResMgr.Instance.Mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, path, scenarioTextName));
                    if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
                    {
                        NGCResMgr.Instance.error = NGCResMgr.Instance.error + "in NGCResPEInGameData";
                        yield break;
                    }

                    FLAssetBundleInfo assetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, scenarioTextName);
			        if( assetInfo == null )
			        {
				        NGCResMgr.Instance.error = "error not found Asset in NGCResPEInGameData";
				        yield break;
			        }

                    scenarioTextGO = assetInfo.GetRef() as GameObject;
			        if( scenarioTextGO == null )
			        {
				        NGCResMgr.Instance.error = "error not found Asset in NGCResPEInGameData";
				        yield break;
			        }
                }

                // LoadScenario runs only when both parts loaded. If only one loaded, it is
                // unloaded below without being used.
                if (scenarioDataGO != null && scenarioTextGO != null)
                {
                    if (!NGCDataMgr.Instance.LoadScenario(scenarioDataGO, scenarioTextGO))
                    {
                        NGCResMgr.Instance.error = "error initialize data at Scenario in NGCResPEInGameData";
                        yield break;
                    }
                }

                // Unloads happen after LoadScenario, so the prefabs stay available while the
                // scenario data is built from them.
                if (scenarioDataGO != null)
                    FLResourceMgr.Instance.UnLoad(FL_ASSET_TYPE.PREFAB, scenarioDataName, false);

                if (scenarioTextGO != null)
                    FLResourceMgr.Instance.UnLoad(FL_ASSET_TYPE.PREFAB, scenarioTextName, false);
            }

			// The monster data file is chosen by map type, sub type and theme ID of the proc set.
			string pathMon			= NGCResMgr.GetPathForMonsterData();
			string fileNameMon		= NGCResMgr.GetFileNameForMonsterData( (int)psInGame.MapType, psInGame.SubType, psInGame.MapThemeID );

			yield return NGCResMgr.Instance.Mono.StartCoroutine ( FLResourceMgr.Instance.Load( FL_ASSET_TYPE.PREFAB, pathMon, fileNameMon ) );
			if( !string.IsNullOrEmpty(NGCResMgr.Instance.error) )
			{
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + "in NGCResPEInGameData";
				yield break;
			}

			FLAssetBundleInfo monAssetInfo = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.PREFAB, fileNameMon );
			if( monAssetInfo == null )
			{
				NGCResMgr.Instance.error = "error not found Asset in NGCResPEInGameData";
				yield break;
			}

			GameObject monDataGO = monAssetInfo.GetRef() as GameObject;
			if( monDataGO == null )
			{
				NGCResMgr.Instance.error = "error not found Asset in NGCResPEInGameData";
				yield break;
			}

			// Builds the monster table from the prefab. The monster bundle is not unloaded here,
			// unlike the map data and scenario bundles.
			if( !NGCDataMgr.Instance.Make_15_Monster( monDataGO ) )
			{
				NGCResMgr.Instance.error = "error initialize data at Monster in NGCResPEInGameData";
				yield break;
			}
		}

        SetProgress(1.0f);
    }

	/// <summary>
	/// Clears the scenario and monster tables built by Download.
	/// </summary>
	public override void Clear()
	{
		NGCDataMgr.Instance.Clear_19_Scenario();		
		NGCDataMgr.Instance.Clear_15_Monster();
	}
}

/// <summary>
/// Keeps effect prefabs by name. Download only shows the loading text; the loads happen in
/// DownloadAdditional, which needs MapData and the loaded monster prefabs.
/// </summary>
public class NGCResPEInGameEffect : NGCResProcElem
{
	Dictionary<string, GameObject> dataList = new Dictionary<string, GameObject>();

	public NGCResPEInGameEffect( NGCResMgr.PROC_ELEM_TYPE elemType )
		: base( elemType )
	{
	}

	public Dictionary<string, GameObject> DataList
	{
		get { return dataList; }
	}

	/// <summary>
	/// Same rules as the sound element: null asset gives true, and a missing reference or a
	/// repeated name gives false so the caller skips AddAsset.
	/// </summary>
	bool Add( string name, FLAssetBundleInfo asset )
	{
		if( asset == null )
		{
			return true;
		}

		if( asset.GetRef() != null && !dataList.ContainsKey(name) )
		{
			dataList.Add( name, asset.GetRef() as GameObject );
			return true;
		}

		return false;
	}

	public override UnityEngine.Object GetAsset( string name )
	{
		if( dataList.ContainsKey( name ) )
		{
			return dataList[name];
		}

		return null;
	}

	public override IEnumerator Download()
	{
        SetProgress(0.0f);	
		if( NGCUIInGameLoadingMgr.root != null )
		{
			NGCUIInGameLoadingMgr.root.loadingTextLab.text =
				SolriRel.FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.FX);
		}

        SetProgress(1.0f);	

		yield break;
	}

	public override IEnumerator DownloadAdditional()
	{
        SetProgress(0.0f);	
		
		NGCResPSInGame psInGame		= (NGCResPSInGame)m_ProcSet;
		NGCResPECharacter peCha		= (NGCResPECharacter)psInGame.GetProcElem( NGCResMgr.PROC_ELEM_TYPE.CHARACTER );	
		NGCResPEInGameMonster peMon	= (NGCResPEInGameMonster)psInGame.GetProcElem( NGCResMgr.PROC_ELEM_TYPE.MONSTER );
		
		List<string> monsterEffectNameList = new List<string>();	
		// Every monster prefab must carry FLComObjectResource; each effect name is kept once.
		foreach( GameObject monGO in peMon.DataList.Values )
		{
			FLComObjectResource obRes = monGO.GetComponent<FLComObjectResource>();
			foreach( FLEffectResourceInfo resInfo in obRes.effectResource.list )
			{
				if( !monsterEffectNameList.Contains( resInfo.effectName ) )
				{
					monsterEffectNameList.Add( resInfo.effectName );
				}
			}
		}
		
		int totalCnt = psInGame.MapData.fxList.Count + peCha.ChaResourceInfo.effectNameList.Count + monsterEffectNameList.Count;
		int curCnt = 0;
		// Loads map effects, then character effects, then monster effects. A name in more than one
		// list is loaded again, but Add rejects it and it is not registered twice.
		for( int i=0; i<psInGame.MapData.fxList.Count; ++i )
		{
			string name = psInGame.MapData.fxList[i];
			
			yield return NGCResMgr.Instance.Mono.StartCoroutine ( NGCResMgr.Instance.Load( NGCResMgr.NGC_RESOURCE_TYPE.FX, FL_ASSET_TYPE.PREFAB, name ) );
			if( !string.IsNullOrEmpty(NGCResMgr.Instance.error) )
			{
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + " in NGCResPEInGameEffect";
				yield break;
			}
			
			FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.PREFAB, name );
			if( Add( name, asset ) )
			{
				m_ProcSet.AddAsset( asset );
			}

			++curCnt;
            SetProgress((float)curCnt / (float)totalCnt);
		}
		
		for( int i=0; i<peCha.ChaResourceInfo.effectNameList.Count; ++i )
		{
			string name = peCha.ChaResourceInfo.effectNameList[i];
			
			yield return NGCResMgr.Instance.Mono.StartCoroutine ( NGCResMgr.Instance.Load( NGCResMgr.NGC_RESOURCE_TYPE.FX, FL_ASSET_TYPE.PREFAB, name ) );
			if( !string.IsNullOrEmpty(NGCResMgr.Instance.error) )
			{
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + " in NGCResPEInGameEffect";
				yield break;
			}
			
			FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.PREFAB, name );
			if( Add( name, asset ) )
			{
				m_ProcSet.AddAsset( asset );
			}

			++curCnt;
            SetProgress((float)curCnt / (float)totalCnt);
		}

		foreach( string name in monsterEffectNameList )
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine ( NGCResMgr.Instance.Load( NGCResMgr.NGC_RESOURCE_TYPE.FX, FL_ASSET_TYPE.PREFAB, name ) );
			if( !string.IsNullOrEmpty(NGCResMgr.Instance.error) )
			{
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + " in NGCResPEInGameEffect";
				yield break;
			}
			
			FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.PREFAB, name );
			if( Add( name, asset ) )
			{
				m_ProcSet.AddAsset( asset );
			}

			++curCnt;
            SetProgress((float)curCnt / (float)totalCnt);
		}
		

        // Sets progress to exactly 1 once all three lists are loaded.
        SetProgress(1.0f);	
		yield break;
	}

	/// <summary>
	/// Forgets the stored prefabs only; the proc set keeps its registered assets.
	/// </summary>
	public override void Clear()
	{
		dataList.Clear();
	}
}

/// <summary>
/// Loads the map environment prefab named by MapData.envPrefabAssetName.
/// </summary>
public class NGCResPEInGameMap : NGCResProcElem
{
	GameObject prefab				= null;

	public NGCResPEInGameMap( NGCResMgr.PROC_ELEM_TYPE elemType )
		: base( elemType )
	{
	}

	void Set( FLAssetBundleInfo asset )
	{
		if( asset != null )
		{
			prefab = asset.GetRef() as GameObject;
		}
	}

	public override UnityEngine.Object GetAsset()
	{
		return prefab;
	}

	public override IEnumerator Download()
	{
        SetProgress(0.0f);
		if( NGCUIInGameLoadingMgr.root != null )
		{
			NGCUIInGameLoadingMgr.root.loadingTextLab.text =
				SolriRel.FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.MAP);
		}

		NGCResPSInGame psInGame		= (NGCResPSInGame)m_ProcSet;
		
		// Both branches call LoadMapAsset with the same arguments, so the load type changes only
		// which helper runs.
		if( NGCResMgr.Instance.ResourceLoadType == FL_RESOURCE_LOAD_TYPE.RESOURCE )
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine ( DownloadResource( psInGame.MapData ) );
		}
		else
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine ( DownloadAssetBundle( psInGame.MapData ) );
		}

		yield break;
	}

	private IEnumerator DownloadAssetBundle( NGCResMapData mapData )
	{
		yield return NGCResMgr.Instance.Mono.StartCoroutine ( NGCResMgr.Instance.LoadMapAsset( FL_ASSET_TYPE.PREFAB, mapData.envPrefabAssetName ) );
		// On error it returns without a suffix and without setting progress to 1.
		if( !string.IsNullOrEmpty(NGCResMgr.Instance.error) )
		{
			yield break;
		}

		FLAssetBundleInfo asset = NGCResMgr.Instance.LastDownlaodAsset;
		Set( asset );
		m_ProcSet.AddAsset( asset );
		
		// Progress is set only at the end; it jumps from 0 to 1 with no steps in between.
		SetProgress(1.0f);	
	}

	private IEnumerator DownloadResource( NGCResMapData mapData )
	{
		yield return NGCResMgr.Instance.Mono.StartCoroutine ( NGCResMgr.Instance.LoadMapAsset( FL_ASSET_TYPE.PREFAB, mapData.envPrefabAssetName ) );
		if( !string.IsNullOrEmpty(NGCResMgr.Instance.error) )
		{
			yield break;
		}
		
		FLAssetBundleInfo asset = NGCResMgr.Instance.LastDownlaodAsset;
		Set( asset );
		m_ProcSet.AddAsset( asset );
		
		SetProgress(1.0f);	
	}

	/// <summary>
	/// Drops the prefab reference only; the asset stays registered with the proc set.
	/// </summary>
	public override void Clear()
	{
		prefab = null;
	}
}
