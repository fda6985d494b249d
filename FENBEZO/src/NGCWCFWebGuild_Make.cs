/*
 * Creates a guild with the name given at construction. On ErrorCode 0 the reply's new GuildUID and
 * symbol version are written to the player's character info. The reply's Gold then goes to SetGold
 * and the money display refreshes, after which the creation popup closes and the guild UI opens. A
 * localized message naming the guild follows, a guild-creation statistic is sent, and the raw
 * reply text is passed to the quest completion panel.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebResultGuild_Make
{
	public int				ErrorCode			{	get;	set;	}
	public int				Gold				{	get;	set;	}
	public int				GuildImageVersion	{	get;	set;	}
	public string			GuildUID			{	get;	set;	}
}

public	class NGCWCFWebGuild_Make : FLWCFWeb
{
	string	m_strGuild;

	public NGCWCFWebGuild_Make(string strGuild)
	{
		m_strGuild		= strGuild;
	}

	protected	override	bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("GuildName", m_strGuild);

		return	true;
	}

	protected	override	void OnSuccess(string resultText)
	{
		NGCWCFWebResultGuild_Make	result	= null;

		if (NGCWCFWebResult<NGCWCFWebResultGuild_Make>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				// These writes come before UI_Guild.Show, so anything Show reads from ChaInfo
				// already holds the new guild.
				NGCCharacterMgr.Instance.ChaInfo.GuildUID				= result.GuildUID;
				NGCCharacterMgr.Instance.ChaInfo.GuildSymbolVersion	= result.GuildImageVersion;
				// The reply's Gold goes straight to SetGold; no cost is worked out locally.
				NGCCharacterMgr.Instance.SetGold(result.Gold);
				LobbyMgr.root.UI_Main.UpdateMoney();

				LobbyMgr.root.UI_Guild.BN_Close_MakePopup();
				LobbyMgr.root.UI_Guild.Show();

				string	strMsg = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_Make_Success, new object[] { m_strGuild });
				BSModalDlgMgr.root.ShowDlg(strMsg, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);

				// 길드 생성
		        NGCStatisticsMgr.Instance.Send_Social_Guild(DefineStatistics.Social_Guild_Parameter.Generate_Number_Sum);
		        // The panel receives the unparsed reply text and reads it on its own, apart from
		        // the Make result type.
		        BSModalDlgMgr.root.questCompletePanel.SetData(resultText, true);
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
