/*
 * Fetches the pending join requests for the guild, sending no form fields. On ErrorCode 0 the
 * returned array goes to the guild main UI.
 */
using System.Collections.Generic;
using SolriRel;

/// <summary>
/// One pending request: the applicant's character UID, name and level, plus a Time and a UID field.
/// </summary>
public class NGCWCFWebDataGuild_JoinList
{
	public	string	CharacterUID		{	get;	set;	}
	public	string	Name				{	get;	set;	}
	public	long	Time				{	get;	set;	}
	public	string	UID					{	get;	set;	}
	public	int		Level				{	get;	set;	}
}

public class NGCWCFWebResultGuild_JoinList
{
	public int								ErrorCode			{	get;	set;	}
	public NGCWCFWebDataGuild_JoinList[]	List				{	get;	set;	}
}

public class NGCWCFWebGuild_JoinList : FLWCFWeb
{
	public NGCWCFWebGuild_JoinList()
	{
	}

	protected	override	bool OnProcessFormData(Dictionary<string, object> form)
	{
		return	true;
	}

	protected	override	void OnSuccess(string resultText)
	{
		NGCWCFWebResultGuild_JoinList	result	= null;

		if (NGCWCFWebResult<NGCWCFWebResultGuild_JoinList>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				// The array is passed on with no null or empty check, so ShowRequestList receives
				// whatever the reply held.
				LobbyMgr.root.UI_Guild.UI_Main.ShowRequestList(result.List);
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
