/*
 * Fetches one guild by UID. A reply with ErrorCode 0 is applied only when that guild is the
 * player's own: the cached guild symbol version is refreshed from GuildImageVersion, and the whole
 * reply is handed to the guild main UI. A successful reply for any other guild is dropped without
 * feedback. Error codes and unparsable replies go to NGCErrorCodeMgr.
 */
using System.Collections.Generic;
using SolriRel;

/// <summary>
/// Extra guild data that travels beside the summary record; the Find and List replies carry it too.
/// </summary>
public class NGCWCFWebDataGuild_Detail
{
	public	int					BuffID				{	get;	set;	}
	public	long				BuffTime			{	get;	set;	}
	public	string				GuildNoty			{	get;	set;	}
}

public class NGCWCFWebResultGuild_Info
{
	public NGCWCFWebDataGuild_Detail DetailGuildInfo	{	get;	set;	}
	public int						ErrorCode			{	get;	set;	}
	public NGCWCFWebDataGuild_Info	GuildInfo			{	get;	set;	}
}

public class NGCWCFWebGuild_Info : FLWCFWeb
{
	string	m_strGuildUID;

	public NGCWCFWebGuild_Info(string strGuildUID)
	{
		m_strGuildUID	= strGuildUID;
	}

	protected	override	bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("GuildUID", m_strGuildUID);

		return	true;
	}

	protected	override	void OnSuccess(string resultText)
	{
		NGCWCFWebResultGuild_Info	result	= null;

		if (NGCWCFWebResult<NGCWCFWebResultGuild_Info>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				// Compares the returned UID with the player's current GuildUID, so a match is
				// required before anything is stored or shown.
				if (result.GuildInfo.UID == NGCCharacterMgr.Instance.ChaInfo.GuildUID)
				{
					NGCCharacterMgr.Instance.ChaInfo.GuildSymbolVersion	= result.GuildInfo.GuildImageVersion;
					LobbyMgr.root.UI_Guild.UI_Main.SetData(result);
				}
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
