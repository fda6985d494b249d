using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBAttendEvent
{
    public int AttendBoard;
    public int GradeType;
    public int Day;
    public int RewardSetID;
    public int IconSize;
}
