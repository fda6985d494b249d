/*
 * Loads every clip in the PvP sound table and writes each clip back into its entry's sourceClip,
 * so after loading the table itself holds the clips. dataList also keeps them by file name for
 * GetAsset. No DataList property is exposed here. Progress advances one step per clip, and the
 * first error stops the loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;
public class NGCResPEJinnPvPSound : NGCResProcElem
{
	Dictionary<string, AudioClip> dataList = new Dictionary<string, AudioClip>();
	
	// ______________________________________________________________________________________________________
	// instance
	public NGCResPEJinnPvPSound(NGCResMgr.PROC_ELEM_TYPE elemType) : base(elemType)
	{
	}
	
	// ______________________________________________________________________________________________________
	// private method
	bool Add(string name, SolriRel.FLAssetBundleInfo asset) 
	{ 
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
		if(dataList.ContainsKey(name)) 
		{
			return dataList[name];
		}
		return null;
	}
	
	// ______________________________________________________________________________________________________
	// IEnumerator
	public override IEnumerator Download()
	{
		// Load start
		SetProgress(0.0f);
		// The table size is the progress denominator. An empty table skips the loop and jumps
		// straight to 1.
		int totalCnt = NGCDataMgr.Instance.DBPvPSoundDic.Dic.Count;

		if (NGCUIInGameLoadingMgr.root != null)
		{
			NGCUIInGameLoadingMgr.root.loadingTextLab.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.SOUND);
		}

		//PVP 사운드만 로드
		int curCnt = 0;
		foreach(PVP_Sound_Data data in NGCDataMgr.Instance.DBPvPSoundDic.Dic.Values)
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.SOUND, SolriRel.FL_ASSET_TYPE.AUDIO_CLIP, data.fileName));
			if(string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
			{
				yield break;
			}
			
			SolriRel.FLAssetBundleInfo asset = SolriRel.FLResourceMgr.Instance.GetAssetBunlde(SolriRel.FL_ASSET_TYPE.AUDIO_CLIP, data.fileName);
			Add(data.fileName, asset);	
			
			m_ProcSet.AddAsset(asset);
			// This changes the shared table entry; Clear empties dataList but leaves these
			// references set.
			data.sourceClip = asset.GetRef() as AudioClip;
			
			curCnt ++;
			// With 5 entries, the third load reports 3 / 5 = 0.6.
			SetProgress((float)curCnt / (float)totalCnt);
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
}
