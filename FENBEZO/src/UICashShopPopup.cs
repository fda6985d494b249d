/*
 * Base purchase popup. Apply shows a product's name, price, cost icon and price color and
 * remembers the product. OnOK later sends the purchase request for that remembered product. Gold
 * and jewel purchases go straight to the web manager, while cash purchases may first ask a guest
 * user to confirm and may send a buy-ability check instead. Subclasses extend Apply and the close
 * paths.
 */
using UnityEngine;
using System.Collections.Generic;
public class UICashShopPopup : MonoBehaviour
{
    // Labels
    public UILabel m_ItemName = null;
    public UILabel m_ItemPrice = null;
    public UISprite m_CostIcon = null;
    
    // CostIcon
    public List<UICashShopCostIconName> m_CostIconNameList = new List<UICashShopCostIconName>();

    // 비용에 따른 CostText 색상 변경용
    public List<UICashShopCostColor> m_CostColorList = new List<UICashShopCostColor>();

    // 구매하려는 아이템에 대한 정보
    private DBCashShop m_DBCashShop = null;

    // 블로킹 팝업을 활성화 한다.
    public void EnablePopup()
    {
        gameObject.SetActive(true);
    }

    // 블로킹 팝업을 비활성화 한다.
    public void DisablePopup()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 팝업 닫기 호출 [UICashShopPanel]
    /// </summary>
    public virtual void ClosePopup()
    {
        DisablePopup();
    }

    /// <summary>
    /// Message(OnOK)을 받아서 호출 [BlockingUIFrame] > [CashShopPopup]
    /// </summary>
    public virtual void OnOK()
    {
        BuyItem();
    }

    public virtual void OnCancel()
    {
        DisablePopup();
    }
    
    /// <summary>
    /// 구매하려는 아이템의 정보를 적용한다. 
    /// </summary>
    public virtual void Apply(DBCashShop dbCashShop)
    {
        // A null product leaves the popup showing, and remembering, the previous product.
        if (dbCashShop != null)
        {
            ApplyItemName(dbCashShop);
            ApplyItemPrice(dbCashShop);

            // BuyItem and SendBuyCash read this field, so Apply must run with a real product
            // before OnOK.
            m_DBCashShop = dbCashShop;
        }
    }

    // 아이템 이름
    protected void ApplyItemName(DBCashShop dbCashShop)
    {
        m_ItemName.text = SolriRel.FLLocalizeMgr.Instance.Find(dbCashShop.NAME_TEXT_ID);
    }

    // 아이템 가격
    protected void ApplyItemPrice(DBCashShop dbCashShop)
    {
        DefineNGCGamePlay.ShowWealth(m_ItemPrice, dbCashShop.RealCost);
        // ShowWealth writes the amount. The icon and color set after it depend on CostType.
        SwitchingEnableCostIcon(m_CostIcon, dbCashShop);

        if (dbCashShop.CostType == (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.GOLD)
        {
            ChangeCostColor(m_ItemPrice, UICashShopCostColor.CASHSHOP_COST_COLOR_TYPE.GOLD);
        }
        else if (dbCashShop.CostType == (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.JEWEL)
        {
            ChangeCostColor(m_ItemPrice, UICashShopCostColor.CASHSHOP_COST_COLOR_TYPE.JEWEL);
        }
        else if (dbCashShop.CostType == (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.CASH)
        {
            ChangeCostColor(m_ItemPrice, UICashShopCostColor.CASHSHOP_COST_COLOR_TYPE.CASH);
        }
    }

    // 구매하려는 아이템에 대한 Cost 아이콘 전환
    protected void SwitchingEnableCostIcon(UISprite sprite, DBCashShop dbCashShop)
    {
        // Gold and jewel icons match on cost type alone, while a cash icon must also match the
        // product's CountryCode. The first match wins. With no match, the sprite keeps its
        // previous name and enabled state.
        foreach (UICashShopCostIconName costIconName in m_CostIconNameList)
        {
            if (costIconName != null)
            {
                if (dbCashShop.CostType == (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.GOLD ||
                    dbCashShop.CostType == (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.JEWEL)
                {
                    if (dbCashShop.CostType == (int)costIconName.m_IconType)
                    {
                        sprite.spriteName = costIconName.m_IconName;
                        sprite.enabled = true;
                        break;
                    }
                }
                else if(dbCashShop.CostType == (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.CASH && 
                        dbCashShop.CostType == (int)costIconName.m_IconType && 
                        dbCashShop.CountryCode == costIconName.m_CountryCode)
                {
                    sprite.spriteName = costIconName.m_IconName;
                    sprite.enabled = true;
                    break;
                }
            }
        }
    }

    // 구매하려는 아이템에 대한 Cost 폰트 색상 전환
    protected void ChangeCostColor(UILabel label, UICashShopCostColor.CASHSHOP_COST_COLOR_TYPE colorType)
    {
        // Takes the first entry of the requested type. With none, the label keeps its current
        // color.
        foreach (UICashShopCostColor costColor in m_CostColorList)
        {
            if (costColor != null)
            {
                if (colorType == costColor.m_ColorType)
                {
                    label.color = costColor.m_CostColor;
                    break;
                }
            }
        }
    }

    // 구매 Process[골드/보석/캐시]
    protected void BuyItem()
    {
        int shopItemID = m_DBCashShop.ID;
        int productPrice = (int)m_DBCashShop.RealCost;
        // bRandomBox is true only for the RELAY random box type.
        bool bRandomBox = (m_DBCashShop.RandomBoxType == (int)DefineNGCGamePlay.CASHSHOP_RANDOMBOX_TYPE.RELAY) ? true : false;
        
        switch (m_DBCashShop.CostType)
        {
            case (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.GOLD:
            case (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.JEWEL:
                // Gold and jewel buys pass false for the relay popup flag, unlike the non-IAB cash
                // path in SendBuyCash.
                NGCWCFWebMgr.Instance.Process(new NGCWCFWebBuyProduct(string.Empty, shopItemID, productPrice, false, bRandomBox, false, string.Empty, null), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SHOP_BUY_PRODUCT);
                break;
            case (int)DefineNGCGamePlay.CASHSHOP_COST_TYPE.CASH:
                // When useWELVIVIK is on and the account is a guest, nothing is sent until the
                // player presses OK on a notice dialog, which calls SendBuyCash. Cancel has no
                // callback.
                if (ComNGCApp.root.useWELVIVIK == true && NPAccountMgr.Instance.IsGuest() == true)
                {
                    BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.CashShop_GuestAccount_Buy_Notice, BSModalDlgMgr.TYPE.OKCANCEL, SendBuyCash, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
                }
                else
                {
                    SendBuyCash();
                }
                break;
        }
    }

    // Cash 구매 Process
    protected void SendBuyCash()
    {
        int shopItemID = m_DBCashShop.ID;
        int productPrice = (int)m_DBCashShop.RealCost;

        // With useIAB on, only a buy-ability check carrying the product ID is sent. Otherwise the
        // buy request goes out at once, with the relay flag set when RelayPopupID is above zero.
        if(ComNGCApp.root.useIAB == true)
        {
            NGCWCFWebMgr.Instance.Process(new NGCWCFWebAbleBuying(shopItemID), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SHOP_ABLE_BUYING);
        }
        else
        {
            bool bRandomBox = (m_DBCashShop.RandomBoxType == (int)DefineNGCGamePlay.CASHSHOP_RANDOMBOX_TYPE.RELAY) ? true : false;
            NGCWCFWebMgr.Instance.Process(new NGCWCFWebBuyProduct(string.Empty, shopItemID, productPrice, (m_DBCashShop.RelayPopupID > 0), bRandomBox, false, string.Empty, null), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SHOP_BUY_PRODUCT);
        }
    }
}
