using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBSummonMaterialSetItem
{
    public int ItemID;
    public int RequireCnt;
}
