using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBQuestMissionTarget
{
    public int ID;
    public int GoalCount;
    public int Type1;
    public int TargetID1;
    public int Type2;
    public int TargetID2;
}
