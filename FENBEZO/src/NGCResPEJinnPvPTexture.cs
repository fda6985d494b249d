/*
 * Loads the large icon texture of every jinn in the player's selected deck and in the enemy's jinn
 * list. All names are gathered first, with empty slots skipped and repeated names dropped, so each
 * texture loads once. Each name is then fetched as an IMG_JINN texture and stored by name.
 * Progress moves one step per texture, and the first error stops the loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class NGCResPEJinnPvPTexture : NGCResProcElem
{
	Dictionary<string, Texture> dataList = new Dictionary<string, Texture>();
	
	// ______________________________________________________________________________________________________
	// instance
	public NGCResPEJinnPvPTexture(NGCResMgr.PROC_ELEM_TYPE elemType) : base(elemType)
	{
	}
	
	// ______________________________________________________________________________________________________
	// property
	public Dictionary<string, Texture> DataList { get { return dataList; }}
	
	// ______________________________________________________________________________________________________
	// private method
	bool Add(string name, SolriRel.FLAssetBundleInfo asset) 
	{ 
		if(asset == null) return true;
		if(asset.GetRef() != null && dataList.ContainsKey(name) == false) 
		{
			dataList.Add(name, asset.GetRef() as Texture);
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
			NGCUIInGameLoadingMgr.root.loadingTextLab.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.TEXTURE);
		}

		// Holds unique icon names in first-seen order: own deck first, then enemy.
		List<string> listLoadAssetName = new List<string>();
		//Jinn
		NGCChaEquip chaEquip = NGCCharacterMgr.Instance.ChaEquip;
		List<NGCItemJinn> listJinn = new List<NGCItemJinn>();
		
		//자신이 보유한 모든 진의 리소스를 다운로드할 수 있도록 함.
		NGCItemJinn[] jinnDecks = NGCCardBTMgr.Instance.GetDeck(NGCCardBTMgr.Instance.SelDeck);
		// Either array can be null, and a null one contributes nothing.
		if(jinnDecks != null)
		{
			for(int i=0; i<jinnDecks.Length; i++)
			{
				if(jinnDecks[i] != null)
				{
					listJinn.Add(jinnDecks[i]);
				}
			}
		}
		
		// The variable is reused for the enemy list after the own deck has been copied into
		// listJinn.
		jinnDecks = NGCCardBTMgr.Instance.EnemyJinnInfo;
		if(jinnDecks != null)
		{
			for(int i=0; i<jinnDecks.Length; i++)
			{
				if(jinnDecks[i] != null)
				{
					listJinn.Add(jinnDecks[i]);
				}
			}
		}
		
		// Example: own jinn with icon names a and b, plus enemy jinn with a and c, give three
		// names, so progress goes 1/3, 2/3, then 1.
		for(int i=0; i<listJinn.Count; i++)
		{
			AddLoadAssetName(listLoadAssetName, listJinn[i].IconSpriteName_L);
		}
		
		// With no names, the loop is skipped and progress jumps straight to 1.
		int totalCnt = listLoadAssetName.Count;
		int curCnt = 0;
		foreach(string name in listLoadAssetName)
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.IMG_JINN, SolriRel.FL_ASSET_TYPE.TEXTURE, name));
			if(string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
			{
				yield break;
			}
			
			SolriRel.FLAssetBundleInfo asset = SolriRel.FLResourceMgr.Instance.GetAssetBunlde(SolriRel.FL_ASSET_TYPE.TEXTURE, name);
			Add(name, asset);	
			m_ProcSet.AddAsset(asset);
			
			curCnt ++;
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
	
	// ______________________________________________________________________________________________________
	// private method
	void AddLoadAssetName(List<string> listLoadAssetName, string name)
	{
		// A linear exact-match scan keeps the list free of repeats.
		for(int a=0; a<listLoadAssetName.Count; a++)
		{
			if(listLoadAssetName[a] == name)
			{
				return;
			}
		}		
		
		listLoadAssetName.Add(name);
	}
}
