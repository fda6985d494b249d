/*
 * Invites the character named at construction, posting the name under the form key Name. On
 * ErrorCode 0 it closes the invite input and shows a localized confirmation, formatting that same
 * name into the Guild_Join_ReQuestSuccess text. Error codes and unparsable replies go to
 * NGCErrorCodeMgr, and OnFail is empty.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebGuild_Invite : FLWCFWeb
{
	string	m_strName;

	public NGCWCFWebGuild_Invite(string strName)
	{
		m_strName		= strName;
	}

	protected	override	bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("Name", m_strName);

		return	true;
	}

	protected	override	void OnSuccess(string resultText)
	{
		NGCWCFWebResultDefault	result	= null;

		if (NGCWCFWebResult<NGCWCFWebResultDefault>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				LobbyMgr.root.UI_Guild.UI_Main.UI_Menu.BN_Close_Invite();
				BSModalDlgMgr.root.ShowDlg(FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_Join_ReQuestSuccess, new object[] { m_strName }), BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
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
