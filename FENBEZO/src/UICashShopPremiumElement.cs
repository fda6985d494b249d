/*
 * Fills one premium tab entry from the cash shop table and forwards a buy click to its tab.
 * shopItemID must be set before Apply. Apply looks the product up and writes the day count,
 * per-day and per-month item counts, notice and price to whichever labels are assigned. linkedTab
 * receives a click as an OnShopItemClick message carrying shopItemID.
 */
using UnityEngine;
using System.Collections.Generic;
public class UICashShopPremiumElement : MonoBehaviour 
{
    // Items
    /// <summary>
    /// Day Count
    /// </summary>
    public UILabel m_DayCount = null;
    /// <summary>
    /// Day Item Count
    /// </summary>
    public UILabel m_DayItemCount = null;
    /// <summary>
    /// Month Item Count
    /// </summary>
    public UILabel m_MonthItemCount = null;
    /// <summary>
    /// Item Price
    /// </summary>
    public UILabel m_ItemPrice = null;
    /// <summary>
    /// Notice
    /// </summary>
    public UILabel m_Notice = null;
    
    // CostText
    public List<UICashShopCostText> m_CostTextList = new List<UICashShopCostText>();

    private int m_ShopItemID = 0;
    public int shopItemID
    {
        get
        {
            return m_ShopItemID;
        }
        set
        {
            m_ShopItemID = value;
        }
    }
    private GameObject m_LinkedTab = null; 
    public GameObject linkedTab
    {
        get
        {
            return m_LinkedTab;
        }
        set
        {
            m_LinkedTab = value;
        }
    }

    // 프리미엄 탭에서 Day, Item, NOTICE 내용에 대한 정보 표시
    public void Apply()
    {
        DBCashShop dbCashShop = NGCDataMgr.Instance.DBNCashShopDic.Get(shopItemID);
        if (dbCashShop != null)
        {
            // The per-day amount is base plus bonus. With SaleItemCnt 100, SaleItemBonusCnt 20 and
            // DayCount 30, the day label shows 120 and the month label shows 3600.
            int dayItemCount = dbCashShop.SaleItemCnt + dbCashShop.SaleItemBonusCnt;

            // Each label is checked for null, so an entry prefab may leave any of them unassigned.
            if (m_DayCount != null)
            {
                m_DayCount.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CashShop_Day, NGCDataMgr.Instance.DataVar.cashShopInfo.DayCount);
            }
            if (m_DayItemCount != null)
            {
                m_DayItemCount.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CashShop_Count, dayItemCount);
            }
            if (m_MonthItemCount != null)
            {
                m_MonthItemCount.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CashShop_Count, dayItemCount*NGCDataMgr.Instance.DataVar.cashShopInfo.DayCount);
            }
            if (m_Notice != null)
            {
                m_Notice.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CashShop_MontlyJewel_Description, dayItemCount);
            }

            if (m_ItemPrice != null)
            {
                // The format adds thousands separators and up to two decimals: 12345.5 becomes
                // "12,345.5" and 1000 becomes "1,000". The currency text from GetCostText is
                // passed as the next argument.
                m_ItemPrice.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CashShop_MontlyJewel_Price, string.Format("{0:#,###0.##}",dbCashShop.RealCost),GetCostText(dbCashShop));
            }
        }
    }

    private void OnBuyItem()
    {
        if (linkedTab != null)
        {
            // DontRequireReceiver keeps the send silent when the tab has no OnShopItemClick
            // handler.
            linkedTab.SendMessage("OnShopItemClick", shopItemID, SendMessageOptions.DontRequireReceiver);
        }
    }

    // GetCostText
    private string GetCostText(DBCashShop dbCashShop)
    {
        foreach (UICashShopCostText costText in m_CostTextList)
        {
            // The first entry with the product's CountryCode wins. With no match, the price shows
            // an empty currency text.
            if (costText.m_CountryCode == dbCashShop.CountryCode)
            {
                return SolriRel.FLLocalizeMgr.Instance.Find(costText.m_TextID);
            }
        }

        return string.Empty;
    }
}
