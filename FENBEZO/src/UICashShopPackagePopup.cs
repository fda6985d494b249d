/*
 * Shows a purchase popup for a package product and lays out one card per contained product in a
 * grid under itemRoot. Apply fills the inherited name and price, then instantiates a card from the
 * prefab for the package itself and one for each parent item ID. ClosePopup and OnCancel destroy
 * those cards, so the next Apply starts from an empty itemList.
 */
using UnityEngine;
using System.Collections.Generic;
public class UICashShopPackagePopup : UICashShopPopup
{
    // 블로킹 팝업을 구성하는 배경, 상품 정보, 취소, 구매 버튼은 UICashShopPopup 클래스를 상속받았다.

    // 프리팹
    public GameObject prefab = null;
    // 아이템 루트
    public GameObject itemRoot = null;
    /// <summary>
    /// Holds every card created by InsertItem so ClearItem can destroy them. Apply never empties
    /// it, so cards are removed only through ClosePopup or OnCancel.
    /// </summary>
    private List<GameObject> itemList = new List<GameObject>();
    /// <summary>
    /// 한 줄에 놓는 상품 수
    /// </summary>
    public int divide = 3;
    /// <summary>
    /// 시작 위치 x
    /// </summary>
    private float startX = 0;
    /// <summary>
    /// 시작 위치 y
    /// </summary>
    private float startY = 0;
    /// <summary>
    /// 상품 간격
    /// </summary>
    public float boardSizeX;
    /// <summary>
    /// 상품 간격
    /// </summary>
    public float boardSizeY;

    public override void ClosePopup()
    {
        base.ClosePopup();

        ClearItem();
    }

    public override void OnCancel()
    {
        base.OnCancel();

        ClearItem();
    }

    public override void Apply(DBCashShop dbCashShop)
    {
        base.Apply(dbCashShop);

        // Worked example: with 2 parent items and boardSizeX 100, startX is -100. The three cards
        // (the package plus two parents) land at x -100, 0 and 100.
        if (dbCashShop != null)
        {
            // 시작 위치를 중심으로 좌우 대칭 시킴
            startX = -((dbCashShop.SalePackageParentItems.Count * boardSizeX) / 2);
            startY = -30 ;

            int count = 0;
            // The package's own entry always takes slot 0, and each parent item follows in list
            // order.
            InsertItem(dbCashShop, count);
            count++;

            if (dbCashShop.SalePackageParentItems.Count > 0)
            {
                foreach (int id in dbCashShop.SalePackageParentItems)
                {
                    // If the lookup gives null, InsertItem places nothing, but count still
                    // advances and leaves an empty slot.
                    InsertItem(NGCDataMgr.Instance.DBNCashShopDic.Get(id), count);
                    count++;
                }
            }
        }
    }


    void InsertItem(DBCashShop dbCashShop, int count)
    {
        if (prefab != null && dbCashShop != null)
        {
            GameObject freeObj = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
            freeObj.transform.parent = itemRoot.transform;
            // Setting parent keeps the world transform, so the prefab's localScale is copied back
            // to keep the card at its designed size inside itemRoot.
            freeObj.transform.localScale = prefab.transform.localScale;

            UICashShopPackageItemElement ele = freeObj.GetComponent<UICashShopPackageItemElement>();
            if (ele != null)
            {
                ele.Apply(dbCashShop);
            }

            // The column is count % divide and the row is count / divide. With divide 3, count 4
            // lands in column 1 of row 1, at startX + boardSizeX and startY - boardSizeY.
            freeObj.transform.localPosition = new Vector3(startX + (count % divide) * boardSizeX, startY - ((count / divide) * boardSizeY));
            freeObj.SetActive(true);
            itemList.Add(freeObj);
        }
    }

    void ClearItem()
    {
        foreach (GameObject obj in itemList)
        {
            // Object.Destroy takes effect at the end of the frame, so the cards stay until then.
            Object.Destroy(obj);
        }

        itemList.Clear();
    }
}
