/*
 * Extends the purchase popup to preview a random box's rewards. After the base fills name and
 * price, it reads the reward set named by rewardSetID and puts each reward into the next
 * itemInfoList slot, in order.
 */
using UnityEngine;
using System.Collections.Generic;
public class UICashShopRandomBoxPopup : UICashShopPopup 
{
    // 보상 세트 ID
    public int rewardSetID;
    
    // 아이템의 정보를 적용시키기 위하여
    public List<UI_ItemInfo> itemInfoList = new List<UI_ItemInfo>();

    public override void Apply(DBCashShop dbCashShop)
    {
        base.Apply(dbCashShop);

        DBRewardSet dbRewardSet = NGCDataMgr.Instance.DBNRewardSetDic.Get(rewardSetID);
        if (dbRewardSet != null && dbRewardSet.Items != null && dbRewardSet.Items.Count > 0)
        {
            int itemInfoList_Count = 0;
            foreach (DBRewardSetItem rewardSetItem in dbRewardSet.Items)
            {
                // Rewards past the last slot are skipped. The index advances only after a fill, so
                // a null slot stops all further filling.
                if (itemInfoList != null && itemInfoList.Count > itemInfoList_Count && 
                    itemInfoList[itemInfoList_Count] != null)
                {
	                itemInfoList[itemInfoList_Count].SetItemData(LobbyMgr.root.preUIICon, (DefineNGCGamePlay.E_REWARD_TYPE)rewardSetItem.Type, 
                        rewardSetItem.ItemID, 0, null);
                    itemInfoList_Count++;
                }
            }
        }
    }
}
