using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBRankingSet
{
    public int ModeType;
    public List<DBRanking> list = new List<DBRanking>();
}
