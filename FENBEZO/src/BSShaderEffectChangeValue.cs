/*
 * Swaps the look of every skinned mesh renderer under one object and can undo the swap. The first
 * Initailize caches the renderers together with each one's original main texture and colour, in
 * the same order. SetIce and SetBlood apply the texture and colour from shared data, SetColor
 * changes only the colour, and Revert restores the cached values by index. Because the cache is
 * built only once, calling Initailize again with a different object keeps the first object's
 * renderers.
 */
using UnityEngine;
using System.Collections.Generic;

public class BSShaderEffectChangeValue
{
	// ---------------------------------------------------------
	// variable
	private GameObject obj = null;

	public class OriInfo
	{
		public List<Texture> originTextureList = new List<Texture>();
		public List<Color> originColorList = new List<Color>();
	}

	private OriInfo oriInfo = new OriInfo();
	private Renderer[] renderers = null;

	public bool Initailize(GameObject obj)
	{
		this.obj = obj;

		if ( renderers == null  )
		{
			renderers = this.obj.GetComponentsInChildren<SkinnedMeshRenderer>();
			if ( renderers != null  )
			{
				foreach( SkinnedMeshRenderer renderer in renderers   )
				{
				 	// renderer.material gives each renderer its own material instance, so the
				 	// changes below do not touch the shared asset.
				 	oriInfo.originTextureList.Add(renderer.material.mainTexture) ;
				 	oriInfo.originColorList.Add(renderer.material.color) ;
				}
			}
			else
			{
				return false;	
			}
		}

		return true;
    }

	// ---------------------------------------------------------
	// public function

	public void SetIce()
	{
		if ( renderers != null  )
		{
			foreach( Renderer renderer in renderers   )
			{
				renderer.material.mainTexture = NGCDataMgr.Instance.DataVar.shaderEffect.ice.texture ;
				renderer.material.color = NGCDataMgr.Instance.DataVar.shaderEffect.ice.color ;
			}
		}

	}	
	public void SetBlood()
	{
		if ( renderers != null  )
		{
			foreach( Renderer renderer in renderers   )
			{
				renderer.material.mainTexture = NGCDataMgr.Instance.DataVar.shaderEffect.blood.texture ;
				renderer.material.color = NGCDataMgr.Instance.DataVar.shaderEffect.blood.color ;

	    	}
		}

	}

	public void SetColor(Color color )
	{
		if ( renderers != null  )
		{
			foreach( Renderer renderer in renderers   )
			{
				renderer.material.color = color ;
			}
		}
	}

	public void Revert()
	{
		if ( renderers != null  )
		{
			// Index i pairs each renderer with the entries added for it in Initailize; the lists
			// must stay in that order.
			for( int i = 0 ; i < renderers.Length; ++i   )
			{
				renderers[i].material.mainTexture = oriInfo.originTextureList[i] ;
				renderers[i].material.color = oriInfo.originColorList[i] ;
				
			}
		}

	}
}
