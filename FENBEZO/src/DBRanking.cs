using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBRanking
{
    // DBRankingSet.ModeType の値 (NGCDataMgr.DBNRankingSetDic のキー)
    public enum RANKING_MODE_TYPE
    {
        PVP_INDIVIDUAL = 1,
        DEFENSE = 2,
        TOWER = 3,
        PVP_GUILD = 4,
    }

    public int RankType;
    public int SectionMin;
    public int SectionMax;
    public int RewardID1;
    public int RewardID2;
}
