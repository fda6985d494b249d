/*
 * Answers a guild invitation by posting the guild UID and an accept flag. On ErrorCode 0, an
 * acceptance records the guild UID on the player's character info and shows the completion popup.
 * A refusal moves the popup on to the next pending invite. Server error codes and bad replies go
 * to NGCErrorCodeMgr.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebGuild_InviteAction : FLWCFWeb
{
	bool	m_isAccept;
	string	m_strGuildUID;

	public NGCWCFWebGuild_InviteAction(bool isAccept, string strGuildUID)
	{
		m_isAccept		= isAccept;
		m_strGuildUID	= strGuildUID;
	}

	protected	override	bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("GuildUID", m_strGuildUID);
		form.Add("IsAccept", m_isAccept);

		return	true;
	}

	protected	override	void OnSuccess(string resultText)
	{
		NGCWCFWebResultDefault	result	= null;

		if (NGCWCFWebResult<NGCWCFWebResultDefault>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				if (m_isAccept)
				{
					// The UID comes from the stored constructor value, because this reply type
					// carries no guild data.
					NGCCharacterMgr.Instance.ChaInfo.GuildUID = m_strGuildUID;
					BSModalDlgMgr.root.guildPopupNoty.ShowInviteComplete();
				}
				else
				{
					BSModalDlgMgr.root.guildPopupNoty.ShowNextInviteList();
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
