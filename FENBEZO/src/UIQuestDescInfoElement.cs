/*
 * Fills one mission row with two things. The description is built from the quest's type and the
 * mission target's types. The "done/goal" count depends on how this quest's SortIndex compares
 * with the selected quest's. When done reaches goal, the complete text is shown and all three
 * labels use m_CompleteColor; otherwise the text is hidden and the labels use m_GeneralColor.
 * Apply must run after questID, selQuestID and missionID are set.
 */
using System.Collections.Generic;
using SolriRel;

///=========================================================================================================
/// Quest 내부의 Mission 정보를 담고 있는 Element를 관리하는 UI 입니다.
/// UIQuestDescInfoElement의 Apply() 메서드를 외부에서 호출해야 합니다.
/// QuestDesc와  ItemDesc는 내부에서 Format을 붙여서 원본 스트링이 변경이 되있어 이 Class를 재사용하려면
/// 원본 스트링을 찾는 코드 필요.
///=========================================================================================================
public class UIQuestDescInfoElement : UnityEngine.MonoBehaviour
{
	public UILabel m_QuestDesc;
	public UILabel m_ClearCount;
	public UILabel m_CompleteText;
	public UnityEngine.Color m_GeneralColor;
	public UnityEngine.Color m_CompleteColor;
	
	private int m_QuestID;			// 과제에 대한 ID
	private int m_SelQuestID;		// 선택된 과제를 완료 한 후에 완료되어야할 과제 ID
	private int m_MissionID;		// 미션에 대한 ID

	#region Public
	public int questID
	{
		get { return m_QuestID; }
		set { m_QuestID = value; }
	}
	
	public int selQuestID
	{
		get { return m_SelQuestID; }
		set { m_SelQuestID = value; }
	}
	
	public int missionID
	{
		get { return m_MissionID; }
		set { m_MissionID = value; }
	}
	
	public void Apply()
	{
		ApplyQuestDesc();
		ApplyClearCount();
	}
	#endregion
	
	#region Private 
	/// MissionTarget 유무 처리
	/// 현재 과제 창의 완료 되기전의 과제인가?
	/// - MissionTarget O
	///		현재 Mission ID가 0이 아닌 혼합된 과제 정보의 경우
	/// - MissionTarget X
	///		1) 현재 Mission ID가 0인 업데이트 정보의 경우
	///		2) 완료쯤 해당하는 과제의 경우
	void ApplyQuestDesc()
	{
		if (m_QuestDesc != null) {
			// The general and detail texts are joined with a space, and either part may be empty.
			m_QuestDesc.text = string.Format("{0} {1}", GetDesc(), GetDetailDesc());
		}
	}

	void ApplyClearCount()
	{
		DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(m_SelQuestID);
		DBQuest curQuest = NGCDataMgr.Instance.DBNQuestDic.Get(m_QuestID);
		DBQuestMissionTarget missionTarget = NGCDataMgr.Instance.DBNQuestMissionTargetDic.Get(m_MissionID);
		int completeCount = 0;
		int goalCount = 0;

		// The selected quest sorts after this one, so this one counts as fully done. With a goal
		// of 5, the row reads "5/5".
		if (dbQuest.SortIndex > curQuest.SortIndex) {
			if(missionTarget != null) {
				completeCount = missionTarget.GoalCount;
				goalCount = missionTarget.GoalCount;
			}
			else {
				completeCount = curQuest.GoalCount;
				goalCount = curQuest.GoalCount;
			}
		}
		else if (dbQuest.SortIndex < curQuest.SortIndex) {
			if(missionTarget != null) {
				completeCount = 0;
				goalCount = missionTarget.GoalCount;
			}
			else {
				completeCount = 0;
				goalCount = curQuest.GoalCount;
			}
		}
		else {
			QuestElement parents = QuestMgr.Instance.GetQuest(m_QuestID);
			if (parents != null) {
				NGCWCFWebAPIQuestVo.QuestMission mission = parents.GetMission(m_MissionID);
				if (mission != null) {
					completeCount = mission.CompleteCount;
					goalCount = mission.GoalCount;
				} else {
					completeCount = parents.questInfo.CompleteCount;
					goalCount = parents.questInfo.GoalCount;
				}
			} 			
		}


		if (m_ClearCount != null) {
			m_ClearCount.text = string.Format("{0}/{1}", completeCount, goalCount);
		}
				
		// Since 0 >= 0, a "0/0" row is shown as complete.
		if (completeCount >= goalCount) {
			EnableCompleteObject();
		} else {
			DisableCompleteObject();
		}
	}
	 
	void EnableCompleteObject()
	{
		m_CompleteText.enabled = true;
		m_QuestDesc.color = m_CompleteColor;
		m_ClearCount.color = m_CompleteColor;
		m_CompleteText.color = m_CompleteColor;
	}
	
	void DisableCompleteObject()	
	{
		m_CompleteText.enabled = false;
		m_QuestDesc.color = m_GeneralColor;
		m_ClearCount.color = m_GeneralColor;
		m_CompleteText.color = m_GeneralColor;
	}
	
	string GetDesc()
	{
		string strDesc = string.Empty;
		
		DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
		if (dbQuest != null) {
			List<DBQuestMissionText> dbTextList = NGCDataMgr.Instance.DBNQuestMissionTextListB.List;
			if (dbTextList != null) {
				foreach (DBQuestMissionText dbText in dbTextList) {
					// The first text row matching both QuestType and QuestSubType wins. If none
					// matches, the result is an empty string.
					if (dbText != null && dbText.QuestType == dbQuest.QuestType && dbText.QuestSubType == dbQuest.QuestSubType) {
						strDesc = FLLocalizeMgr.Instance.Find(dbText.QuestTargetTextID);
						break;
					}
				}
			}
		}
		
		return strDesc;		
	}
	
	string GetDetailDesc()
	{
		string strDetailDesc = string.Empty;
		
		// A missionID of 0 or below gives no detail text. Otherwise the texts for the two targets
		// are joined with a space.
		if (missionID > 0) {
			DBQuestMissionTarget dbTarget = NGCDataMgr.Instance.DBNQuestMissionTargetDic.Get(missionID);
			if (dbTarget != null) {
				strDetailDesc = string.Format("{0} {1}", GetDetailDesc(dbTarget.Type1, dbTarget.TargetID1), GetDetailDesc(dbTarget.Type2, dbTarget.TargetID2));
			}
		}

		return strDetailDesc;	
	}
	
	string GetDetailDesc(int type, int targetID)
	{
		string strDetailDesc = string.Empty;

		// A type of 0 or below yields empty text, so an unused second target adds nothing.
		if (type <= 0) {
			return strDetailDesc;		
		}

		List<DBQuestMissionText> textDB = NGCDataMgr.Instance.DBNQuestMissionTextListB.List;
		if (textDB != null) {
			// Scans for rows whose Type matches. LEVEL_UP, BATTLE_WIN_LOSE_COUNT,
			// ENCHANT_ACCESSORY and FITTING_ACCESSORY also need a matching TargetID. The range and
			// level types take the first row of that type and format targetID into its text. Any
			// other type gives an empty string.
			foreach (DBQuestMissionText text in textDB) {
				if (type == text.Type) {
					if (type == (int)QuestConst.E_QUEST_TYPE.LEVEL_UP) {
						if (targetID == text.TargetID) {
							strDetailDesc = FLLocalizeMgr.Instance.Find(text.QuestTargetTextID);
							break;
						}
					} else if (type == (int)QuestConst.E_QUEST_TYPE.LEVEL_RANGE_UP) {
						strDetailDesc = FLLocalizeMgr.Instance.Find(text.QuestTargetTextID, new object[]{targetID});
						break;
					} else if (type == (int)QuestConst.E_QUEST_TYPE.BATTLE_WIN_LOSE_COUNT) {
						if (targetID == text.TargetID) {
							strDetailDesc = FLLocalizeMgr.Instance.Find(text.QuestTargetTextID);
							break;
						}		
					} else if (type == (int)QuestConst.E_QUEST_TYPE.DIE_COUNT) {
						// This type does not use the text table: the item name for targetID is
						// shown instead.
						strDetailDesc = LinkItemIDToDBData.GetItemName(targetID);
						break;
					} else if (type == (int)QuestConst.E_QUEST_TYPE.STAGE_CLEAR) {
						// Uses the map's name. If the map is missing, the scan goes on to later
						// rows of the same type, which look up the same map, so the result stays
						// empty.
						NGCMap map = NGCMapMgr.Instance.GetMap(targetID);
						if (map != null) {
							strDetailDesc = FLLocalizeMgr.Instance.Find(map.MapNameTextID);
							break;
						} 	
					} else if (type == (int)QuestConst.E_QUEST_TYPE.ENCHANT_ACCESSORY) {
						if (targetID == text.TargetID) {
							strDetailDesc = FLLocalizeMgr.Instance.Find(text.QuestTargetTextID);
							break;
						} 
					} else if (type == (int)QuestConst.E_QUEST_TYPE.ENCHANT_ACCESSORY_LEVEL) {
						strDetailDesc = FLLocalizeMgr.Instance.Find(text.QuestTargetTextID, new object[]{targetID});
						break;
					} else if (type == (int)QuestConst.E_QUEST_TYPE.FITTING_ACCESSORY) {
						if (targetID == text.TargetID) {
							strDetailDesc = FLLocalizeMgr.Instance.Find(text.QuestTargetTextID);
							break;
						}
					} 
				}
			}
		}

		return strDetailDesc;
	}	
	#endregion
}
