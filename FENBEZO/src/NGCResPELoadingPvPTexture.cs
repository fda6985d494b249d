/*
 * Loads the single loading-screen picture that the PvP manager chooses for the current mode, and
 * keeps it for GetAsset. An empty file name is reported as an error naming the mode, before any
 * load is tried. A failed load gets a tag appended. In both cases the coroutine stops and the
 * texture is left unchanged. No progress is reported here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class NGCResPELoadingPvPTexture : NGCResProcElem
{
	Texture texture;
	
	// ______________________________________________________________________________________________________
	// instance
	public NGCResPELoadingPvPTexture(NGCResMgr.PROC_ELEM_TYPE elemType) : base(elemType)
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
		NGCPvPLoadImageInfo info = NGCPvPMgr.Instance.GetLoadImageInfo();
		if(string.IsNullOrEmpty(info.imgFile))
		{
			// The mode name goes into the message so the missing entry can be traced to its mode.
			NGCResMgr.Instance.error = string.Format("not found texture in {0} mode in NGCResPELoadingPvPTexture", NGCPvPMgr.Instance.PvPMode.ToString());
			yield break;
		}
		
		yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.IMG_ETC, SolriRel.FL_ASSET_TYPE.TEXTURE, info.imgFile));
		if(string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
		{
			NGCResMgr.Instance.error = NGCResMgr.Instance.error + "in NGCResPELoadingPvPTexture";
			yield break;
		}
		// Looks up the bundle just loaded, by type and file name.
		SolriRel.FLAssetBundleInfo asset = SolriRel.FLResourceMgr.Instance.GetAssetBunlde(SolriRel.FL_ASSET_TYPE.TEXTURE, info.imgFile);
		Set(asset);
		m_ProcSet.AddAsset(asset);
	}
	
	// ______________________________________________________________________________________________________
	// public method
	public override void Clear()
	{
		// Drops only the reference that GetAsset returns.
		texture = null;
	}
}
