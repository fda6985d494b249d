using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBSkillPointBuy
{
    public int AddSkillPoint;
    public int Cost;
}
