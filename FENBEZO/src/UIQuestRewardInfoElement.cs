/*
 * Fills one reward row from the reward-set table; the name, amount text and icon all come from the
 * set's first item. rewardSetID must be set before Apply reads it.
 */
using UnityEngine;
using System;

public class UIQuestRewardInfoElement : MonoBehaviour
{
    public UI_ItemInfo m_ItemInfo	= null;
    public UILabel m_ItemName		= null;
    public UILabel m_ItemCount		= null;

    private int m_RewardSetID = 0;

    public int rewardSetID
    {
        get
        {
            return m_RewardSetID;
        }
        set
        {
            m_RewardSetID = value;
        }
    }

    public void Apply()
    {
        // An ID missing from the table leaves the labels unchanged.
        DBRewardSet rewardSetDB	= NGCDataMgr.Instance.DBNRewardSetDic.Get(rewardSetID);

        if (rewardSetDB != null )
        {
            // Only Items[0] is shown, so the set needs at least one item.
            m_ItemName.text = DefineNGCGamePlay.GetItemName(rewardSetDB.Items[0].Type, rewardSetDB.Items[0].ItemID);
            
            // Gold and map rewards get thousand separators: Min 1000 and Max 5000 show "x 1,000 ~
            // 5,000", while any other type shows "x 1000 ~ 5000".
            if (rewardSetDB.Items[0].Type == (int)DefineNGCGamePlay.E_REWARD_TYPE.GOLD ||
                rewardSetDB.Items[0].Type == (int)DefineNGCGamePlay.E_REWARD_TYPE.CONTENT_MAP)
            {
                if (rewardSetDB.Items[0].Max > 0)   // 보상 갯수가 MinMax 형식이라면...
                {
                    m_ItemCount.text = string.Format("x {0:n0} ~ {1:n0}",
                                                      rewardSetDB.Items[0].Min,
                                                      rewardSetDB.Items[0].Max);
                }
                else
                {
                    m_ItemCount.text = string.Format("x {0:n0}", rewardSetDB.Items[0].Min);
                }
 
            }
            else
            {
                // A Max of 0 or less means a fixed amount, so only Min is shown, for example "x
                // 3".
                if (rewardSetDB.Items[0].Max > 0)
                {
                    m_ItemCount.text = string.Format("x {0} ~ {1}",
                                                      rewardSetDB.Items[0].Min,
                                                      rewardSetDB.Items[0].Max);
                }
                else
                {
                    m_ItemCount.text = string.Format("x {0}", rewardSetDB.Items[0].Min);
                }
            }

            if (m_ItemInfo != null)
            {
                // The icon uses the same reward type and item ID as the name label.
                m_ItemInfo.SetItemData(LobbyMgr.root.preUIICon,
                                       (DefineNGCGamePlay.E_REWARD_TYPE)rewardSetDB.Items[0].Type,
                                       rewardSetDB.Items[0].ItemID,
                                       0,
                                       null);
            }
        }
    }
}
