/*
 * Singleton that keeps the player's current quests in a dictionary keyed by quest ID and moves
 * each one along its chain. Progress records either come from the server through SetWebQuestInfo
 * and ApplyQuestInfo or are built fresh from the quest table by CreateQuestInfo. A quest's place
 * in its chain is worked out from the ID list the data manager holds for each ChainQuestID:
 * GetGroupIDs feeds GetQuestOrderNo, which in turn feeds GetNextQuestID and IsLastQuest. Query
 * methods then filter the held quests by whether they are still playable and by their complete
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class QuestMgr
{
		public const int MAX_LIST_COUNT = 10;

		/// <summary>
		/// Created on the first read of Instance; the private constructor keeps other code from
		/// making a second one.
		/// </summary>
		private static volatile QuestMgr instance = null;

		private QuestMgr() {}

		/// <summary>
		/// Holds at most one element per quest ID; AddQuest refuses duplicates rather than
		/// replacing them.
		/// </summary>
		private Dictionary<int, QuestElement> m_dicQuestList = new Dictionary<int, QuestElement>();

		private QuestDataMgr m_DataMgr = new QuestDataMgr();
	
		/// <summary>
		/// apps인스턴스 get
		/// </summary>
		public static QuestMgr Instance
		{
				get
				{
						if (instance == null)
						{
								instance = new QuestMgr();
						}
						return instance;
				}
		}

		/// <summary>
		/// 받을 수 있는 퀘스트 보상 갯수
		/// </summary>
		public int rewardableCount {get; set;}

		/// <summary>
		/// 탭별 받을수 있는 퀘스트 보상 갯수
		/// </summary>
		public NGCWCFWebAPIQuestCountVo[] rewardableTabCount {get; set;}

		/// <summary>
		/// 퀘스트 리스트 get
		/// </summary>
		public Dictionary<int, QuestElement> questList
		{
				get
				{
						return m_dicQuestList;
				}
		}

		/// <summary>
		/// 퀘스트 추가
 		/// </summary>
		public QuestElement AddQuest(int questID, NGCWCFWebAPIQuestVo questInfo)
		{
				// Returns null for an ID that is already held, so callers can tell whether a new
				// element was made.
				if(!m_dicQuestList.ContainsKey(questID))
				{
						QuestElement questElement = new QuestElement();
						questElement.questID = questID;
						questElement.questInfo = questInfo;
						m_dicQuestList.Add(questID, questElement);
						return questElement;
				}
				
				return null;
		}

		/// <summary>
		/// 퀘스트 삭제
		/// </summary>
		public void RemoveQuest(int questID)
		{
				QuestElement questElement = GetQuest(questID);
				if(questElement != null)
				{
						m_dicQuestList.Remove(questID);
				}
		}

		/// <summary>
		/// 퀘스트 정보 가져오기
		/// </summary>
		public QuestElement GetQuest(int questID)
		{
				if(m_dicQuestList.ContainsKey(questID))
				{
						return m_dicQuestList[questID];
				}

				return null;
		}

		/// <summary>
		/// 퀘스트 정보 삭제
		/// </summary>
		public void ClearQuest()
		{
				m_dicQuestList.Clear();
		}

		/// <summary>
		/// 퀘스트 데이터 모으기
		/// </summary>
		public void GatherQuestData()
		{
				if(m_DataMgr != null)
				{
						m_DataMgr.GatherQuestData();
				}
		}

		/// <summary>
		/// 완료/완료 보상수령 퀘스트 필요시 사용하는 퀘스트 리스트 구축(DB, GoogleAchievement, 공유하기 등)
		/// </summary>
		public void GatherQuestList(int categoryType, List<int> questIDs)
		{
				if(m_DataMgr != null)
				{
						if(questIDs != null)
						{
								// Quest IDs missing from the quest table or belonging to another
								// category are skipped.
								foreach(int questID in questIDs)
								{
										DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
										if(dbQuest != null && dbQuest.Category == categoryType)
										{
												bool isNewQuest = true;
												// For chain quests only one step of a chain is held
												// at a time: if any held quest shares this
												// ChainQuestID, this one is skipped even when it is
												// a different step.
												if(dbQuest.ChainQuestID > 0)
												{
														foreach (KeyValuePair<int, QuestElement> kvp in m_dicQuestList)
														{
																QuestElement questElement = kvp.Value;
																if(questElement != null)
																{
																		DBQuest dbNextQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questElement.questID);
																		if(dbQuest.ChainQuestID == dbNextQuest.ChainQuestID)
																		{
																				isNewQuest = false;
																				break;
																		}
																}
														}
												}

												if(isNewQuest && GetQuest(questID) == null)
												{
														NGCWCFWebAPIQuestVo questInfo = CreateQuestInfo(questID);
														if(questInfo != null)
														{
																AddQuest(questID, questInfo);
														}
												}
										}
								}                                
						}
				}
		}

		/// <summary>
		/// Web 퀘스트 정보 가져오기
		/// </summary>
		public void SetWebQuestInfo(NGCWCFWebAPIQuestVo webQuestInfo)
		{
				if(webQuestInfo != null)
				{
						// A chain quest that the server reports as ready for reward, and that is
						// not the last step, is replaced by the next step with fresh progress; the
						// server's counts for the finished step are not kept.
						if(IsLastQuest(webQuestInfo.QuestID) == false && webQuestInfo.CompleteType == (int)DefineNGCGamePlay.QUEST_COMPLETE_TYPE.REWARD_READY)
						{
								NextQuest(webQuestInfo.QuestID);
						}
						else
						{
								// Otherwise the element is built from the quest table and then
								// overwritten with the server's counts, mission progress, state
								// and registration time.
								NGCWCFWebAPIQuestVo t_questInfo = CreateQuestInfo(webQuestInfo.QuestID);
								if(t_questInfo != null)
								{
										// If the quest is already held, AddQuest returns null and
										// the server values are not applied here; ApplyQuestInfo
										// is the path that updates an existing element.
										QuestElement questElement = AddQuest(webQuestInfo.QuestID, t_questInfo);
										if(questElement != null)
										{
												questElement.ApplyCompleteCount(webQuestInfo.CompleteCount);
												questElement.ApplyMissionCompleteCount(webQuestInfo.Missions);
												questElement.ApplyCompleteType(webQuestInfo.CompleteType);
												questElement.ApplyRegisterServerTime(webQuestInfo.RegTime);
										}
								}
						}
				}
		}

		/// <summary>
		/// 다음 퀘스트
		/// </summary>
		public void NextQuest(int questID)
		{
				// The current step is removed before the next is added, so the chain keeps a
				// single held step.
				int nextQuestID = GetNextQuestID(questID);
				if(nextQuestID > 0)
				{
						RemoveQuest(questID);
						NGCWCFWebAPIQuestVo t_questInfo = CreateQuestInfo(nextQuestID);
						if(t_questInfo != null)
						{
								AddQuest(nextQuestID, t_questInfo);
						}
				}
				else
				{
						// With no next step, either at the end of a chain or outside any chain,
						// the quest stays held and is forced to full counts and REWARD_READY.
						QuestElement questElement = GetQuest(questID);
						if(questElement != null)
						{
								questElement.ApplyCompleteFullCount();
								questElement.ApplyMissionCompleteFullCount();
								questElement.ApplyCompleteType((int)DefineNGCGamePlay.QUEST_COMPLETE_TYPE.REWARD_READY);
						}
				}
		}

		/// <summary>
		/// 보상 수령 퀘스트
		/// </summary>
		public void RewardCompleteQuest(int questID)
		{
				QuestElement questElement = GetQuest(questID);
				if(questElement != null)
				{
						// Same forced completion as the last-step branch of NextQuest, but the
						// quest is never advanced to another step here.
						questElement.ApplyCompleteFullCount();
						questElement.ApplyMissionCompleteFullCount();
						questElement.ApplyCompleteType((int)DefineNGCGamePlay.QUEST_COMPLETE_TYPE.REWARD_READY);
				}
		}

		/// <summary>
		/// 해당 퀘스트 초기화
		/// </summary>
		public void ResetQuest(int questID)
		{
				QuestElement questElement = GetQuest(questID);
				if(questElement != null)
				{
						questElement.ResetQuest();
				}
		}

		/// <summary>
		/// QuestList에서 플레이 중인 퀘스트 목록
		/// </summary>
		public List<int> GetPossibleQuestIDs(bool isRewardOrder = false)
		{
				List<QuestElement> questList = m_dicQuestList.Values.ToList();
				// Sorting is done on a copy of the values, so the order comes from the comparer
				// alone and not from dictionary order.
				questList.Sort(new QuestElementComparer(isRewardOrder));

				List<int> questIDs = new List<int>();
				foreach (QuestElement questElement in questList)
				{
						if(questElement != null)
						{
								DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questElement.questID);
								if(dbQuest != null)
								{
										// Only quests still found in the quest table and reporting
										// IsPossibleQuest are listed.
										if(questElement.IsPossibleQuest() == true)
										{
												questIDs.Add(questElement.questID);
										}
								}
						}
				}
				return questIDs;
		}

		/// <summary>
		/// 퀘스트 평생 완료 목록
		/// </summary>
		public List<int> GetImpossibleQuestIDs()
		{
				List<int> questIDs = new List<int>();
				// Results stay in dictionary order and skip the quest table check that
				// GetPossibleQuestIDs makes.
				foreach (KeyValuePair<int, QuestElement> kvp in m_dicQuestList)
				{
						if(kvp.Value != null)
						{	
								if(kvp.Value.IsPossibleQuest() == false)
								{
										questIDs.Add(kvp.Value.questID);
								}
						}
				}
				return questIDs;
		}

		/// <summary>
		/// 보상 수령 가능한 퀘스트 목록
		/// </summary>
		public List<int> GetRewardReadyQuestIDs()
		{
				List<int> questIDs = new List<int>();
				foreach (KeyValuePair<int, QuestElement> kvp in m_dicQuestList)
				{
						if(kvp.Value != null)
						{	
								// A quest is listed only when it is both still playable and in
								// REWARD_READY state.
								if(kvp.Value.IsPossibleQuest() == true && GetCompleteType(kvp.Value.questID) == DefineNGCGamePlay.QUEST_COMPLETE_TYPE.REWARD_READY)
								{
										questIDs.Add(kvp.Value.questID);
								}
						}
				}
				return questIDs;
		}

		/// <summary>
		/// 퀘스트 정보 갱신
		/// </summary>
		public void ApplyQuestInfo(int questID, NGCWCFWebAPIQuestVo questInfo)
		{
				QuestElement questElement = GetQuest(questID);
				if(questElement != null)
				{
						// questInfo must not be null whenever the quest is held, since its fields
						// are read directly.
						questElement.ApplyCompleteCount(questInfo.CompleteCount);
						questElement.ApplyMissionCompleteCount(questInfo.Missions);
						questElement.ApplyCompleteType(questInfo.CompleteType);
				}
		}

		/// <summary>
		/// 달성률 반환
		/// </summary>
		public float GetCompletePercent(int questID)
		{
				float percent = 0.0f;
				QuestElement questElement = GetQuest(questID);
				if(questElement != null)
				{
						percent = questElement.GetCompletePercent();
				}
				return percent;
		}

		/// <summary>
		/// 이름 get
		/// </summary>
		public string GetQuestName(int questID)
		{
				string name = string.Empty;
				DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
				if(dbQuest != null)
				{
						name = SolriRel.FLLocalizeMgr.Instance.Find(dbQuest.QuestTitleTextID);
				}
				return name;
		}

		/// <summary>
		/// 설명 get
		/// </summary>
		public string GetQuestDesc(int questID)
		{
				string desc = string.Empty;
				DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
				if(dbQuest != null)
				{
						desc = SolriRel.FLLocalizeMgr.Instance.Find(dbQuest.QuestDescTextID);
				}
				return desc;
		}

		/// <summary>
		/// 체인퀘스트 순번 get
		/// </summary>
		public int GetQuestOrderNo(int questID)
		{
				// Counts from 1 up to the quest's place in its group: in the group 101, 102, 103,
				// quest 102 gives 2. An ID not found in the group gives the group size plus one.
				int orderNo = 1;
				List<int> questIDs = GetGroupIDs(questID);
				foreach(int curQuestID in questIDs)
				{
						if(curQuestID == questID)
						{
								break;
						}
						orderNo++;
				}
				return orderNo;
		}

		/// <summary>
		/// 진행 중인 퀘스트 다음 퀘스트 가져오기
		/// </summary>
		public int GetNextQuestID(int questID)
		{
				int nextQuestID = 0;
				DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
				if(dbQuest != null)
				{
						if(dbQuest.ChainQuestID > 0)
						{
								// The next step is one position on: for 102 the order 2 becomes 3
								// and questIDs[2] is 103; for 103 the order 4 exceeds the count of
								// 3, so 0 is returned. Quests outside a chain and unknown IDs also
								// give 0.
								int currOrderNo = GetQuestOrderNo(questID) + 1;
								List<int> questIDs = GetGroupIDs(questID);
								if(questIDs.Count >= currOrderNo)
								{
										nextQuestID = questIDs[currOrderNo-1];
								}
						}
				}
				return nextQuestID;
		}

		/// <summary>
		/// 체인퀘스트의 마지막 순번번 여부 return
		/// </summary>
		public bool IsLastQuest(int questID)
		{
				// Unknown IDs give false, while a quest outside any chain counts as its own last
				// step.
				bool ret = false;
				DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
				if(dbQuest != null)
				{
						if(dbQuest.ChainQuestID > 0)
						{
								int currOrderNo = GetQuestOrderNo(questID);
								int questGroupCount = GetQuestGroupCount(questID);
								// In the group 101, 102, 103, only 103 has an order equal to the
								// count of 3.
								if(currOrderNo == questGroupCount)
								{
										ret = true;
								}
						}
						else
						{
								ret = true;
						}
				}
				return ret;
		}

		/// <summary>
		/// 퀘스트 그룹의 총갯수
		/// </summary>
		public int GetQuestGroupCount(int questID)
		{
				List<int> questIDs = GetGroupIDs(questID);
				return questIDs.Count;
		}

		/// <summary>
		/// 퀘스트 그룹 번호 리스트 get
		/// </summary>
		public List<int> GetGroupIDs(int questID)
		{
				List<int> groupIDs = new List<int>();
				DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
				if(dbQuest != null)
				{
						if(dbQuest.ChainQuestID > 0)
						{
								// If the data manager holds no list for this chain, the result
								// stays empty.
								if(m_DataMgr!= null && m_DataMgr.Dic.ContainsKey(dbQuest.ChainQuestID) == true)
								{
										groupIDs.AddRange(m_DataMgr.Dic[dbQuest.ChainQuestID].qusetIDList.ToArray());
								}
						}
						else
						{
								// A quest outside a chain forms a group made of itself alone.
								groupIDs.Add(dbQuest.ID);
						}
				}   
				return groupIDs;
		}

		/// <summary>
		/// 퀘스트의 미션 ID List get 
		/// </summary>
		public List<int> GetMissionIDs(int questID)
		{
				List<int> missionIDs = new List<int>();
				DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
				if(dbQuest != null)
				{
						missionIDs.AddRange(dbQuest.QuestMissionTargetIDs.ToArray());
				}
				return missionIDs;
		}

		/// <summary>
		/// 퀘스트의 보상 세트 ID List get 
		/// </summary>
		public List<int> GetRewradSetIDs(int questID)
		{
				List<int> rewardSetIDs = new List<int>();
				DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
				if(dbQuest != null)
				{
						rewardSetIDs.AddRange(dbQuest.RewardSetIDs.ToArray());
				}
				return rewardSetIDs;
		}

		/// <summary>
		/// 퀘스트 완료 타입 get
		/// </summary>
		public DefineNGCGamePlay.QUEST_COMPLETE_TYPE GetCompleteType(int questID)
		{
				// NONE is returned for quests that are not held; otherwise the stored int is cast
				// back to the enum.
				DefineNGCGamePlay.QUEST_COMPLETE_TYPE type = DefineNGCGamePlay.QUEST_COMPLETE_TYPE.NONE;
				QuestElement questElement = GetQuest(questID);
				if(questElement != null)
				{
						type = (DefineNGCGamePlay.QUEST_COMPLETE_TYPE)questElement.questInfo.CompleteType;
				}
				return type;
		}

		/// <summary>
		/// 퀘스트 정보 생성해서 리턴
		/// </summary>
		public NGCWCFWebAPIQuestVo CreateQuestInfo(int questID)
		{
				DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
				if(dbQuest != null)
				{
						NGCWCFWebAPIQuestVo questInfo = new NGCWCFWebAPIQuestVo();
						int missionCount = 0;
						// Missions are built only when the first target ID is positive; a single 0
						// entry means the quest has no missions and Missions stays null. With
						// targets 5 and 7, two missions are built, each starting at 0 with its
						// goal taken from the mission table.
						if(dbQuest.QuestMissionTargetIDs.Count >= 1)
						{
								if(dbQuest.QuestMissionTargetIDs[0] > 0)
								{
										missionCount = dbQuest.QuestMissionTargetIDs.Count;
								}
						}

						questInfo.QuestID = questID;
						questInfo.CompleteCount = 0;
						questInfo.GoalCount = dbQuest.GoalCount;
						// New records always start in progress with zero completions; callers that
						// have server values apply them afterwards.
						questInfo.CompleteType = (int)DefineNGCGamePlay.QUEST_COMPLETE_TYPE.QUEST_PROGRESS;
						questInfo.Missions = null;
						
						if(missionCount > 0)
						{
								questInfo.Missions = new NGCWCFWebAPIQuestVo.QuestMission[missionCount];
								for(int i = 0; i < missionCount; i++)
								{
										int missionID = dbQuest.QuestMissionTargetIDs[i];
										DBQuestMissionTarget dbMission = NGCDataMgr.Instance.DBNQuestMissionTargetDic.Get(missionID);
										questInfo.Missions[i] = new NGCWCFWebAPIQuestVo.QuestMission();
										questInfo.Missions[i].MissionID = missionID;
										questInfo.Missions[i].CompleteCount = 0;
										questInfo.Missions[i].GoalCount = dbMission.GoalCount;
								}
						}
						return questInfo;
				}
				return null;
		}

		/// <summary>
		/// 구글 클리어 달성
		/// </summary>
		public void GoogleAchievement(int questID)
		{
				DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
				if(dbQuest != null)
				{
						// An achievement is unlocked only when the quest has an achievement ID and
						// the app's useWELVIVIK flag is on.
						if(string.IsNullOrEmpty(dbQuest.GoogleAchievementsID) == false)
						{
								if(ComNGCApp.root.useWELVIVIK == true)
								{
										NPAccountMgr.Instance.UnlockAchievement(dbQuest.GoogleAchievementsID);
								}
						}
				}
		}
}
