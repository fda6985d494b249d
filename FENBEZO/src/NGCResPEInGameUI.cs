/*
 * Loads the battle interface prefab through LoadUIPrefab for the in-game scene, registers it with
 * the owning set, and keeps a reference that GetAsset returns. On a load error a tag is appended
 * and the coroutine stops before Set runs. GetAsset then keeps returning the earlier prefab, or
 * null after Clear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class NGCResPEInGameUI : NGCResProcElem
{
	GameObject prefab;
	
	// ______________________________________________________________________________________________________
	// instance
	public NGCResPEInGameUI(NGCResMgr.PROC_ELEM_TYPE elemType) : base(elemType)
	{
	}

	// ______________________________________________________________________________________________________
	// private method
	void Set(SolriRel.FLAssetBundleInfo asset) 
	{
		// A null bundle leaves the previous prefab in place.
		if(asset != null)
		{
			prefab = asset.GetRef() as GameObject;
		}
	}
	
	// ______________________________________________________________________________________________________
	// public method
	public override Object GetAsset()
	{
		return prefab;
	}
	
	// ______________________________________________________________________________________________________
	// IEnumerator
	public override IEnumerator Download()
	{
		// Load start
		SetProgress(0.0f);
		
		if (NGCUIInGameLoadingMgr.root != null)
		{
			NGCUIInGameLoadingMgr.root.loadingTextLab.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.UI);
		}
		// UI
		yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.LoadUIPrefab(DefineSystem.NGC_SCENE_ID.IN_GAME));
		if(string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
		{
			NGCResMgr.Instance.error = NGCResMgr.Instance.error + "in NGCResPEInGameUI";
			yield break;
		}
		m_ProcSet.AddAsset(NGCResMgr.Instance.LastDownlaodAsset);
		// Both reads of LastDownlaodAsset see the bundle that LoadUIPrefab has just loaded.
		Set(NGCResMgr.Instance.LastDownlaodAsset);
		
		// Load end
		SetProgress(1.0f);
	}
	
	// ______________________________________________________________________________________________________
	// public method
	public override void Clear()
	{
		prefab = null;
	}
}
