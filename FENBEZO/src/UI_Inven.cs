/*
 * Drives the lobby inventory screen. It shows the character's items for one of three tabs
 * (equipment, jinn and all other item types) in a scroll view of four-item lines, sorted by a
 * comparer kept per tab, and lets the player open an item's info panel or mark items for bulk
 * sale. Show records the tab, clears "new" marks on the tab being left and refreshes the tab
 * badges. It then runs Init once to build the comparer table and collect child slots, and rebuilds
 * m_itemList before resetting the scroll view. The scroll view calls back into
 * ChangeScrollViewItem, which hands each line the shared m_itemList and BN_Item as the click
 * handler, so the list must be rebuilt before the view reads it. The comparer classes at the end
 * rank items by descending stats with tie-breaks. Each comparer first moves the item whose ID
 * equals FristItemID, read through LobbyMgr.root.Inventory, to the front.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;
using ProtoBuf;

// 인벤토리 UI.
public class UI_Inven : MonoBehaviour
{
	public UI_SetUp					UI_SetUp;
	public UI_Item_OptionChange		UI_OptionChange;
	public UI_Item_OptionChangeResult	UI_OptionChangeResult;
    public UI_Item_Compose          UI_Compose;
    public UI_InfiniteScrollView    m_scrollView;
   
    public GameObject[]             m_objNew;
    public UI_SelectButton[]		m_bnTap;
	public GameObject				m_objBnSortBG;
	public TweenPosition[]			m_twBnSort;
	public UILabel[]				m_laSelectSort;
	public GameObject[]				m_objSortBtns;
    /// <summary>
    /// Item ID to pin at the top of the sorted list, or -1 for none. Every Show overwrites it, and
    /// the comparers read it through FristItemID during the sort.
    /// </summary>
    int nFristItemID = -1;

    /// <summary>
    /// One comparer per tab, indexed by the filter cast to int. Init pairs index 0 with equipment,
    /// 1 with jinn and 2 with other items, the same pairing used for m_objNew, m_bnTap,
    /// m_objSortBtns and m_laSelectSort.
    /// </summary>
    private IComparer<NGCItem>[]	m_cLastSort;

	public UILabel					m_laSlotCount;
	public UISprite					m_spSelect;
	public Transform				LoadPerfabParent; 
	public GameObject				m_objDefault;
    public GameObject               m_objSell;
    public UILabel					m_laSellCount;
    public UILabel					m_laSellCost;
    public UIButton                 m_bnSelectSell;
    public UIButton                 m_bnSelectAll;

    public int FristItemID { get { return nFristItemID; }}
    bool	m_bSortHigh = true;

    public NGCItem SelectItem { get { return m_SelectItem; } }
	

    private bool	m_isInit;
    private bool	m_isSellMode;
    private NGCItem	m_SelectItem;
	private int		m_nSlotDepth = 100;
    /// <summary>
    /// Copy of the selected tab, set by SetFilter. BN_Sort uses it to choose which comparer slot
    /// and sort label to replace.
    /// </summary>
    NGCChaInventory.Filter			m_eDefaultFilter;

	/// <summary>
	/// Every UI_Inven_Slot under this object, inactive ones included, gathered once in Init. Mode
	/// changes (arrows, check mode, total point) and UpdateSlot go through this list rather than
	/// through the scroll lines.
	/// </summary>
	private List<UI_Inven_Slot>		m_listInvenItem = new List<UI_Inven_Slot>(); // Slot

	/// <summary>
	/// Filtered, sorted items of the current tab. Scroll lines read from it by index, and sell mode
	/// scans its IsCheck flags, so it must match what is on screen.
	/// </summary>
	private List<NGCItem>			m_itemList = new List<NGCItem>();

    /// <summary>
    /// Binding callback given to m_scrollView.Init. The line shows its share of m_itemList for
    /// item.Index, and clicks on its slots arrive in BN_Item.
    /// </summary>
    public void ChangeScrollViewItem(UI_InfiniteScrollItem item)
    {
        UI_Inven_Line inven_line = item.GetComponent<UI_Inven_Line>();
        inven_line.Show(item.Index, m_itemList, BN_Item);
    }

    // 초기화.
    private void Init()
    {
        // Init runs at most once; Show checks m_isInit both before and after calling it.
        if (m_isInit)
        {
            return;
        }

        // Each tab starts with a star-grade comparer until BN_Sort replaces its slot.
        m_cLastSort = new IComparer<NGCItem>[3];
        m_cLastSort[0] = new NGCCompare_Inven_Wearing_Star();
        m_cLastSort[1] = new NGCCompare_Inven_Jinn_Star();
        m_cLastSort[2] = new NGCCompare_Inven_Item_Star();

        // Passing true includes inactive slots, so slots hidden at this moment still get later
        // mode changes.
        UI_Inven_Slot[] listInvenSlot = base.gameObject.GetComponentsInChildren<UI_Inven_Slot>(true);
        for (int i = 0; i < listInvenSlot.Length; i++)
        {
            m_listInvenItem.Add(listInvenSlot[i]);
        }

        m_isInit = true;
    }
    
    void OnEnable()
    {
        // Runs on every activation, including the SetActive(true) inside Show.
        UI_SetUp.Show();
    }
    void OnDisable()
    {
        // Hiding the scroll view here is undone by the next Show, which reactivates it and resets
        // its position.
        if (m_scrollView != null)
        {
            m_scrollView.gameObject.SetActive(false);
        }

        // Restores the lobby top UI that Show hid.
        LobbyMgr.root.Show_Lobby_TopUI(true);
    }

    // new off
    private void OffItemsNew(NGCChaInventory.Filter eFilter)
    {
        // Clears New on every item of the given tab. Show calls this for the tab being left and
        // BN_Close for the current one, so a tab's marks last until the player leaves it. Any
        // filter other than the three leaves items null and changes nothing.
        NGCItem[] items = null;

        if (eFilter == NGCChaInventory.Filter.WEARING)
        {
            items = GetItems_Wearing();
        }
        else if (eFilter == NGCChaInventory.Filter.JINN)
        {
            items = NGCCharacterMgr.Instance.ChaInven.GetItems(DefineNGCGamePlay.ITEM_TYPE.JINN);
        }
        else if (eFilter == NGCChaInventory.Filter.ETC)
        {
            items = GetItems_Etc();
        }

        if (items != null)
        {
            for (int i = 0; i < items.Length; i++)
            {
                items[i].New = false;
            }
        }
    }
    // new on
    private void UpdateTapNew()
    {
        // Turns each tab's badge on if any of its items still has New set; each scan stops at the
        // first hit. Show calls this after OffItemsNew, so the tab just left loses its badge while
        // the tab being entered keeps its own.
        bool bOnNew = false;

        NGCItem[] items = GetItems_Wearing();
        if (items != null)
        {
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i].New)
                {
                    bOnNew = true;
                    break;
                }
            }
        }
        m_objNew[0].SetActive(bOnNew);


        bOnNew = false;
        items = NGCCharacterMgr.Instance.ChaInven.GetItems(DefineNGCGamePlay.ITEM_TYPE.JINN);
        if (items != null)
        {
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i].New)
                {
                    bOnNew = true;
                    break;
                }
            }
        }
        m_objNew[1].SetActive(bOnNew);


        bOnNew = false;
        items = GetItems_Etc();
        if (items != null)
        {
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i].New)
                {
                    bOnNew = true;
                    break;
                }
            }
        }
        m_objNew[2].SetActive(bOnNew);
    }

    private NGCItem[] GetItems_Etc()
    {
        // The other-items tab is the union of these seven types; the listing and badge code both
        // go through this method, so a type added here appears in both.
        return NGCCharacterMgr.Instance.ChaInven.GetItems(
            new DefineNGCGamePlay.ITEM_TYPE[] {
                DefineNGCGamePlay.ITEM_TYPE.GEM,
                DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE,
                DefineNGCGamePlay.ITEM_TYPE.ENCHAN_STONE,
                DefineNGCGamePlay.ITEM_TYPE.RANDOM_BOX,
                DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL,
                DefineNGCGamePlay.ITEM_TYPE.GACHA_TICKET,
                DefineNGCGamePlay.ITEM_TYPE.ETC});
    }
    private NGCItem[] GetItems_Wearing()
    {
        // The equipment tab holds weapons and armor, the same pair BN_Info routes to the equipment
        // panel.
        return NGCCharacterMgr.Instance.ChaInven.GetItems(
            new DefineNGCGamePlay.ITEM_TYPE[] { DefineNGCGamePlay.ITEM_TYPE.WEAPON, DefineNGCGamePlay.ITEM_TYPE.ARMOR });
    }
    private void SetShowItemList()
    {
        NGCItem[] arrapItems = null;

        // Cleared first, so a filter outside the three yields an empty list and zero lines.
        m_itemList.Clear();
        NGCChaInventory.Filter eFilter = NGCCharacterMgr.Instance.ChaInven.SelFilter;
        if (eFilter == NGCChaInventory.Filter.ETC)
        {
            arrapItems = GetItems_Etc();
            for (int i = 0; i < arrapItems.Length; i++)
            {
                m_itemList.Add(arrapItems[i]);
            }
        }
        else if (eFilter == NGCChaInventory.Filter.JINN)
        {
            arrapItems = NGCCharacterMgr.Instance.ChaInven.GetItems(DefineNGCGamePlay.ITEM_TYPE.JINN);
            for (int i = 0; i < arrapItems.Length; i++)
            {
                m_itemList.Add(arrapItems[i]);
            }
        }
        else if (eFilter == NGCChaInventory.Filter.WEARING)
        {
            arrapItems = GetItems_Wearing();
            for (int i = 0; i < arrapItems.Length; i++)
            {
                m_itemList.Add(arrapItems[i]);
            }
        }

        if (m_itemList.Count > 0)
        {
            // Uses the comparer stored for this tab, so a sort choice from BN_Sort persists across
            // tab switches while this component exists. An empty list is not sorted.
            m_itemList.Sort(m_cLastSort[(int)eFilter]);
        }

        // The sell button is disabled on an empty tab.
        m_bnSelectSell.isEnabled = m_itemList.Count > 0;
       
        // Lines are the item count divided by four, rounded up: 9 items give 9/4 = 2 with
        // remainder 1, so 3 lines; 8 items give exactly 2.
        int lineCount = m_itemList.Count / 4;
        if( m_itemList.Count % 4 > 0 )
        {
            lineCount++;
        }    
        
        m_scrollView.Init(lineCount, ChangeScrollViewItem, null, true);
    }

    public void BN_Tap_Wearing()
    {
        m_bSortHigh = true;
        Show(NGCChaInventory.Filter.WEARING);
    }

    public void BN_Tap_Jinn()
    {
        m_bSortHigh = true;

        Show(NGCChaInventory.Filter.JINN);
    }

    public void BN_Tap_Item()
    {
        m_bSortHigh = true;
		// During either of these two tutorial steps the other-items tab opens with a fixed item ID
		// pinned first through the comparers' FristItemID check.
		if( TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE3_TAB_ETC_INVEN_FIRST_ITEM_MEDAL) )
		{
			int defaultItemUID = 90000001;
			Show(NGCChaInventory.Filter.ETC, defaultItemUID);
		}
		else if(TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE3_TAB_ETC_INVEN_FIRST_ITEM_ENCHANT_STONE))
		{
			int defaultItemUID = 70001000;
			Show(NGCChaInventory.Filter.ETC, defaultItemUID);
		}
		else
		{
        	Show(NGCChaInventory.Filter.ETC);
		}
    }

    // 아이템 정렬 메뉴 OPEN.
    public void BN_SortShow()
    {
        // Acts as a toggle: an open menu is closed, otherwise every sort button is activated and
        // its tween played forward before the background appears.
        if( m_objBnSortBG.activeInHierarchy )
        {
			BN_SortBG();
        }
        else
        {
            for( int i =0 ; i < m_twBnSort.Length ; ++i)
            {
                m_twBnSort[i].gameObject.SetActive(true);
                m_twBnSort[i].Play(true);
            }
            m_objBnSortBG.SetActive(true);
        }
    }

	public void BN_Sort(GameObject obj)
	{
        // The pressed button's GameObject name picks the comparer: "0" to "2" are equipment
        // orders, "3" to "5" jinn orders, "6" and "7" other-item orders. The choice always
        // replaces the current tab's slot. A name outside these leaves the comparer unchanged but
        // still updates the label and rebuilds the list.
        if (obj.name == "0")
        {
            m_cLastSort[(int)m_eDefaultFilter] = new NGCCompare_Inven_Wearing_Star();
        }
        else if (obj.name == "1")
        {
            m_cLastSort[(int)m_eDefaultFilter] = new NGCCompare_Inven_Wearing_TotalPoint();
        }
        else if (obj.name == "2")
        {
            m_cLastSort[(int)m_eDefaultFilter] = new NGCCompare_Inven_Wearing_Class();
        }
        else if (obj.name == "3")
        {
            m_cLastSort[(int)m_eDefaultFilter] = new NGCCompare_Inven_Jinn_Star();
        }
        else if (obj.name == "4")
        {
            m_cLastSort[(int)m_eDefaultFilter] = new NGCCompare_Inven_Jinn_TotalPoint();
        }
        else if (obj.name == "5")
        {
            m_cLastSort[(int)m_eDefaultFilter] = new NGCCompare_Inven_Jinn_Exp();
        }
        else if (obj.name == "6")
        {
            m_cLastSort[(int)m_eDefaultFilter] = new NGCCompare_Inven_Item_Star();
        }
        else if (obj.name == "7")
        {
            m_cLastSort[(int)m_eDefaultFilter] = new NGCCompare_Inven_Item_Type();
        }

        // The text of the pressed button's child label becomes this tab's sort caption.
        UILabel laSelect = obj.GetComponentInChildren<UILabel>();
		if( laSelect != null )
		{
			m_laSelectSort[(int)m_eDefaultFilter].text = laSelect.text;
		}
		// The menu closes before the list is re-sorted with the new comparer and the scroll view
		// rebound.
		BN_SortBG();
        SetShowItemList();
	}
	
	public void BN_SortBG()
	{
		// Tweens play in reverse and the background hides at once; the buttons stay active until
		// SortCloseEnd turns them off.
		for( int i =0 ; i < m_twBnSort.Length ; ++i)
		{
			m_twBnSort[i].Play(false);
		}	
		m_objBnSortBG.SetActive(false);
	}
	
	public void SortCloseEnd()
	{
		// Buttons are turned off only while the background is hidden, so a menu reopened before
		// this runs keeps its buttons.
		if( !m_objBnSortBG.activeInHierarchy )
		{
	        for( int i =0 ; i < m_twBnSort.Length ; ++i)
	        {
	            m_twBnSort[i].gameObject.SetActive(false);
	        }
		}
	}


    private void SetFilter()
    {
        NGCChaInventory.Filter eFilter = NGCCharacterMgr.Instance.ChaInven.SelFilter;

        // All tab buttons are deselected, then the one matching SelFilter is selected. For a
        // filter outside the three, no tab is selected and m_eDefaultFilter keeps its previous
        // value.
        for (int i = 0; i < m_bnTap.Length; i++)
        {
            m_bnTap[i].setSelectedState(false);
        }

        if (eFilter == NGCChaInventory.Filter.ETC)
        {
            m_bnTap[2].setSelectedState(true);
            m_eDefaultFilter = NGCChaInventory.Filter.ETC;
        }
        else if (eFilter == NGCChaInventory.Filter.JINN)
        {
            m_bnTap[1].setSelectedState(true);
            m_eDefaultFilter = NGCChaInventory.Filter.JINN;
        }
        else if (eFilter == NGCChaInventory.Filter.WEARING)
        {
            m_bnTap[0].setSelectedState(true);
            m_eDefaultFilter = NGCChaInventory.Filter.WEARING;
        }
    }

    public void Show(int nFristItemID = -1)
    {
        TutorialMgr.Instance.PushLocationSetRoot(DefineTutorial.DATA_LOCATION.Lobby, DefineTutorial.DATA_LOCATION.Lobby_Inven);

        // END counts as no stored tab and falls back to equipment; otherwise the last selected tab
        // is reused.
        if (NGCCharacterMgr.Instance.ChaInven.SelFilter == NGCChaInventory.Filter.END)
        {
            Show(NGCChaInventory.Filter.WEARING, nFristItemID);
        }
        else
        {
            Show(NGCCharacterMgr.Instance.ChaInven.SelFilter, nFristItemID);
        }
    }
   
	public void Show( NGCChaInventory.Filter eFilter, int nFristItemID = -1 )
	{
		// Stored before SetShowItemList sorts, because the comparers read it during the sort.
		this.nFristItemID = nFristItemID;
		
        // Clears the inventory-wide new flag and refreshes the main lobby's badge before the main
        // lobby UI is hidden.
        NGCCharacterMgr.Instance.ChaInven.IsNew = false;
        LobbyMgr.root.UI_Main.UpdateNewInven();

        LobbyMgr.root.UI_Main.gameObject.SetActive(false);

        // OffItemsNew must read the old SelFilter, so it has to run before the assignment below
        // overwrites it. Reopening the same tab clears nothing.
        if (eFilter != NGCCharacterMgr.Instance.ChaInven.SelFilter)
        {
            OffItemsNew(NGCCharacterMgr.Instance.ChaInven.SelFilter);
        }
        UpdateTapNew();

        NGCCharacterMgr.Instance.ChaInven.SelFilter = eFilter;

        // Resets the toggle so the next BN_TotalPoint press takes its "show" branch.
        m_isShowTopPoint = false;
        UI_SetUp.ShowTotalPoint(m_isShowTopPoint);

        // Only the sort-button set whose index equals the filter's int value stays visible.
        for (int i = 0; i < m_objSortBtns.Length; i++)
        {
            m_objSortBtns[i].SetActive(i == (int)eFilter);
        }

		// SetFilter must run before the code below that reads m_eDefaultFilter.
		SetFilter();

        // 초기화.
        if (!m_isInit)
        {
            Init();
        }

		// 초기화 실패하면 화면 뜨지 않는다.
        if (!m_isInit)
        {
            return;
        }

        // Activation fires OnEnable, which shows UI_SetUp.
        this.gameObject.SetActive(true);

        // 필터에 맞는 아이템 목록 출력
        SetShowItemList();

        // 보유량 텍스트 출력
        UpdateSlotCount();

        LobbyMgr.root.Show_Lobby_TopUI(false);

        // Comparison arrows appear only on the equipment tab; the other tabs turn them off on
        // every slot.
        if (m_eDefaultFilter == NGCChaInventory.Filter.WEARING)
		{
			Show_CompareArrow();
		}
		else
		{
			Off_CompareArrow();
		}

        // ui 세팅.
        if (m_eDefaultFilter != NGCChaInventory.Filter.JINN)
        {
            // The setup panel's select icon is kept only on the jinn tab.
            UI_SetUp.Off_SelectIcon();
        }

        // Reactivates the view that OnDisable hid and scrolls it back to the start.
        m_scrollView.gameObject.SetActive(true);
        m_scrollView.ResetPosition();
	}

	// 아이템 슬롯 하나를 갱신한다.
	public void UpdateSlot(NGCItem item)
	{
		// 인벤토리에 아이템이 있을 경우 갱신되므로 갱신될 아이템이 현재 화면에 키지고 있는 아이템 리스트에 들어 있어야만 한다.
		for(int i = 0; i < m_listInvenItem.Count; ++i)
		{
			if(m_listInvenItem[i].gameObject.activeInHierarchy == false)
				continue; // 비활성화 된 슬롯은 건너띈다.
			if(m_listInvenItem[i].Item == null)
				continue; // 슬롯에 아이템이 없다면 건너띈다.
			if(m_listInvenItem[i].Item.ItemUID != item.ItemUID)
				continue; // 갱신될 아이템이 다르다면 건너띈다.
			// 여기까지 오면 일치함
			m_listInvenItem[i].Show(item, BN_Item);
			// Stops at the first active slot with a matching ItemUID; if the item is not in an
			// active slot, nothing changes.
			break;
		}
	}

    public void BN_Close()
    {
		// Clears New on the current tab before the screen closes.
		OffItemsNew(NGCCharacterMgr.Instance.ChaInven.SelFilter);
        ComNGCSceneLobby.root.chaRootWithUIGO.setCharModelCamera("Main");
        LobbyMgr.root.UI_Main.gameObject.SetActive(true);
		// Deactivation runs OnDisable, which hides the scroll view and restores the lobby top UI.
		this.gameObject.SetActive(false);
        LobbyMgr.root.SetLocationLobby();
    }

    void BN_Item(UI_Inven_Slot slot)
    {
        // In sell mode the clicked slot is not used; the total is recomputed over every checked
        // item in m_itemList. For example, checked items at SellGold 100 with TakeCount 3 and
        // SellGold 50 with TakeCount 1 give 350 gold and a count of 2, since nCount counts
        // entries, not quantities.
        if (m_isSellMode)
        {
            int nTotalGold = 0;
            int nCount = 0;

            for (int i = 0; i < m_itemList.Count; i++)
            {
                if (m_itemList[i].IsCheck)
                {
                    nTotalGold += (m_itemList[i].SellGold * m_itemList[i].TakeCount);
                    nCount++;
                }
            }

            DefineNGCGamePlay.ShowWealth(m_laSellCost, (float)nTotalGold);
			m_laSellCount.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Inventory_SellChoice_Count, nCount);

            // The sell-confirm button is enabled only while at least one item is checked.
            m_bnSelectAll.isEnabled = (nCount > 0);
        }
        else
        {
            // Remembered for BN_Info and BN_Sell. Clicking an empty slot returns without opening
            // anything.
            m_SelectItem = slot.Item;
            
            if( m_SelectItem == null )
            {
                return;
            }

			// 아이템 정보창을 본다.
            BN_Info();
		}
	}

	public void Show_CompareArrow()
	{
		for(int i = 0; i < m_listInvenItem.Count; ++i)
		{
			// Applies to all collected slots, active or not.
			m_listInvenItem[i].ShowUpDownArrow();
		}
	}
	
	public void Off_CompareArrow()
	{
		for(int i = 0; i < m_listInvenItem.Count; ++i)
		{
			m_listInvenItem[i].OffUpDownArrow();
		}
	}

    // 판매 버튼을 눌렀다.
    public void BN_SelectSell()
    {
        // Switches to the sell panel. Clearing every check flag in the inventory and zeroing the
        // cost and count labels gives the tally in BN_Item a clean start.
        m_objDefault.SetActive(false);
        m_objSell.SetActive(true);
        m_isSellMode = true;

        NGCCharacterMgr.Instance.ChaInven.OffCheckAllItems();

        m_isShowTopPoint = false;
        UI_SetUp.ShowTotalPoint(m_isShowTopPoint);

		DefineNGCGamePlay.ShowWealth(m_laSellCost, 0f);
		m_laSellCount.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Inventory_SellChoice_Count, 0);

        for (int i = 0; i < m_listInvenItem.Count; i++)
        {
            // Every collected slot switches to check mode; confirming stays disabled until BN_Item
            // finds a checked item.
            m_listInvenItem[i].ShowCheckMode();
        }
        m_bnSelectAll.isEnabled = false;
    }

    // 판매창 닫기
    public void BN_SelectSellClose()
    {
        m_objDefault.SetActive(true);
        m_objSell.SetActive(false);
        m_isSellMode = false;

        // Check flags are cleared again on exit so no stale selection carries into the next sell
        // session.
        NGCCharacterMgr.Instance.ChaInven.OffCheckAllItems();

        for (int i = 0; i < m_listInvenItem.Count; i++)
        {
            m_listInvenItem[i].OffCheckMode();
        }
    }

    // 판매하기 Dlg열기
    public void BN_SelectSellAll_Dlg()
    {
		// The confirmation text embeds the current cost label; choosing OK calls BN_SelectSellAll.
		BSModalDlgMgr.root.ShowDlg(FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.TotalSell_Description, m_laSellCost.text), 
		                           BSModalDlgMgr.TYPE.OKCANCEL, BN_SelectSellAll, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
    }

    // 판매하기
    public void BN_SelectSellAll()
    {
        List<NGCItem> itemSellList = new List<NGCItem>();
        
        // Only checked items of the current tab are collected, since m_itemList holds just that
        // tab.
        for ( int i = 0; i < m_itemList.Count; ++i )
        {
            if (m_itemList[i].IsCheck)
            {
                itemSellList.Add(m_itemList[i]);
            }
        }
        
        // With nothing checked, sell mode is closed instead of sending a request.
        if (itemSellList.Count < 1)
        {
            BN_SelectSellClose();
            return;
        }

		// Sends the sell request for the checked items; this method does not leave sell mode after
		// sending.
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebItemSell(itemSellList.ToArray()), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_SELL);
    }

    // 누르면 총 전투력 쇼 
	private bool	m_isShowTopPoint;
    public void BN_TotalPoint()
    {
        for (int i = 0; i < m_listInvenItem.Count; i++)
        {
            // All slots get the same state. The flag flips only after the loop, so the whole loop
            // reads the old value.
            if(!m_isShowTopPoint)
            {
                m_listInvenItem[i].ShowTotalPoint();
            }
            else
            {
                m_listInvenItem[i].OffTotalPoint();
            }
        }

		m_isShowTopPoint = !m_isShowTopPoint;
        UI_SetUp.ShowTotalPoint(m_isShowTopPoint);
    }

    public void BN_Sell()
    {
        // Opens the sell panel with the item last chosen through BN_Item.
        LobbyMgr.root.UI_Sell.Show(m_SelectItem);
    }

    public void BN_Info()
    {
        // Picks the info panel by item type. If that panel has not been loaded, the prefab is
        // requested with LobbyMgr.root.LoadCompleteInven as callback and nothing is shown by this
        // call. Each cast relies on the item's type matching its subclass.
        if (m_SelectItem.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR || m_SelectItem.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON)
        {
            if (LobbyMgr.root.UI_Info_Wearing == null)
            {
                NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Inven_Wearing", LobbyMgr.root.LoadCompleteInven);
            }
            else
            {
                LobbyMgr.root.UI_Info_Wearing.Show((NGCItemEquip)m_SelectItem, true);
            }
        }
        else if (m_SelectItem.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN)
        {
            if (LobbyMgr.root.UI_Info_Card == null)
            {
                NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Inven_Card", LobbyMgr.root.LoadCompleteInven);
            }
            else
            {
                LobbyMgr.root.UI_Info_Card.Show((NGCItemJinn)m_SelectItem, true);
            }
        }
        else if (m_SelectItem.ItemType == DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE || m_SelectItem.ItemType == DefineNGCGamePlay.ITEM_TYPE.GEM)
        {
            if (LobbyMgr.root.UI_Info_Stuff_Inven == null)
            {
                NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Inven_Etc", LobbyMgr.root.LoadCompleteInven);
            }
            else
            {
                LobbyMgr.root.UI_Info_Stuff_Inven.Show((NGCItemStuff)m_SelectItem);
            }
        }
        else
        {
            // The last branch checks UI_Info_Default for loading; once it exists, a medal goes to
            // UI_Info_Medal and every other type goes to UI_Info_Default.
            if (LobbyMgr.root.UI_Info_Default == null)
            {
                NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Inven_Etc", LobbyMgr.root.LoadCompleteInven);
            }
            else if (m_SelectItem.ItemType == DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL) // 영광훈장
            {
                LobbyMgr.root.UI_Info_Medal.Show((NGCItemFamMedal)m_SelectItem);
                // The tutorial event is sent only while that tutorial step is playing.
                if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_INVEN_MEDAL))
                {
                    TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_INVEN_MEDAL, 0);
                }
            }
            else
            {
                LobbyMgr.root.UI_Info_Default.Show(m_SelectItem);
            }
        }
    }


    public void BN_AddSlot()
    {
        BSModalDlgMgr.root.ShowDlg_InvenExp();
    }

    public void UpdateSlotCount()
    {
        // Shows used slots over opened slots, for example "37/50".
        m_laSlotCount.text = NGCCharacterMgr.Instance.ChaInven.TakeSlotCount + "/" + NGCCharacterMgr.Instance.ChaInven.OpenSlotCount;
    }
    
}

/// <summary>
/// Equipment order by star grade, used as the default equipment sort.
/// </summary>
public class NGCCompare_Inven_Wearing_Star : IComparer<NGCItem>
{
    public NGCCompare_Inven_Wearing_Star()
    {
  
    }
    
    /// <summary>
    /// A negative result puts tx first. The order is: pinned ID, StarGrade descending, TotalPoint
    /// descending, items of the player's class first, Grade descending, Enchant descending, then ID
    /// and CreateIndex ascending. For example, a 5-star item against a 4-star one returns -1, so
    /// the 5-star item comes first. The cast to NGCItemEquip means only equipment lists may use it.
    /// </summary>
    public int Compare(NGCItem tx, NGCItem ty)
    {
		// When both or neither item carries the pinned ID, the pin decides nothing and the
		// comparison falls through to the stats.
		if( LobbyMgr.root.Inventory.FristItemID != -1 )
		{
	        if (tx.ID == LobbyMgr.root.Inventory.FristItemID && ty.ID != LobbyMgr.root.Inventory.FristItemID)
	        {
	            return -1;
	        }
	        else if (tx.ID != LobbyMgr.root.Inventory.FristItemID && ty.ID == LobbyMgr.root.Inventory.FristItemID)
	        {
	            return 1;
	        }
	    }

        NGCItemEquip x = (NGCItemEquip)tx;
        NGCItemEquip y = (NGCItemEquip)ty;

        if( x.StarGrade > y.StarGrade )
        {
            return -1;    
        }
        else if( x.StarGrade < y.StarGrade )
        {
            return 1;
        }

        if( x.TotalPoint > y.TotalPoint )
        {
            return -1;
        }
        else if( x.TotalPoint < y.TotalPoint )
        {
            return 1;
        }

        // The player's class is read on every comparison, so the order follows the current class.
        if( x.Equip_Class == (int)NGCCharacterMgr.Instance.ChaInfo.Class && y.Equip_Class != (int)NGCCharacterMgr.Instance.ChaInfo.Class )
        {
            return -1;
        }
        else if( x.Equip_Class != (int)NGCCharacterMgr.Instance.ChaInfo.Class && y.Equip_Class == (int)NGCCharacterMgr.Instance.ChaInfo.Class )
        {
            return 1;
        }

        if (x.Grade > y.Grade)
        {
            return -1;
        }
        else if (x.Grade < y.Grade)
        {
            return 1;
        }

        if (x.Enchant > y.Enchant)
        {
            return -1;
        }
        else if (x.Enchant < y.Enchant)
        {
            return 1;
        }

        // ID and CreateIndex compare ascending, unlike the stats, giving a fixed order among items
        // with equal stats.
        if (x.ID < y.ID)
        {
            return -1;
        }
        else if (x.ID > y.ID)
        {
            return 1;
        }

        if (x.CreateIndex < y.CreateIndex)
        {
            return -1;
        }
        else if (x.CreateIndex > y.CreateIndex)
        {
            return 1;
        }

        return 0;   
    }

   
}

/// <summary>
/// Equipment order by total point.
/// </summary>
public class NGCCompare_Inven_Wearing_TotalPoint : IComparer<NGCItem>
{
    public NGCCompare_Inven_Wearing_TotalPoint()
    {

    }

    /// <summary>
    /// Same chain as the star comparer but with TotalPoint ahead of StarGrade, so a higher-point
    /// item outranks a higher-star one.
    /// </summary>
    public int Compare(NGCItem tx, NGCItem ty)
    {
		if( LobbyMgr.root.Inventory.FristItemID != -1 )
		{
	        if (tx.ID == LobbyMgr.root.Inventory.FristItemID && ty.ID != LobbyMgr.root.Inventory.FristItemID)
	        {
	            return -1;
	        }
	        else if (tx.ID != LobbyMgr.root.Inventory.FristItemID && ty.ID == LobbyMgr.root.Inventory.FristItemID)
	        {
	            return 1;
	        }
		}

        NGCItemEquip x = (NGCItemEquip)tx;
        NGCItemEquip y = (NGCItemEquip)ty;

        if (x.TotalPoint > y.TotalPoint)
        {
            return -1;
        }
        else if (x.TotalPoint < y.TotalPoint)
        {
            return 1;
        }

        if (x.StarGrade > y.StarGrade)
        {
            return -1;
        }
        else if (x.StarGrade < y.StarGrade)
        {
            return 1;
        }

        if (x.TotalPoint > y.TotalPoint)
        {
            return -1;
        }
        else if (x.TotalPoint < y.TotalPoint)
        {
            return 1;
        }

        if (x.Equip_Class == (int)NGCCharacterMgr.Instance.ChaInfo.Class && y.Equip_Class != (int)NGCCharacterMgr.Instance.ChaInfo.Class)
        {
            return -1;
        }
        else if (x.Equip_Class != (int)NGCCharacterMgr.Instance.ChaInfo.Class && y.Equip_Class == (int)NGCCharacterMgr.Instance.ChaInfo.Class)
        {
            return 1;
        }

        if (x.Grade > y.Grade)
        {
            return -1;
        }
        else if (x.Grade < y.Grade)
        {
            return 1;
        }

        if (x.Enchant > y.Enchant)
        {
            return -1;
        }
        else if (x.Enchant < y.Enchant)
        {
            return 1;
        }

        if (x.ID < y.ID)
        {
            return -1;
        }
        else if (x.ID > y.ID)
        {
            return 1;
        }

        if (x.CreateIndex < y.CreateIndex)
        {
            return -1;
        }
        else if (x.CreateIndex > y.CreateIndex)
        {
            return 1;
        }

        return 0;
    }
}


/// <summary>
/// Equipment order that puts the player's class first.
/// </summary>
public class NGCCompare_Inven_Wearing_Class : IComparer<NGCItem>
{
    public NGCCompare_Inven_Wearing_Class()
    {

    }

    /// <summary>
    /// Items whose Equip_Class equals the player's class come first, then StarGrade, TotalPoint,
    /// Grade and Enchant descending, then ID and CreateIndex ascending.
    /// </summary>
    public int Compare(NGCItem tx, NGCItem ty)
    {
		if( LobbyMgr.root.Inventory.FristItemID != -1 )
		{
	        if (tx.ID == LobbyMgr.root.Inventory.FristItemID && ty.ID != LobbyMgr.root.Inventory.FristItemID)
	        {
	            return -1;
	        }
	        else if (tx.ID != LobbyMgr.root.Inventory.FristItemID && ty.ID == LobbyMgr.root.Inventory.FristItemID)
	        {
	            return 1;
	        }
	    }

        NGCItemEquip x = (NGCItemEquip)tx;
        NGCItemEquip y = (NGCItemEquip)ty;
        
        if( x.Equip_Class == (int)NGCCharacterMgr.Instance.ChaInfo.Class && y.Equip_Class != (int)NGCCharacterMgr.Instance.ChaInfo.Class )
        {
            return -1;
        }
        else if( x.Equip_Class != (int)NGCCharacterMgr.Instance.ChaInfo.Class && y.Equip_Class == (int)NGCCharacterMgr.Instance.ChaInfo.Class )
        {
            return 1;
        }

        if (x.StarGrade > y.StarGrade)
        {
            return -1;
        }
        else if (x.StarGrade < y.StarGrade)
        {
            return 1;
        }

        if (x.TotalPoint > y.TotalPoint)
        {
            return -1;
        }
        else if (x.TotalPoint < y.TotalPoint)
        {
            return 1;
        }

        if (x.Grade > y.Grade)
        {
            return -1;
        }
        else if (x.Grade < y.Grade)
        {
            return 1;
        }

        if (x.Enchant > y.Enchant)
        {
            return -1;
        }
        else if (x.Enchant < y.Enchant)
        {
            return 1;
        }

        if (x.ID < y.ID)
        {
            return -1;
        }
        else if (x.ID > y.ID)
        {
            return 1;
        }

        if (x.CreateIndex < y.CreateIndex)
        {
            return -1;
        }
        else if (x.CreateIndex > y.CreateIndex)
        {
            return 1;
        }

        return 0;
    }
}

/// <summary>
/// Jinn order by star grade, the default for the jinn tab.
/// </summary>
public class NGCCompare_Inven_Jinn_Star : IComparer<NGCItem>
{
	public NGCCompare_Inven_Jinn_Star()
    {

    }

    /// <summary>
    /// The cast to NGCItemJinn means only jinn lists may use it. After the pin, the order is
    /// StarGrade, TotalPoint, Exp and Grade descending, then SkillOption and CreateIndex ascending;
    /// ID is not a tie-break.
    /// </summary>
    public int Compare(NGCItem tx, NGCItem ty)
    {
		if( LobbyMgr.root.Inventory.FristItemID != -1 )
		{
	        if (tx.ID == LobbyMgr.root.Inventory.FristItemID && ty.ID != LobbyMgr.root.Inventory.FristItemID)
	        {
	            return -1;
	        }
	        else if (tx.ID != LobbyMgr.root.Inventory.FristItemID && ty.ID == LobbyMgr.root.Inventory.FristItemID)
	        {
	            return 1;
	        }
	    }

        NGCItemJinn x = (NGCItemJinn)tx;
        NGCItemJinn y = (NGCItemJinn)ty;

        if (x.StarGrade > y.StarGrade)
        {
            return -1;
        }
        else if (x.StarGrade < y.StarGrade)
        {
            return 1;
        }

        if (x.TotalPoint > y.TotalPoint)
        {
            return -1;
        }
        else if (x.TotalPoint < y.TotalPoint)
        {
            return 1;
        }
        
        if (x.Exp > y.Exp)
        {
            return -1;
        }
        else if (x.Exp < y.Exp)
        {
            return 1;
        }

        if (x.Grade > y.Grade)
        {
            return -1;
        }
        else if (x.Grade < y.Grade)
        {
            return 1;
        }

        // SkillOption is ranked ascending, so the lower value comes first.
        if (x.SkillOption < y.SkillOption)
        {
            return -1;
        }
        else if (x.SkillOption > y.SkillOption)
        {
            return 1;
        }

        if (x.CreateIndex < y.CreateIndex)
        {
            return -1;
        }
        else if (x.CreateIndex > y.CreateIndex)
        {
            return 1;
        }

        return 0;
    }
}

/// <summary>
/// Jinn order by total point.
/// </summary>
public class NGCCompare_Inven_Jinn_TotalPoint: IComparer<NGCItem>
{
    public NGCCompare_Inven_Jinn_TotalPoint()
    {

    }

    /// <summary>
    /// Same chain as the jinn star comparer but with TotalPoint ahead of StarGrade; Exp, Grade,
    /// SkillOption and CreateIndex then break ties in the same directions.
    /// </summary>
    public int Compare(NGCItem tx, NGCItem ty)
    {
		if( LobbyMgr.root.Inventory.FristItemID != -1 )
		{
	        if (tx.ID == LobbyMgr.root.Inventory.FristItemID && ty.ID != LobbyMgr.root.Inventory.FristItemID)
	        {
	            return -1;
	        }
	        else if (tx.ID != LobbyMgr.root.Inventory.FristItemID && ty.ID == LobbyMgr.root.Inventory.FristItemID)
	        {
	            return 1;
	        }
	    }

        NGCItemJinn x = (NGCItemJinn)tx;
        NGCItemJinn y = (NGCItemJinn)ty;

        if (x.TotalPoint > y.TotalPoint)
        {
            return -1;
        }
        else if (x.TotalPoint < y.TotalPoint)
        {
            return 1;
        }

        
        if (x.StarGrade > y.StarGrade)
        {
            return -1;
        }
        else if (x.StarGrade < y.StarGrade)
        {
            return 1;
        }

        
        if (x.Exp > y.Exp)
        {
            return -1;
        }
        else if (x.Exp < y.Exp)
        {
            return 1;
        }

        if (x.Grade > y.Grade)
        {
            return -1;
        }
        else if (x.Grade < y.Grade)
        {
            return 1;
        }

        if (x.SkillOption < y.SkillOption)
        {
            return -1;
        }
        else if (x.SkillOption > y.SkillOption)
        {
            return 1;
        }

        if (x.CreateIndex < y.CreateIndex)
        {
            return -1;
        }
        else if (x.CreateIndex > y.CreateIndex)
        {
            return 1;
        }

        return 0;
    }
}
