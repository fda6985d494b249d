/*
 * Picks one loading-screen entry at random from the configured list, loads its image, and keeps
 * both. The entry is exposed through LoadImgInfo and the texture through GetAsset. A null entry
 * and a failed load are both reported to Bugsnag with the random index. A failed load also appends
 * a tag to the manager's error and stops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class NGCResPELoadingTexture : NGCResProcElem
{
	/// <summary>
	/// Set by Download and reset by Clear; LoadImgInfo returns it.
	/// </summary>
	NGCDataLoadImgInfo loadingInfo = null;
	Texture texture;
	
	// ______________________________________________________________________________________________________
	// instance
	public NGCResPELoadingTexture(NGCResMgr.PROC_ELEM_TYPE elemType) : base(elemType)
	{
	}
	
	// ______________________________________________________________________________________________________
	// private method
	void Set(SolriRel.FLAssetBundleInfo asset) 
	{
		if(asset != null)
		{
			texture = asset.GetRef() as Texture;
		}
	}
	
	public NGCDataLoadImgInfo LoadImgInfo
	{
		get { return loadingInfo; }
	}
	// ______________________________________________________________________________________________________
	// public method
	public override Object GetAsset()
	{
		return texture;
	}
	
	// ______________________________________________________________________________________________________
	// IEnumerator
	public override IEnumerator Download()
	{
		// Load start
		// 로딩이미지 번호 랜덤
		int ran = Random.Range(0, NGCDataMgr.Instance.DataVar.loadImage.loadImageNames.Count);
		// Random.Range with ints excludes its upper bound, so with 5 entries ran is 0 to 4, always
		// a valid index.
		loadingInfo = NGCDataMgr.Instance.DataVar.loadImage.loadImageNames[ran];
		
		if (loadingInfo == null)
		{
			string msg = string.Format( "ran = {0}", ran);
			// Reports the index, then stops with an error.
			Bugsnag.AddToTab("Message", "Download in NGCResPELoadingTexture(1) , loadingInfo is null", msg);
			Bugsnag.Notify(new System.NullReferenceException());
			
			NGCResMgr.Instance.error = NGCResMgr.Instance.error + "in NGCResPELoadingTexture";
			yield break;
		}
		
		yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.IMG_ETC, SolriRel.FL_ASSET_TYPE.TEXTURE, loadingInfo.imgName));
		if(string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
		{
			// Adds the image name so the report identifies the exact file.
			string msg = string.Format( "ran = {0}, imgName = {1}", ran, loadingInfo.imgName);
			Bugsnag.AddToTab("Message", "Download in NGCResPELoadingTexture(2) , Tex Load Error", msg);
			Bugsnag.Notify(new System.SystemException());
			
			NGCResMgr.Instance.error = NGCResMgr.Instance.error + "in NGCResPELoadingTexture";
			yield break;
		}
		SolriRel.FLAssetBundleInfo asset = SolriRel.FLResourceMgr.Instance.GetAssetBunlde(SolriRel.FL_ASSET_TYPE.TEXTURE, loadingInfo.imgName);
		Set(asset);
		m_ProcSet.AddAsset(asset);
	}
	
	// ______________________________________________________________________________________________________
	// public method
	public override void Clear()
	{
		// Resets only the chosen entry; texture keeps its last value until the next Set.
		loadingInfo = null;
	}
	
	
}
