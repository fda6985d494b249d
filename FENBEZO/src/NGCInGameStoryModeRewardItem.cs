/*
 * Holds one reward item from a web result. SetValue keeps the web record, fills the icon name and
 * text ids through LinkItemIDToDBData.GetIconInfo, discards the item type and returns true.
 */
using UnityEngine;

public class NGCInGameStoryModeRewardItem
{
	private NGCWCFWebRewardItemVo m_WebDBItemVo;
	private DBMap m_DBItemVo;
	private string	m_IconName;
	private int		m_NameTextID;
	private int		m_ToolTipTextID;



	public NGCInGameStoryModeRewardItem()
	{

	}

	public NGCWCFWebRewardItemVo WebDBItemVo
	{
		get	{	return	m_WebDBItemVo;	}
	}
	
	public DBMap DBItemVo
	{
		get	{	return	m_DBItemVo;	}
	}
	
	public bool SetValue(NGCWCFWebRewardItemVo webDBItemVo)
	{
		m_WebDBItemVo = webDBItemVo;
		
		DefineNGCGamePlay.ITEM_TYPE itemType;
		
		LinkItemIDToDBData.GetIconInfo(webDBItemVo.ItemID, out itemType, out m_IconName, out m_NameTextID, out m_ToolTipTextID);
	
		return true;
	}
}
