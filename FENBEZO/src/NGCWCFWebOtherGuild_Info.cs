/*
 * Sends a guild UID to the web service. When the JSON reply parses and its error code is zero,
 * shows the guild info in the character-info guild window; a nonzero code goes to the error
 * manager with this request.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebOtherGuild_Info : FLWCFWeb
{
	string	m_strGuildUID;

	public NGCWCFWebOtherGuild_Info(string strGuildUID)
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
				UI_ChaInfo.root.guildInfoWindow.Show(result.GuildInfo, result.DetailGuildInfo);
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process(result.ErrorCode, this);
			}
		}
		else
		{
			// A reply that fails to parse is reported as a JSON parsing error.
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this);
		}
	}

	protected	override	void OnFail(string err)
	{
		return;
	}
}
