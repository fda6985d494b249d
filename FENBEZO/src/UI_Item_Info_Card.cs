/*
 * Detail popup for a jinn card item. Show stores the item, fills every label and button state in
 * SetUI, hides the extra buttons, creates the card image on first use and registers a tutorial
 * location; Close clears the item and pops that location. Button handlers act on the stored item,
 * either through the inventory, setup, compose and level-up screens or through server requests.
 * Caller-defined extra buttons are set by ShowEtcBtn after Show, and BN_Other dispatches them by
 * the number in the button object's name.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;
using System;

public class UI_Item_Info_Card : UI_ActionControl_Popup
{
	public UILabel laName;
	public UILabel laLv;
	public UILabel laLvExp;
	public UISprite spLvExp;
	public UILabel laSkill;
	public UILabel laSkillExplain;
	public UISprite spSkill;
	public UILabel laType;
	public UILabel laCon;
	public UILabel laAttack;
    public UILabel laBT_Skill;
    public UISprite spBT_Skill;
	public UILabel[]	laOption;
	public UILabel		laLimit;
	public GameObject	objLimit;

	public UIButton bnUnEquip;
	public UIButton bnEquip;
	public UIButton bnSlotChange;

	public Card_Image	scCard;
	public Transform	trIconParent;
	
	public UILabel		laTotalPoint;
	
	public UIButton		bnLock;
	public UIButton		bnUnLock;

	public UIButton		bnSell;
	public UIButton		bnCompose;
	
	public GameObject	objMyBtn;
	
	public UILabel[] laOtherBtn;
	public GameObject[] objOtherBtn;
	
	public GameObject objDelCard;
	
	/// <summary>
	/// Holds the item being shown; Show sets it and Close or OnDisable clear it, so the button
	/// handlers rely on the window being open.
	/// </summary>
	NGCItemJinn	m_Item;
	/// <summary>
	/// Passed to LobbyMgr.ShowAndCreateExpSpriteInJinn on each SetUI; the return value replaces
	/// this field, so later calls reuse the same sprite.
	/// </summary>
	UISprite uiMaxExpSprite = null;

	public NGCItemJinn Item
	{
		get
		{
			return m_Item;
		}
	}

	/// <summary>
	/// Callbacks for the extra buttons, indexed by the number in each button object's name.
	/// </summary>
	List<DefineNGCGamePlay.FUNC_DEFAULT> listFuncOtherBtn = new List<DefineNGCGamePlay.FUNC_DEFAULT>();
	
	void SetUI()
	{
        if (objDelCard != null)
        {
            // The delete-card marker shows only when this jinn is the one in the main jinn slot.
            NGCItemJinn tempEquipJinn = NGCCharacterMgr.Instance.ChaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.MAIN);
            objDelCard.SetActive(tempEquipJinn.ItemUID == m_Item.ItemUID);
        }

		laType.text = m_Item.TypeName;
		laTotalPoint.text = m_Item.TotalPoint.ToString();
		laName.text = m_Item.Name;
		// Shows level against cap, e.g. level 3 with a cap of 10 reads "Lv.3/10".
		laLv.text = string.Format("Lv.{0}/{1}",  m_Item.Level, m_Item.Max_up_level);
		
		laLvExp.text = string.Format("{0:F2}%", m_Item.ExpPercent * 100F);

		// 레벨 만렙 표시시의 경험치 바 체크 추가 (경험치 면이 항상 100% 채워진 상태로 보여야 한다.)
		uiMaxExpSprite = LobbyMgr.ShowAndCreateExpSpriteInJinn( /* ref */ uiMaxExpSprite, spLvExp, laLvExp, m_Item );
        
        laSkill.text = m_Item.SkillName;
		laSkillExplain.text = m_Item.SkillExplain;
		spSkill.spriteName = m_Item.SkillIconName;

		// Each stat bonus is rounded through MyMath.Rounding with zero digits, cast to int and
		// prefixed with a plus sign.
		laCon.text = "+"+(int)MyMath.Rounding(m_Item.HP, 0);
        laAttack.text = "+" + (int)MyMath.Rounding(m_Item.PAttack, 0);
		
		laBT_Skill.text = DefineNGCPvP.BT_SKILL_NAME(m_Item.BT_Skill_ID);
        // Battle skill IDs 2 to 5 choose their icon; any other ID leaves the sprite name set for
        // the previously shown item.
        if (m_Item.BT_Skill_ID == 3)
        {
            spBT_Skill.spriteName = "pvpskill_critical";
        }
        else if (m_Item.BT_Skill_ID == 2)
        {
            spBT_Skill.spriteName = "pvpskill_fastattack";
        }
        else if (m_Item.BT_Skill_ID == 4)
        {
            spBT_Skill.spriteName = "pvpskill_bloodsucking";
        }
        else if (m_Item.BT_Skill_ID == 5)
        {
            spBT_Skill.spriteName = "pvpskill_revenge";
        }
		
		DefineNGCGamePlay.SET_UI_EQUIP_ITEM_ADD_OPTION(m_Item.AddOptions, m_Item.AddOptionValues, laOption);
		
		if(bnSlotChange != null)
		{
			// The slot change button appears only for an equipped jinn, and only while at least
			// one sub jinn slot is filled.
			if(m_Item.IsWithinInven == true)
			{
				bnSlotChange.gameObject.SetActive(false);
			}
			else
			{
				bnSlotChange.gameObject.SetActive(true);
				
				if(NGCCharacterMgr.Instance.ChaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_1) == null
					&& NGCCharacterMgr.Instance.ChaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2) == null)
				{
					bnSlotChange.gameObject.SetActive(false);
				}
				else
				{
					bnSlotChange.gameObject.SetActive(true);
				}
			}
		}
		
		if(m_Item.IsWithinInven)
		{
			bnUnEquip.gameObject.SetActive(false);
			bnEquip.gameObject.SetActive(true);
			if(laLimit != null)
			{
				laLimit.text = m_Item.Equip_Limit;
			}
			if(objLimit != null)
			{
				objLimit.SetActive(true);
			}
			
			// The equip button is enabled only when all three requirements hold. The required
			// level and fame must be at or below the player's, and the class must be 0 or equal to
			// the player's class. For example, Equip_Level 20 against player level 18 disables it.
			bool b_EquipLv = (m_Item.Equip_Level <= NGCCharacterMgr.Instance.ChaInfo.Level) ? true : false;
			bool b_EquipFame = (m_Item.Equip_Fam <= NGCCharacterMgr.Instance.ChaInfo.Fame) ? true : false;
			bool b_EquipClass = ( m_Item.Equip_Class == 0 || m_Item.Equip_Class == (int)NGCCharacterMgr.Instance.ChaInfo.Class ) ? true : false;
			
			if(bnEquip != null)
			{
				if(b_EquipLv == true && b_EquipFame == true && b_EquipClass == true
					&& m_Item.IsWithinInven == true)
				{
					bnEquip.isEnabled = true;
				}
				else
				{
					bnEquip.isEnabled = false;
				}
			}
			
			if(bnSell != null)
			{
				bnSell.gameObject.SetActive(true);
			}
			
			if(bnCompose != null)
			{
				bnCompose.gameObject.SetActive(true);
			}
			
		}
		else
		{
			// An equipped jinn gets the unequip button and loses sell, compose and the requirement
			// panel.
			bnUnEquip.gameObject.SetActive(true);
			bnEquip.gameObject.SetActive(false);

			if(laLimit != null)
			{
				
				laLimit.text = m_Item.Equip_Limit;
			}

			if(bnSell != null)
			{
				bnSell.gameObject.SetActive(false);
			}
			
			if(bnCompose != null)
			{
				bnCompose.gameObject.SetActive(false);
			}
			
			if(objLimit != null)
			{
				objLimit.SetActive(false);
			}
			
		}
		
		// Lock 버튼 관련
		UpdateLockBtn();
	}
	
	/// <summary>
	/// Sends the lock request for the current item; this method does not refresh the lock buttons
	/// itself.
	/// </summary>
	public void BN_Lock()
	{
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebItemLock(m_Item),
			DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_LOCK);
	}
	
	/// <summary>
	/// Runs at the end of SetUI. While the item is locked, sell and compose are disabled whether or
	/// not they are shown, and only one of the lock and unlock buttons is active.
	/// </summary>
	public void UpdateLockBtn()
	{
		if(bnLock != null && bnUnLock != null)
		{
			bnLock.gameObject.SetActive(!m_Item.IsLock);
			bnUnLock.gameObject.SetActive(m_Item.IsLock);	
		}
		
		if(bnSell != null)
		{
			bnSell.isEnabled = !m_Item.IsLock;
		}
		
		if(bnCompose != null)
		{
			bnCompose.isEnabled = !m_Item.IsLock;
		}
	}
	
	public void BN_Other(GameObject obj)
	{
		// The pressed button's object name must be a decimal integer, which Convert.ToInt32 parses
		// as the callback index. For example, a button named "1" runs the second callback, and an
		// index past the end of the list is ignored.
		int i = Convert.ToInt32(obj.name);
		if(listFuncOtherBtn.Count < i + 1)
		{
			return;
		}
		
		if(listFuncOtherBtn[i] != null)
		{
			listFuncOtherBtn[i]();
		}
	}
	
	public class OtherBtn
	{
		public string				text;
		public DefineNGCGamePlay.FUNC_DEFAULT	func;
	}
	
	public void	ShowEtcBtn(OtherBtn[] btnInfos)
	{
		if(btnInfos == null)
		{
			return;
		}
		
		// Replaces the earlier callbacks and shows one button per entry, in order; call it after
		// Show, because Show hides all extra buttons again.
		listFuncOtherBtn.Clear();
		for(int i = 0; i < btnInfos.Length; i++)
		{
			objOtherBtn[i].SetActive(true);
			laOtherBtn[i].gameObject.SetActive(true);
			laOtherBtn[i].text = btnInfos[i].text;	

			listFuncOtherBtn.Add(btnInfos[i].func);
		}
	}
	
	public void Show(NGCItemJinn info, bool bShowObjMyBtn = true)
	{
		m_Item = info;

		SetUI();
		
		for(int i = 0; i < laOtherBtn.Length; i++)
		{
			laOtherBtn[i].gameObject.SetActive(false);
			objOtherBtn[i].SetActive(false);			
		}
		
		objMyBtn.SetActive(bShowObjMyBtn);
		
		// The card image is created once under trIconParent at a fixed local position and scale,
		// then reused.
		if(scCard == null)
		{
			scCard = LobbyMgr.root.Instantiate_Card(trIconParent);
			scCard.transform.localPosition = new Vector3(-272F, 79F);
			scCard.transform.localScale = new Vector3(0.77F, 0.77F);
		}

		scCard.Show(m_Item, false, true);// long-touch/click 팝업창은 속성도 보여줘야 함!

		// Pushes the tutorial location only when the window was not already open, so showing
		// another item in an open window does not push it twice; Close pops it.
		if(gameObject.activeInHierarchy == false)
		{
			TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Inven_Card_Info, false);
		}
		
		gameObject.SetActive(true);

	}
#region Jinn	
	public void BN_OptionChange()
	{
		LobbyMgr.root.Inventory.UI_OptionChange.Show(m_Item, OptionChange);
		
		if(TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE2_OPEN_JINN_OPTION_CHANGE_WINDOW))	// 옵션변경 팝업
		{
			TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE2_OPEN_JINN_OPTION_CHANGE_WINDOW);
		}
	}
#endregion	
	
	public void OptionChange()
	{
		// Checks that the player has enough gold for this item's option-change cost before the
		// re-option request; if the check fails, nothing is sent.
		Cost costVk = new Cost();
		costVk.CostType = DefineNGCGamePlay.CostType.GOLD;
		costVk.NeedCost = m_Item.GetOptionChangeCost();
		if(DefineNGCGamePlay.CheckEnoughCostAndShowPopup(costVk) == false)
		{
			return;
		}
		
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebItemReOption(m_Item),
			DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.REOPTION);
		
		if(TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE2_BTN_JINN_OPTION_CHANGE))	// 옵션변경 버튼
		{
			TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE2_BTN_JINN_OPTION_CHANGE);
		}
	}	
	
	public void OnDisable()
	{
		// Drops the item reference whenever the window is disabled, by any route.
		m_Item = null;
	}
	
	protected override void Close ()
	{
		m_Item = null;
		gameObject.SetActive(false);
		
		TutorialMgr.Instance.PopLocation();
	}
	
	public void BN_Sell()
	{
		LobbyMgr.root.Inventory.BN_Sell();
	}
	
	public void BN_Equip_Jinn()
	{
		// Hands the item to the setup screen's slot change and closes this popup.
		LobbyMgr.root.Inventory.UI_SetUp.BN_SlotChange_Jinn(m_Item);
		BN_Close();
	}
	
	public void BN_LvUp_Jinn()
	{
		LobbyMgr.root.UI_Card_LvUp.Show(m_Item);
	}
	
	public void BN_UnEquip_Jinn_Friend()
	{
		NGCCharacterMgr.Instance.ChaEquip.UnEquipItem(DefineNGCGamePlay.EQUIP_TYPE.FRIEND);
		LobbyMgr.root.Inventory.UI_SetUp.UpdateWearing(DefineNGCGamePlay.EQUIP_TYPE.FRIEND);
		
		BN_Close();
	}
	
	public void BN_UnEquip_Jinn()
	{	
		// The main jinn can never be unequipped, and a full inventory (taken slots equal to open
		// slots) blocks unequipping with a dialog. Otherwise the request names whichever sub slot
		// holds this item by UID, and if neither does, nothing is sent.
		NGCItemJinn nowEquipJinn = NGCCharacterMgr.Instance.ChaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.MAIN);
		if(nowEquipJinn.ItemUID == m_Item.ItemUID)
		{
			BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Inventory_NoTakeOff_OwnJinn_Title,
				BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
		}
		else if(NGCCharacterMgr.Instance.ChaInven.TakeSlotCount == NGCCharacterMgr.Instance.ChaInven.OpenSlotCount)
		{
			BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Inventory_NoTakeOff_Jinn_FullSlot,
				BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
		}
		else
		{
			NGCChaEquip chaEquip = NGCCharacterMgr.Instance.ChaEquip;
			NGCItemJinn subJinn1 = chaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_1);
			NGCItemJinn subJinn2 = chaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2);

			if(subJinn1 != null && m_Item.ItemUID == subJinn1.ItemUID)
			{
				NGCWCFWebMgr.Instance.Process(new NGCWCFWebJinnUnEquip(DefineNGCGamePlay.EQUIP_TYPE.SUB_1),
						DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_JINN_UNEQUIP);
			}
			else if(subJinn2 != null && m_Item.ItemUID == subJinn2.ItemUID)
			{
				NGCWCFWebMgr.Instance.Process(new NGCWCFWebJinnUnEquip(DefineNGCGamePlay.EQUIP_TYPE.SUB_2),
						DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_JINN_UNEQUIP);
			}			
		}
	}
	
	public void BN_SlotChange_Jinn()
	{
		LobbyMgr.root.Inventory.UI_SetUp.BN_SlotChange_Jinn(m_Item);
		BN_Close();
	}
	
	public void BN_RandomMix()
	{
		LobbyMgr.root.Inventory.UI_Compose.Show(m_Item);
	}
}
