/*
 * Shares loaded textures among UITextures through a cache with a size cap. PoolingTexture ties one
 * UITexture to a TextureLoader by texture name: it requests the texture on enable and releases its
 * reference on disable. TextureLoader keys each Item by texture name and keeps the loaded bundle
 * plus the UITextures showing it. It loads misses asynchronously through NGCResMgr and evicts the
 * least-referenced loaded entry when full. A UITexture without a real texture shows
 * ComNGCApp.root.Mask.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;


public class PoolingTexture : MonoBehaviour {
	protected TextureLoader m_loader;
	protected bool			m_bRandering = default(bool);
	protected string		m_strTexName;
	public UITexture		m_texture;

	public void 	OnEnable()
	{
		// Set before the name check so a later UpdateTexture still knows the component is showing.
		m_bRandering = true;
		//이름이 비어있는 것은 리턴
		if( m_strTexName == string.Empty || m_loader == null || m_strTexName == null )
			return;
		
		m_loader.SetTexture(m_strTexName, m_texture);
	}

	public void 	OnDisable()
	{ 
		m_bRandering = false;
		//이름이 비어있는 것은 리턴
		if( m_strTexName == string.Empty || m_loader == null || m_strTexName == null )
			return;
		
		// Dropping the reference lowers this texture's count, which makes it a likelier eviction
		// choice.
		m_loader.Remove_UITexture_Reference(m_texture);
	}

	public void		UpdateTexture()
	{
		if( m_loader == null || m_strTexName == null )
			return;
		
		if( m_bRandering )
		{
			m_loader.SetTexture(m_strTexName, m_texture);
		}
		else
		{
			m_loader.SetEmptyTexture(m_texture);
		}
	}
}

public class TextureLoader
{
	public class Item
	{
		public FLAssetBundleInfo 	asset;				//계속 들고 있어야 한다.
		public List<UITexture> 		listRef;			//현재 이 텍스쳐를 참조하는 곳의 목록.

		public int refTexCount
		{
			get
			{
				if( listRef == null )
					return 0;
				
				return listRef.Count;
			}
		}
	}

	private int m_nMaxCount;
	private NGCResMgr.NGC_RESOURCE_TYPE m_eType;
	private Dictionary<string, Item> m_dicItem;
	private bool m_bIsInit = false;
	private DelegateBaseFunc loadEndCBFunc = null;

	public string Error = string.Empty;

	public int TextureCount
	{
		get
		{
			if( m_dicItem == null )
				return 0;
			
			return m_dicItem.Count;
		}
	}
	
	public void Destroy()
	{
		ReleaseAll();
		m_dicItem = null;
	}

	public void Init(NGCResMgr.NGC_RESOURCE_TYPE eType, int nMaxCount)
	{
		// Calls after the first are ignored, so the type and cap are fixed for this loader.
		if( m_bIsInit ) return;

		m_eType = eType;
		m_nMaxCount = nMaxCount;
		m_dicItem = new Dictionary<string, Item>();
		m_bIsInit = true;
	}

	public void ReleaseAll()
	{
		if( m_dicItem != null )
		{
			foreach( Item item in m_dicItem.Values )
			{
				// Entries still loading are skipped here but still cleared below. When their load
				// finishes, LoadImageEnd no longer finds them and unloads the asset.
				if( item.asset == null )
				{
					continue;
				}
				
				for( int i = 0; i < item.listRef.Count; ++i)
				{
					if( item.listRef[i] == null ) continue;
					
					if (ComNGCApp.root != null)
						item.listRef[i].mainTexture = null;
				}

				item.listRef.Clear();
				item.listRef = null;
				NGCResMgr.Instance.UnLoad(item.asset);
			}
			m_dicItem.Clear();
		}
	}

	/// <summary>
	/// Evicts the loaded entry with the fewest references, and on a tie keeps the first one
	/// enumerated. With A at 3 references and B at 1, B is removed. Entries still loading are never
	/// chosen, so if all are loading nothing is removed.
	/// </summary>
	private void remove_One()
	{
		if( m_dicItem.Count < 1 )
			return;
		
		Item tempItem = null;
		
		foreach( Item item in m_dicItem.Values )
		{	
			if( item.asset == null )
			{
				continue;
			}

			if( tempItem == null )
			{
				tempItem = item;
			}
			else
			{
				if( item.refTexCount < tempItem.refTexCount )
				{
					tempItem = item;
				}
			}
		}
		
		if( tempItem == null )
			return;
		
		//현재 로딩된 텍스쳐를 참조하고 있는 모든 텍스쳐들의 참조를 없앤다.
		for( int i = 0; i < tempItem.listRef.Count; ++i)
		{
			if( tempItem.listRef[i] == null ) continue;
			
			if (ComNGCApp.root == null)
			{
				tempItem.listRef[i].mainTexture = null;
				tempItem.listRef[i].gameObject.SetActive(false);
			}
			else
				tempItem.listRef[i].mainTexture = ComNGCApp.root.Mask;
		}
		
		tempItem.listRef.Clear();
		tempItem.listRef = null;

		// The entry is removed by the asset's name, which matches only when that name equals the
		// key the entry was stored under.
		m_dicItem.Remove(tempItem.asset.name);
		NGCResMgr.Instance.UnLoad(tempItem.asset);
	}

	public void 	Remove_UITexture_Reference( UITexture tex )
	{
		if( tex == null ) return;

		if( tex.mainTexture == null )
		{
			SetEmptyTexture(tex);
			return;
		}

		if( tex.mainTexture == ComNGCApp.root.Mask )
			return;
					  
		if( m_dicItem.ContainsKey(tex.mainTexture.name) )
		{
			m_dicItem[ tex.mainTexture.name ].listRef.Remove(tex);
		}
		
		//빈 이미지를 보여주고.
		SetEmptyTexture( tex );
	}
	public void SetEmptyTexture(UITexture tex)
	{
		if( tex == null ) return;
		tex.mainTexture = ComNGCApp.root.Mask;
	}

	//완료 후 한번만 호출되는 델리게이트를 넘긴다.
	public void SetTexture(string strName, UITexture target = null, DelegateBaseFunc loadEndCBFunc_ = null)
	{
		// First detaches the target from the entry of the texture it currently shows.
		if( target != null && target.mainTexture != null && m_dicItem.ContainsKey(target.mainTexture.name) )
		{
			Item prevItem = m_dicItem[target.mainTexture.name];
			for( int i = 0; i < prevItem.listRef.Count; ++i )
			{
				if( target.Equals(prevItem.listRef[i]) )
				{
					prevItem.listRef.RemoveAt(i);
					break;
				}
			}
		}
		
		if( m_dicItem.ContainsKey(strName) )
		{
			if( target == null )
			{
				if (loadEndCBFunc_ != null)
					loadEndCBFunc_();
				return;
			}

			{
				Remove_UITexture_Reference(target);
			}

			Item item = m_dicItem[strName];
			
			bool bFind = false;
			for( int i = 0; i < item.listRef.Count; ++i )
			{
				if( target.Equals(item.listRef[i]) )
				{
					bFind = true;
					break;
				}
			}
			
			if( !bFind ) 
			{
				item.listRef.Add(target);
			}
			
			// If the asset is still loading, LoadImageEnd fills the target later. Only the
			// callback of the request that started the load is invoked then.
			if( item.asset != null )
			{
				target.mainTexture = item.asset.GetRef() as Texture;
				target.gameObject.SetActive(true);

				if (loadEndCBFunc_ != null)
					loadEndCBFunc_();
			}

			m_dicItem[strName] = item;
		}
		else
		{
			Remove_UITexture_Reference(target);
			
			//최대 개수 이상되면 
			if( m_nMaxCount <= m_dicItem.Count )
			{
				remove_One();
			}
			
			Item addItem = new Item();
			{
				addItem.listRef = new List<UITexture>();
				if( target != null )
					addItem.listRef.Add(target);
			}
			
			// Adding the entry before the load starts sends repeat requests for this name down the
			// pending path instead of loading again.
			m_dicItem.Add(strName, addItem);
			DelegateBaseFunc cbFunc = loadEndCBFunc_;
			NGCResMgr.Instance.LoadTextureWithoutProset(m_eType, strName, (err, asset) => OnLoadEnd(strName, cbFunc, err, asset));
		}
	}

	private void OnLoadEnd(string strName, DelegateBaseFunc cbFunc, string err, FLAssetBundleInfo asset)
	{
		// The field carries this request's callback into LoadImageEnd for a single call and is
		// cleared afterwards.
		loadEndCBFunc = cbFunc;
		// A failed load drops its pending entry so a later SetTexture retries it.
		if( !string.IsNullOrEmpty(err) && m_dicItem != null && m_dicItem.ContainsKey(strName) && m_dicItem[strName].asset == null )
			m_dicItem.Remove(strName);
		LoadImageEnd(err, asset);
		loadEndCBFunc = null;
	}
	
	public void LoadImageEnd(string err, FLAssetBundleInfo asset)
	{
		if( string.IsNullOrEmpty(err))
		{
			if( m_dicItem != null && m_dicItem.ContainsKey(asset.name) )
			{
				Item item = m_dicItem[asset.name];
				item.asset = asset;
				m_dicItem[asset.name] = item;
					
				for( int i = 0; i < m_dicItem[asset.name].listRef.Count; ++i )
				{
					if( m_dicItem[asset.name].listRef[i] != null )
					{
						m_dicItem[asset.name].listRef[i].mainTexture = m_dicItem[asset.name].asset.GetRef() as Texture; 
						m_dicItem[asset.name].listRef[i].gameObject.SetActive(true);
					}
				}
				
				//끝나면 한번만 호출되는 함수를 처리하고 삭제한다.
				if( loadEndCBFunc != null )
				{
					loadEndCBFunc();
					loadEndCBFunc = null;
				}  
			}
			else
			{
				// The entry was evicted, released or the loader destroyed while loading, so the
				// asset is unloaded at once.
				NGCResMgr.Instance.UnLoad(asset);
			}
		}
		else
		{
			Error = err;
			NGCErrorCodeMgr.Instance.Process( (int)DefineError.ERROR_NO.LOAD_RESOURCE_TEXTURE_JINN );	
		}
	}

	public int AllReferenceUITextureCount()
	{
		int nRet = 0;

		foreach(Item item in m_dicItem.Values)
		{
			if( item.listRef != null )
			{
				for( int i = 0; i < item.listRef.Count; ++i)
				{
					++nRet;
				}
			}
		}

		return nRet;
	}
}
