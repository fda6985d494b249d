using System.Collections.Generic;
using SolriRel;

/// <summary>
/// 인챈트 도전 횟수 제한을 늘린다. (ExpendEnchantTryCount)
/// </summary>
public class NGCWCFWebEnchantTryExp : FLWCFWeb
{
	private NGCItemEquip m_Item;

	public NGCWCFWebEnchantTryExp(NGCItemEquip item)
	{
		m_Item = item;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("ItemUID", m_Item.ItemUID);

		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultDefault localResult = null;
		if (NGCWCFWebResult<NGCWCFWebResultDefault>.GetData(resultText, ref localResult))
		{
			if (0 == localResult.ErrorCode)
			{
				if (m_Item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
				{
					((NGCItemArmor)m_Item).SetEnchantAddTryCnt();
				}
				else
				{
					((NGCItemWeapon)m_Item).SetEnchantAddTryCnt();
				}

				Cost cost = NGCDataMgr.Instance.DataVar.lobbyInfo.EnchantOpportunity_Cost;
				if (cost.CostType == DefineNGCGamePlay.CostType.GOLD)
				{
					NGCStatisticsMgr.Instance.Send_Currency_Use_Gold_EnchantLimitUp(m_Item, cost.NeedCost);
					NGCCharacterMgr.Instance.SetGold(NGCCharacterMgr.Instance.Gold - cost.NeedCost);
				}
				else
				{
					NGCCharacterMgr.Instance.SetJewel(NGCCharacterMgr.Instance.Jewel - cost.NeedCost);
				}
				LobbyMgr.root.UI_Main.UpdateMoney();

				BSModalDlgMgr.root.questCompletePanel.SetData(resultText);

				LobbyMgr.root.UI_Enchan.BN_Close_Limit_Add();
				LobbyMgr.root.UI_Enchan.Show(m_Item);
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process(localResult.ErrorCode, this);
			}
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this);
		}
	}

	protected override void OnFail(string err)
	{
	}
}
