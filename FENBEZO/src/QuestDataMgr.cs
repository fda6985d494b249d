/*
 * Builds, once, a lookup from chain quest ID to the quests of that chain, taken from the quest
 * table in NGCDataMgr. A quest whose ChainQuestID is zero or below heads its own group under its
 * own ID. Each group keeps its quests and a parallel ID list, both in DBQuestComparer order after
 * gathering, and GetQuestIDs flattens all groups into one list.
 */
using System.Collections.Generic;
using System;

public class QuestDataMgr
{
	#region Variable
	private bool m_isInit = false;

	public class QuestDataGroup
	{
		private List<int> m_QustIDList = new List<int>();
		private List<DBQuest> m_QuestList = new List<DBQuest>();

		public List<int> qusetIDList { get { return m_QustIDList; } }
		public List<DBQuest> quetList { get { return m_QuestList; } }

		/// <summary>
		/// Sorts the quests and rebuilds the ID list from them, so both lists stay in the same
		/// order.
		/// </summary>
		public void Sort()
		{
			m_QuestList.Sort(new DBQuestComparer());
			m_QustIDList.Clear();
			foreach(DBQuest quest in m_QuestList)
				m_QustIDList.Add(quest.ID);
		}
	}

	private Dictionary<int, QuestDataGroup> m_dicQuestGroupList = new Dictionary<int, QuestDataGroup>();

	#endregion//

	#region Interface
	public Dictionary<int, QuestDataGroup> Dic
	{
		get
		{
			return m_dicQuestGroupList;
		}
	}
	#endregion//

	#region Quest Reset System
	/// <summary>
	/// Example: quests 10 (no chain), 11 and 12 (chain 10) land in group 10 as 10, 11, 12 before
	/// sorting. m_isInit is set only when the table exists, so a call made before the table is
	/// loaded does nothing and a later call gathers again.
	/// </summary>
	public void GatherQuestData()
	{
		if (m_isInit == true)
			return;

		Dictionary<int, DBQuest> dicQuest = NGCDataMgr.Instance.DBNQuestDic.Dic;
		
		if(dicQuest != null)
		{
			foreach(KeyValuePair<int, DBQuest> pair in dicQuest)
			{
				if(pair.Value != null)
				{
					int chainQuestID = pair.Value.ChainQuestID <= 0 ? pair.Value.ID : pair.Value.ChainQuestID;
					if(m_dicQuestGroupList.ContainsKey(chainQuestID))
					{
						m_dicQuestGroupList[chainQuestID].qusetIDList.Add(pair.Value.ID);
						m_dicQuestGroupList[chainQuestID].quetList.Add(pair.Value);
					}
					else
					{
						QuestDataGroup group = new QuestDataGroup();
						group.qusetIDList.Add(pair.Value.ID);
						group.quetList.Add(pair.Value);
						
						m_dicQuestGroupList.Add(chainQuestID, group);
					}
				}
			}

			foreach(KeyValuePair<int, QuestDataGroup> pair in m_dicQuestGroupList)
			{
				if(pair.Value != null)
				{
					pair.Value.Sort();
				}
			}

			m_isInit = true;
		}
	}

	/// <summary>
	/// Group order follows dictionary enumeration, so only the order within each group is defined.
	/// </summary>
	public List<int> GetQuestIDs()
	{
		List<int> aryID = new List<int>();
		foreach(KeyValuePair<int, QuestDataGroup> pair in m_dicQuestGroupList)
		{
			aryID.AddRange(pair.Value.qusetIDList);
		}

		return aryID;
	}
	#endregion//
}
