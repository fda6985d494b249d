using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class Cost
{
    public DefineNGCGamePlay.CostType CostType;
    public int NeedCost;
}
