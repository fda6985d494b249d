/*
 * Handles both leaving and disbanding a guild, chosen by the protocol ID given at construction.
 * Only GUILD_DISBAND adds the player's current GuildUID to the form; any other ID sends an empty
 * form. On ErrorCode 0 both cases record an exit statistic and close the guild menu, main and
 * outer windows in inner-to-outer order. They then clear the player's guild with Guild_Delete and
 * show a success dialog.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebGuild_Leave : FLWCFWeb
{
	DefineNGCGamePlay.WCFWEB_PROTOCOL_ID	m_eWebID;

	public NGCWCFWebGuild_Leave(DefineNGCGamePlay.WCFWEB_PROTOCOL_ID eWebID)
	{
		m_eWebID = eWebID;
	}

	protected	override	bool OnProcessFormData(Dictionary<string, object> form)
	{
		if (m_eWebID == DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_DISBAND)
		{
			form.Add("GuildUID", NGCCharacterMgr.Instance.ChaInfo.GuildUID);
		}

		return	true;
	}

	protected	override	void OnSuccess(string resultText)
	{
		NGCWCFWebResultDefault	result	= null;

		if (NGCWCFWebResult<NGCWCFWebResultDefault>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				NGCStatisticsMgr.Instance.Send_Social_Guild(DefineStatistics.Social_Guild_Parameter.Join_Exit_number_Sum);
				LobbyMgr.root.UI_Guild.UI_Main.UI_Menu.BN_Close();
				LobbyMgr.root.UI_Guild.UI_Main.BN_Close();
				LobbyMgr.root.UI_Guild.BN_Close();
				// Guild data is cleared only after the server confirms, so an error code leaves
				// the player's guild untouched.
				NGCCharacterMgr.Instance.Guild_Delete();
				BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Guild_Quit_Success, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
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
