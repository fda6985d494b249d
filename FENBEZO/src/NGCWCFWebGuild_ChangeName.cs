/*
 * Two guild requests live here: one renames the guild and one replaces its notice. Each takes a
 * string at construction, puts it into the request form, and pushes that same string into the
 * guild main UI when the reply parses with ErrorCode 0. A nonzero ErrorCode, or a reply that fails
 * to parse, is handed to NGCErrorCodeMgr together with the request object. OnFail ignores
 * transport failures.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebGuild_ChangeName : FLWCFWeb
{
	string	m_strName;

	public NGCWCFWebGuild_ChangeName(string strName)
	{
		m_strName		= strName;
	}

	protected	override	bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("Name", m_strName);
		// The product ID is read from the cash shop info when the form is built, not when the
		// request is constructed.
		form.Add("ProductID", NGCDataMgr.Instance.DataVar.cashShopInfo.GuildNameChangeCashShopID);

		return	true;
	}

	protected	override	void OnSuccess(string resultText)
	{
		NGCWCFWebResultGuild_ChangeName	result	= null;

		if (NGCWCFWebResult<NGCWCFWebResultGuild_ChangeName>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				// The UI gets the locally stored name, not a name taken from the reply.
				LobbyMgr.root.UI_Guild.UI_Main.ChangeName(m_strName);
				LobbyMgr.root.UI_Guild.UI_Main.UI_Menu.BN_ShowChangeInfo();
				LobbyMgr.root.UI_Guild.UI_Main.UI_Menu.BN_Change_Name_Cancel();

				// Type decides which currency Value replaces: GOLD sets gold and JEWEL sets jewel.
				// Any other Type changes neither, but UpdateMoney still runs.
				if (result.Type == (int)NGCCashShop.ProductType.GOLD)
				{
					NGCCharacterMgr.Instance.SetGold(result.Value);
				}
				else
				if (result.Type == (int)NGCCashShop.ProductType.JEWEL)
				{
					NGCCharacterMgr.Instance.SetJewel(result.Value);
				}

				BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.GuildName_ChangeSuccess, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
				LobbyMgr.root.UI_Main.UpdateMoney();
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

public class NGCWCFWebGuild_ChangeNoty : FLWCFWeb
{
	string	m_strNoty;

	public NGCWCFWebGuild_ChangeNoty(string strNoty)
	{
		m_strNoty		= strNoty;
	}

	protected	override	bool OnProcessFormData(Dictionary<string, object> form)
	{
		// The notice text is sent under the form key Comment.
		form.Add("Comment", m_strNoty);

		return	true;
	}

	protected	override	void OnSuccess(string resultText)
	{
		NGCWCFWebResultDefault result = null;

		if (NGCWCFWebResult<NGCWCFWebResultDefault>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				LobbyMgr.root.UI_Guild.UI_Main.ChangeNoty(m_strNoty);
				LobbyMgr.root.UI_Guild.UI_Main.UI_Menu.BN_ShowChangeInfo();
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
