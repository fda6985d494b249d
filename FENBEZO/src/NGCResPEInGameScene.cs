/*
 * Loads the scene bundle named by the map data through LoadMapAsset and registers it with the
 * owning set; nothing is kept locally.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class NGCResPEInGameScene : NGCResProcElem
{
	public NGCResPEInGameScene(NGCResMgr.PROC_ELEM_TYPE elemType) : base(elemType)
	{
	}
	
	// ______________________________________________________________________________________________________
	// IEnumerator
	public override IEnumerator Download()
	{
		// Load start
		SetProgress(0.0f);
		
		// in game
		NGCResPSInGame psInGame = (NGCResPSInGame)m_ProcSet;
		
		yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.LoadMapAsset(SolriRel.FL_ASSET_TYPE.SCENE, psInGame.MapData.sceneAssetName));
		if(string.IsNullOrEmpty(NGCResMgr.Instance.error) == false) 
		{
			// Appends the scene name so the failing asset can be identified from the error alone.
			NGCResMgr.Instance.error = NGCResMgr.Instance.error + " in NGCResPEInGameScene : (" + psInGame.MapData.sceneAssetName + ")";
			yield break;
		}
		m_ProcSet.AddAsset(NGCResMgr.Instance.LastDownlaodAsset);
		
		// Load end
		SetProgress(1.0f);
	}
}
