using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBRewardSet
{
    public int ID;
    public List<DBRewardSetItem> Items = new List<DBRewardSetItem>();
}
