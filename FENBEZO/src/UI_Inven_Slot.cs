/*
 * Shows one inventory item as an icon with overlays for new, class mismatch, sell check and total
 * points, and forwards icon taps to an optional callback. Three flags remember whether check mode,
 * arrows and total points are on, so Show reapplies those modes to each newly assigned item. Show
 * or AddDragScrollView creates the icon when none is assigned. OnDisable clears the item, so
 * IsCheck reports false until Show runs again.
 */
using UnityEngine;
using SolriRel;

public class UI_Inven_Slot : MonoBehaviour 
{
	/// <summary>
	/// Set by Show and called by BN_Icon with this slot; when null, taps only toggle the check.
	/// </summary>
	private BN_Func m_funcBN;
    private NGCItem m_item;
	
	public NGCUIIcon m_scUIIcon;
	
    public GameObject m_objNew;
	public GameObject m_objSell;
	public GameObject m_objDontSell;
	public GameObject m_objSellCheck;
	
	public GameObject m_objEquipClassMask;
	
	public GameObject m_objTotalPointMask;
	public PsdLayerSpriteFont m_laTotalPoint;
	
	
	/// <summary>
	/// The Show and Off methods set these flags even when no item is assigned.
	/// </summary>
	bool m_bArrow = false;
	bool m_bShowTotalPoint = false;
	bool m_bCheckMode = false;
	
	public NGCItem Item
	{
		get { return m_item; }
	}
		
	/// <summary>
	/// Only these three types are cast to NGCItemEquip for the lock and total point.
	/// </summary>
	bool IsEquipItem()
	{
		return m_item.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN ||
		m_item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR ||
		m_item.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON;
	}
	
	void OnDisable()
	{
		m_item = null;
	}
	
	public void SetDepth(int nDepth)
	{
		m_scUIIcon.SetDepth(nDepth);
	}
	
	public void AddDragScrollView()
	{
		if(m_scUIIcon == null)
		{
			m_scUIIcon = LobbyMgr.root.Instantiate_Icon(transform);
			m_scUIIcon.gameObject.AddComponent<UIDragScrollView>();
		}
	}
	
	public void Show(NGCItem item,BN_Func funcBN = null)
	{
		m_item = item;
		m_funcBN = funcBN;
		
		if(m_scUIIcon == null)
		{
			m_scUIIcon = LobbyMgr.root.Instantiate_Icon(transform);
			m_scUIIcon.SetDepth(150);
		}
		
		m_scUIIcon.init(m_item, BN_Icon,false);
		
		if(m_objNew != null)
			m_objNew.SetActive(item.New);
		
		if(m_objEquipClassMask != null)
		{
			// Weapons and armor get the mask when their Equip_Class differs from the current
			// character's class.
			if(item.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON ||
			item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR )
			    m_objEquipClassMask.SetActive( ((NGCItemEquip)item).Equip_Class != (int)NGCCharacterMgr.Instance.ChaInfo.Class);
			else
				m_objEquipClassMask.SetActive(false);
		}
		
			
		// Check mode runs first: ShowCheckMode calls OffTotalPoint, which clears
		// m_bShowTotalPoint, so in check mode the total points stay hidden.
		if(m_bCheckMode)
			ShowCheckMode();
		else
			OffCheckMode();
		
		if(m_bArrow)
			ShowUpDownArrow();
		else
			OffUpDownArrow();
		
		if(m_bShowTotalPoint)
			ShowTotalPoint();
		else
			OffTotalPoint();	
		
		gameObject.SetActive(true);
	}
	
	
	public void ShowUpDownArrow()
	{
		m_bArrow = true;
		
		if(m_item != null && m_scUIIcon != null)
		{
			if(m_item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR ||
			m_item.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON ||
			m_item.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN)
			{
				int item_TotalPoint = ((NGCItemEquip)m_item).TotalPoint;
				int myInven_TotalPoint = -1;
				
				if(m_item.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON)
				{
					myInven_TotalPoint = NGCCharacterMgr.Instance.ChaEquip.Weapon.TotalPoint;
				}
				else if(m_item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
				{
					myInven_TotalPoint = NGCCharacterMgr.Instance.ChaEquip.Armor.TotalPoint;
				}
				else if(m_item.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN)
				{
					// With no Jinn selected there is nothing to compare, so the arrow turns off
					// and m_bArrow is cleared.
					if(LobbyMgr.root.Inventory.UI_SetUp.SelectJinn == null)
					{
						OffUpDownArrow();
						return;
					}
					
					myInven_TotalPoint = LobbyMgr.root.Inventory.UI_SetUp.SelectJinn.TotalPoint;
				}
				
				// Equal points hide the arrow; with 100 equipped, an item with 120 points shows up
				// and one with 80 shows down.
				if(myInven_TotalPoint == -1 || myInven_TotalPoint == item_TotalPoint)
					m_scUIIcon.OffUpDown();
				else if(item_TotalPoint < myInven_TotalPoint)	
					m_scUIIcon.IsUp(false);
				else
					m_scUIIcon.IsUp(true);
			}
		}
	}
	
	public void OffUpDownArrow()
	{
		m_bArrow = false;
		
		if(m_scUIIcon != null)
			m_scUIIcon.OffUpDown();
	}
	
	public void ShowCheckMode()
	{
		m_bCheckMode = true;
		
		if(m_item == null)
			return;

		//Off
		OffTotalPoint();
		
		if(IsEquipItem())
		{
			// Locked equipment shows the don't-sell marker instead of the sell marker; other items
			// are always sellable.
			m_objDontSell.SetActive(((NGCItemEquip)m_item).IsLock);
			m_objSell.SetActive(!((NGCItemEquip)m_item).IsLock);
		}
		else
		{
			m_objSell.SetActive(true);
			m_objDontSell.SetActive(false);
		}
		
		m_objSellCheck.SetActive(m_item.IsCheck);
	}
	
	public void OffCheckMode()
	{
		m_bCheckMode = false;
		
		m_objDontSell.SetActive(false);
		m_objSellCheck.SetActive(false);
		m_objSell.SetActive(false);
	}
	
	public void ShowTotalPoint()
	{
		m_bShowTotalPoint = true;
		
		if(m_item == null)
			return;
		
		if(m_item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR ||
		m_item.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON ||
		m_item.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN )
		{
			if(m_objTotalPointMask != null)
				m_objTotalPointMask.SetActive(true);
			
			if(m_laTotalPoint != null)
				m_laTotalPoint.text = ((NGCItemEquip)m_item).TotalPoint.ToString();
		}
		else if(m_objTotalPointMask != null)
			m_objTotalPointMask.SetActive(false);
	}
	
	public void OffTotalPoint()
	{
		m_bShowTotalPoint = false;
		
		if(m_objTotalPointMask != null)
				m_objTotalPointMask.SetActive(false);
	}
	
	
	public bool IsCheck()
	{
		if(m_item == null)
			return false;
		return m_item.IsCheck;
	}
	
	/// <summary>
	/// Expects Show to have assigned an item.
	/// </summary>
	public void UnCheck()
	{
		m_item.IsCheck = false;
		m_objSellCheck.SetActive(false);
	}
	
	public void BN_Icon(object arg)
	{
		if(TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE2_TOUCH_INVEN_JINN))
		{
			TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE2_TOUCH_INVEN_JINN, 0);
		}
		
		// An active sell marker means check mode is on; locked equipment ignores the tap and keeps
		// its check state.
		if(m_objSell.activeInHierarchy ||
		m_objDontSell.activeInHierarchy)
		{
			if(IsEquipItem() && ((NGCItemEquip)m_item).IsLock)
				return;
			
			ComLobbySound.root.Play_UI_Sound("UI_CheckBox_01");
			
			m_item.IsCheck = !m_item.IsCheck;
			m_objSellCheck.SetActive(m_item.IsCheck);
		}
		
		// Runs after the toggle, so the callback reads the updated IsCheck.
		if(m_funcBN != null)
		{
			m_funcBN(this);
		}
	}
	
	public delegate void BN_Func(UI_Inven_Slot slot);
}
