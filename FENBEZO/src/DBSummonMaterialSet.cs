using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBSummonMaterialSet
{
    public int ID;
    public List<DBSummonMaterialSetItem> Items = new List<DBSummonMaterialSetItem>();
}
