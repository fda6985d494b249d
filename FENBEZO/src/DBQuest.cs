using System.Collections.Generic;
using System;
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class DBQuest
{
    /*
     ID, GoogleAchievementsID, QuestTitleTextID, QuestDescTextID, IconName, 
     Category, SortIndex, QuestOpenTicks, QuestCloseTicks, RepeatPeriodDate, 
     AppointDays, ChainQuestID, PreQuestID, QuestType, QuestSubType, 
     QuestMissionTargetIDs, GoalCount, RewardSetIDs, ClearAlarmType
     */
    public int ID;
    public string GoogleAchievementsID;
    public int QuestTitleTextID;
    public int QuestDescTextID;
    public string IconName;

    public int Category;
    public int SortIndex;
    public string QuestOpenTicks;
    public string QuestCloseTicks;
    public int RepeatPeriodDate;
    public List<int> AppointDays;

    public int ChainQuestID;
    public int PreQuestID;
    public int QuestType;
    public int QuestSubType;
    public List<int> QuestMissionTargetIDs;

    public int GoalCount;
    public List<int> RewardSetIDs;
    public int ClearAlarmType;
}
