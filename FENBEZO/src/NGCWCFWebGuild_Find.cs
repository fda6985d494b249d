/*
 * Looks up a guild by name, sending the constructor's string as GuildName. A reply with ErrorCode
 * 0 opens the guild info view with both the summary and the detail records it carries. Other error
 * codes and unparsable replies go to NGCErrorCodeMgr, and OnFail does nothing.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebResultGuild_Find
{
	public	int				ErrorCode			{	get;	set;	}
	public	NGCWCFWebDataGuild_Detail	DetailGuildInfo		{	get;	set;	}
	public	NGCWCFWebDataGuild_Info		GuildInfo			{	get;	set;	}
}

public	class NGCWCFWebGuild_Find : FLWCFWeb
{
	string	m_strName;

	public NGCWCFWebGuild_Find(string strName)
	{
		m_strName		= strName;
	}

	protected	override	bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("GuildName", m_strName);

		return	true;
	}

	protected	override	void OnSuccess(string resultText)
	{
		NGCWCFWebResultGuild_Find	result	= null;

		if (NGCWCFWebResult<NGCWCFWebResultGuild_Find>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				LobbyMgr.root.UI_Guild.UI_Info.Show(result.GuildInfo, result.DetailGuildInfo);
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

	protected	override	void OnFail(string err)
	{
		return;
	}
}
