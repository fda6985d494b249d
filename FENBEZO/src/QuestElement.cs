/*
 * Wraps one server quest record with its quest ID and keeps the record's progress up to date:
 * setting counts, filling them to the goal, and clearing them when a repeat period has passed.
 * Progress percent, repeat reset and availability come from the record plus the quest's table row
 * in NGCDataMgr, with table times read as DateTime ticks and compared to the local clock.
 * IsPossibleQuest combines the completion type with the open window and appointed days checked by
 * IsValidateQuest.
 */
using System;
using SolriRel;

public class QuestElement
{
	#region Variable
	int m_QuestID;
	NGCWCFWebAPIQuestVo m_QuestInfo;
	#endregion//

	public QuestElement()
	{
	}

	#region Interface
	public int questID
	{
		set { m_QuestID = value;}
		get { return m_QuestID;}
	}

	public NGCWCFWebAPIQuestVo questInfo
	{
		set { m_QuestInfo = value;}
		get { return m_QuestInfo;}
	}

	public NGCWCFWebAPIQuestVo.QuestMission GetMission(int missionID)
	{
		if(questInfo != null && questInfo.Missions != null)
		{
			foreach(NGCWCFWebAPIQuestVo.QuestMission mission in questInfo.Missions)
			{
				if(mission.MissionID == missionID)
					return mission;
			}
		}

		return null;
	}
	#endregion//

	#region Apply New Complete Rate
	public void ApplyCompleteCount(int completeCount)
	{
		questInfo.CompleteCount = completeCount;
	}

	public void ApplyCompleteType(int completetype)
	{
		questInfo.CompleteType = completetype;
	}

	/// <summary>
	/// Copies counts from server missions onto this quest's missions by ID; entries with a count of
	/// zero or less, and IDs not in this quest, are skipped, so no count is lowered to zero here.
	/// </summary>
	public void ApplyMissionCompleteCount(NGCWCFWebAPIQuestVo.QuestMission[] questMissionList)
	{
		if(questMissionList == null)
			return;

		foreach(NGCWCFWebAPIQuestVo.QuestMission questMission in questMissionList)
		{
			if(questMission != null && questMission.CompleteCount > 0)
			{
				NGCWCFWebAPIQuestVo.QuestMission mission = GetMission(questMission.MissionID);
				if(mission != null)
				{
					mission.CompleteCount = questMission.CompleteCount;
				}
			}
		}
	}
	#endregion//

	#region Apply Register ServerTime
	/// <summary>
	/// Converts the Unix timestamp into DateTime ticks so RegTime can be compared with tick values
	/// in IsResetQuest.
	/// </summary>
	public void ApplyRegisterServerTime(long regTime)
	{
		questInfo.RegTime = ComBSTimeConverter.DateTimeTickFromUnixTimeStamp(regTime);
	}
	#endregion//

	#region Apply Complete Full
	public void ApplyCompleteFullCount()
	{
		questInfo.CompleteCount = questInfo.GoalCount;
	}

	public void ApplyMissionCompleteFullCount()
	{
		if(questInfo.Missions != null)
		{
			foreach(NGCWCFWebAPIQuestVo.QuestMission mission in questInfo.Missions)
			{
				mission.CompleteCount = mission.GoalCount;
			}
		}
	}
	#endregion//

	/// <summary>
	/// With missions, progress is the sum of mission counts over the sum of mission goals, e.g. 3
	/// of 5 and 1 of 5 give 4/10 = 0.4; without missions the quest-level counts are used. Returns 0
	/// when there is no record.
	/// </summary>
	public float GetCompletePercent()
	{
		float percent = 0;
		if(questInfo != null)
		{
			long nCompleteCount = 0;
			long nGoalCount = 0;

			if(questInfo.Missions != null)
			{
				foreach(NGCWCFWebAPIQuestVo.QuestMission mission in questInfo.Missions)
				{
					nCompleteCount += mission.CompleteCount;
					nGoalCount += mission.GoalCount;
				}
			}
			else
			{
				nCompleteCount = questInfo.CompleteCount;
				nGoalCount = questInfo.GoalCount;
			}

			percent = (float)nCompleteCount/(float)nGoalCount;
		}

		return percent;
	}

	#region Reset Quest
	/// <summary>
	/// Clears mission counts, completion type and count only when IsResetQuest reports a passed
	/// refresh point.
	/// </summary>
	public void ResetQuest()
	{
		if(IsResetQuest())
		{
			if(questInfo != null)
			{
				if(questInfo.Missions != null)
				{
					foreach(NGCWCFWebAPIQuestVo.QuestMission mission in questInfo.Missions)
					{
						if(mission != null)
						{
							mission.CompleteCount = 0;
						}
					}
				}

				questInfo.CompleteType = 0;
				questInfo.CompleteCount = 0;
			}
		}
	}

	/// <summary>
	/// Finds the latest refresh point as the open time plus the whole repeat periods elapsed.
	/// Example: period 7 days and 16 days since opening give cycle 2 and a refresh at day 14, so a
	/// quest registered at or before that point is due for reset. No reset without a registration
	/// time, with a period of 0, or before one full period has passed.
	/// </summary>
	public bool IsResetQuest()
	{
		if(questInfo != null && questInfo.RegTime > 0)
		{
			DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questInfo.QuestID);
			if(dbQuest != null)
			{
				if(dbQuest.RepeatPeriodDate == 0)
				{
					return false;
				}

				long ticks_openTime= Convert.ToInt64(dbQuest.QuestOpenTicks);
                long ticks = DateTime.Now.Ticks - ticks_openTime;

                TimeSpan tmSpan = new TimeSpan(ticks);
				int nDelta = (int)tmSpan.TotalDays;
				if(nDelta < dbQuest.RepeatPeriodDate)
				{
					return false;
				}

				int cycle = nDelta / dbQuest.RepeatPeriodDate;

                DateTime tmOpenTime = new DateTime(ticks_openTime);
                DateTime tmRefreshTime = tmOpenTime.AddDays(cycle * dbQuest.RepeatPeriodDate);
				
				if(tmRefreshTime.Ticks >= questInfo.RegTime)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		return false;
	}
	#endregion//
	
	#region Quest Possible
	/// <summary>
	/// A quest is valid inside its open and close times, where a zero time sets no bound. Then with
	/// a period of 0, or AppointDays holding just 0, every day counts; otherwise the day within the
	/// period, counted from 1, must be listed. Example: period 7 and 9 whole days since opening
	/// give 9 % 7 + 1 = 3.
	/// </summary>
	public bool IsValidateQuest()
	{
		if(questInfo != null)
		{
			DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questInfo.QuestID);
			
			if(dbQuest != null)
			{
				long ticks_openTime = Convert.ToInt64(dbQuest.QuestOpenTicks);
				long ticks_closeTime = Convert.ToInt64(dbQuest.QuestCloseTicks);
				long ticks = DateTime.Now.Ticks - ticks_openTime;

                DateTime tmOpenTime = new DateTime(ticks_openTime);
                DateTime tmCloseTime = new DateTime(ticks_closeTime);

				if((tmOpenTime.Ticks > 0 && tmOpenTime.Ticks > DateTime.Now.Ticks) || (tmCloseTime.Ticks > 0 && tmCloseTime.Ticks < DateTime.Now.Ticks))
				{
					return false;
				}

				if(dbQuest.RepeatPeriodDate == 0)
				{
					return true;
				}
				
				if(dbQuest.AppointDays.Count == 1 && dbQuest.AppointDays[0] == 0)
				{
					return true;
				}

				TimeSpan tmSpan = new TimeSpan(ticks);
				int nDelta = (int)tmSpan.TotalDays;
				int nToday = 0;
				if(nDelta == 0)
				{
					nToday = 0;
				}
				else
				{
					nToday = nDelta % dbQuest.RepeatPeriodDate;
				}
				nToday += 1; // 1부터 시작이라 + 1

				foreach(int appointDay in dbQuest.AppointDays)
				{
					if(appointDay == nToday)
						return true;
				}
			}
		}

		return false;
	}
	
	public bool IsProgressQuest()
	{
		if(questInfo != null && questInfo.CompleteType == (int)DefineNGCGamePlay.QUEST_COMPLETE_TYPE.QUEST_PROGRESS)
		{
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// True only for the three listed completion types while the quest is currently valid; other
	/// types return false without checking dates.
	/// </summary>
	public bool IsPossibleQuest()
	{
		if(questInfo != null)
		{
			if(questInfo.CompleteType == (int)DefineNGCGamePlay.QUEST_COMPLETE_TYPE.QUEST_PROGRESS ||
			   questInfo.CompleteType == (int)DefineNGCGamePlay.QUEST_COMPLETE_TYPE.REWARD_READY ||
			   questInfo.CompleteType == (int)DefineNGCGamePlay.QUEST_COMPLETE_TYPE.REWARD_COMPLETE)
			{
				return IsValidateQuest();
			}
		}
		
		return false;
	}
	#endregion//
}
