using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBAttendEventSet
{
    public int EventType;
    public List<DBAttendEvent> list = new List<DBAttendEvent>();

    // 出席ボード・等級・日に当たる行、なければ null
    public DBAttendEvent Find(int board, int grade, int day)
    {
        foreach (DBAttendEvent attend in list)
        {
            if (attend.AttendBoard == board && attend.GradeType == grade && attend.Day == day)
                return attend;
        }
        return null;
    }

    // その行の報酬セット、なければ null
    public DBRewardSet FindRewardSet(int board, int grade, int day)
    {
        DBAttendEvent attend = Find(board, grade, day);
        if (attend == null)
            return null;

        return NGCDataMgr.Instance.DBNRewardSetDic.Get(attend.RewardSetID);
    }

    // 等級の最後のボード番号 (行がなければ 0)
    public int GetLastAttendBoard(int grade)
    {
        int lastBoard = 0;
        foreach (DBAttendEvent attend in list)
        {
            if (attend.GradeType == grade && attend.AttendBoard > lastBoard)
                lastBoard = attend.AttendBoard;
        }
        return lastBoard;
    }
}
