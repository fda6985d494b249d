using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBRewardSetItem
{
    public int Type;
    public int ItemID;
    public int Min;
    public int Max;
}
