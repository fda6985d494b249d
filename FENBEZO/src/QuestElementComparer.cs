/*
 * Orders quest elements for display: when built with reward ordering, elements whose completion
 * type is REWARD_READY come before all others. Pairs not settled by that, and every pair
 * otherwise, are ordered by ascending SortIndex from each quest's table row, with equal indices
 * comparing as 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class QuestElementComparer : IComparer<QuestElement>
{
	private bool isRewardOrder = false;

	public QuestElementComparer(bool isRewardOrder)
	{
		this.isRewardOrder = isRewardOrder;
	}

	#region IComparer<QuestElement> implementation
	public int Compare(QuestElement x, QuestElement y)
	{
		if(isRewardOrder == true)
		{
			if(x.questInfo.CompleteType == (int)DefineNGCGamePlay.QUEST_COMPLETE_TYPE.REWARD_READY &&
				y.questInfo.CompleteType != (int)DefineNGCGamePlay.QUEST_COMPLETE_TYPE.REWARD_READY)
			{
				return -1;
			}
			else if(x.questInfo.CompleteType != (int)DefineNGCGamePlay.QUEST_COMPLETE_TYPE.REWARD_READY &&
				y.questInfo.CompleteType == (int)DefineNGCGamePlay.QUEST_COMPLETE_TYPE.REWARD_READY)
			{
				return 1;
			}
		}
		
		// Both quest IDs need rows in the quest table for this comparison.
		DBQuest xDB = NGCDataMgr.Instance.DBNQuestDic.Get(x.questID);
		DBQuest yDB = NGCDataMgr.Instance.DBNQuestDic.Get(y.questID);
		
		if(xDB.SortIndex < yDB.SortIndex)
		{
			return -1;
		}
		else if(xDB.SortIndex > yDB.SortIndex)
		{
			return 1;
		}
		
		return 0;
	}
	#endregion//

}
