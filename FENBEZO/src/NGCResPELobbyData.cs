/*
 * Loads the lobby's monster data prefab and builds NGCDataMgr's monster table from it with
 * Make_15_Monster. Progress moves from 0 to 1 only when every step succeeds. Any failure leaves a
 * message in the shared NGCResMgr error string and ends the coroutine.
 */
using UnityEngine;
using System.Collections;
using SolriRel;

public class NGCResPELobbyData : NGCResProcElem
{
	public NGCResPELobbyData(NGCResMgr.PROC_ELEM_TYPE elemType)
		: base(elemType)
	{
		
	}
	
	// overriding
	public override IEnumerator Download()
	{
		SetProgress(0.0f);

		string pathMon = NGCResMgr.GetPathForMonsterData();
		string fileNameMon = NGCResMgr.GetFileNameForMonsterData(3, 0, 0);
		
		
		yield return NGCResMgr.Instance.Mono.StartCoroutine( FLResourceMgr.Instance.Load( FL_ASSET_TYPE.PREFAB, pathMon, fileNameMon ) );
		// The loader reports failure only through the shared error string, so the string is
		// checked after the load. Here the loader's message is kept with a tag appended, while the
		// later checks overwrite it.
		if( !string.IsNullOrEmpty( NGCResMgr.Instance.error ) )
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
		
		
		if( !NGCDataMgr.Instance.Make_15_Monster(monDataGO) )
		{
			NGCResMgr.Instance.error = "error initialize data at Monster in NGCResPEInGameData";
			yield break;
		}

		SetProgress(1.0f);
		
		yield break;
	}
	
	public override void Clear()
	{
	}
}
