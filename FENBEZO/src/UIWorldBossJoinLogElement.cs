/*
 * Fills one row of the world-boss join log with the joiner's name, guild symbol, comment and try
 * count against the map's entry cap. Apply does nothing when joinInfo is null, and it leaves the
 * try count untouched when the map is not found.
 */
using UnityEngine;

public class UIWorldBossJoinLogElement : MonoBehaviour
{
	public UILabel m_CreatorName;
	public UILabel m_Comment;
	public UILabel m_TryCount;
	
	public UI_Guild_Symbol m_GuildSymbol;
	
	NGCWCFWebAPIWorldBossJoinInfoVo m_JoinInfo = null;
	
	//================================================================================
	// JoinInfo
	//================================================================================
	public NGCWCFWebAPIWorldBossJoinInfoVo joinInfo
	{
		set { m_JoinInfo = value;}
		get { return m_JoinInfo; }
	}
	
	//================================================================================
	// Interface
	//================================================================================
	public void Apply()
	{
		if(joinInfo != null)
		{
			ApplyCreatorName(joinInfo.CharacterName);
			ApplyGuildSymbol(joinInfo.GuildSymbol);
			ApplyComment(joinInfo.Comment);
			
			NGCMap map = NGCMapMgr.Instance.GetMap(joinInfo.MapID);
			if(map != null)
			{
				ApplyTryCount(joinInfo.TryCount, map.DBMap.WBEnterAbleCnt);
			}
		}
	}
	
	void ApplyCreatorName(string name)
	{
		m_CreatorName.text = name;
	}
	
	void ApplyTryCount(int curTryCount, int tryCount)
	{
		// For example, 2 tries on a map that allows 5 shows "2/5".
		m_TryCount.text = string.Format("{0}/{1}",curTryCount, tryCount);
	}
	
	void ApplyGuildSymbol(int guildImageVersion)
	{
		// The GuildSymbol value is passed to Show as an image version number.
		m_GuildSymbol.Show(guildImageVersion);
	}
	
	void ApplyComment(string comment)
	{
		m_Comment.text = comment;
	}
}
