/*
 * Shows the summon board, which has an own-summon tab and a request tab. Show loads the example
 * icons and requests the summon list. BN_MySummon and UpdateRequestList pass arrays to ShowUI,
 * which sorts them, fills m_listItem and sizes the infinite scroll view at one row per four items;
 * ChangeScrollViewItem then draws each row. Sell and select modes switch every slot into a check
 * mode, and selling reads the IsCheck flags on m_listItem. ExpireSummon refreshes whichever tab is
 * selected when an item times out.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SolriRel;

public class UI_Summon_Board : MonoBehaviour {

	public UI_Summon_Info_Single UI_Single;
	public UI_Summon_Info_Trust UI_Trust;
	public UI_Summon_Info_Cooperation UI_Cooperation;
	public UI_Summon_TrustPopup UI_TrustPopup;
	public UI_Summon_RewardPopup UI_RewardPopup;
    public UI_Summon_CooperationBoard UI_CooperationBoard;
    public UI_Summon_Board_SelectSummon UI_SelectSummon;

    public UI_SelectButton m_bnMyInven;
    public UI_SelectButton m_bnRequest;
    public UILabel         m_laSlotCount;
    public UILabel         m_laRequestCount;
    public UILabel         m_laTapRequestCount;
    public GameObject      m_objTapRequestNew;
    public GameObject      m_objTapMySummonNew;
    public GameObject      m_objNewCooperationBoard;

	public GameObject m_objDefault;
    public GameObject m_objInven;
    public GameObject m_objSell;

    public UILabel m_laSellCost;
    public UILabel m_laSellCount;
    public UIButton m_bnSelectSell;
    public UIButton m_bnSelectSellAll;
    public UITexture[] m_texExIcon;
    public UI_InfiniteScrollView m_scrollView;

    public enum TAB_TYPE
    {
        MY_SUMMON = 0,
        REQUEST_SUMMON = 1
    }

    /// <summary>
    /// Filled once by init from the scroll view's children, including inactive ones.
    /// </summary>
    public List<UI_Summon_Board_Slot> m_listSlot = new List<UI_Summon_Board_Slot>();
    /// <summary>
    /// Row data for the scroll view. Its IsCheck flags drive the sell totals and the sell request.
    /// </summary>
    public List<NGCItemSummon> m_listItem = new List<NGCItemSummon>();
    /// <summary>
    /// Filled by ShowUI only while the request tab is selected; UpdateRequestList removes entries
    /// from it and redraws.
    /// </summary>
    List<NGCItemSummon> m_listRequest = new List<NGCItemSummon>();
	/// <summary>
	/// Stored by Show; -1 is the default when no item is given.
	/// </summary>
	int m_nFirstItemID = -1;

    /// <summary>
    /// Stops ExpireSummon from sending a second list request; BN_MySummon clears it.
    /// </summary>
    bool m_isSendingList = false;
	bool m_bIsInit = false;
    TAB_TYPE m_SelectTab = 0;

    public int FristItemID
    {
        get { return m_nFirstItemID; }
    }

    public TAB_TYPE selectTab
    {
        get { return m_SelectTab; }
    }

    public void UpdateNew()
    {
        m_objTapMySummonNew.SetActive(NGCCharacterMgr.Instance.ChaInvenSummon.IsNewItem);
        m_objTapRequestNew.SetActive(NGCCharacterMgr.Instance.ChaInvenSummon.IsNewTrsut);
        m_objNewCooperationBoard.SetActive(NGCCharacterMgr.Instance.ChaInvenSummon.IsNewCooperation);
    }

    public static void UpdateSummonInvenList()
    {
        NGCWCFWebMgr.Instance.Process(
            new NGCWCFWebSummonList(
                !NGCCharacterMgr.Instance.ChaInvenSummon.IsInit), 
            DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_LIST);
    }

    public static void UpdateCooperationBoard()
    {
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebSummonList_Cooperation(),
            DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_COOPERATION_LIST);
    }

    void init()
    {
        // This guard stops repeated Show calls from adding the same slots again.
        if (m_bIsInit)
            return;
        
        UI_Summon_Board_Slot[] slots = m_scrollView.gameObject.GetComponentsInChildren<UI_Summon_Board_Slot>(true);
        for (int i = 0; i < slots.Length; i++)
            m_listSlot.Add(slots[i]);

        m_bIsInit = true;
    }

	public void Show(int nFirstItemID = -1)
	{
		// init must run before anything touches m_listSlot.
		init();

        // Three icons are set, so m_texExIcon needs at least three entries.
        LobbyMgr.root.Texture_Loader_Icon.SetTexture("SUM_WPER_001_S", m_texExIcon[0], null);
        LobbyMgr.root.Texture_Loader_Icon.SetTexture("SUM_WREQ_001_S", m_texExIcon[1], null);
        LobbyMgr.root.Texture_Loader_Icon.SetTexture("SUM_WCOO_001_S", m_texExIcon[2], null);

		m_nFirstItemID = nFirstItemID;
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebSummonList(!NGCCharacterMgr.Instance.ChaInvenSummon.IsInit), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_LIST);
    }

    public void ChangeScrollViewItem(UI_InfiniteScrollItem item)
    {
        UI_Summon_Board_Line line = item.GetComponent<UI_Summon_Board_Line>();
        // This is the row callback given to m_scrollView.Init. The line receives its row index and
        // the full item list.
        line.Show(item.Index, m_listItem);
    }

    public void ShowUI(NGCItemSummon[] summons)
    {
        m_listRequest.Clear();
        bool bIsNew = false;
        m_listItem.Clear();

        if (summons != null)
        {
            // Array.Sort sorts the caller's array in place.
            Array.Sort(summons, new NGCCompare_Summon_Board());

            for (int i = 0; i < summons.Length; i++)
            {
                // A single item flagged New is enough to keep the current tab's new marker.
                if (summons[i].New)
                {
                    bIsNew = true;
                    break;
                }
            }

            for (int i = 0; i < summons.Length; ++i)
            {
                m_listItem.Add(summons[i]);
                if (m_SelectTab == TAB_TYPE.REQUEST_SUMMON)
                    m_listRequest.Add(summons[i]);
            }
        }

        if (!bIsNew)
        {
            if (m_SelectTab == TAB_TYPE.MY_SUMMON)
                NGCCharacterMgr.Instance.ChaInvenSummon.IsNewItem = false;

            if (m_SelectTab == TAB_TYPE.REQUEST_SUMMON)
                NGCCharacterMgr.Instance.ChaInvenSummon.IsNewTrsut = false;

            UpdateNew();
        }       

        // The count label is updated only while it is visible; a null or empty array gives "0".
        if (m_laRequestCount.gameObject.activeInHierarchy)
        {
            if (summons == null || summons.Length == 0)
                m_laRequestCount.text = "0";

            else
                m_laRequestCount.text = summons.Length.ToString();
        }

        m_laTapRequestCount.text = NGCCharacterMgr.Instance.ChaInvenSummon.ConsignmentCount.ToString();
        m_laTapRequestCount.gameObject.SetActive(NGCCharacterMgr.Instance.ChaInvenSummon.ConsignmentCount > 0);

        m_objDefault.SetActive(true);
        m_objSell.SetActive(false);


        // Rows are the item count divided by four, rounded up: 10 items give 2 full rows plus 1,
        // so 3 rows; 8 give 2; 0 give 0.
        int realsummon = m_listItem.Count / 4;
        if (m_listItem.Count % 4 > 0)
            realsummon++;

        m_scrollView.gameObject.SetActive(true);
        m_scrollView.Init(realsummon, ChangeScrollViewItem, null, true);
        gameObject.SetActive(true);
    }

    public void BN_CooperationBoard()
    {
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebSummonList_Cooperation(),
            DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_COOPERATION_LIST);
    }

    public void BN_Close()
    {
        gameObject.SetActive(false);
        NGCCharacterMgr.Instance.ChaInvenSummon.OffItemNew();
        m_scrollView.gameObject.SetActive(false);

        // The tutorial location is popped after the board and scroll view are hidden.
        TutorialMgr.Instance.PopLocation();
    }

    public void BN_MySummon()
    {
        m_SelectTab = TAB_TYPE.MY_SUMMON;

        m_objInven.SetActive(true);
        m_objDefault.SetActive(true);
        m_bnMyInven.setSelectedState(true);
        m_bnRequest.setSelectedState(false);
        m_laRequestCount.gameObject.SetActive(false);

        UpdateNew();

        m_laSlotCount.text = string.Format("{0}/{1}",
            NGCCharacterMgr.Instance.ChaInvenSummon.TakeSlotCount,
            NGCCharacterMgr.Instance.ChaInvenSummon.OpenSlotCount);

        // Selling is offered only when at least one slot is taken.
        m_bnSelectSell.isEnabled = NGCCharacterMgr.Instance.ChaInvenSummon.TakeSlotCount > 0;

        ShowUI(NGCCharacterMgr.Instance.ChaInvenSummon.GetAllItems());
        NGCCharacterMgr.Instance.ChaInvenSummon.IsNewItem = false;
        LobbyMgr.root.UI_Main.UpdateNewInvenSummon();
        // Clearing this lets ExpireSummon request the list again.
        m_isSendingList = false;
    }

    public void BN_RequestSummon()
    {
        // The tab is set first because ShowUI copies items into m_listRequest only while this tab
        // is selected.
        m_SelectTab = TAB_TYPE.REQUEST_SUMMON;
        m_objInven.SetActive(false);
        m_bnMyInven.setSelectedState(false);
        m_bnRequest.setSelectedState(true);
        NGCCharacterMgr.Instance.ChaInvenSummon.OffItemNew();
        UpdateNew();
        m_laRequestCount.gameObject.SetActive(true);
        NGCCharacterMgr.Instance.ChaInvenSummon.IsNewTrsut = false;

        NGCWCFWebMgr.Instance.Process(new NGCWCFWebSummonList_Trust(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_TRUST_LIST);
    }

    public void UpdateRequestList(NGCItemSummon deleteItem)
    {
        // Removes the first entry with a matching ItemUID and redraws from the rest. With no match
        // it redraws the list unchanged.
        for (int i = 0; i < m_listRequest.Count; i++)
        {
            if (m_listRequest[i].ItemUID == deleteItem.ItemUID)
            {
                m_listRequest.RemoveAt(i);
                break;
            }
        }

        ShowUI(m_listRequest.ToArray());
    }

    public void UpdateSlot_SelectSummon()
    {
        for (int i = 0; i < m_listSlot.Count; i++)
        {
            // Only slots holding an unchecked item are refreshed.
            if (m_listSlot[i].Item != null && m_listSlot[i].Item.IsCheck == false)
                m_listSlot[i].UpdateSlotState();
        }
    }

    public void BN_SelectSummon()
    {
        m_objDefault.SetActive(false);
        UI_SelectSummon.Show();

        for (int i = 0; i < m_listSlot.Count; i++)
        {
            m_listSlot[i].ShowCheckSummonMode();
        }
    }

    public void BN_SelectSummonClose()
    {
        m_objDefault.SetActive(true);
        UI_SelectSummon.Close();

        for (int i = 0; i < m_listSlot.Count; i++)
        {
            m_listSlot[i].OffChecSummonkMode();
        }

        // Leaving select mode clears every check in the inventory.
        NGCCharacterMgr.Instance.ChaInvenSummon.OffCheckAllItems();  
    }

    public void BN_SelectSell()
    {
        m_objDefault.SetActive(false);
        m_objSell.SetActive(true);
        m_bnSelectSellAll.isEnabled = false;

        // Checks from an earlier session are cleared, so the total starts at 0 and the sell-all
        // button starts disabled.
        NGCCharacterMgr.Instance.ChaInvenSummon.OffCheckAllItems();

        DefineNGCGamePlay.ShowWealth(m_laSellCost, 0);
        m_laSellCount.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Summons_SellChoice_Count, new object[] { "0" });

        for (int i = 0; i < m_listSlot.Count; i++)
        {
            m_listSlot[i].ShowCheckMode();
        }
    }

    public void BN_SelectSellAll_Dlg()
    {
        // On OK the dialog calls BN_SelectSellAll, and the text quotes the current cost label.
        BSModalDlgMgr.root.ShowDlg(FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.TotalSell_Description, new object[] { m_laSellCost.text }), 
            BSModalDlgMgr.TYPE.OKCANCEL, BN_SelectSellAll, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
    }

    public void BN_SelectSellAll()
    {
        // This pass looks only at visible, checked slot widgets. If any item's ExpireTime is at or
        // before the app's BaseTime, selling is refused. For example, an item that expired 5
        // seconds ago gives -5 seconds.
        bool isExpired = false;
        for (int i = 0; i < m_listSlot.Count; ++i)
        {
            if (!m_listSlot[i].gameObject.activeInHierarchy || !m_listSlot[i].IsCheck())
                continue;

            TimeSpan expiredTimeSpan = m_listSlot[i].Item.ExpireTime - ComNGCApp.root.BaseTime.DateTime;
            if (expiredTimeSpan.TotalSeconds <= 0)
            {
                isExpired = true;
                break;
            }
        }

        if (isExpired)
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Summons_Popup_Sell_AlreadyTimeOver, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }

        // The sell list comes from m_listItem flags, not from the visible slots, and needs at
        // least one item.
        List<NGCItem> sellItems = new List<NGCItem>();
        for (int i = 0; i < m_listItem.Count; i++)
        {
            if (m_listItem[i].IsCheck)
                sellItems.Add(m_listItem[i]);
        }

        if (sellItems.Count < 1)
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Summons_SellChoice_OneMore, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }

        NGCWCFWebMgr.Instance.Process(new NGCWCFWebItemSell(sellItems.ToArray()), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_SELL);
    }

    public void BN_SelectSellClose()
    {
        m_objDefault.SetActive(true);
        m_objSell.SetActive(false);

        for (int i = 0; i < m_listSlot.Count; i++)
        {
            m_listSlot[i].OffCheckMode();
        }

        NGCCharacterMgr.Instance.ChaInvenSummon.OffCheckAllItems();
    }

    /// <summary>
    /// Sums SellGold over checked items: two checked items worth 100 and 250 give 350 and a count
    /// of 2, which enables the sell-all button.
    /// </summary>
    public void UpdateSellCheck()
    {
        int value = 0;
        int sellCount = 0;
        for (int i = 0; i < m_listItem.Count; i++)
        {
            if (m_listItem[i].IsCheck)
            {
                value += m_listItem[i].SellGold;
                sellCount++;
            }
        }

        m_bnSelectSellAll.isEnabled = sellCount > 0;

        DefineNGCGamePlay.ShowWealth(m_laSellCost, value);
        m_laSellCount.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Summons_SellChoice_Count, new object[] { sellCount.ToString() });
    }

    public void BN_AddSlot()
    {
        BSModalDlgMgr.root.ShowDlg_SummonInvenExp();
    }

    public void UpdateSlotCount()
    {
        m_laSlotCount.text = string.Format("{0}/{1}",
            NGCCharacterMgr.Instance.ChaInvenSummon.TakeSlotCount,
            NGCCharacterMgr.Instance.ChaInvenSummon.OpenSlotCount);
    }

    public void CloseInfos()
    {
        UI_Trust.BN_Close();
        UI_Single.BN_Close();
        UI_Cooperation.BN_Close();
    }
    public void ExpireSummon(NGCItemSummon item)
    {
        // Expiry is ignored while sell mode is open.
        if (m_objSell.activeInHierarchy)
            return;

        if (m_SelectTab == TAB_TYPE.REQUEST_SUMMON)
        {
            // An open request info panel gets a dialog that closes it, then the request list is
            // fetched again.
            if (UI_Trust.gameObject.activeInHierarchy)
                BSModalDlgMgr.root.ShowDlg_Summon((int)DefineBuiltInTextID.Summons_Popup_Friend_AlreadyTimeOver, BSModalDlgMgr.TYPE.OK, UI_Trust.BN_Close, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);

            BN_RequestSummon();
        }

        else
        {
            // On the own-summon tab only one list request runs at a time, until BN_MySummon clears
            // the flag.
            if (m_isSendingList)
                return;

            m_isSendingList = true;
            NGCWCFWebMgr.Instance.Process(new NGCWCFWebSummonList(false), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_LIST);
        }      
    }
}
