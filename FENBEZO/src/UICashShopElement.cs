/*
 * Fills one cash-shop product button from the DBCashShop row found under shopItemID. Apply looks
 * the row up and, when found, runs each step in turn: name and color, description, price, icons,
 * new mark, bonus, property icons, background and star grade. Colors and sprite names come from
 * the inspector lists. These are searched in order and the first matching entry wins; a missing
 * match leaves the widget as it was. A click is forwarded to linkedTab together with the shop item
 * ID.
 */
using System.Collections.Generic;
using SolriRel;
using UnityEngine;

public class UICashShopElement : MonoBehaviour
{
    // BtnItem을 구성하는 UI들..
    public UILabel            m_ItemName;

    public UILabel            m_ItemDesc;

    public UILabel            m_FixedRealCost;

    public UILabel            m_DiscountBaseCost;
    
    public UILabel            m_DiscountRealCost;

    public UISprite           m_ItemIcon;

    public UISprite           m_CostIcon;

    public UISprite           m_Prop1Icon;

    public UISprite           m_Prop2Icon;

    public PsdLayerSpriteFont m_BonusCount;

    public GameObject         m_BonusObject;
    
    public GameObject         m_FixedObject;

    public GameObject         m_DiscountObject;

    public GameObject         m_NewMarkObject;

    public GameObject         m_NormalBack;

    public GameObject         m_SpecialBack;

    public GameObject         m_StarGradeObject;

    public PsdLayerSpriteFont m_StarGrade;

    // Cost Icon Name List
    public List<UICashShopCostIconName>      m_CostIconNameList     = new List<UICashShopCostIconName>();

    // Property Icon Name List
    public List<UICashShopPropertyIconName>  m_PropertyIconNameList = new List<UICashShopPropertyIconName>();

    // Item Name Color List
    public List<UICashShopItemNameColor>     m_ItemNameColorList    = new List<UICashShopItemNameColor>();

    // Cost Color List
    public List<UICashShopCostColor>         m_CostColorList        = new List<UICashShopCostColor>();

    /// <summary>
    /// Must be set before Apply, which reads it for the table lookup.
    /// </summary>
    private int      m_ShopItemID = 0;

    /// <summary>
    /// Receiver of click messages; while it is null, clicks are dropped.
    /// </summary>
    private GameObject m_LinkedTab = null;

    public int shopItemID
    {
        get { return m_ShopItemID; }
        set { m_ShopItemID = value; }
    }

    public GameObject linkedTab
    {
        get { return m_LinkedTab;  }
        set { m_LinkedTab = value; }
    }

    public void Apply()
    {
        // A missing row leaves every widget as it was.
        DBCashShop dbCashShop = NGCDataMgr.Instance.DBNCashShopDic.Get(shopItemID);

        if( dbCashShop != null )
        {
            ApplyItemName(dbCashShop);

            ApplyItemDesc(dbCashShop);

            ApplyItemPrice(dbCashShop);

            ApplyItemIcon(dbCashShop);

            ApplyNewMark(dbCashShop);

            ApplyBonusCount(dbCashShop);

            ApplyPropertyIcon(dbCashShop);

            ApplyBackground(dbCashShop);

            ApplyStarGrade(dbCashShop);
        }
    }

    private void ApplyItemName(DBCashShop dbCashShop)
    {
        m_ItemName.text = FLLocalizeMgr.Instance.Find(dbCashShop.NAME_TEXT_ID);

        // SaleItemType codes: 4 is jewel, 1 is gold, 5 or 6 is supplies, and 2 is decided by the
        // item's type. Any other code keeps the label's current color.
        if( dbCashShop.SaleItemType == 4 )
        {
            ChangeItemNameColor(m_ItemName, UICashShopItemNameColor.CASHSHOP_ITEM_NAME_COLOR_TYPE.JEWEL);
        }
        else if( dbCashShop.SaleItemType == 1 )
        {
            ChangeItemNameColor(m_ItemName, UICashShopItemNameColor.CASHSHOP_ITEM_NAME_COLOR_TYPE.GOLD);
        }
        else if( dbCashShop.SaleItemType == 5 || dbCashShop.SaleItemType == 6 )
        {
            ChangeItemNameColor(m_ItemName, UICashShopItemNameColor.CASHSHOP_ITEM_NAME_COLOR_TYPE.SUPPLIES);
        }
        else if( dbCashShop.SaleItemType == 2 )
        {
            // Summon scrolls get their own color; every other type 2 item uses the supplies color.
            DefineNGCGamePlay.ITEM_TYPE itemType = NGCItem.GetItemTypeByID(dbCashShop.SaleItemID);

            if( itemType == DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL )
            {
                ChangeItemNameColor(m_ItemName, UICashShopItemNameColor.CASHSHOP_ITEM_NAME_COLOR_TYPE.SUMMON);
            }
            else
            {
                ChangeItemNameColor(m_ItemName, UICashShopItemNameColor.CASHSHOP_ITEM_NAME_COLOR_TYPE.SUPPLIES);
            }
        }
    }

    private void ApplyItemDesc(DBCashShop dbCashShop)
    {
        // An ID of zero or less clears the description.
        if( dbCashShop.TOOLTIP_TEXT_ID > 0 )
        {
            m_ItemDesc.text = FLLocalizeMgr.Instance.Find(dbCashShop.TOOLTIP_TEXT_ID);
        }
        else
        {
            m_ItemDesc.text = string.Empty;
        }
    }

    private void ApplyItemPrice(DBCashShop dbCashShop)
    {
        // If base and real cost differ, e.g. 1000 and 800, the discount group shows both prices.
        // If they are equal, only the fixed group shows, with the real cost.
        if( dbCashShop.BaseCost != dbCashShop.RealCost )
        {
            EnableDiscountObject();

            DisableFixedObject();

            DefineNGCGamePlay.ShowWealth(m_DiscountBaseCost, dbCashShop.BaseCost);

            DefineNGCGamePlay.ShowWealth(m_DiscountRealCost, dbCashShop.RealCost);
        }
        else
        {
            DisableDiscountObject();

            EnableFixedObject();

            // Only the fixed label gets a value here; the discount labels keep their old text
            // while hidden.
            DefineNGCGamePlay.ShowWealth(m_FixedRealCost, dbCashShop.RealCost);
        }

        SwitchingEnableCostIcon(m_CostIcon, dbCashShop);

        // All three price labels are recolored whichever group is visible. A CostType outside 1 to
        // 3 leaves their colors unchanged.
        if( dbCashShop.CostType == 1 )
        {
            ChangeCostColor(m_DiscountBaseCost, UICashShopCostColor.CASHSHOP_COST_COLOR_TYPE.GOLD);

            ChangeCostColor(m_DiscountRealCost, UICashShopCostColor.CASHSHOP_COST_COLOR_TYPE.GOLD);

            ChangeCostColor(m_FixedRealCost, UICashShopCostColor.CASHSHOP_COST_COLOR_TYPE.GOLD);
        }
        else if( dbCashShop.CostType == 2 )
        {
            ChangeCostColor(m_DiscountBaseCost, UICashShopCostColor.CASHSHOP_COST_COLOR_TYPE.JEWEL);

            ChangeCostColor(m_DiscountRealCost, UICashShopCostColor.CASHSHOP_COST_COLOR_TYPE.JEWEL);

            ChangeCostColor(m_FixedRealCost, UICashShopCostColor.CASHSHOP_COST_COLOR_TYPE.JEWEL);
        }
        else if( dbCashShop.CostType == 3 )
        {
            ChangeCostColor(m_DiscountBaseCost, UICashShopCostColor.CASHSHOP_COST_COLOR_TYPE.CASH);

            ChangeCostColor(m_DiscountRealCost, UICashShopCostColor.CASHSHOP_COST_COLOR_TYPE.CASH);

            ChangeCostColor(m_FixedRealCost, UICashShopCostColor.CASHSHOP_COST_COLOR_TYPE.CASH);
        }
    }

    private void ApplyItemIcon(DBCashShop dbCashShop)
    {
        // The table's icon name gets the "@button" suffix to form the sprite name.
        m_ItemIcon.spriteName = string.Format("{0}@button", dbCashShop.ICON_NAME);
    }

    private void ApplyNewMark(DBCashShop dbCashShop)
    {
        // Any nonzero SaleMark shows the new mark; ApplyBackground uses the same test for the
        // special background.
        if( dbCashShop.SaleMark != 0 )
        {
            m_NewMarkObject.SetActive(true);
        }
        else
        {
            m_NewMarkObject.SetActive(false);
        }
    }

    private void ApplyBonusCount(DBCashShop dbCashShop)
    {
        int bonusCount = dbCashShop.SaleItemBonusCnt;

        // A bonus of zero or less hides the bonus group and leaves its old text.
        if( bonusCount > 0 )
        {
            m_BonusCount.text = bonusCount.ToString();

            EnableBonusObject();
        }
        else
        {
            DisableBonusObject();
        }
    }

    private void ApplyPropertyIcon(DBCashShop dbCashShop)
    {
        // The table's numbers are cast straight to the enum, so they must match its values, e.g. 1
        // for FIRE. An unmatched value leaves the sprite unchanged.
        ChangePropertyIcon(m_Prop1Icon, (UICashShopPropertyIconName.CASHSHOP_PROPERTY_ICON_TYPE)dbCashShop.IconAttrTopType);

        ChangePropertyIcon(m_Prop2Icon, (UICashShopPropertyIconName.CASHSHOP_PROPERTY_ICON_TYPE)dbCashShop.IconAttrBottomType);
    }

    private void ApplyBackground(DBCashShop dbCashShop)
    {
        if( dbCashShop.SaleMark != 0 )
        {
            // Exactly one of the two backgrounds is active after either branch.
            m_NormalBack.SetActive(false);

            m_SpecialBack.SetActive(true);
        }
        else
        {
            m_NormalBack.SetActive(true);

            m_SpecialBack.SetActive(false);
        }
    }

    private void ApplyStarGrade(DBCashShop dbCashShop)
    {
        // Only the exact string "0" hides the grade; any other text, even an empty one, is shown
        // as it is.
        if( dbCashShop.StarGradeText == "0" )
        {
            m_StarGradeObject.SetActive(false);
        }
        else
        {
            m_StarGrade.text = dbCashShop.StarGradeText;

            m_StarGradeObject.SetActive(true);
        }
    }

    /// <summary>
    /// Gold and jewel icons match on cost type alone; cash icons must also match m_CountryCode. The
    /// first match sets the sprite and enables it. Any other cost type, or no match, leaves the
    /// sprite as it was, enabled or not.
    /// </summary>
    private void SwitchingEnableCostIcon(UISprite sprite, DBCashShop dbCashShop)
    {
        foreach( UICashShopCostIconName iconName in m_CostIconNameList )
        {
            if( iconName != null )
            {
                // CostType is compared as an int against the enum, so table values 1, 2 and 3 map
                // to GOLD, JEWEL and CASH.
                if( dbCashShop.CostType == (int)UICashShopCostIconName.CASHSHOP_COST_ICON_TYPE.GOLD ||
                    dbCashShop.CostType == (int)UICashShopCostIconName.CASHSHOP_COST_ICON_TYPE.JEWEL   )
                {
                    if( dbCashShop.CostType == (int)iconName.m_IconType )
                    {
                        sprite.spriteName = iconName.m_IconName;

                        sprite.enabled = true;
                        
                        break;
                    }
                }
                else if( dbCashShop.CostType == (int)UICashShopCostIconName.CASHSHOP_COST_ICON_TYPE.CASH )
                {
                    if( dbCashShop.CostType == (int)iconName.m_IconType && dbCashShop.CountryCode == iconName.m_CountryCode )
                    {
                        sprite.spriteName = iconName.m_IconName;

                        sprite.enabled = true;
                        
                        break;
                    }
                }
            }
        }
    }

    private void ChangePropertyIcon(UISprite sprite, UICashShopPropertyIconName.CASHSHOP_PROPERTY_ICON_TYPE iconType)
    {
        // Null entries are skipped; when several entries share a type, the earliest in the list
        // wins.
        foreach( UICashShopPropertyIconName iconName in m_PropertyIconNameList )
        {
            if( iconName != null )
            {
                if( iconType == iconName.m_IconType )
                {
                    sprite.spriteName = iconName.m_IconName;

                    sprite.enabled = true;

                    break;
                }
            }
        }
    }

    private void ChangeItemNameColor(UILabel label, UICashShopItemNameColor.CASHSHOP_ITEM_NAME_COLOR_TYPE colorType)
    {
        // Same first-match search as ChangePropertyIcon, here over item-name colors.
        foreach( UICashShopItemNameColor itemColor in m_ItemNameColorList )
        {
            if( itemColor != null )
            {
                if( colorType == itemColor.m_ColorType )
                {
                    label.color = itemColor.m_NameColor;

                    break;
                }
            }
        }
    }

    private void ChangeCostColor(UILabel label, UICashShopCostColor.CASHSHOP_COST_COLOR_TYPE colorType)
    {
        // Same first-match search, here over cost colors.
        foreach( UICashShopCostColor costColor in m_CostColorList )
        {
            if( costColor != null )
            {
                if( colorType == costColor.m_ColorType )
                {
                    label.color = costColor.m_CostColor;

                    break;
                }
            }
        }
    }

    private void EnableBonusObject()
    {
        m_BonusObject.SetActive(true);
    }

    private void DisableBonusObject()
    {
        m_BonusObject.SetActive(false);
    }

    private void EnableFixedObject()
    {
        m_FixedObject.SetActive(true);
    }

    private void DisableFixedObject()
    {
        m_FixedObject.SetActive(false);
    }

    private void EnableDiscountObject()
    {
        m_DiscountObject.SetActive(true);
    }

    private void DisableDiscountObject()
    {
        m_DiscountObject.SetActive(false);
    }

    public void UnselectElement()
    {
    }

    public void SelectElement()
    {
    }

    // ItemBtn을 클릭했을 때 발생하는 이벤트를 여기서 처리
    private void OnShopItemClick()
    {
        // SendMessage calls OnShopItemClick on linkedTab's components with shopItemID.
        // DontRequireReceiver keeps it from failing when no component handles it.
        if( linkedTab != null )
        {
            linkedTab.SendMessage("OnShopItemClick", shopItemID, SendMessageOptions.DontRequireReceiver);
        }
    }
}
