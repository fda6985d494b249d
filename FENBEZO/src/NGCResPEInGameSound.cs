/*
 * Loads the audio clips for a story battle in two passes that share dataList. Download loads only
 * the map's background music, found by looking up the selected map by ID and expanding its BGM
 * sound ID into resource names. DownloadAdditional then gathers names from the loaded effects,
 * monsters, map data and character, and loads them in a fixed order. For that, the EFFECT,
 * MONSTER, MAP and CHARACTER elements of the same set must already be filled. Every failure
 * appends a stage tag to NGCResMgr.Instance.error and stops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class NGCResPEInGameSound : NGCResProcElem
{
	Dictionary<string, AudioClip> dataList = new Dictionary<string, AudioClip>();
	
	// ______________________________________________________________________________________________________
	// instance
	public NGCResPEInGameSound(NGCResMgr.PROC_ELEM_TYPE elemType) : base(elemType)
	{
	}
	
	// ______________________________________________________________________________________________________
	// property
	public Dictionary<string, AudioClip> DataList { get { return dataList; }}
	
	// ______________________________________________________________________________________________________
	// private method
	bool Add(string name, SolriRel.FLAssetBundleInfo asset) 
	{ 
		// A null bundle counts as success. A name already stored returns false, which the loops
		// here ignore, so a name found in several lists is kept once with its first clip.
		if(asset == null) return true;
		if(asset.GetRef() != null && dataList.ContainsKey(name) == false) 
		{
			dataList.Add(name, asset.GetRef() as AudioClip);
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
			NGCUIInGameLoadingMgr.root.loadingTextLab.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.SOUND);
		}
		
		// in game
		NGCResPSInGame psInGame = (NGCResPSInGame)m_ProcSet;
		NGCResPECharacter peCha = (NGCResPECharacter)psInGame.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.CHARACTER);
		NGCResPEInGameMonster peMon = (NGCResPEInGameMonster)psInGame.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.MONSTER);
		NGCResPEInGameMap peMap = (NGCResPEInGameMap)psInGame.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.MAP);
		NGCResMapData mapData = psInGame.MapData;
		NGCResPEInGameEffect peEffect = m_ProcSet.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.EFFECT) as NGCResPEInGameEffect;
		List<string> exceptMapSoundNameList = new List<string>();
		
		// Only ID is set on this probe object, and DBMapComparer decides which table entry matches
		// it.
		DBMap searchMap = new DBMap();
		searchMap.ID = NGCInGameStoryModeMgr.Instance.SelectedMap.DBMap.ID;
		DBMap dbMap = NGCDataMgr.Instance.DBNMapListB.Get(searchMap, new DBMapComparer());
		// With no matching map the name list stays empty, and only progress is reported.
		if(dbMap != null)
		{
			// Stores the map's BGM ID on the story mode manager as a side effect of loading.
			NGCInGameStoryModeMgr.Instance.BGMSoundID = dbMap.MapBGM;
			List<DBSoundData> soundDatas = GameSoundDataMgr.Instance.GetGameSoundDataList(NGCInGameStoryModeMgr.Instance.BGMSoundID);
			foreach(DBSoundData sData in soundDatas) 
			{
				// One sound ID can expand to several entries; repeated resource names are loaded
				// once.
				if(exceptMapSoundNameList.Contains(sData.m_ResourceName) == false)
				{
					exceptMapSoundNameList.Add(sData.m_ResourceName);
				}
			}
		}
		
		foreach(string name in exceptMapSoundNameList)
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.SOUND, SolriRel.FL_ASSET_TYPE.AUDIO_CLIP, name));
			if(string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
			{
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + " map etc in NGCResPEInGameSound";
				yield break;
			}

			
			// The bundle is fetched from the resource manager by type and name rather than through
			// LastDownlaodAsset.
			SolriRel.FLAssetBundleInfo asset = SolriRel.FLResourceMgr.Instance.GetAssetBunlde(SolriRel.FL_ASSET_TYPE.AUDIO_CLIP, name);
			m_ProcSet.AddAsset(asset);
			
			Add(name, asset);
		}
		
		// Load end
		SetProgress(1.0f);
	}
	
	// ______________________________________________________________________________________________________
	// public method
	public override void Clear()
	{
		dataList.Clear();
	}
	
	public override IEnumerator DownloadAdditional()
	{
		// in game
		NGCResPSInGame psInGame = (NGCResPSInGame)m_ProcSet;
		NGCResPECharacter peCha = (NGCResPECharacter)psInGame.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.CHARACTER);
		NGCResPEInGameMonster peMon = (NGCResPEInGameMonster)psInGame.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.MONSTER);
		NGCResPEInGameMap peMap = (NGCResPEInGameMap)psInGame.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.MAP);
		NGCResMapData mapData = psInGame.MapData;
		NGCResPEInGameEffect peEffect = m_ProcSet.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.EFFECT) as NGCResPEInGameEffect;
		// This list holds the sounds tied to effect prefabs whose soundID is positive, and it is
		// loaded last.
		List<string> exceptMapSoundNameList = new List<string>();
		{
			// fx에서만 shurikenparticle을 사용하기 때문에 fx와 관련된 sound는 fx에 포함시켜야 한다.
			foreach(UnityEngine.GameObject fxPrefab in peEffect.DataList.Values)
			{
				// Effect prefabs without FLComEffectProcessNor, or with soundID 0, add nothing.
				FLComEffectProcessNor comFX = fxPrefab.GetComponent<FLComEffectProcessNor>();
				if(comFX != null && comFX.soundID > 0)
				{
					List<DBSoundData> soundDatas = GameSoundDataMgr.Instance.GetGameSoundDataList(comFX.soundID);
					foreach(DBSoundData sData in soundDatas) 
					{
						if(exceptMapSoundNameList.Contains(sData.m_ResourceName) == false)
						{
							exceptMapSoundNameList.Add(sData.m_ResourceName);
						}
					}
				}
			}
		}	
		// Monster sounds come from two sources: each loaded monster prefab's own sound list, and
		// the BGM of each placed monster looked up by type and level.
		List<string> monsterSoundNameList = new List<string>();
		foreach(GameObject monGO in peMon.DataList.Values)
		{
			// Precondition: every loaded monster prefab carries FLComObjectResource.
			FLComObjectResource obRes = monGO.GetComponent<FLComObjectResource>();
			foreach(string name in obRes.soundResource.list)
			{
				if(monsterSoundNameList.Contains(name) == false)
				{
					monsterSoundNameList.Add(name);
				}
			}
		}
		
		GameObject mapPrefab = peMap.GetAsset() as GameObject;
		ComBSMapMgr comMap = mapPrefab.GetComponent<ComBSMapMgr>();
		BSComSpawnElement[] spawnElems = comMap.spawnGO.GetComponentsInChildren<BSComSpawnElement>(true);
		foreach (BSComSpawnElement se in spawnElems)
		{
			NGCDBMonster searchMonster = new NGCDBMonster();
			// The probe uses both type and level, so one type placed at two levels can yield two
			// different BGM IDs.
			searchMonster.MONSTER_PK = (int)se.monType;
			searchMonster.LEVEL = se.level;
			NGCDBMonster findDBMon = NGCDataMgr.Instance.DBMonsterListB.Get(searchMonster, new NGCDBMonsterComparer());
			if (findDBMon != null && findDBMon.MONSTER_BGM_ID > 0)
			{
				List<DBSoundData> soundDatas = GameSoundDataMgr.Instance.GetGameSoundDataList(findDBMon.MONSTER_BGM_ID);
				foreach(DBSoundData sData in soundDatas) 
				{
					if(monsterSoundNameList.Contains(sData.m_ResourceName) == false)
					{
						monsterSoundNameList.Add(sData.m_ResourceName);
					}
				}
			}
		}
		
		// Add sound data list
		foreach(string name in mapData.audioClipList)
		{
			// Load order is map clips, character clips, monster clips, then effect clips, and each
			// loop has its own error tag.
			yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.SOUND, SolriRel.FL_ASSET_TYPE.AUDIO_CLIP, name));
			if(string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
			{
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + " map sound in NGCResPEInGameSound";
				yield break;
			}

			
			SolriRel.FLAssetBundleInfo asset = SolriRel.FLResourceMgr.Instance.GetAssetBunlde(SolriRel.FL_ASSET_TYPE.AUDIO_CLIP, name);
			m_ProcSet.AddAsset(asset);
			
			// For a name repeated across lists, Load is called again, but dataList keeps the first
			// clip.
			Add(name, asset);
		}
		
		// Character sound names come from the CHARACTER element's resource info.
		foreach(string name in peCha.ChaResourceInfo.soundNameList)
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.SOUND, SolriRel.FL_ASSET_TYPE.AUDIO_CLIP, name));
			if(string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
			{
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + " character in NGCResPEInGameSound";
				yield break;
			}

			
			SolriRel.FLAssetBundleInfo asset = SolriRel.FLResourceMgr.Instance.GetAssetBunlde(SolriRel.FL_ASSET_TYPE.AUDIO_CLIP, name);
			m_ProcSet.AddAsset(asset);
			
			Add(name, asset);
		}
		
		// monsterSoundNameList
		foreach(string name in monsterSoundNameList)
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.SOUND, SolriRel.FL_ASSET_TYPE.AUDIO_CLIP, name));
			if(string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
			{
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + " monsterSoundName in NGCResPEInGameSound";
				yield break;
			}

			
			SolriRel.FLAssetBundleInfo asset = SolriRel.FLResourceMgr.Instance.GetAssetBunlde(SolriRel.FL_ASSET_TYPE.AUDIO_CLIP, name);
			m_ProcSet.AddAsset(asset);
			
			Add(name, asset);
		}
		
		foreach(string name in exceptMapSoundNameList)
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.SOUND, SolriRel.FL_ASSET_TYPE.AUDIO_CLIP, name));
			if(string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
			{
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + " map etc in NGCResPEInGameSound";
				// Leaving with break ends the coroutine the same way yield break would, since
				// nothing follows this loop.
				break;
			}
			
			
			SolriRel.FLAssetBundleInfo asset = SolriRel.FLResourceMgr.Instance.GetAssetBunlde(SolriRel.FL_ASSET_TYPE.AUDIO_CLIP, name);
			m_ProcSet.AddAsset(asset);
			
			Add(name, asset);
		}
	}
}
