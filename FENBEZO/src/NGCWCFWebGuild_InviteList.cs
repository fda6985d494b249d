/*
 * Requests the player's pending guild invitations and sends no form fields. Each returned entry
 * holds the inviting guild's UID and name, and the list is handed to the guild notice popup.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebDataGuild_InviteList
{
	public	string		GuildUID			{	get;	set;	}
	public	string		Name				{	get;	set;	}
}

public class NGCWCFWebResultGuild_InviteList
{
	public int								ErrorCode			{	get;	set;	}
	public NGCWCFWebDataGuild_InviteList[]	List				{	get;	set;	}
}

public class NGCWCFWebGuild_InviteList : FLWCFWeb
{
	public NGCWCFWebGuild_InviteList()
	{
	}

	protected	override	bool OnProcessFormData(Dictionary<string, object> form)
	{
		return	true;
	}

	protected	override	void OnSuccess(string resultText)
	{
		NGCWCFWebResultGuild_InviteList	result	= null;

		if (NGCWCFWebResult<NGCWCFWebResultGuild_InviteList>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				// A null or empty list shows nothing, so the popup opens only when at least one
				// invite exists.
				if (result.List != null && result.List.Length > 0)
				{
					BSModalDlgMgr.root.guildPopupNoty.ShowInviteList(result.List);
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
