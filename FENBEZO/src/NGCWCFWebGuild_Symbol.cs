/*
 * Two symbol requests share this file. The change request posts a chosen GuildImageVersion. On
 * ErrorCode 0 it stores that version as the player's guild symbol version, updates the symbol in
 * the guild info UI, and replaces gold from the reply before refreshing money and showing a
 * success dialog. The list request posts an array as GuildList and passes the returned images to
 * NGCGuildSymbolMgr; each image carries data, a guild UID and a version.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebResultGuild_SymbolChange
{
	public	int			ErrorCode			{	get;	set;	}
	public	int			Jewel				{	get;	set;	}
	public	int			Version				{	get;	set;	}
}

public class NGCWCFWebGuild_SymbolChange : FLWCFWeb
{
	int	m_nVersion;

	public NGCWCFWebGuild_SymbolChange(int nVersion)
	{
		m_nVersion = nVersion;
	}

	protected	override	bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("GuildImageVersion", m_nVersion);

		return	true;
	}

	protected	override	void OnSuccess(string resultText)
	{
		// The reply is read as NGCWCFWebResultDefaultAndGold, and only ErrorCode and Gold are used
		// from it. The version that gets stored is the requested m_nVersion, not one from the
		// reply.
		NGCWCFWebResultDefaultAndGold	result	= null;

		if (NGCWCFWebResult<NGCWCFWebResultDefaultAndGold>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				// Both the cached version and the info UI take the same requested value, which
				// keeps them in step after a successful change.
				NGCCharacterMgr.Instance.ChaInfo.GuildSymbolVersion	= m_nVersion;
				LobbyMgr.root.UI_Guild.UI_Main.UI_Info.Update_Symbol(m_nVersion);
				NGCCharacterMgr.Instance.SetGold(result.Gold);
				LobbyMgr.root.UI_Main.UpdateMoney();
				BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Guild_Symbol_Change_Success, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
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

/// <summary>
/// These reply types use public fields rather than properties, unlike the others in this request
/// set.
/// </summary>
public class NGCWCFWebDataGuild_SymbolList
{
	public	string	Data;
	public	string	GuildUID;
	public	int		Version;
}

public class NGCWCFWebResultGuild_SymbolList
{
	public	int								ErrorCode;
	public	NGCWCFWebDataGuild_SymbolList[]	Images;
}

public class NGCWCFWebGuild_SymbolList : FLWCFWeb
{
	/// <summary>
	/// Sent unchanged as the single form value GuildList.
	/// </summary>
	string[]	m_strTargetCharacterUIDArray;

	public NGCWCFWebGuild_SymbolList(string[] strTargetCharacterUIDArray)
	{
		m_strTargetCharacterUIDArray	= strTargetCharacterUIDArray;
	}

	protected	override	bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("GuildList", m_strTargetCharacterUIDArray);

		return	true;
	}

	protected	override	void OnSuccess(string resultText)
	{
		NGCWCFWebResultGuild_SymbolList	result	= null;

		if (NGCWCFWebResult<NGCWCFWebResultGuild_SymbolList>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				// The whole Images array, null or not, is handed over without a check.
				NGCGuildSymbolMgr.Instance.SetData(result.Images);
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
