/*
 * Sends a join request for the guild record given at construction, posting only that record's UID.
 * On ErrorCode 0 it records a join-attempt statistic, closes whichever guild info windows are
 * open, and shows a confirmation that names the guild from the same record. Server error codes and
 * unparsable replies go to NGCErrorCodeMgr.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebGuild_Join : FLWCFWeb
{
	NGCWCFWebDataGuild_Info	m_info;

	public NGCWCFWebGuild_Join(NGCWCFWebDataGuild_Info info)
	{
		m_info		= info;
	}

	protected	override	bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("GuildUID", m_info.UID);

		return	true;
	}

	protected	override	void OnSuccess(string resultText)
	{
		NGCWCFWebResultDefault	result	= null;

		if (NGCWCFWebResult<NGCWCFWebResultDefault>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				NGCStatisticsMgr.Instance.Send_Social_Guild(DefineStatistics.Social_Guild_Parameter.Join_Try_number_Sum);
				// Each chain is null-checked, so a close is skipped when that screen or window
				// does not exist. When both exist, both are closed by the same reply.
				if (LobbyMgr.root != null && LobbyMgr.root.UI_Guild != null && LobbyMgr.root.UI_Guild.UI_Info != null)
					LobbyMgr.root.UI_Guild.UI_Info.BN_Close();
				if (UI_ChaInfo.root != null && UI_ChaInfo.root.guildInfoWindow != null)
					UI_ChaInfo.root.guildInfoWindow.BN_Close();
				BSModalDlgMgr.root.ShowDlg(FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_JoinRequest, new object[] { m_info.Name }), BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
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
