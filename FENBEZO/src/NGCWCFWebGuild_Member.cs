/*
 * Loads the member list of the player's own guild and, on ErrorCode 0, passes the member array to
 * the guild members UI. Each member record carries a character UID, name, job, level, points, a
 * guild comment and LastLogOutTime. Error codes and unparsable replies go to NGCErrorCodeMgr, and
 * OnFail ignores transport failure.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebDataGuild_Member
{
	public	string				CharacterUID		{	get;	set;	}
	public	string				GuildComment		{	get;	set;	}
	public	int					Job					{	get;	set;	}
	public	int					Level				{	get;	set;	}
	public	string				Name				{	get;	set;	}
	public	int					Point				{	get;	set;	}
	public	string				UID					{	get;	set;	}
	public	long				LastLogOutTime		{	get; set;	}
}

public class NGCWCFWebResultGuild_Member
{
	public int								ErrorCode			{	get;	set;	}
	public NGCWCFWebDataGuild_Member[]		Members				{	get;	set;	}
}

public class NGCWCFWebGuild_Member : FLWCFWeb
{
	public NGCWCFWebGuild_Member()
	{
	}

	protected	override	bool OnProcessFormData(Dictionary<string, object> form)
	{
		// GuildUID is read when the form is built, so the request targets whatever guild the
		// player belongs to at that moment.
		form.Add("GuildUID", NGCCharacterMgr.Instance.ChaInfo.GuildUID);

		return	true;
	}

	protected	override	void OnSuccess(string resultText)
	{
		NGCWCFWebResultGuild_Member	result	= null;

		if (NGCWCFWebResult<NGCWCFWebResultGuild_Member>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				LobbyMgr.root.UI_Guild.UI_Main.UI_Members.SetData(result.Members);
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
