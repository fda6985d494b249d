using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBSummon
{
    public int ItemID;
    public int Name_Text_ID;
    public int Tooltip_Text_ID;
    public string Icon_Name;
    public int StarGrade;
    public int ClassType;
    public int SummonsType;
    public int SummonItemType;
    public int IsOneTime;
    public int MaterialSetID;
    public int RequiredGold;
    public int SellGold;
    public int InvolvedCnt;
    public int RewardSetID;
    public int SocialRewardSetID;
    public int FameRewardSetID;
}
