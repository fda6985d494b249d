/*
 * Displays one jinn card. Show fills the name and level labels, chooses the lobby's jinn texture
 * loader when an image is wanted, stores the large icon name and calls the inherited
 * UpdateTexture. SetDepth draws the level labels and the name above the texture, and changeLayer
 * moves the whole hierarchy onto one render layer.
 */
using UnityEngine;

public class Card_Image : PoolingTexture
{
	public	UILabel	laLv;
	public UILabel	laLv_Val;	
	public UILabel	laName;

	void changeLayer(Transform root , int nLayer)
	{
		root.gameObject.layer = nLayer;
		
		// The result includes inactive objects and the root itself, so the loop skips the root,
		// whose layer is already set.
		Transform[] childs = root.gameObject.GetComponentsInChildren<Transform>(true);
		
		for(int i = 0 ; i < childs.Length ; i++){
				if(root==childs[i])
					continue;
				
				childs[i].gameObject.layer = nLayer;
				changeLayer(childs[i] , nLayer);
		}
	}
	
	public void changeLayer(int nLayer)
	{
		changeLayer(this.transform , nLayer);
	}

	public void ShowTexture(Texture tex)
	{
		m_texture.enabled	= true;
		
		m_texture.mainTexture	= tex;
	}

	public void Show(NGCItemJinn info,bool bShowLv=false, bool bShowImage=true)
	{
		if(info==null)
		{
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(true);

			// Without a lobby, or with bShowImage false, the loader is cleared and the texture is
			// hidden.
			if(bShowImage && LobbyMgr.root!=null)
			{
				m_loader	= LobbyMgr.root.Texture_Loader_Jinn;
				if(m_texture!=null)
					m_texture.enabled	= true;
			}
			else
			{
				m_loader	= null;
				if(m_texture!=null)
					m_texture.enabled	= false;
			}

		laName.text = info.Name;
		if(laLv!=null) laLv.gameObject.SetActive(bShowLv);
		if(laLv_Val!=null)
		{
			laLv_Val.text = info.Level.ToString();
			laLv_Val.gameObject.SetActive(bShowLv);
		}

		m_strTexName = info.IconSpriteName_L;
				
		UpdateTexture();
	}

	public void SetDepth(int nDepth)
	{
		if(m_texture!=null)
			m_texture.depth = nDepth;

		if(laLv!=null)
			laLv.depth = nDepth + 2;

		if(laName!=null)
			laName.depth = nDepth + 6;

		// Without laLv_Val there are no child sprites to order, so the method stops here.
		if(laLv_Val==null)
			return;

		// Only sprites under the level value get re-ordered, not laLv_Val itself. For nDepth 10
		// the texture gets 10, the level label and these sprites 12, and the name 16.
		UISprite[] childs = laLv_Val.GetComponentsInChildren<UISprite>(true);
		if(childs!=null)
		{
			for(int i = 0 ; i < childs.Length ; i++){
				childs[i].depth = nDepth + 2;
			}
		}
	}
}
