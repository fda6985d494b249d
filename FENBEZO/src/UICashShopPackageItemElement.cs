/*
 * Shows one item of a cash shop package: its icon with "@button" appended, its localized tooltip
 * name and its total count. Each widget left null is skipped.
 */
using UnityEngine;
using SolriRel;


public class UICashShopPackageItemElement : MonoBehaviour
{
    public UILabel itemName;
    public UILabel itemCount;
    public UISprite itemIcon;

    public void Apply(DBCashShop dbCashShop)
    {
        if(dbCashShop != null)
        {
            if(itemIcon != null)
            {
                itemIcon.spriteName = string.Format("{0}@button", dbCashShop.PACK_ICON_NAME);
            }
            if (itemName != null)
            {
                itemName.text = FLLocalizeMgr.Instance.Find(dbCashShop.PACK_TOOLTIP_TEXT_ID);
            }
            if(itemCount != null)
            {
                // Count plus bonus, with digit grouping, e.g. 1000 and 200 give "x 1,200". The "#"
                // format prints nothing for 0, so a zero total shows "x ".
                itemCount.text = string.Format("x {0:#,###}", dbCashShop.SaleItemCnt + dbCashShop.SaleItemBonusCnt);
            }
        }
    }
}
