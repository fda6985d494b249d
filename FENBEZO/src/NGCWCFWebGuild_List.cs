/*
 * Pages through the guild ranking by sending the constructor's page number as Page. On ErrorCode
 * 0, the returned array of summary-plus-detail records fills the ranking UI.
 * NGCWCFWebDataGuild_Info is the summary record that the Find, Info and Join code also uses. A
 * static helper parses one full-info record from raw JSON for the character info screen,
 * separately from the request callbacks.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebDataGuild_Info
{
	public	string		Comment				{	get;	set;	}
	public	int			GuildImageVersion	{	get;	set;	}
	public	string		UID					{	get;	set;	}
	public	int			Level				{	get;	set;	}
	public	string		MasterName			{	get;	set;	}
	public	int			Member				{	get;	set;	}
	public	string		Name				{	get;	set;	}
	public	int			Point				{	get;	set;	}
	public	int			Ranking				{	get;	set;	}
	public	bool		Delete				{	get;	set;	}
}

public class NGCWCFWebDataGuild_FullInfo
{
	public NGCWCFWebDataGuild_Detail	DetailGuildInfo		{	get;	set;	}
	public NGCWCFWebDataGuild_Info		GuildInfo			{	get;	set;	}
}

public class NGCWCFWebResultGuild_List
{
	public int								ErrorCode			{	get;	set;	}
	public NGCWCFWebDataGuild_FullInfo[]	GuildList			{	get;	set;	}
}

public class NGCWCFWebGuild_List : FLWCFWeb
{
	int	m_nFrom;

	public NGCWCFWebGuild_List(int nFrom)
	{
		m_nFrom = nFrom;
	}

	protected	override	bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("Page", m_nFrom);

		return	true;
	}

	protected	override	void OnSuccess(string resultText)
	{
		NGCWCFWebResultGuild_List	result	= null;

		if (NGCWCFWebResult<NGCWCFWebResultGuild_List>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				LobbyMgr.root.UI_Guild.UI_Ranking.SetData(result.GuildList);
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process(result.ErrorCode, this);
			}
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this);
		}
	}

	/// <summary>
	/// Parses resultText as a bare NGCWCFWebDataGuild_FullInfo rather than a result wrapper, so no
	/// ErrorCode is checked. Only GuildInfo reaches the character info screen, and a parse failure
	/// does nothing.
	/// </summary>
	public	static	void	SetInfoWindowData ( string resultText )
	{
		NGCWCFWebDataGuild_FullInfo	result	= null;

		if (NGCWCFWebResult<NGCWCFWebDataGuild_FullInfo>.GetData(resultText, ref result))
		{
			UI_ChaInfo.root.SetGuildinfo(result.GuildInfo);
		}
		else
		{
		}
	}

	protected	override	void OnFail(string err)
	{
		return;
	}
}
