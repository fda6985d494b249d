/*
 * Builds a layered guild emblem from one encoded value. Zero shows only the placeholder sprite;
 * any other value is split by DefineNGCGamePlay.GetGuildSymbolImageID into outline, background and
 * core IDs, and each ID is looked up in the guild symbol table and drawn at its atlas size. Depths
 * stack upward from a base the caller supplies.
 */
using UnityEngine;

public class Guild_Symbol : MonoBehaviour 
{
	public UISprite m_spOutline;
	public UISprite m_spBG;
	public UISprite m_spCore;
	public UISprite m_spNoGuild;

	/// <summary>
	/// Layers sit just above nDepthBG; a base of 10 gives outline 11, background 12, core 13 and
	/// placeholder 14.
	/// </summary>
	public void Show( int nVersion, int nDepthBG )
	{
		m_spOutline.depth = nDepthBG+1;
		m_spBG.depth = nDepthBG+2;
		m_spCore.depth = nDepthBG+3;
		m_spNoGuild.depth = nDepthBG+4;

		if( nVersion == 0 )
		{
			m_spNoGuild.gameObject.SetActive( true );
			m_spOutline.gameObject.SetActive( false );
			m_spBG.gameObject.SetActive( false );
			m_spCore.gameObject.SetActive( false );
			gameObject.SetActive( true );
			return;
		}

		m_spNoGuild.gameObject.SetActive( false );

		int nOutlineID;
		int nBGID;
		int nCoreID;
		int nTypeID;

		DefineNGCGamePlay.GetGuildSymbolImageID( nVersion, out nTypeID, out nOutlineID, out nBGID, out nCoreID );

		DBGuildSymbol	db;
		UISpriteData	spriteData;

		db = NGCDataMgr.Instance.DBNGuildSymbolDic.Get( nOutlineID );
		// A missing table entry hides only that layer, and the other layers still draw.
		if( db == null )
		{
			m_spOutline.gameObject.SetActive( false );
		}
		else
		{
			m_spOutline.spriteName = db.Icon_Name;
			// Sizing the widget from the atlas entry keeps each layer at its native pixel size.
			spriteData = m_spOutline.GetAtlasSprite();
			m_spOutline.width = spriteData.width;
			m_spOutline.height = spriteData.height;
			m_spOutline.gameObject.SetActive( true );
		}

		db = NGCDataMgr.Instance.DBNGuildSymbolDic.Get( nBGID );
		if( db == null )
		{
			m_spBG.gameObject.SetActive( false );
		}
		else
		{
			m_spBG.spriteName = db.Icon_Name;
			spriteData = m_spBG.GetAtlasSprite();
			m_spBG.width = spriteData.width;
			m_spBG.height = spriteData.height;
			m_spBG.gameObject.SetActive( true );
		}

		db = NGCDataMgr.Instance.DBNGuildSymbolDic.Get( nCoreID );
		if( db == null )
		{
			m_spCore.gameObject.SetActive( false );
		}
		else
		{
			m_spCore.spriteName = db.Icon_Name;
			spriteData = m_spCore.GetAtlasSprite();
			m_spCore.width = spriteData.width;
			m_spCore.height = spriteData.height;
			m_spCore.gameObject.SetActive( true );
		}

		// The root is switched on in both paths, so callers need not enable it beforehand.
		gameObject.SetActive( true );
	}
}
