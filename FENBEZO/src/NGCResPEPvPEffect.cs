/*
 * Loads the effect prefabs named in the CHARACTER step's effectNameList, so that step must run
 * first. It keeps them by name for GetAsset and for the Sound step, which reads DataList. Progress
 * is effects loaded over effects listed, and match progress goes to the server at the end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;

public class NGCResPEPvPEffect : NGCResProcElem
{
	// control
	private Dictionary<string, GameObject> dataList = new Dictionary<string, GameObject>();
	
	
	public NGCResPEPvPEffect(NGCResMgr.PROC_ELEM_TYPE elemType)
		: base(elemType)
	{
		
	}
	
	public Dictionary<string, GameObject> DataList
	{
		get { return dataList; }
	}
	
	/// <summary>
	/// A null asset returns true, so Download still passes it on to AddAsset. A bundle with no
	/// object or a repeated name returns false, and that bundle is not registered again.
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
			dataList.Add(name, asset.GetRef() as GameObject);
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
		
		NGCResPSPvP psInGame = m_ProcSet as NGCResPSPvP;
		NGCResPEPvPCharacter peCha = (NGCResPEPvPCharacter)psInGame.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.CHARACTER);
		
		if( NGCUIInGameLoadingMgr.root != null )
		{
			NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.FX);
		}
		
		// Particle Prefab들은 FLResourceMgr을 통해서 로드해야 한다.
		// raycast를 가능하게 하려면 collider가 필요한데,  이 처리를 FLResourceMgr.Load_Effect에서 함.
		int totalCnt = peCha.ChaResourceInfo.effectNameList.Count;
		int curCnt = 0;
		
		// With an empty list the loop never runs, so totalCnt 0 is never divided by and progress
		// goes straight to 1.
		for( int i = 0; i < peCha.ChaResourceInfo.effectNameList.Count; ++i )
		{
			string name = peCha.ChaResourceInfo.effectNameList[i];
			yield return NGCResMgr.Instance.Mono.StartCoroutine( NGCResMgr.Instance.Load( NGCResMgr.NGC_RESOURCE_TYPE.FX, FL_ASSET_TYPE.PREFAB, name ) );
			
			if( !string.IsNullOrEmpty( NGCResMgr.Instance.error ) )
			{
				NGCResMgr.Instance.error = NGCResMgr.Instance.error + " in NGCResPEPvPEffect";
				yield break;
			}
			
			FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.PREFAB, name );
			
			if( Add(name, asset) )
			{
				m_ProcSet.AddAsset( asset );
			}
			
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
