using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBQuestMissionText
{
    public int QuestType;
    public int QuestSubType;
    public int Type;
    public int TargetID;
    public int QuestTargetTextID;
}
