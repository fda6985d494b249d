/*
 * Downloads every projectile prefab named in the map data's projectile list, in list order, and
 * keeps each one under its list name for GetAsset. A load error left in NGCResMgr.Instance.error
 * stops the loop at once. A name that cannot be added also sets an error and stops. Only the start
 * and end progress values are reported, so on failure progress stays at 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class NGCResPEInGameProjectile : NGCResProcElem
{
	Dictionary<string, GameObject> dataList = new Dictionary<string, GameObject>();
	
	// ______________________________________________________________________________________________________
	// instance
	public NGCResPEInGameProjectile(NGCResMgr.PROC_ELEM_TYPE elemType) : base(elemType)
	{
	}
	
	// ______________________________________________________________________________________________________
	// property
	public Dictionary<string, GameObject> DataList { get { return dataList; }}
	
	// ______________________________________________________________________________________________________
	// private method
	bool Add(string name, SolriRel.FLAssetBundleInfo asset) 
	{ 
		// A null bundle is treated as success with nothing stored.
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
		if(dataList.ContainsKey(name)) return dataList[name];
		return null;
	}
	
	// ______________________________________________________________________________________________________
	// IEnumerator
	public override IEnumerator Download()
	{
		// Load start
		SetProgress(0.0f);
		
		// in game
		NGCResPSInGame psInGame = (NGCResPSInGame)m_ProcSet;
		
		foreach(string name in psInGame.MapData.projectileList)
		{
			yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.PROJECTILE, SolriRel.FL_ASSET_TYPE.PREFAB, name));
			if(string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
			{
				yield break;
			}

			SolriRel.FLAssetBundleInfo asset = NGCResMgr.Instance.LastDownlaodAsset;
			// False covers both a bundle with a null reference and a name that appeared earlier in
			// the list.
			if(Add(name, asset) == false)
			{
				NGCResMgr.Instance.error = "fail to add fx : " + name + " in NGCResPEInGameProjectile ";
				yield break;
			}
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
