/*
 * Downloads every effect listed in the effect manager's table, one at a time, and stores each
 * prefab under its effect name. Progress rises one step per loaded effect. The first error in
 * NGCResMgr.Instance.error stops the loop and leaves progress where it was.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;
public class NGCResPEJinnPvPEffect : NGCResProcElem
{
	Dictionary<string, GameObject> dataList = new Dictionary<string, GameObject>();
	
	// ______________________________________________________________________________________________________
	// instance
	public NGCResPEJinnPvPEffect(NGCResMgr.PROC_ELEM_TYPE elemType) : base(elemType)
	{
	}
	
	// ______________________________________________________________________________________________________
	// property
	public Dictionary<string, GameObject> DataList { get { return dataList; }}

	// ______________________________________________________________________________________________________
	// private method
	bool Add(string name, SolriRel.FLAssetBundleInfo asset) 
	{ 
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

		// The count is read before the loop. With zero effects the loop never runs, so the
		// division below never sees zero.
		int totalCnt = SolriRel.FLEffectMgr.Instance.EffectList.Datas.Count;

		if (NGCUIInGameLoadingMgr.root != null)
		{
			NGCUIInGameLoadingMgr.root.loadingTextLab.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.FX);
		}

		int curCnt = 0;
		foreach(FLEffectInfo data in SolriRel.FLEffectMgr.Instance.EffectList.Datas.Values)
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.FX, SolriRel.FL_ASSET_TYPE.PREFAB, data.effectName));
			if(string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
			{
				yield break;
			}
			
			SolriRel.FLAssetBundleInfo asset = SolriRel.FLResourceMgr.Instance.GetAssetBunlde(SolriRel.FL_ASSET_TYPE.PREFAB, data.effectName);
			// The result is ignored, so a repeated effect name or a null reference is skipped
			// without an error.
			Add(data.effectName, asset);	
			m_ProcSet.AddAsset(asset);
			
			curCnt ++;
			// With 4 effects, progress goes 0.25, 0.5, 0.75, then 1.0.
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
