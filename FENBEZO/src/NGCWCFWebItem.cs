/*
 * Builds the client side of item operations sent to a web service and applies each confirmed reply
 * to local character state and the lobby UI. Every request class derives from FLWCFWeb and follows
 * the same path. The constructor captures the items. OnProcessFormData writes the keys the service
 * expects into the form dictionary and returns true. OnSuccess parses the reply text into a
 * matching DataContract result type through NGCWCFWebResult<T>.GetData. Only an ErrorCode of 0
 * changes inventory, equipment, gold or fame and refreshes panels; other codes and parse failures
 * go to NGCErrorCodeMgr, and every OnFail body is empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SolriRel;
using UnityEngine;

/// <summary>
/// Request that levels up one jinn card by consuming material cards, then shows a before/after
/// result panel.
/// </summary>
public class NGCWCFWebItemCardLvUp : FLWCFWeb
{
	/// <summary>
	/// Card being levelled; it stays in place and only its level and exp change on success.
	/// </summary>
	private NGCItemJinn m_jinnMain;
	/// <summary>
	/// Cards consumed as material; they are deleted locally and their AddExpCost values set the
	/// gold charged.
	/// </summary>
	private NGCItemJinn[] m_arrayMat;

	//-----------------------------------------------------
	public NGCWCFWebItemCardLvUp(NGCItemJinn jinnMain, NGCItemJinn[] arrayMat)
	{
		m_jinnMain = jinnMain;
		m_arrayMat = arrayMat;
	}

	//-----------------------------------------------------
	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		// Sends the main card's UID plus a string array holding one material UID per entry of
		// m_arrayMat, in the same order.
		form.Add("ItemUID", m_jinnMain.ItemUID);
		string[] arrMatJinn = new string[m_arrayMat.Length];
		for (int indexMat = 0; indexMat < arrMatJinn.Length; ++indexMat)
		{
			arrMatJinn[indexMat] = m_arrayMat[indexMat].ItemUID;
		}
		form.Add("MaterialItems", arrMatJinn);
		return true;
	}

	//-----------------------------------------------------
	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultItemCardLvUp resultData = null;
		// GetData fills resultData through the ref parameter; a false return means the reply text
		// could not be parsed into the result type.
		if (NGCWCFWebResult<NGCWCFWebResultItemCardLvUp>.GetData(resultText, ref resultData))
		{
			if (resultData.ErrorCode == 0)
			{
				// The raw reply text is also handed to the quest-complete panel, as the other
				// successful handlers here do.
				BSModalDlgMgr.root.questCompletePanel.SetData(resultText);
				NGCChaInventory inven = NGCCharacterMgr.Instance.ChaInven;
				for (int indexMat = 0; indexMat < m_arrayMat.Length; ++indexMat)
				{
					// Materials are removed from the character inventory before the main card's
					// stats are updated.
					inven.DeleteItem(m_arrayMat[indexMat]);
				}

				// Old level, attack, HP and total point are captured before SetLvExp overwrites
				// them, so the result panel can compare old and new values; attack and HP go
				// through MyMath.Rounding with 0 and are cast to int.
				int nLevelOld = m_jinnMain.Level;
				int nPAttackOld = (int)MyMath.Rounding(m_jinnMain.PAttack, 0);
				int nHPOld = (int)MyMath.Rounding(m_jinnMain.HP, 0);
				int nTotalPoint = m_jinnMain.TotalPoint;

				// Level and exp come from the server reply, not from any local calculation.
				m_jinnMain.SetLvExp(resultData.Level, resultData.Exp);

				LobbyMgr.root.UI_Card_LvUp_Result.Show(m_jinnMain, nLevelOld, nPAttackOld, nHPOld, nTotalPoint);
				LobbyMgr.root.UI_Info_Card.Show(m_jinnMain, true);

				// Gold is charged locally by summing each material's AddExpCost; two materials
				// costing 100 and 250 lower Gold by 350.
				int nAddCost = 0;
				for (int indexMat = 0; indexMat < m_arrayMat.Length; ++indexMat)
				{
					nAddCost += m_arrayMat[indexMat].AddExpCost;
				}
				NGCCharacterMgr.Instance.Gold -= nAddCost;
				LobbyMgr.root.UI_Main.UpdateMoney();

				// A card outside the inventory is treated as equipped, so it is re-equipped into
				// whichever jinn slot holds the same UID and that slot's display is refreshed with
				// the new stats.
				if (m_jinnMain.IsWithinInven == false) //장착중이라면
				{
					// Slots are compared by ItemUID; the SUB_1 and SUB_2 branches check for an
					// empty slot before reading its UID.
					if (NGCCharacterMgr.Instance.ChaEquip.GetJinn(global::DefineNGCGamePlay.EQUIP_JINN_TYPE.MAIN).ItemUID == m_jinnMain.ItemUID)
					{
						NGCCharacterMgr.Instance.ChaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.MAIN, m_jinnMain, false, null);
						LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(global::DefineNGCGamePlay.EQUIP_TYPE.MAIN);
					}
					else if (NGCCharacterMgr.Instance.ChaEquip.GetJinn(global::DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_1) != null && NGCCharacterMgr.Instance.ChaEquip.GetJinn(global::DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_1).ItemUID == m_jinnMain.ItemUID)
					{
						NGCCharacterMgr.Instance.ChaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.SUB_1, m_jinnMain, false, null);
						LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(global::DefineNGCGamePlay.EQUIP_TYPE.SUB_1);
					}
					else if (NGCCharacterMgr.Instance.ChaEquip.GetJinn(global::DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2) != null && NGCCharacterMgr.Instance.ChaEquip.GetJinn(global::DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2).ItemUID == m_jinnMain.ItemUID)
					{
						NGCCharacterMgr.Instance.ChaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.SUB_2, m_jinnMain, false, null);
						LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(global::DefineNGCGamePlay.EQUIP_TYPE.SUB_2);
					}
				}

				// The inventory is redrawn last, after inventory, gold and equipment have all been
				// updated.
				LobbyMgr.root.Inventory.Show();
			}
			else
			{
				// A nonzero server code is handed to the error manager together with this request.
				NGCErrorCodeMgr.Instance.Process(resultData.ErrorCode, this);
			}
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this);
		}
	}

	//-----------------------------------------------------
	protected override void OnFail(string err)
	{
	}
}

/// <summary>
/// Compose reply: the error code and a serialized description of the resulting item.
/// </summary>
[DataContract]
public class NGCWCFWebResultItemCompose
{
	[DataMember(Name = "ErrorCode")]
	public int ErrorCode { get; set; }
	[DataMember(Name = "ItemInfo")]
	public string ItemInfo { get; set; }
}

/// <summary>
/// Request that merges two equipment items into one new item returned by the server.
/// </summary>
public class NGCWCFWebItemCompose : FLWCFWeb
{
	NGCItem m_Item1 = null;
	NGCItem m_Item2 = null;

	public NGCWCFWebItemCompose(NGCItem Item1, NGCItem Item2)
	{
		m_Item1 = Item1;
		m_Item2 = Item2;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("ItemUID1", m_Item1.ItemUID);
		form.Add("ItemUID2", m_Item2.ItemUID);

		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultItemCompose localResult = null;
		if (NGCWCFWebResult<NGCWCFWebResultItemCompose>.GetData(resultText, ref localResult))
		{
			if (0 == localResult.ErrorCode)
			{
				// The new item is built from ItemInfo before the two source items are removed from
				// the inventory.
				NGCItem newItem = NGCItem.CreateItem(localResult.ItemInfo);

				//원본 삭제
				BSModalDlgMgr.root.questCompletePanel.SetData(resultText);
				NGCCharacterMgr.Instance.ChaInven.DeleteItem(m_Item1);
				NGCCharacterMgr.Instance.ChaInven.DeleteItem(m_Item2);

				// The result is flagged New and inserted through the character manager.
				newItem.New = true;
				NGCCharacterMgr.Instance.InsertItem(newItem, false);
				// Both sources are cast to NGCItemEquip to read ComposeCost; two items costing 500
				// each deduct 1000 gold locally.
				NGCCharacterMgr.Instance.Gold -= ((NGCItemEquip)m_Item1).ComposeCost + ((NGCItemEquip)m_Item2).ComposeCost;


				// The compose window and any open info panels are closed before the inventory is
				// redrawn and the result is shown.
				LobbyMgr.root.Inventory.UI_Compose.BN_Close();
				if(LobbyMgr.root.UI_Info_Card != null)
					LobbyMgr.root.UI_Info_Card.BN_Close();
				if(LobbyMgr.root.UI_Info_Wearing != null)
					LobbyMgr.root.UI_Info_Wearing.BN_Close();

				LobbyMgr.root.Inventory.Show();

				LobbyMgr.root.UI_Main.UpdateMoney();
				LobbyMgr.root.UI_Summon_Result.Show(newItem, false);

				// Statistics receive the same summed cost that was deducted above.
				NGCStatisticsMgr.Instance.Send_Currency_Use_Gold_Evolve(newItem, ((NGCItemEquip)m_Item1).ComposeCost + ((NGCItemEquip)m_Item2).ComposeCost);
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

/// <summary>
/// Equip reply carrying only an error code.
/// </summary>
[DataContract]
public class NGCWCFWebResultItemEquip
{
	[DataMember(Name = "ErrorCode")]
	public int ErrorCode { get; set; }
}

/// <summary>
/// Request that moves an item from the inventory into an equipment slot and returns any item it
/// displaces.
/// </summary>
public class NGCWCFWebItemEquip : FLWCFWeb
{
	NGCItemEquip m_TargetItem = null;
	/// <summary>
	/// Target slot; it selects the slot index sent to the server and the slot updated locally.
	/// </summary>
	DefineNGCGamePlay.EQUIP_TYPE m_eEquipType;

	public NGCWCFWebItemEquip(NGCItemEquip targetItem, DefineNGCGamePlay.EQUIP_TYPE eEquipType)
	{
		m_TargetItem = targetItem;
		m_eEquipType = eEquipType;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		// Sends the character UID, the item UID and a numeric slot index.
		form.Add("CharacterUID", NGCCharacterMgr.Instance.ChaInfo.UID);
		form.Add("ItemUID", m_TargetItem.ItemUID);

		// Slot mapping: WEAPON 0, ARMOR 1, MAIN 2, SUB_1 3, and any other value, SUB_2 included,
		// 4.
		if (m_eEquipType == DefineNGCGamePlay.EQUIP_TYPE.WEAPON)
			form.Add("TargetSlotIdx", 0);
		else if (m_eEquipType == DefineNGCGamePlay.EQUIP_TYPE.ARMOR)
			form.Add("TargetSlotIdx", 1);
		else if (m_eEquipType == DefineNGCGamePlay.EQUIP_TYPE.MAIN)
			form.Add("TargetSlotIdx", 2);
		else if (m_eEquipType == DefineNGCGamePlay.EQUIP_TYPE.SUB_1)
			form.Add("TargetSlotIdx", 3);
		else
			form.Add("TargetSlotIdx", 4);

		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultItemEquip localResult = null;
		if (NGCWCFWebResult<NGCWCFWebResultItemEquip>.GetData(resultText, ref localResult))
		{
			if (0 == localResult.ErrorCode)
			{
				//장착 성공

				//기존 장착 되어있던 아이템을 인밴으로...
				NGCItemEquip originItem = NGCCharacterMgr.Instance.ChaEquip.GetEquipItem(m_eEquipType);


				m_TargetItem.New = false;
				// Equipping passes true and the lobby character's BaseGO, unlike the re-equip
				// calls elsewhere here, which pass false and null.
				NGCCharacterMgr.Instance.ChaEquip.EquipItem(m_eEquipType, m_TargetItem, true, ComNGCSceneLobby.root.LobbyResCha.MyResChaBase.BaseGO);
				// The equipped item leaves the inventory; the displaced item, if any, is then
				// inserted in its place.
				NGCCharacterMgr.Instance.ChaInven.DeleteItem(m_TargetItem);
				LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(m_eEquipType);
				if (originItem != null)
					NGCCharacterMgr.Instance.InsertItem(originItem, false);

				LobbyMgr.root.Inventory.UI_SetUp.BN_CloseSlotChange();

				if (ComLobbySound.root != null)
				{
					// Jinn items and other equipment play different wear sounds, and only when the
					// lobby sound component exists.
					if (m_TargetItem.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN)
						ComLobbySound.root.Play_UI_Sound("UI_Jinn_Wear_01");
					else
						ComLobbySound.root.Play_UI_Sound("UI_Equip_Wear_01");
				}

				if (LobbyMgr.root.UI_Info_Card != null)
					LobbyMgr.root.UI_Info_Card.BN_Close();
				if (LobbyMgr.root.UI_Info_Wearing != null)
					LobbyMgr.root.UI_Info_Wearing.BN_Close();

				LobbyMgr.root.Inventory.Show();

				// If the inventory-equip tutorial step is running, it is told that the equip
				// finished.
				if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE2_INVEN_EQUIP))
					TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE2_INVEN_EQUIP, 0);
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

/// <summary>
/// Lock reply carrying only an error code.
/// </summary>
[DataContract]
public class NGCWCFWebResultLock
{
	[DataMember(Name = "ErrorCode")]
	public int ErrorCode { get; set; }
}

/// <summary>
/// Request that toggles an item's lock state.
/// </summary>
public class NGCWCFWebItemLock : FLWCFWeb
{
	NGCItemEquip m_TargetItem = null;

	public NGCWCFWebItemLock(NGCItemEquip targetItem)
	{
		m_TargetItem = targetItem;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		// Sends the requested state, the negation of the current one: an unlocked item sends true.
		form.Add("IsLock", !m_TargetItem.IsLock);
		form.Add("ItemUID", m_TargetItem.ItemUID);

		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultLock localResult = null;
		if (NGCWCFWebResult<NGCWCFWebResultLock>.GetData(resultText, ref localResult))
		{
			if (0 == localResult.ErrorCode)
			{
				// The local flag is flipped only after the server accepts, which gives the same
				// value that was sent as long as IsLock did not change in between.
				m_TargetItem.SetLock(!m_TargetItem.IsLock);
				
				// Items in the inventory refresh their own slot; equipped items refresh all five
				// wearing slots.
				if(m_TargetItem.IsWithinInven == true)
				{
					if (m_TargetItem.ItemType == global::DefineNGCGamePlay.ITEM_TYPE.JINN)
					{
						// Jinn items are cast to NGCItemJinn for the card info panel; other items
						// use the wearing info panel.
						LobbyMgr.root.UI_Info_Card.Show((NGCItemJinn)m_TargetItem, true);
						LobbyMgr.root.UI_Info_Card.UpdateLockBtn();
					}
					else
					{
						LobbyMgr.root.UI_Info_Wearing.Show(m_TargetItem, true);
						LobbyMgr.root.UI_Info_Wearing.UpdateLockBtn();
					}
					LobbyMgr.root.Inventory.UpdateSlot(m_TargetItem);
				}
				else
				{
					if (m_TargetItem.ItemType == global::DefineNGCGamePlay.ITEM_TYPE.JINN)
					{
						LobbyMgr.root.UI_Info_Card.Show((NGCItemJinn)m_TargetItem, true);
						LobbyMgr.root.UI_Info_Card.UpdateLockBtn();
					}
					else
					{
						LobbyMgr.root.UI_Info_Wearing.Show(m_TargetItem, true);
						LobbyMgr.root.UI_Info_Wearing.UpdateLockBtn();
					}
					LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(global::DefineNGCGamePlay.EQUIP_TYPE.ARMOR);
					LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(global::DefineNGCGamePlay.EQUIP_TYPE.WEAPON);
					LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(global::DefineNGCGamePlay.EQUIP_TYPE.MAIN);
					LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(global::DefineNGCGamePlay.EQUIP_TYPE.SUB_1);
					LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(global::DefineNGCGamePlay.EQUIP_TYPE.SUB_2);
				}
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

/// <summary>
/// Medal-use reply: an error code and a fame value.
/// </summary>
[DataContract]
public class NGCWCFWebResultItemMedalUse
{
	[DataMember(Name = "ErrorCode")]
	public int ErrorCode { get; set; }
	[DataMember(Name = "Fame")]
	public int Fame { get; set; }
}

/// <summary>
/// Request that spends a count of fame medals to raise the character's fame.
/// </summary>
public class NGCWCFWebItemMedalUse : FLWCFWeb
{
	NGCItemFamMedal m_Item = null;
	int m_nCount = 0;


	public NGCWCFWebItemMedalUse(NGCItemFamMedal item, int nCount)
	{
		m_Item = item;
		m_nCount = nCount;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		// Amount is the number of medals spent from this stack.
		form.Add("Amount", m_nCount);
		form.Add("ItemUID", m_Item.ItemUID);
		
		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultItemMedalUse localResult = null;
		if (NGCWCFWebResult<NGCWCFWebResultItemMedalUse>.GetData(resultText, ref localResult))
		{
			if (0 == localResult.ErrorCode)
			{
				// Stack count and fame are adjusted locally: using 3 medals with a UseUpFame of 50
				// lowers TakeCount by 3 and raises Fame by 150.
				m_Item.SetTakeCount(m_Item.TakeCount - m_nCount);
				NGCCharacterMgr.Instance.ChaInfo.Fame += m_nCount * m_Item.UseUpFame;

				LobbyMgr.root.Inventory.Show();
				LobbyMgr.root.Inventory.UI_SetUp.Show();
				LobbyMgr.root.UI_Info_Medal.Show(m_Item);
				// The result view receives the same fame gain that was added above.
				LobbyMgr.root.UI_Info_Medal.ShowResult(m_Item, m_nCount * m_Item.UseUpFame);

				BSModalDlgMgr.root.questCompletePanel.SetData(resultText);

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

/// <summary>
/// One additional option as an id and value pair, as the server sends it.
/// </summary>
[DataContract]
public class NGCWCFWebAddOption
{
	[DataMember(Name = "id")]
	public int id { get; set; }
	[DataMember(Name = "val")]
	public int val { get; set; }
}

/// <summary>
/// Reroll reply: an error code and the newly rolled options.
/// </summary>
[DataContract]
public class NGCWCFWebResultItemReOption
{
	[DataMember(Name = "ErrorCode")]
	public int ErrorCode { get; set; }
	[DataMember(Name = "Options")]
	public NGCWCFWebAddOption[] Options { get; set; }
}

/// <summary>
/// Request that rerolls an equipment item's additional options; the new options are shown but not
/// applied here.
/// </summary>
public class NGCWCFWebItemReOption : FLWCFWeb
{
	NGCItemEquip m_TargetItem = null;
	/// <summary>
	/// Option ids and values taken from the item when the request is built.
	/// </summary>
	int[] m_prevOptionID = null;
	int[] m_prevOptionVal = null;

	public NGCWCFWebItemReOption(NGCItemEquip targetItem)
	{
		m_TargetItem = targetItem;
		m_prevOptionID = targetItem.AddOptions;
		m_prevOptionVal = targetItem.AddOptionValues;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("ItemUID", m_TargetItem.ItemUID);

		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultItemReOption localResult = null;
		if (NGCWCFWebResult<NGCWCFWebResultItemReOption>.GetData(resultText, ref localResult))
		{
			if (0 == localResult.ErrorCode)
			{
				BSModalDlgMgr.root.questCompletePanel.SetData(resultText);
				// Gold is lowered locally by GetOptionChangeCost; the new options only reach the
				// result panel, and NGCWCFWebItemReOptionFix with change set to true is what
				// writes them to the item.
				NGCCharacterMgr.Instance.SetGold(NGCCharacterMgr.Instance.Gold - m_TargetItem.GetOptionChangeCost());
				LobbyMgr.root.UI_Main.UpdateMoney();
				LobbyMgr.root.Inventory.UI_OptionChangeResult.Show(localResult.Options, m_TargetItem);

				NGCStatisticsMgr.Instance.Send_Currency_Use_Gold_OptionChange(m_TargetItem, m_TargetItem.GetOptionChangeCost());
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

/// <summary>
/// Request that confirms or declines options offered by a reroll.
/// </summary>
public class NGCWCFWebItemReOptionFix : FLWCFWeb
{
	NGCItemEquip m_TargetItem = null;
	/// <summary>
	/// Options to write to the item when the change is accepted.
	/// </summary>
	NGCWCFWebAddOption[] m_ChangeOptions = null;
	/// <summary>
	/// True keeps the rerolled options; false keeps the current ones.
	/// </summary>
	bool m_bChange;

	public NGCWCFWebItemReOptionFix(NGCItemEquip targetItem, NGCWCFWebAddOption[] changeOptions, bool bChange)
	{
		m_TargetItem = targetItem;
		m_ChangeOptions = changeOptions;
		m_bChange = bChange;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("ItemUID", m_TargetItem.ItemUID);
		// The flag is sent so the server commits or discards the reroll.
		form.Add("Change", m_bChange);

		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultDefault localResult = null;
		if (NGCWCFWebResult<NGCWCFWebResultDefault>.GetData(resultText, ref localResult))
		{
			if (0 == localResult.ErrorCode)
			{
				// Only an accepted change touches the item; either way the result panel closes.
				if (m_bChange == true)
				{
					m_TargetItem.SetAddOptions(m_ChangeOptions);

					NGCWCFWebItemReOptionFix.SetDataAndUI(m_TargetItem);
				}

				LobbyMgr.root.Inventory.UI_OptionChangeResult.BN_Close();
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

	/// <summary>
	/// Refreshes equipment slots and info panels after an item's options change, ending with the
	/// option-change panel shown again.
	/// </summary>
	public static void SetDataAndUI(NGCItemEquip reItem)
	{

		// Jinn path: redraw the inventory and card info, then re-equip into the jinn slot whose
		// UID matches if the card is equipped.
		if (reItem.ItemType == global::DefineNGCGamePlay.ITEM_TYPE.JINN)
		{
			LobbyMgr.root.Inventory.Show();
			LobbyMgr.root.UI_Info_Card.Show((NGCItemJinn)reItem, true);

			if (reItem.IsWithinInven == false) //장착중이라면
			{
				if (reItem.ItemUID == NGCCharacterMgr.Instance.ChaEquip.GetJinn(global::DefineNGCGamePlay.EQUIP_JINN_TYPE.MAIN).ItemUID)
				{
					NGCCharacterMgr.Instance.ChaEquip.EquipItem(global::DefineNGCGamePlay.EQUIP_TYPE.MAIN, reItem, false, null);
					LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(global::DefineNGCGamePlay.EQUIP_TYPE.MAIN);
				}
				else if (NGCCharacterMgr.Instance.ChaEquip.GetJinn(global::DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_1) != null && reItem.ItemUID == NGCCharacterMgr.Instance.ChaEquip.GetJinn(global::DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_1).ItemUID)
				{
					NGCCharacterMgr.Instance.ChaEquip.EquipItem(global::DefineNGCGamePlay.EQUIP_TYPE.SUB_1, reItem, false, null);
					LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(global::DefineNGCGamePlay.EQUIP_TYPE.SUB_1);
				}
				else if (NGCCharacterMgr.Instance.ChaEquip.GetJinn(global::DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2) != null && reItem.ItemUID == NGCCharacterMgr.Instance.ChaEquip.GetJinn(global::DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2).ItemUID)
				{
					NGCCharacterMgr.Instance.ChaEquip.EquipItem(global::DefineNGCGamePlay.EQUIP_TYPE.SUB_2, reItem, false, null);
					LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(global::DefineNGCGamePlay.EQUIP_TYPE.SUB_2);
				}
			}
		}
		else
		{
			// Non-jinn equipped items go to ARMOR when their type is ARMOR and to WEAPON for any
			// other type.
			if (reItem.IsWithinInven == false) //장착중이라면
			{
				if (reItem.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
				{
					NGCCharacterMgr.Instance.ChaEquip.EquipItem(global::DefineNGCGamePlay.EQUIP_TYPE.ARMOR, reItem, false, null);
					LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(global::DefineNGCGamePlay.EQUIP_TYPE.ARMOR);
				}
				else
				{
					NGCCharacterMgr.Instance.ChaEquip.EquipItem(global::DefineNGCGamePlay.EQUIP_TYPE.WEAPON, reItem, false, null);
					LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(global::DefineNGCGamePlay.EQUIP_TYPE.WEAPON);
				}
			}
			LobbyMgr.root.UI_Info_Wearing.Show(reItem, true);

			LobbyMgr.root.Inventory.Show();
		}

		// Both paths end by showing the option-change panel for the updated item.
		LobbyMgr.root.Inventory.UI_OptionChange.Show(reItem);
	}
}

/// <summary>
/// Sell reply: an error code and the character's gold total after the sale.
/// </summary>
[DataContract]
public class NGCWCFWebResultItemSell
{
	[DataMember(Name = "ErrorCode")]
	public int ErrorCode { get; set; }
	[DataMember(Name = "Gold")]
	public int Gold { get; set; }
}

/// <summary>
/// Request that sells one item or a batch of items for gold.
/// </summary>
public class NGCWCFWebItemSell : FLWCFWeb
{
	NGCItem[] m_TargetItems;

	/// <summary>
	/// A single item is wrapped in a one-element array so the rest of the class only handles
	/// arrays.
	/// </summary>
	public NGCWCFWebItemSell(NGCItem targetItem)
	{
		m_TargetItems = new NGCItem[1];
		m_TargetItems[0] = targetItem;
	}

	public NGCWCFWebItemSell(NGCItem[] targetItems)
	{	
		m_TargetItems = targetItems;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		// Every item UID is collected into a string array sent under ItemUIDs.
		List<string> listItemUID = new List<string>();
		for (int index = 0; index < m_TargetItems.Length; ++index)
		{
			listItemUID.Add(m_TargetItems[index].ItemUID);
		}
		form.Add("ItemUIDs", listItemUID.ToArray());

		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultItemSell localResult = null;
		if (NGCWCFWebResult<NGCWCFWebResultItemSell>.GetData(resultText, ref localResult))
		{
			if (0 == localResult.ErrorCode)
			{
				for (int index = 0; index < m_TargetItems.Length; ++index)
				{
					// A sale statistic is sent for each item before the items are removed.
					NGCStatisticsMgr.Instance.Send_Currency_Get_Gold_Item_Sell(m_TargetItems[index]);
				}

				// Gold is set to the server's total instead of being adjusted locally.
				NGCCharacterMgr.Instance.SetGold(localResult.Gold);
				LobbyMgr.root.UI_Main.UpdateMoney();

				//인벤토리 비우기
				if(m_TargetItems[0].ItemType == global::DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL)
				{
					// The first item's type decides the whole batch: summon scrolls are cast to
					// NGCItemSummon, removed from the summon inventory, and the summon board views
					// are closed and reopened.
					for(int index = 0; index < m_TargetItems.Length; ++index)
					{
						NGCCharacterMgr.Instance.ChaInvenSummon.DeleteItem((NGCItemSummon)m_TargetItems[index]);
					}

					LobbyMgr.root.UI_Summon_Board.UI_Single.BN_Close();
					LobbyMgr.root.UI_Summon_Board.UI_Trust.BN_Close();
					LobbyMgr.root.UI_Summon_Board.UI_Cooperation.BN_Close();

					LobbyMgr.root.UI_Summon_Board.BN_SelectSellClose();
					LobbyMgr.root.UI_Summon_Board.BN_MySummon();
				}
				else
				{
					// Other items leave the main inventory, and each info panel that exists is
					// closed.
					for(int index = 0; index < m_TargetItems.Length; ++index)
					{
						NGCCharacterMgr.Instance.ChaInven.DeleteItem(m_TargetItems[index]);
					}

					LobbyMgr.root.Inventory.BN_SelectSellClose();
					LobbyMgr.root.Inventory.Show();
					//모든 인포와 디테일 닫기
					if (LobbyMgr.root.UI_Info_Card != null)
						LobbyMgr.root.UI_Info_Card.BN_Close();
					if (LobbyMgr.root.UI_Info_Wearing != null)
						LobbyMgr.root.UI_Info_Wearing.BN_Close();
					if(LobbyMgr.root.UI_Info_Stuff_Inven != null)
						LobbyMgr.root.UI_Info_Stuff_Inven.BN_Close();
					if (LobbyMgr.root.UI_Info_Default != null)
						LobbyMgr.root.UI_Info_Default.BN_Close();
					if (LobbyMgr.root.UI_Info_Medal != null)
						LobbyMgr.root.UI_Info_Medal.BN_Close();
				}

				// The sell panel closes in both branches, and a sound plays when the lobby sound
				// component exists.
				LobbyMgr.root.UI_Sell.BN_Close();

				//판매(정품)SFX;
				if (ComLobbySound.root != null)
					ComLobbySound.root.Play_UI_Sound("UI_Item_Get_01");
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

/// <summary>
/// Upgrade reply: the new gold total, the remaining counts of the source and result stacks, and
/// their UIDs.
/// </summary>
[DataContract]
public class NGCWCFWebResultItemUpgrade
{
	[DataMember(Name = "ErrorCode")]
	public int ErrorCode { get; set; }
	[DataMember(Name = "Gold")]
	public int Gold { get; set; }
	[DataMember(Name = "SourceItemAmount")]
	public int SourceItemAmount { get; set; }
	[DataMember(Name = "TargetItemAmount")]
	public int TargetItemAmount { get; set; }
	[DataMember(Name = "SourceItemUID")]
	public string SourceItemUID { get; set; }
	[DataMember(Name = "TargetItemUID")]
	public string TargetItemUID { get; set; }
}

/// <summary>
/// Request that converts a stack of stuff items into its upgrade item.
/// </summary>
public class NGCWCFWebItemUpgrade : FLWCFWeb
{
	NGCItemStuff m_Item = null;
	int m_nCount = 0;

	public NGCWCFWebItemUpgrade(NGCItemStuff item, int nCount)
	{
		m_Item = item;
		m_nCount = nCount;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("ItemUID", m_Item.ItemUID);
		// ResultAmount is the number of upgraded items requested.
		form.Add("ResultAmount", m_nCount);
		
		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultItemUpgrade localResult = null;
		if (NGCWCFWebResult<NGCWCFWebResultItemUpgrade>.GetData(resultText, ref localResult))
		{
			if (0 == localResult.ErrorCode)
			{
				// The source stack count is overwritten with the server's remaining amount.
				m_Item.SetTakeCount(localResult.SourceItemAmount);


				// An existing stack of the upgrade item is found by UpgradeItem_ID and given the
				// server's count; if none exists, a stack is created from the server's UID and
				// amount and inserted as new.
				NGCItemStuff newItem = (NGCItemStuff)NGCCharacterMgr.Instance.ChaInven.FindItem_ID(m_Item.UpgradeItem_ID);
				if (newItem != null)
				{
					newItem.SetTakeCount(localResult.TargetItemAmount);
				}
				else
				{
					newItem = NGCItem.CreateStuff(new NGCWCFWebItemEtcVo() {	ID = m_Item.UpgradeItem_ID, 
																				ItemUID = localResult.TargetItemUID,
																				Amount = localResult.TargetItemAmount,});
					
					newItem.New = true;
					NGCCharacterMgr.Instance.InsertItem(newItem, false);
				}

				BSModalDlgMgr.root.questCompletePanel.SetData(resultText);
				// Gold spent is local gold minus the server's total and must be read before
				// SetGold; 1000 locally and 700 from the server reports 300.
				NGCStatisticsMgr.Instance.Send_Currency_Use_Gold_Evolve(newItem, (int)NGCCharacterMgr.Instance.Gold - localResult.Gold);

				NGCCharacterMgr.Instance.SetGold(localResult.Gold);
				LobbyMgr.root.UI_Main.UpdateMoney();

				LobbyMgr.root.Inventory.Show();
				LobbyMgr.root.UI_Stuff_Upgrade_Result.Show(newItem, m_nCount);

				// The source info panel stays open while items remain and closes once the stack
				// reaches zero.
				if (localResult.SourceItemAmount > 0)
					LobbyMgr.root.UI_Info_Stuff_Inven.Show(m_Item);
				else
				{
					LobbyMgr.root.UI_Info_Stuff_Inven.BN_Close();
				}
				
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

/// <summary>
/// Jinn slot-change reply carrying only an error code.
/// </summary>
[DataContract]
public class NGCWCFWebResultJinnSlotChange
{
	[DataMember(Name = "ErrorCode")]
	public int ErrorCode { get; set; }
}
