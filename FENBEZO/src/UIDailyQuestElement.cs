/*
 * Fills one daily quest row from the quest table: the title, with its order number added when the
 * quest's group has more than one quest, and the first item of the first reward set. An unknown
 * quest ID leaves the row unchanged.
 */
using UnityEngine;

public class UIDailyQuestElement : MonoBehaviour
{
	public UILabel m_QuestName;
	public UILabel m_ItemName;
	public UI_ItemInfo m_ItemInfo;

    public void Apply(int questID)
	{
		DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
		if(dbQuest != null)
		{
            ApplyQuestName(dbQuest);
            ApplyRewardInfo(dbQuest);
		}
	}

    void ApplyQuestName(DBQuest dbQuest)
    {
        if (QuestMgr.Instance.GetQuestGroupCount(dbQuest.ID) <= 1)
        {
            m_QuestName.text = SolriRel.FLLocalizeMgr.Instance.Find(dbQuest.QuestTitleTextID);
        }
        else
        {
            int orderNo = QuestMgr.Instance.GetQuestOrderNo(dbQuest.ID);
            string title = SolriRel.FLLocalizeMgr.Instance.Find(dbQuest.QuestTitleTextID);
            // For order number 2, the text is "[2]" followed by the title.
            m_QuestName.text = string.Format("[{0}]{1}", orderNo, title);
        }
    }

	void ApplyRewardInfo(DBQuest dbQuest)
	{
		// Only the first reward set and its first item are shown, and the item's Min value is
		// passed as the amount.
		if(dbQuest.RewardSetIDs.Count > 0)
		{
            int idx = dbQuest.RewardSetIDs[0];
            DBRewardSet dbRewardSet = NGCDataMgr.Instance.DBNRewardSetDic.Get(idx);
            if (dbRewardSet != null && dbRewardSet.Items.Count > 0)
            {
                m_ItemName.text = DefineNGCGamePlay.GetItemName(dbRewardSet.Items[0].Type, dbRewardSet.Items[0].ItemID);
                if (m_ItemInfo != null)
                {
                    m_ItemInfo.SetItemData(LobbyMgr.root.preUIICon, (DefineNGCGamePlay.E_REWARD_TYPE)dbRewardSet.Items[0].Type, dbRewardSet.Items[0].ItemID, dbRewardSet.Items[0].Min);
                }
            }
		}
	}

	public void EnableElement()
	{
		gameObject.SetActive(true);
	}

	public void DisableElement()
	{
		gameObject.SetActive(false);
	}


}
