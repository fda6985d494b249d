/*
 * Orders quest row objects for sorting. When it is built with reward ordering on, quests whose
 * complete type is reward ready go before all others, and ties are then broken by the quest
 * table's SortIndex, lower first. Each object must carry a UIQuestElement whose quest is in the
 * table.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIQuestElementComparer : IComparer<GameObject>
{
    bool isRewardOrder = false;

    public UIQuestElementComparer(bool isRewardOrder)
    {
        this.isRewardOrder = isRewardOrder;
    }

    public int Compare(GameObject l_obj, GameObject r_obj)
    {
        UIQuestElement l_element = l_obj.GetComponent<UIQuestElement>();
        DefineNGCGamePlay.QUEST_COMPLETE_TYPE l_quest_complete_type = QuestMgr.Instance.GetCompleteType(l_element.questID);
        DBQuest l_dbquest = NGCDataMgr.Instance.DBNQuestDic.Get(l_element.questID);

        UIQuestElement r_element = r_obj.GetComponent<UIQuestElement>();
        DefineNGCGamePlay.QUEST_COMPLETE_TYPE r_quest_complete_type = QuestMgr.Instance.GetCompleteType(r_element.questID);
        DBQuest r_dbquest = NGCDataMgr.Instance.DBNQuestDic.Get(r_element.questID);

        // 보상우선 정렬
        if (isRewardOrder == true)
        {
            // With reward ordering on, a ready quest with SortIndex 9 still goes before an
            // in-progress quest with SortIndex 1.
            if (l_quest_complete_type == DefineNGCGamePlay.QUEST_COMPLETE_TYPE.REWARD_READY && r_quest_complete_type != DefineNGCGamePlay.QUEST_COMPLETE_TYPE.REWARD_READY)
                return -1;
            else if (l_quest_complete_type != DefineNGCGamePlay.QUEST_COMPLETE_TYPE.REWARD_READY && r_quest_complete_type == DefineNGCGamePlay.QUEST_COMPLETE_TYPE.REWARD_READY)
                return 1;
        }

        if (l_dbquest.SortIndex < r_dbquest.SortIndex)
            return -1;
        else if (l_dbquest.SortIndex > r_dbquest.SortIndex)
            return 1;

        return 0;
    }
}
