/*
 * Drives the lobby's cash shop screen: it shows the buyer's grade and wealth, switches between
 * category tabs, and routes a chosen product to the matching purchase popup. Startup refreshes the
 * grade display and then calls EnablePanel. EnablePanel collects the sellable product IDs once,
 * shows the panel, stops lobby character rotation and pushes the tutorial shop location, and
 * DiasblePanel undoes those steps. Tabs sit in m_TabList at the index of their category value
 * minus one, and SelectTab keeps at most one selected through m_CurSelTabIndex. OnBuyItemProcess
 * opens the random box, package or plain popup based on the product's item type and category.
 */
using UnityEngine;
using System.Collections.Generic;
public class UICashShopPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other code can reach the panel through UICashShopPanel.root. A later
    /// instance's Awake overwrites it.
    /// </summary>
    public static UICashShopPanel root = null;

    private const int DEFAULT_SELECT_TAB_INDEX = 0;

    public UICashShopPopup buyPopup
    {
        get { return m_BuyPopup; }
    }
    public UICashShopPackagePopup buyPackagePopup
    {
        get { return m_BuyPackagePopup; }
    }
    public UICashShopRandomBoxPopup buyRandomBoxPopup
    {
        get { return m_BuyRandomBoxPopup; }
    }
    public UICashShopResult buyResult
    {
        get { return m_BuyResult; }
    }
    public UICashShopGradeInfo gradeInfo
    {
        get { return m_GradeInfo; }
    }

    // From Inspector
    public UICashShopPopup m_BuyPopup = null;
    public UICashShopPackagePopup m_BuyPackagePopup = null;
    public UICashShopRandomBoxPopup m_BuyRandomBoxPopup = null;
    public UICashShopResult m_BuyResult = null;
    public UICashShopGradeInfo m_GradeInfo = null;
    
    public List<UICashShopTab> m_TabList = new List<UICashShopTab>();
    
    public UILabel m_Jewel = null;
    public UILabel m_Gold = null;
    public UILabel m_BuyerGrade = null;
    public UILabel m_GradePercent = null;
    public UISprite m_GradePercentBar = null;
    public GameObject[] m_GradeIconObject = null;

    /// <summary>
    /// -1 means no tab has been selected yet, so the first SelectTab call has nothing to unselect.
    /// </summary>
    private int m_CurSelTabIndex = -1;

    /// <summary>
    /// Filled by GatherShopItem and only appended to. Nothing in this class clears it.
    /// </summary>
    public List<int> generalItemIDs = new List<int>(); 

    /// <summary>
    /// Makes GatherShopItem run its scan a single time per panel instance, even across repeated
    /// EnablePanel calls.
    /// </summary>
    private bool isGatherShopItem = false;

    void Awake()
    {
        root = this;
    }

    public void Startup()
    {
        ApplyGradeInfo();

        EnablePanel();
    }

    public void GatherShopItem()
    {
        if (isGatherShopItem == true)
            return;

        string countryCode = DefineNGCGamePlay.GetCashShopCountryCode();

        // A product is kept only when all of these hold: its entry is not null, its Class equals
        // the selected character's Job, SaleLocation is 1, its CountryCode is "ALL" or this
        // client's code, and its sale end tick is not before now.
        foreach (KeyValuePair<int, DBCashShop> pair in NGCDataMgr.Instance.DBNCashShopDic.Dic)
        {
            if (pair.Value != null)
            {
                long salePeriodEndTick = System.Convert.ToInt64(pair.Value.SalePeriodEndTick);
                // DateTime.Now is the device's local clock, so the end-of-sale check follows the
                // device's time and time zone.
                long serverTime = System.DateTime.Now.Ticks;

                if (pair.Value.Class == NGCCharacterMgr.Instance.SelCharacter.Job)
                {
                    if (pair.Value.SaleLocation == 1)
                    {
                        if (pair.Value.CountryCode == "ALL" || pair.Value.CountryCode == countryCode)
                        {
                            // 일반 아이템
                            if (salePeriodEndTick >= serverTime)
                            {                    
                                // Package products (nonzero SalePackageItemGroupID) are listed
                                // only when they name at least one parent item. All other products
                                // are listed as they are.
                                if (pair.Value.SalePackageItemGroupID != 0)
                                {
                                    if (pair.Value.SalePackageParentItems.Count > 0)
                                    {
                                        generalItemIDs.Add(pair.Value.ID);
                                    }
                                }
                                else
                                {
                                    generalItemIDs.Add(pair.Value.ID);
                                }
                            }
                        }
                    }
                }
            }
        }

        isGatherShopItem = true;
    }

    public void ClearShopItem()
    {
        foreach (UICashShopTab tab in m_TabList)
        {
            if (tab != null)
            {
                tab.ClearShopItem();
            }
        }
    }

    public void ApplyGradeInfo()
    {
        ApplyBuyerGrade();
        ApplyGradePercent();

        ApplyWealthInfo();
    }

    // 지불 등급에 따른 멤버
    private void ApplyBuyerGrade()
    {
        // All icons are hidden first so only the current grade's icon remains. A grade outside 1
        // to 3 leaves every icon hidden and the label text unchanged.
        foreach (GameObject gradeIcon in m_GradeIconObject)
        {
            gradeIcon.SetActive(false);
        }
        
        switch (NGCCharacterMgr.Instance.buyerGrade)
        {
            case 1:
                {
                    m_BuyerGrade.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.CashShop_payment_Nomal);
                    // Grades 1, 2 and 3 map to icon slots 0, 1 and 2, so m_GradeIconObject needs
                    // at least three entries.
                    m_GradeIconObject[0].SetActive(true);
                } break;
            case 2:
                {
                    m_BuyerGrade.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.CashShop_payment_Vip);
                    m_GradeIconObject[1].SetActive(true);
                } break;
            case 3:
                {
                    m_BuyerGrade.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.CashShop_payment_Vvip);
                    m_GradeIconObject[2].SetActive(true);
                } break;
        }
    }

    // 등급 퍼센트
    private void ApplyGradePercent()
    {
        int gradeRate = NGCCharacterMgr.Instance.gradeRate;
        
        m_GradePercent.text = string.Format("{0} %", gradeRate);
        // gradeRate is read as a percent: 75 gives the label "75 %" and a bar fill of 0.75.
        m_GradePercentBar.fillAmount = gradeRate / 100.0f;
    }

    // 보석과 골드를 표시
    private void ApplyWealthInfo()
    {
        DefineNGCGamePlay.ShowWealth(m_Jewel, NGCCharacterMgr.Instance.Jewel); 
        DefineNGCGamePlay.ShowWealth(m_Gold, NGCCharacterMgr.Instance.Gold);
    }

    public void SelectDefaultTab()
    {
        // Selects the first tab and also fires its button click, unlike OnTabClick, which only
        // changes the selection.
        UICashShopTab tab = SelectTab(DEFAULT_SELECT_TAB_INDEX);
        if (tab != null)
        {
            tab.ForceButtonClick();
        }
    }

    public void SelectPremiumTab()
    {
        // A category's tab index is its enum value minus one. Every Select...Tab method and GetTab
        // use this same mapping.
        UICashShopTab tab = SelectTab((int)DefineNGCGamePlay.CASHSHOP_CATEGORY_TYPE.PREMIUM - 1);
        if (tab != null)
        {
            tab.ForceButtonClick();
        }
    }

    public void SelectJewelTab()
    {
        UICashShopTab tab = SelectTab((int)DefineNGCGamePlay.CASHSHOP_CATEGORY_TYPE.JEWEL - 1);
        if (tab != null)
        {
            tab.ForceButtonClick();
        }
    }

    public void SelectGoldTab()
    {
        UICashShopTab tab = SelectTab((int)DefineNGCGamePlay.CASHSHOP_CATEGORY_TYPE.GOLD - 1);
        if (tab != null)
        {
            tab.ForceButtonClick();
        }
    }

	public void SelectSummonTab()
    {
		UICashShopTab tab = SelectTab((int)DefineNGCGamePlay.CASHSHOP_CATEGORY_TYPE.SUMMON - 1);
		if (tab != null) {
			tab.ForceButtonClick();
		}
	}

    public void SelectConsumeTab()
    {
        UICashShopTab tab = SelectTab((int)DefineNGCGamePlay.CASHSHOP_CATEGORY_TYPE.CONSUME - 1);
        if (tab != null)
        {
            tab.ForceButtonClick();
        }
    }
    
    public void SelectVipTab()
    {
        UICashShopTab tab = SelectTab((int)DefineNGCGamePlay.CASHSHOP_CATEGORY_TYPE.VIP - 1);
        if (tab != null)
        {
            tab.ForceButtonClick();
        }
    }

    public void SelectVvipTab()
    {
        UICashShopTab tab = SelectTab((int)DefineNGCGamePlay.CASHSHOP_CATEGORY_TYPE.VVIP - 1);
        if (tab != null)
        {
            tab.ForceButtonClick();
        }
    }

    public void NotifyTab()
    {
        foreach (UICashShopTab tab in m_TabList)
        {
            // Calls NotifyTab on every tab without the null check that ClearShopItem makes.
            tab.NotifyTab();
        }
    }

    public void EnablePanel()
    {
        // Gathering runs before activation so the product ID list exists when the panel shows.
        // After the first call it returns at once.
        GatherShopItem();
        gameObject.SetActive(true);
        
        LobbyMgr.root.controlRotCharacterInLobby(false);
        
        TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Shop, false);
    }

    public void DiasblePanel()
    {
        // Tab contents are cleared but generalItemIDs is kept, so reopening reuses the IDs
        // gathered on first open.
        ClearShopItem();
        gameObject.SetActive(false);
        
        LobbyMgr.root.controlRotCharacterInLobby(true);
        
        // Pops the location pushed by EnablePanel, so enable and disable calls must come in pairs
        // to keep the tutorial location stack balanced.
        TutorialMgr.Instance.PopLocation();
    }

    public void ClosePopup()
    {
        // Closes all three popups regardless of which one is open. The package popup's ClosePopup
        // also destroys its item cards.
        buyPopup.ClosePopup();
        buyPackagePopup.ClosePopup();
        buyRandomBoxPopup.ClosePopup();
    }

    public void OnTabClick(int p_TabIndex)
    {
        // Changes the selection only; the tab's button click is not forced here.
        SelectTab(p_TabIndex);
    }

    private UICashShopTab GetTab(DefineNGCGamePlay.CASHSHOP_CATEGORY_TYPE shopCatecoryType)
    {
        // shopCatecoryType 이 CATEROGY_NONE 인 경우, 서버로 부터 정보를 받아 tab 을 추가 해야 하지만 그런 경우는 없다고 한다.

        if (shopCatecoryType == DefineNGCGamePlay.CASHSHOP_CATEGORY_TYPE.NONE)
        {
            // NONE has no tab. Every caller of GetTab treats null as nothing to do.
            return null;
        }
        // Relies on m_TabList holding a tab for every category at index value minus one.
        return (m_TabList[(int)(shopCatecoryType - 1)]);
    }

    private UICashShopTab SelectTab(int p_SelectIndex)
    {
        // Only the upper bound is checked. An index at or past the list length returns null and
        // leaves the current selection as it was.
        if (m_TabList.Count > p_SelectIndex)
        {
            if (m_CurSelTabIndex >= 0)
            {
                // The previous tab is unselected before the new index is stored, so at most one
                // tab shows as selected.
                m_TabList[m_CurSelTabIndex].UnselectTab();
            }

            m_CurSelTabIndex = p_SelectIndex;
            m_TabList[m_CurSelTabIndex].SelectTab();

            return m_TabList[m_CurSelTabIndex];
        }

        return null;
    }

    public void AddShopItem(DefineNGCGamePlay.CASHSHOP_CATEGORY_TYPE shopCatecoryType, int shopItemID)
    {
        UICashShopTab tab = GetTab(shopCatecoryType);
        if (tab != null)
        {
            tab.AddShopItem(shopItemID);
        }
    }

    public void RemoveShopItem(DefineNGCGamePlay.CASHSHOP_CATEGORY_TYPE shopCatecoryType, int shopItemID)
    {
        UICashShopTab tab = GetTab(shopCatecoryType);
        if (tab != null)
        {
            tab.RemoveShopItem(shopItemID);
        }
    }

    public GameObject GetShopItem(DefineNGCGamePlay.CASHSHOP_CATEGORY_TYPE shopCatecoryType, int shopItemID)
    {
        GameObject element = null;

        UICashShopTab tab = GetTab(shopCatecoryType);
        if (tab != null)
        {
            // Stays null when the category is NONE or the tab finds no element for the ID.
            element = tab.GetShopItem(shopItemID);
        }

        return element;
    }

    public void AdjustElementPosition(DefineNGCGamePlay.CASHSHOP_CATEGORY_TYPE shopCatecoryType)
    {
        UICashShopTab tab = GetTab(shopCatecoryType);
        if (tab != null)
        {
            tab.AdjustElementPosition();
        }
    }

    public void OnExit()
    {
        DiasblePanel();
    }

    public void OnGradeInfo()
    {
        // The cost totals are passed in before the view is shown, so it opens with current values.
        gradeInfo.Apply(NGCCharacterMgr.Instance.totalCost, NGCCharacterMgr.Instance.gradeCost, NGCCharacterMgr.Instance.monthCost);
        gradeInfo.EnableGradeInfo();
    }

    private void OnBuyItemProcess(int shopItemID)
    {
        DBCashShop dbCashShop = NGCDataMgr.Instance.DBNCashShopDic.Get(shopItemID);
        if (dbCashShop != null)
        {
            // A CostType other than gold, jewel or cash opens no popup, and an ID with no table
            // entry does nothing.
            switch (dbCashShop.CostType)
            {
                case (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.GOLD:
                    GoldProcess(dbCashShop);
                    break;
                case (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.JEWEL:
                    JewelProcess(dbCashShop);
                    break;
                case (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.CASH:
                    CashProcess(dbCashShop);
                    break;
            }
        }
    }

    private void GoldProcess(DBCashShop dbCashShop)
    {
        if (dbCashShop != null && dbCashShop.CostType == (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.GOLD)
        {
            DefineNGCGamePlay.ITEM_TYPE itemType = NGCItem.GetItemTypeByID(dbCashShop.SaleItemID);
            // The random box check runs first, so a random box item in the package category still
            // opens the random box popup. Each branch fills its popup with Apply before showing
            // it.
            if (itemType == DefineNGCGamePlay.ITEM_TYPE.RANDOM_BOX)
            {
                buyRandomBoxPopup.Apply(dbCashShop);
                buyRandomBoxPopup.EnablePopup();
            }
            else if (dbCashShop.CategoryID == (int)DefineNGCGamePlay.CASHSHOP_CATEGORY_TYPE.PACKAGE)
            {
                buyPackagePopup.Apply(dbCashShop);
                buyPackagePopup.EnablePopup();
            }
            else
            {
                buyPopup.Apply(dbCashShop);
                buyPopup.EnablePopup();
            }
        }
    }

    private void JewelProcess(DBCashShop dbCashShop)
    {
        if (dbCashShop != null && dbCashShop.CostType == (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.JEWEL)
        {
            // Same routing as GoldProcess; only the cost type guard differs.
            DefineNGCGamePlay.ITEM_TYPE itemType = NGCItem.GetItemTypeByID(dbCashShop.SaleItemID);
            if (itemType == DefineNGCGamePlay.ITEM_TYPE.RANDOM_BOX)
            {
                buyRandomBoxPopup.Apply(dbCashShop);
                buyRandomBoxPopup.EnablePopup();
            }
            else if (dbCashShop.CategoryID == (int)DefineNGCGamePlay.CASHSHOP_CATEGORY_TYPE.PACKAGE)
            {
                buyPackagePopup.Apply(dbCashShop);
                buyPackagePopup.EnablePopup();
            }
            else
            {
                buyPopup.Apply(dbCashShop);
                buyPopup.EnablePopup();
            }
        }
    }

    private void CashProcess(DBCashShop dbCashShop)
    {
        if (dbCashShop != null && dbCashShop.CostType == (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.CASH)
        {
            // Same routing as GoldProcess, guarded for the cash cost type.
            DefineNGCGamePlay.ITEM_TYPE itemType = NGCItem.GetItemTypeByID(dbCashShop.SaleItemID);
            if (itemType == DefineNGCGamePlay.ITEM_TYPE.RANDOM_BOX)
            {
                buyRandomBoxPopup.Apply(dbCashShop);
                buyRandomBoxPopup.EnablePopup();
            }
            else if (dbCashShop.CategoryID == (int)DefineNGCGamePlay.CASHSHOP_CATEGORY_TYPE.PACKAGE)
            {
                buyPackagePopup.Apply(dbCashShop);
                buyPackagePopup.EnablePopup();
            }
            else
            {
                buyPopup.Apply(dbCashShop);
                buyPopup.EnablePopup();
            }
        }
    }
}
