using System.Collections.Generic;
using SolriRel;
using UnityEngine;

public class NGCWCFWebResultEnchant
{
	public int ErrorCode { get; set; }

	/// <summary>
	/// 인챈트 성공 여부
	/// </summary>
	public bool IsSuccess { get; set; }
}

/// <summary>
/// 장비(무기/방어구) 인챈트. 인챈트석과 골드를 소모하고 결과창을 띄운다. (EnchantItem)
/// </summary>
public class NGCWCFWebEnchant : FLWCFWeb
{
	private NGCItemEquip m_Item;
	private NGCItem m_EnchanStone;
	private int m_nStoneCount;
	private int m_nCost;

	public NGCWCFWebEnchant(NGCItemEquip item, NGCItem enchanStone, int stoneCount, int cost)
	{
		m_Item = item;
		m_EnchanStone = enchanStone;
		m_nStoneCount = stoneCount;
		m_nCost = cost;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("ItemUID", m_Item.ItemUID);
		form.Add("EnchantItemUID", m_EnchanStone.ItemUID);

		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultEnchant localResult = null;
		if (NGCWCFWebResult<NGCWCFWebResultEnchant>.GetData(resultText, ref localResult))
		{
			if (0 == localResult.ErrorCode)
			{
				// 결과창에 보여줄 이전 옵션 수치
				int[] prevOptionValues = new int[3];
				if (m_Item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
				{
					prevOptionValues[0] = (int)MyMath.Rounding(m_Item.PDefense, 0);
					prevOptionValues[1] = (int)MyMath.Rounding(m_Item.MDefense, 0);
					prevOptionValues[2] = (int)MyMath.Rounding(m_Item.HP, 0);
				}
				else
				{
					prevOptionValues[0] = (int)MyMath.Rounding(m_Item.PAttack, 0);
					prevOptionValues[1] = (int)MyMath.Rounding(m_Item.MAttack, 0);
				}

				BSModalDlgMgr.root.questCompletePanel.SetData(resultText);

				m_Item.Set_EnchantResult(localResult.IsSuccess);

				m_EnchanStone.SetTakeCount(m_EnchanStone.TakeCount - m_nStoneCount);

				NGCStatisticsMgr.Instance.Send_Currency_Use_Gold_Enchant(m_Item, m_nCost);
				NGCCharacterMgr.Instance.SetGold(NGCCharacterMgr.Instance.Gold - m_nCost);
				LobbyMgr.root.UI_Main.UpdateMoney();

				LobbyMgr.root.UI_EnchanResult.Show(m_Item, localResult.IsSuccess, prevOptionValues);
			}
			else
			{
				LobbyMgr.root.UI_Enchan.m_bnStart.isEnabled = true;
				NGCErrorCodeMgr.Instance.Process(localResult.ErrorCode, this);
			}
		}
		else
		{
			LobbyMgr.root.UI_Enchan.m_bnStart.isEnabled = true;
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this);
		}
	}

	protected override void OnFail(string err)
	{
	}
}
