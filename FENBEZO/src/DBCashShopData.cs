/*
 * Orders cash shop entry IDs by the Order value of the entries they refer to, and provides a
 * component holding the entry list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DBCashShopComparer : IComparer<int>
{
    public int Compare(int x, int y)
    {
        // Looks up both IDs in the shared NGCDataMgr dictionary on every comparison, so that data
        // must be loaded before sorting; equal Order values return 0.
        DBCashShop dbCashShopX = NGCDataMgr.Instance.DBNCashShopDic.Get( x );
        DBCashShop dbCashShopY = NGCDataMgr.Instance.DBNCashShopDic.Get( y );
        if (dbCashShopX.Order < dbCashShopY.Order) return -1;
        else if (dbCashShopX.Order > dbCashShopY.Order) return 1;
        else return 0;
    }
}

//-------------------------------------------------------------
[AddComponentMenu("BS/SystemDataNG/ComDBCashShop")]
public class ComDBCashShop : MonoBehaviour
{
    //--------------------------------------------
    public List<DBCashShop> dataInfoList = new List<DBCashShop>();
}
