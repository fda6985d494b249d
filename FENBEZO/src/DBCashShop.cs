using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBCashShop
{
    public int ID;
    public int Order;
    public int CategoryID;
    public int Class;
    public string CountryCode;
    public string StoreID;
    public int SaleLocation;
    public int NAME_TEXT_ID;
    public int TOOLTIP_TEXT_ID;
    public string ICON_NAME;
    public int PACK_TOOLTIP_TEXT_ID;
    public string PACK_ICON_NAME;
    public string StarGradeText;
    public int IconAttrTopType;
    public int IconAttrBottomType;
    public int SaleMark;
    public int CostType;
    public long BaseCost;
    public long RealCost;
    public int SaleItemType;
    public int SaleItemID;
    public int SaleItemCnt;
    public int SaleItemBonusCnt;
    public int SalePackageItemGroupID;
    public List<int> SalePackageParentItems = new List<int>();
    public string SalePeriodEndTick;
    public int RandomBoxType;
    public int RelayPopupID;
    public string PopupImgName;
    public int PopupReopenTime;
    public List<int> Category = new List<int>();
    public List<string> CustomEvent = new List<string>();
    public string Parameter1;
    public List<int> Parameter2 = new List<int>();
}
