/*
 * Popup that shows a weapon or armor item and the buttons that act on it. Show stores the item and
 * fills the common labels, SetWeapon or SetArmor fill the panel for that type, and UpdateLockBtn
 * sets the lock and unlock pair. The button layout depends on whether the item is in the
 * inventory. The handlers send equip, lock and option change requests through NGCWCFWebMgr or open
 * other lobby popups with the stored item, so they need Show to have run first; OnDisable and
 * Close clear that item.
 */
using UnityEngine;
using SolriRel;
using D = DefineNGCGamePlay;

public class UI_Item_Info_Wearing : UI_ActionControl_Popup {
  //--------------------------------------------------------------------------
  //  변수
  //--------------------------------------------------------------------------
  private NGCItemEquip    m_item;                       //  아이템
	
  //--------------------------------------------------------------------------
  //  UI
  //--------------------------------------------------------------------------
  public UILabel          m_laName;                     //  무기 이름.

  public GameObject       m_objWeapon;                  //  무기 정보

  public GameObject       m_objArmor;                   //  방어구 정보

  public UILabel          m_laAttack;                   //  공격력
  public UILabel          m_laDefance;                  //  방어구
  public UILabel          m_laHp;                       //  HP
  public UILabel[]        m_laAddOpiton;                //  추가 옵션
  
  public UILabel m_laLimit;           // 착용 레벨.
  public UILabel m_laEnchant;         // 인챈트 횟수.
  public UILabel m_laEnchantLimit;    // 인챈트 제한수.
  
   public UILabel m_laTotalPoint; // 게임 중.
  
  public UILabel m_laEquipClass; // 착용 클래스.
  
  public UIButton         m_bnEquip;                    //  장착 / 해제 버튼
  public UIButton         m_bnLock;
  public UIButton         m_bnUnLock;
  public UIButton 				m_bnSell;
  public UIButton 				m_bnCompose; // 조합 버튼.
  
  public GameObject				m_objBtns;
  
  public NGCUIIcon 				m_scIcon;
  
  public UI_TipHelpBtn		m_bnHelp;
  
  
  public Transform		m_trIconParent;
  
  public NGCItemEquip Item {
    get {
      return m_item;
    }
  }

  //--------------------------------------------------------------------------
  //  설정 함수
  //--------------------------------------------------------------------------
  private void SetWeapon() {

      if (m_bnHelp != null)
      {
          // Help id for the weapon page; SetArmor uses 11.
          m_bnHelp.m_nID = 10;
      }


    m_objWeapon.SetActive(true);
    m_objArmor.SetActive(false);

    // Show calls this only for WEAPON items, which this cast needs.
    NGCItemWeapon weaponItem = (NGCItemWeapon)m_item;

    if(m_laEnchantLimit != null){
        // Shows enchant attempts as used/max, for example 3/10.
        m_laEnchantLimit.text = string.Format("{0}/{1}",weaponItem.Enchant_TryCnt, weaponItem.Enchant_Try_Max);
    }

    // Attack is rounded to 0 decimals with MyMath.Rounding and shown as a whole number; SetArmor
    // does the same for defense and HP.
    m_laAttack.text = ((int)MyMath.Rounding(weaponItem.PAttack, 0)).ToString();
    
    m_laEnchant.text = "+" + weaponItem.Enchant;
    
    if(m_laLimit != null){
      m_laLimit.text = weaponItem.Equip_Limit;
    }
    
    if(m_laEquipClass != null){
      // The class label starts with the text found for RgbCode_Gold when the item's class matches
      // the character's, otherwise with RgbCode_Red, and the class name is appended after it.
      if(weaponItem.Equip_Class == (int)NGCCharacterMgr.Instance.ChaInfo.Class){
        m_laEquipClass.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.RgbCode_Gold);
      } else {
        m_laEquipClass.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.RgbCode_Red);
      }
      m_laEquipClass.text += D.GET_CLASS_NAME(weaponItem.Equip_Class);
    }

    // Fills the add-option labels from the item's option and value lists.
    D.SET_UI_EQUIP_ITEM_ADD_OPTION(weaponItem.AddOptions, weaponItem.AddOptionValues, m_laAddOpiton);
  }
  //--------------------------------------------------------------------------
  private void SetArmor() {

      if (m_bnHelp != null)
      {
          m_bnHelp.m_nID = 11;
      }

    m_objWeapon.SetActive(false);
    m_objArmor.SetActive(true);

    // Show calls this only for ARMOR items, which this cast needs.
    NGCItemArmor armorItem = (NGCItemArmor)m_item;
    
    if(m_laEnchantLimit != null){
        m_laEnchantLimit.text = string.Format("{0}/{1}",armorItem.Enchant_TryCnt, armorItem.Enchant_Try_Max);
    }

    m_laDefance.text = ((int)MyMath.Rounding(armorItem.PDefense, 0)).ToString();
    m_laHp.text = ((int)MyMath.Rounding(armorItem.HP, 0)).ToString();
    
    m_laEnchant.text = "+" + armorItem.Enchant;
    
    if(m_laLimit != null){
      m_laLimit.text = armorItem.Equip_Limit;
    }
    
    if(m_laEquipClass != null){
      if(armorItem.Equip_Class == (int)NGCCharacterMgr.Instance.ChaInfo.Class){
        m_laEquipClass.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.RgbCode_Gold);
      } else {
        m_laEquipClass.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.RgbCode_Red);
      }
      m_laEquipClass.text += D.GET_CLASS_NAME(armorItem.Equip_Class);
    }

    D.SET_UI_EQUIP_ITEM_ADD_OPTION(armorItem.AddOptions, armorItem.AddOptionValues, m_laAddOpiton);
    
    
  }
  
  //--------------------------------------------------------------------------
  public void Show(NGCItemEquip item, bool bShowBtn = true) {
		
		m_item = item;
		m_laName.text = item.Name;
		
		m_laTotalPoint.text = item.TotalPoint.ToString();
		
		// The icon is created on the first Show and reused afterwards.
		if(m_scIcon == null){
			
			m_scIcon = LobbyMgr.root.Instantiate_Icon(m_trIconParent);
			m_scIcon.transform.localPosition = new Vector3(-320.0f,140.0f);
			
		}
			
		
		m_scIcon.init(m_item);
		m_scIcon.SetDepth(80);
		
		
		m_objBtns.SetActive(bShowBtn);

        // Types other than WEAPON and ARMOR leave both panels as they were.
        if (m_item.ItemType == D.ITEM_TYPE.WEAPON)
        {
            SetWeapon();
        }
        else if (m_item.ItemType == D.ITEM_TYPE.ARMOR)
        {
            SetArmor();
        }
		
		// Sell and compose only appear for items in the inventory; UpdateLockBtn then decides
		// whether they are enabled.
		if(m_bnSell != null){
			m_bnSell.gameObject.SetActive(m_item.IsWithinInven);
		}
		
		if(m_bnCompose != null){
			m_bnCompose.gameObject.SetActive(m_item.IsWithinInven);
		}
		
		UpdateLockBtn();
		
		
		// Outside the inventory the equip button is hidden and the remaining buttons move into a
		// shifted layout; inside it, they go back to zero.
		if(!m_item.IsWithinInven){
			
			m_bnEquip.gameObject.SetActive(false);
			
			m_objBtns.transform.localPosition = new Vector3(0,60f);
			
			m_bnLock.transform.localPosition = new Vector3(0,-60f);
			
			m_bnUnLock.transform.localPosition = new Vector3(0,-60f);
			
		} else {
			
			// Equip is enabled only when the level, fame and class checks all pass; for example,
			// Equip_Level 20 with character level 18 disables it.
			bool bLvEnough = m_item.Equip_Level <= NGCCharacterMgr.Instance.ChaInfo.Level;
			bool bFamEnough = m_item.Equip_Fam <= NGCCharacterMgr.Instance.ChaInfo.Fame;
			bool bClassEnough = m_item.Equip_Class == (int)NGCCharacterMgr.Instance.ChaInfo.Class;
			
		  m_bnEquip.gameObject.SetActive(true);
		  m_bnEquip.isEnabled = bLvEnough && bFamEnough && bClassEnough;
		  
		  
		  m_objBtns.transform.localPosition = Vector3.zero;
			
			m_bnLock.transform.localPosition = Vector3.zero;
			
			m_bnUnLock.transform.localPosition = Vector3.zero;
		}
		
		// Turns off the LOCK overlay on the icon.
		m_scIcon.SetActive(NGCAccessIconInfo.IconInfoType.LOCK , false);
		
		
		// ---------
		// 튜토리얼
		// ---------
		if(!gameObject.activeInHierarchy){
			
			TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Inven_Equip_Info);
			
		}

		
		gameObject.SetActive(true);
		
  }
  //--------------------------------------------------------------------------
  private void OnDisable() {
    // Clears the item whenever the popup is disabled, by any path.
    m_item = null;
  }
	//--------------------------------------------------------------------------
	public void BN_Lock() {
		// Sends an ITEM_LOCK request for the stored item.
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebItemLock(m_item), D.WCFWEB_PROTOCOL_ID.ITEM_LOCK);
	}
		//--------------------------------------------------------------------------
	// 락 버튼 업데이트
	public void UpdateLockBtn(){
		
		// Exactly one of lock and unlock is visible, and sell and compose are disabled while the
		// item is locked; m_item must already be set.
		m_bnLock.gameObject.SetActive(!m_item.IsLock);
		m_bnUnLock.gameObject.SetActive(m_item.IsLock);
		
		if(m_bnSell != null){
			m_bnSell.isEnabled = !m_item.IsLock;
		}
		
		if(m_bnCompose != null){
			m_bnCompose.isEnabled = !m_item.IsLock;
		}
	}
	
	//--------------------------------------------------------------------------
	protected override void Close() {
		m_item = null;
		gameObject.SetActive(false);
		
		// ---------
		// 튜토리얼
		// ---------
		TutorialMgr.Instance.PopLocation();
	}
	//--------------------------------------------------------------------------
	public void BN_OptionChange() {
		// Opens the option change popup with OptionChange as its callback, which that popup runs
		// after its own gold check.
		LobbyMgr.root.Inventory.UI_OptionChange.Show(m_item, OptionChange);
	}


	public void OptionChange() {
		// Builds a gold cost from the item's option change cost; if the helper reports too little
		// gold it returns, otherwise it sends a REOPTION request.
		Cost cost = new Cost();
		cost.CostType = D.CostType.GOLD;
		cost.NeedCost = m_item.GetOptionChangeCost();

		 if (!D.CheckEnoughCostAndShowPopup(cost))
			 return;

		NGCWCFWebMgr.Instance.Process(new NGCWCFWebItemReOption(m_item), D.WCFWEB_PROTOCOL_ID.REOPTION);
	}
	//--------------------------------------------------------------------------
	
	public void BN_Equip() {
    
    // Picks the equip slot from the item type; any other type sends nothing.
    if( m_item.ItemType == D.ITEM_TYPE.WEAPON) {
      NGCWCFWebMgr.Instance.Process(new NGCWCFWebItemEquip(m_item, D.EQUIP_TYPE.WEAPON), D.WCFWEB_PROTOCOL_ID.ITEM_EQUIP);
      
    } else if(m_item.ItemType == D.ITEM_TYPE.ARMOR) {
      NGCWCFWebMgr.Instance.Process(new NGCWCFWebItemEquip(m_item, D.EQUIP_TYPE.ARMOR), D.WCFWEB_PROTOCOL_ID.ITEM_EQUIP);
      
    }else{
      return;
    }
    
	}
	//--------------------------------------------------------------------------
	public void BN_Enchan() {
		LobbyMgr.root.UI_Enchan.Show(m_item);
	}
	
	// 판매 버튼.
	public void BN_Sell() {
		LobbyMgr.root.Inventory.BN_Sell();
	}
	
	// 조합 버튼
	public void BN_Compose() {
		LobbyMgr.root.Inventory.UI_Compose.Show(m_item);
	}
} // class UI_Item_Info_Wearing.
