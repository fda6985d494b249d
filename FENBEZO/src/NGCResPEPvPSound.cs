/*
 * Loads every sound clip the PvP match needs and keeps them by resource name for GetAsset. It
 * reads the CHARACTER step's soundNameList and the EFFECT step's DataList, so both steps must
 * finish Download first. Character sounds load first, then a list of the map's BGM sounds and
 * effect sounds with each name listed once. Progress is the share of clips done across both lists,
 * and the match server is told once all clips are loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;

public class NGCResPEPvPSound : NGCResProcElem
{
	// control
	private Dictionary<string, AudioClip>	dataList = new Dictionary<string, AudioClip>();
	
	
	public NGCResPEPvPSound(NGCResMgr.PROC_ELEM_TYPE elemType)
		: base(elemType)
	{
		
	}
	
	public Dictionary<string, AudioClip> DataList
	{
		get{ return dataList; }
	}
	
	/// <summary>
	/// Returns true for a null asset, which is not counted as an error. Returns false when the
	/// bundle holds no object or the name is already stored, so the first clip under a name is the
	/// one kept. Download ignores the result.
	/// </summary>
	private bool Add(string name, FLAssetBundleInfo asset)
	{
		if( asset == null )
		{
			// 에러는 아니고..
			return true;
		}
		
		if( asset.GetRef() != null &&
			dataList.ContainsKey(name) == false )
		{
			dataList.Add(name, asset.GetRef() as AudioClip);
			return true;
		}
		
		return false;
	}
	
	public override Object GetAsset(string name)
	{
		if( dataList.ContainsKey(name) )
			return dataList[name];
		
		return null;
	}
	
	
	// overriding
	public override IEnumerator Download()
	{
		SetProgress(0.0f);

		if( NGCUIInGameLoadingMgr.root != null )
		{
			NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.SOUND);
		}
		
		NGCResPSPvP psInGame = (NGCResPSPvP)m_ProcSet;
		NGCResPEPvPCharacter peCha = (NGCResPEPvPCharacter)psInGame.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.CHARACTER);
		NGCResPEPvPEffect peEffect = m_ProcSet.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.EFFECT) as NGCResPEPvPEffect;
		
		// Despite its name, this list gathers the map BGM and effect sounds to load, each resource
		// name once; character sound names are not checked against it.
		List<string> exceptMapSoundNameList = new List<string>(); //같은 이름이 있으면 않뺀다. 캐릭터, Fx 사운드 다운 받고 맵사운드를 다운 받을때 생략하기위한 리스트..
		
		
		
		int mapID = NGCPvPMgr.Instance.InGame.MapID;
		
		DBMap dbMap = NGCDataMgr.Instance.DBNMapListB.Get(new DBMap(mapID), new DBMapComparer());
		// If the map id has no DB entry, no BGM sounds are queued and BGMSoundID keeps its
		// previous value.
		if (dbMap != null)
		{
			NGCInGameStoryModeMgr.Instance.BGMSoundID = dbMap.MapBGM;
			
			List<DBSoundData> soundDatas = GameSoundDataMgr.Instance.GetGameSoundDataList(NGCInGameStoryModeMgr.Instance.BGMSoundID);
			foreach(DBSoundData sData in soundDatas)
			{
				if( !exceptMapSoundNameList.Contains(sData.m_ResourceName) )
				{
					exceptMapSoundNameList.Add(sData.m_ResourceName);
				}
			}
		}
		
		//Fx에서 사운드 미리 추가..
		foreach (GameObject fxPrefab in peEffect.DataList.Values)
		{
			FLComEffectProcessNor comFX = fxPrefab.GetComponent<FLComEffectProcessNor>();
			// An effect without the FLComEffectProcessNor component, or with a soundID of 0 or
			// less, adds no sounds.
			if( comFX != null && comFX.soundID > 0 )
			{
				List<DBSoundData> soundDatas = GameSoundDataMgr.Instance.GetGameSoundDataList(comFX.soundID);
				foreach(DBSoundData sData in soundDatas)
				{
					if( !exceptMapSoundNameList.Contains(sData.m_ResourceName) )
					{
						exceptMapSoundNameList.Add(sData.m_ResourceName);
					}
				}
			}
		}
		
		// Example: 4 character sounds and 6 listed sounds give totalCnt 10, so progress is 0.5
		// after the fifth clip. The division happens only inside the loops, so a total of 0 is
		// never divided by.
		int totalCnt = peCha.ChaResourceInfo.soundNameList.Count + exceptMapSoundNameList.Count;
		int curCnt = 0;
		
		foreach( string name in peCha.ChaResourceInfo.soundNameList )
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine( NGCResMgr.Instance.Load( NGCResMgr.NGC_RESOURCE_TYPE.SOUND, FL_ASSET_TYPE.AUDIO_CLIP, name ) );
			
			if( !string.IsNullOrEmpty( NGCResMgr.Instance.error ) )
			{
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + " character in NGCResPEInGameSound";
				yield break;
			}
			
			FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.AUDIO_CLIP, name );
			
			// The bundle is registered with the set even when Add rejects it and keeps an earlier
			// clip under the same name.
			m_ProcSet.AddAsset( asset);
			Add(name, asset);
			
			// 값 누적 계산 += 하지 말것..
			curCnt++;
			
			SetProgress((float)curCnt / totalCnt);
		}
		
		
		foreach( string name in exceptMapSoundNameList )
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine( NGCResMgr.Instance.Load( NGCResMgr.NGC_RESOURCE_TYPE.SOUND, FL_ASSET_TYPE.AUDIO_CLIP, name ) );
			
			if( !string.IsNullOrEmpty( NGCResMgr.Instance.error ) )
			{
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + " map etc in NGCResPEInGameSound";
				yield break;
			}
			
			FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.AUDIO_CLIP, name );
			
			m_ProcSet.AddAsset(asset);
			Add(name, asset);
			
			// 값 누적 계산 += 하지 말것..
			curCnt++;
			
			SetProgress((float)curCnt / totalCnt);
		}
		
		SetProgress(1.0f);
		
		NGCPvPMgr.Instance.SendMatchProgressAndLatency(false);
		
		yield break;
	}
	
	public override void Clear()
	{
		dataList.Clear();
	}
}
