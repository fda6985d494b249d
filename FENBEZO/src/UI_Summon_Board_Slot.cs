/*
 * Shows one summon item on the summon board, picks a status label for it, and sends taps on it to
 * the right follow-up panel or selection list. Show stores the item, works out its state through
 * UpdateSlotState, then applies or clears two separate modes: check mode for selling and
 * check-summon mode for batch summoning. The two mode flags are kept across Show calls, but the
 * item reference is cleared on disable. In check-summon mode the gold and material checks subtract
 * what the select-summon panel has already reserved. Update counts down to expiry and reports the
 * item to the board once time runs out, unless either mode is on.
 */
using UnityEngine;
using System.Collections.Generic;
public class UI_Summon_Board_Slot : MonoBehaviour {

	/// <summary>
	/// The item being shown. It is null until Show runs and becomes null again in OnDisable.
	/// </summary>
	NGCItemSummon	m_Item;
	public UILabel m_laTime;
	public GameObject m_objNew;

	public GameObject m_objCheckMask;
	public GameObject m_objCheck;
	public GameObject m_objDontSell;
	public GameObject m_objDontSummon;

	public UI_ItemInfo	m_uiItemInfo;

	public NGCItemSummon Item { get { return m_Item; } }

	[System.Serializable]
	public class SlotState
	{
		public enum STATE_TYPE
		{
			NONE,
			SUMMON_POSSIBLE,
			LACK_MATERIAL,
			LACK_GOLD,
			TRUST_POSSIBLE,
			TRUST_ING,
			TRUST_FAIL,
			TRUST_SUMMON_POSSIBLE,
			TIME_OVER,
			COOPERATION_POSSIBLE,
			COOPERATION_ING,
		}

		public STATE_TYPE	stateType;
		public UILabel	m_laState;
	}
	/// <summary>
	/// Pairs each state with a label. SwitchingSlotState turns on at most one of these labels, so a
	/// state with no entry leaves every label hidden.
	/// </summary>
	public	List<SlotState>	m_SlotStateList = new List<SlotState>();

	/// <summary>
	/// Starts at NONE, the enum's default value. The first UpdateSlotState call that yields any
	/// other state therefore switches the labels. BN_Item_SelectSummonMode also reads this value.
	/// </summary>
	SlotState.STATE_TYPE	m_CurSlotStateType;

	/// <summary>
	/// Neither flag is reset by OnDisable or Show, so a reused slot returns to whichever modes were
	/// last set.
	/// </summary>
	bool m_bCheckMode;
	bool m_bCheckSummonMode;

	void Update()
	{
		// Show hides the timer label for PRIVATE items, so those items never count down or expire
		// here.
		if(m_Item != null && m_laTime.gameObject.activeInHierarchy)
		{
			// This span goes negative once ExpireTime has passed.
			System.TimeSpan ts = m_Item.ExpireTime - ComNGCApp.root.BaseTime.DateTime;
			m_laTime.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.LeftTime_CountDown_Summons_DetailInfo, DefineNGCGamePlay.TO_TIME(ts));
			// The board's ExpireSummon is called on every frame in which this condition holds.
			if(ts.TotalSeconds <= 0 && !m_bCheckMode && !m_bCheckSummonMode)
				LobbyMgr.root.UI_Summon_Board.ExpireSummon(m_Item);
		}
	}

	/// <summary>
	/// Labels are touched only when the computed state differs from the current one, so repeated
	/// calls that give the same state do nothing.
	/// </summary>
	public void UpdateSlotState()
	{
		SlotState.STATE_TYPE	stateType = GetSlotStateType();
		if(m_CurSlotStateType != stateType)
		{
			SwitchingSlotState(stateType);
			m_CurSlotStateType = stateType;
		}
	}

	/// <summary>
	/// Needs m_Item to be non-null. In check-summon mode an item that is already checked returns
	/// SUMMON_POSSIBLE first, so its own reserved cost cannot make it show as lacking. Any case
	/// that no branch returns falls through to the TIME_OVER test and then to SUMMON_POSSIBLE. For
	/// example, a PRIVATE item that costs 500 when the player has 400 gold gives LACK_GOLD, and
	/// materials are never checked.
	/// </summary>
	SlotState.STATE_TYPE GetSlotStateType()
	{
		if(m_bCheckSummonMode)
		{
			if(m_Item.IsCheck)
				return SlotState.STATE_TYPE.SUMMON_POSSIBLE;
		}

		// Gold is tested before materials, so an item short of both shows LACK_GOLD.
		if(m_Item.SUMMON_TYPE == DefineNGCGamePlay.ITEM_SUMMON_TYPE.PRIVATE)
		{
			if(!isHaveGold(m_bCheckSummonMode))
				return SlotState.STATE_TYPE.LACK_GOLD;
			if(!isHaveMaterial(m_bCheckSummonMode))
				return SlotState.STATE_TYPE.LACK_MATERIAL;
		}
		else if(m_Item.SUMMON_TYPE == DefineNGCGamePlay.ITEM_SUMMON_TYPE.FRIEND)
		{
			// If the item's UID is in the summon inventory, the state follows its process status.
			// Otherwise only materials decide between LACK_MATERIAL and TRUST_SUMMON_POSSIBLE.
			if(NGCCharacterMgr.Instance.ChaInvenSummon.IsExist_UID(m_Item.ItemUID))
			{
				if(m_Item.Status == NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_WAIT)
				{
					if(!isHaveGold(m_bCheckSummonMode))
						return SlotState.STATE_TYPE.LACK_GOLD;

					return SlotState.STATE_TYPE.TRUST_POSSIBLE;
				}
				else if(m_Item.Status == NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_PROCESSED)
				{
					return SlotState.STATE_TYPE.TRUST_ING;
				}
				else if(m_Item.Status == NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_CANCELED)
				{
					return SlotState.STATE_TYPE.TRUST_FAIL;
				}
			}
			else
			{
				if(!isHaveMaterial(m_bCheckSummonMode))
					return SlotState.STATE_TYPE.LACK_MATERIAL;
				else
					return SlotState.STATE_TYPE.TRUST_SUMMON_POSSIBLE;
			}
		}
		else if(m_Item.SUMMON_TYPE == DefineNGCGamePlay.ITEM_SUMMON_TYPE.COOPERTAION) 
		{
			if(m_Item.Status == NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_WAIT)
			{
				if(!isHaveGold(m_bCheckSummonMode))
					return SlotState.STATE_TYPE.LACK_GOLD;

				return SlotState.STATE_TYPE.COOPERATION_POSSIBLE;
			}
			else if(m_Item.Status == NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_PROCESSED)
			{
				return SlotState.STATE_TYPE.COOPERATION_ING;
			}
		}

		// This is reached, for example, by a FRIEND inventory item or a cooperation item whose
		// status matched none of the branches above.
		if(m_Item.Status == NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_TIME_EXPIRED)
			return SlotState.STATE_TYPE.TIME_OVER;

		return SlotState.STATE_TYPE.SUMMON_POSSIBLE;
	}

	/// <summary>
	/// Hides every label first, then enables only the first matching entry. Null entries and
	/// entries without a label are skipped, and any later duplicates for the same state stay
	/// hidden.
	/// </summary>
	void SwitchingSlotState(SlotState.STATE_TYPE stateType)
	{
		foreach(SlotState ss in m_SlotStateList)
		{
			if(ss != null && ss.m_laState != null)
				ss.m_laState.enabled = false;
		}

		foreach(SlotState ss in m_SlotStateList)
		{
			if(ss != null && ss.m_laState != null && ss.stateType == stateType)
			{
				ss.m_laState.enabled = true;
				break;

			}
		}
	}

	/// <summary>
	/// ResList and ResCntList are read as parallel arrays by index, and entries with a zero ID or a
	/// zero count are skipped. An empty list therefore returns true. In check-summon mode counts
	/// come from the select-summon panel; otherwise they come from the character inventory.
	/// Example: ResList {101, 0}, ResCntList {3, 5}, item 101 held with TakeCount 2 gives false,
	/// and the second entry is never looked at.
	/// </summary>
	bool isHaveMaterial(bool bCheckSummonMode)
	{
		if(bCheckSummonMode)
		{
			for(int i = 0; i < m_Item.ResList.Length; i++)
			{
				if(m_Item.ResList[i] == 0 || m_Item.ResCntList[i] == 0)
					continue;

				NGCItemStuff materialItem = LobbyMgr.root.UI_Summon_Board.UI_SelectSummon.FindMaterialItem_ID(m_Item.ResList[i]);
				if(materialItem == null)
					return false;

				if(materialItem.TakeCount < m_Item.ResCntList[i])
					return false;
			}
		}
		else
		{
			for(int i = 0; i < m_Item.ResList.Length; i++)
			{
				if(m_Item.ResList[i] == 0 || m_Item.ResCntList[i] == 0)
					continue;

				NGCItemStuff mItem = (NGCItemStuff)NGCCharacterMgr.Instance.ChaInven.FindItem_ID(m_Item.ResList[i]);
				if(mItem == null)
					return false;

				if(mItem.TakeCount < m_Item.ResCntList[i])
					return false;
			}
		}

		return true;
	}

	/// <summary>
	/// In check-summon mode, gold minus the amount already selected must cover the cost. Example:
	/// 1000 gold with 700 selected and a cost of 400 leaves 300, which is less than 400, so the
	/// result is false. The plain gold test below runs in both modes.
	/// </summary>
	bool isHaveGold(bool bCheckSummonMode)
	{
		if(bCheckSummonMode)
		{
			if(NGCCharacterMgr.Instance.Gold - LobbyMgr.root.UI_Summon_Board.UI_SelectSummon.SelectSummonGold < m_Item.SummonCost)
				return false;
		}

		if(NGCCharacterMgr.Instance.Gold < m_Item.SummonCost)
			return false;


		return true;
	}

	/// <summary>
	/// After this, IsCheck returns false and Update skips the slot. The mode flags are left as they
	/// are.
	/// </summary>
	void OnDisable()
	{
		m_Item = null;
	}

	public bool IsCheck()
	{
		if(m_Item == null)
			return false;

		return m_Item.IsCheck;
	}

	/// <summary>
	/// The flag is set before the null check, so a later Show still applies the mode. An unchecked
	/// item that is expired, short of gold or short of materials gets the DontSummon overlay, which
	/// BN_Item treats as blocking. These checks use the full inventory (false), not the reserved
	/// amounts. A checked item always gets the check mask.
	/// </summary>
	public void ShowCheckSummonMode()
	{
		m_bCheckSummonMode = true;

		if(m_Item == null)
			return;

		System.TimeSpan ts = m_Item.ExpireTime - ComNGCApp.root.BaseTime.DateTime;
		bool bMaskActive = !m_Item.IsCheck && (ts.TotalSeconds <= 0 || !isHaveGold(false) || !isHaveMaterial(false));

		if(bMaskActive)
		{
			m_objDontSummon.SetActive(true);
			m_objCheckMask.SetActive(false);
		}
		else
		{
			m_objDontSummon.SetActive(false);
			m_objCheckMask.SetActive(true);
		}

		m_objCheck.SetActive(m_Item.IsCheck);
	}

	/// <summary>
	/// Recomputes the state because GetSlotStateType no longer subtracts the reserved gold and
	/// materials once the flag is off.
	/// </summary>
	public void OffChecSummonkMode()
	{
		m_bCheckSummonMode = false;

		m_objCheck.SetActive(false);
		m_objCheckMask.SetActive(false);
		m_objDontSummon.SetActive(false);

		if (m_Item != null)
		{
			UpdateSlotState();
		}
	}

	/// <summary>
	/// Items that have a consigner or that have expired get the DontSell overlay, which makes
	/// BN_Item ignore taps.
	/// </summary>
	public void ShowCheckMode()
	{
		m_bCheckMode = true;

		if(m_Item == null)
			return;

		if(!string.IsNullOrEmpty(m_Item.ConsignerUID))
		{
			m_objDontSell.SetActive(true);
			m_objCheckMask.SetActive(false);
			m_objCheck.SetActive(m_Item.IsCheck);
			return;
		}

		if((m_Item.ExpireTime - ComNGCApp.root.BaseTime.DateTime).TotalSeconds <= 0)
		{
			m_objDontSell.SetActive(true);
			m_objCheckMask.SetActive(false);
		}
		else
		{
			m_objDontSell.SetActive(false);
			m_objCheckMask.SetActive(true);
		}

		m_objCheck.SetActive(m_Item.IsCheck);
	}

	public void OffCheckMode()
	{
		m_bCheckMode = false;

		m_objCheck.SetActive(false);
		m_objCheckMask.SetActive(false);
		m_objDontSell.SetActive(false);
	}

	/// <summary>
	/// Calling the Off methods when a mode is not active clears overlays left over from the slot's
	/// previous item. The icon's BoxCollider is resized so that taps on the icon reach
	/// BN_ItemTouch.
	/// </summary>
	public void Show(NGCItemSummon item)
	{
		m_Item = item;
		if (m_uiItemInfo != null)
		{
			m_uiItemInfo.SetItemData(LobbyMgr.root.preUIICon, item, 0, new DelegateObjectFunc(BN_ItemTouch));
			BoxCollider bc = m_uiItemInfo.Icon.GetComponent<BoxCollider>();
			bc.center = new Vector3(0, -22, 0);
			bc.size = new Vector3(130, 167, 0);
		}

		UpdateSlotState();

		if(m_bCheckMode)
			ShowCheckMode();
		else
			OffCheckMode();

		if(m_bCheckSummonMode)
			ShowCheckSummonMode();
		else
			OffChecSummonkMode();

		if(m_objNew != null)
			m_objNew.SetActive(m_Item.New);

		// Only non-PRIVATE items show a countdown, and Update depends on this label being active.
		m_laTime.gameObject.SetActive(item.SUMMON_TYPE != DefineNGCGamePlay.ITEM_SUMMON_TYPE.PRIVATE);


		gameObject.SetActive(true);
	}

	public void OffNew()
	{
		if(m_objNew != null)
			m_objNew.SetActive(false);
	}

	/// <summary>
	/// Tutorial events are sent before any blocking check, so a tutorial step advances even when
	/// the slot is masked. Only the first matching tutorial ID is notified.
	/// </summary>
	public void BN_Item()
	{
		if(TutorialMgr.Instance.IsMatchPlayingTutorialID(DefineTutorial.ID._111000300))
			TutorialMgr.Instance.recvEvent(DefineTutorial.ID._111000300, 0);
		else if(TutorialMgr.Instance.IsMatchPlayingTutorialID(DefineTutorial.ID._121000200))
			TutorialMgr.Instance.recvEvent(DefineTutorial.ID._121000200, 0);
		else if(TutorialMgr.Instance.IsMatchPlayingTutorialID(DefineTutorial.ID._141000400))
			TutorialMgr.Instance.recvEvent(DefineTutorial.ID._141000400, 0);


		// These overlays are set by ShowCheckMode and ShowCheckSummonMode.
		if(m_objDontSell.activeInHierarchy)
			return;

		if(m_objDontSummon.activeInHierarchy)
			return;

		if(m_bCheckSummonMode)
		{
			BN_Item_SelectSummonMode();
			return;
		}

		if(m_bCheckMode)
		{
			BN_Item_CheckMode();
			return;
		}

		// A completed item claims its reward whatever its summon type, but only if at least one
		// inventory slot is empty. FRIEND items use the trust reward protocol, and every other
		// type uses the cooperation protocol.
		if(m_Item.Status == NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_COMPLETE)
		{
			#region 보상									
			if(NGCCharacterMgr.Instance.ChaInven.EmptySlotCount < 1)
			{
				BSModalDlgMgr.root.ShowDlg(DefineLocal.STR_ID_212200057, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
				return;
			}
			//보상 제작 의뢰한 사람이 친구 일 경우
			if(m_Item.SUMMON_TYPE == DefineNGCGamePlay.ITEM_SUMMON_TYPE.FRIEND)
			{
				NGCWCFWebMgr.Instance.Process(new NGCWCFWebSummon_Reward(m_Item), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_TRUST_RECEIVE_REWARD);
			}
			//보상 제작 의뢰한 사람이 별거인 사용자일 경우
			else
			{
				NGCWCFWebMgr.Instance.Process(new NGCWCFWebSummon_Reward(m_Item), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_COOPERATION_RECEIVE_REWARD);
			}

			return;
			#endregion
		}
		else if(m_Item.SUMMON_TYPE == DefineNGCGamePlay.ITEM_SUMMON_TYPE.PRIVATE)
		{
			if(TutorialMgr.Instance.IsMatchPlayingTutorialID(DefineTutorial.ID._12000200))
			{
				TutorialMgr.Instance.recvEvent(DefineTutorial.ID._12000200, 0);
			}
			LobbyMgr.root.UI_Summon_Board.UI_Single.Show(m_Item);
		}
		else if(m_Item.SUMMON_TYPE == DefineNGCGamePlay.ITEM_SUMMON_TYPE.FRIEND)
		{
			// If the friend list has not been loaded, it is fetched with BN_Item as the callback,
			// so the tap is handled again once the list arrives.
			if(!NGCCharacterMgr.Instance.ChaFriend.IsSetting(DefineNGCGamePlay.FRIEND_TYPE.FRIEND))
			{
				NGCWCFWebMgr.Instance.Process(new NGCWCFWebFriendList(BN_Item), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_LIST);
				return;
			}

			LobbyMgr.root.UI_Summon_Board.UI_Trust.Show(m_Item);
		}
		else
		{
			LobbyMgr.root.UI_Summon_Board.UI_Cooperation.Show(m_Item);
		}
	}

	/// <summary>
	/// When selecting, the limit is checked first. An item whose current state is SUMMON_POSSIBLE
	/// skips the gold and material checks; any other item must pass them using the reserved
	/// amounts. Inventory space is checked last, before the item is added and marked. Deselecting
	/// only removes the item. Either way, the board then refreshes its slots.
	/// </summary>
	void BN_Item_SelectSummonMode()
	{
		ComLobbySound.root.Play_UI_Sound("UI_CheckBox_01");
		if(!m_Item.IsCheck)
		{
			// Example: with Select_Summon_Max set to 10 and 10 items already selected, the dialog
			// shows the limit and nothing is added.
			if(LobbyMgr.root.UI_Summon_Board.UI_SelectSummon.SelectItemCount >= NGCDataMgr.Instance.DataVar.lobbyInfo.Select_Summon_Max)
			{
				string text = SolriRel.FLLocalizeMgr.Instance.Find(DefineLocal.STR_ID_212210015, NGCDataMgr.Instance.DataVar.lobbyInfo.Select_Summon_Max.ToString());
				BSModalDlgMgr.root.ShowDlg(text, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
				return;
			}

			if(m_CurSlotStateType != SlotState.STATE_TYPE.SUMMON_POSSIBLE)
			{
				if(!isHaveGold(true))
				{
					BSModalDlgMgr.root.ShowDlg_BuyGold();
					return;
				}

				if(!isHaveMaterial(true))
				{
					LobbyMgr.root.UI_Summon_Board.UI_SelectSummon.ShowNotEnoughMaterial(m_Item);
					return;
				}
			}

			if(!LobbyMgr.root.UI_Summon_Board.UI_SelectSummon.CheckInvenCount())
			{
				BSModalDlgMgr.root.ShowDlg(DefineLocal.STR_ID_212210016, BSModalDlgMgr.TYPE.OK, BSModalDlgMgr.root.ShowDlg_InvenExp, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
				return;
			}

			LobbyMgr.root.UI_Summon_Board.UI_SelectSummon.AddSelectItem(m_Item);
			m_Item.IsCheck = true;
		}
		else
		{
			LobbyMgr.root.UI_Summon_Board.UI_SelectSummon.DelectSelectItem(m_Item);
			m_Item.IsCheck = false;
		}

		m_objCheck.SetActive(m_Item.IsCheck);
		LobbyMgr.root.UI_Summon_Board.UpdateSlot_SelectSummon();
	}

	/// <summary>
	/// Only PRIVATE items or items in WAIT status toggle. Taps on any other item are ignored
	/// without a sound.
	/// </summary>
	void BN_Item_CheckMode()
	{
		if(m_Item.SUMMON_TYPE != DefineNGCGamePlay.ITEM_SUMMON_TYPE.PRIVATE && m_Item.Status != NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_WAIT)
			return;

		m_Item.IsCheck = !m_Item.IsCheck;
		ComLobbySound.root.Play_UI_Sound("UI_CheckBox_01");
		m_objCheck.SetActive(m_Item.IsCheck);
		LobbyMgr.root.UI_Summon_Board.UpdateSellCheck();
	}

	/// <summary>
	/// Matches the DelegateObjectFunc signature registered in Show. The argument is ignored.
	/// </summary>
	public void BN_ItemTouch(object arg)
	{
		BN_Item();
	}
}
