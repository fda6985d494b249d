/*
 * Keeps projectile prefabs by name in DataList, and GetAsset returns them, or null for an unknown
 * name. Download loads nothing: it sets progress to 0 and then 1, so the step counts as complete
 * at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;

public class NGCResPEPvPProjectile : NGCResProcElem
{
	// control
	private Dictionary<string, GameObject> dataList = new Dictionary<string, GameObject>();
	
	
	public NGCResPEPvPProjectile(NGCResMgr.PROC_ELEM_TYPE elemType)
		: base(elemType)
	{
		
	}
	
	public Dictionary<string, GameObject> DataList
	{
		get { return dataList; }
	}
	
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
		
		SetProgress(1.0f);
		
		yield break;
	}
	
	/// <summary>
	/// Empties the dictionary but keeps the same instance, so references taken through DataList
	/// stay valid and see it empty.
	/// </summary>
	public override void Clear()
	{
		dataList.Clear();
	}
}
