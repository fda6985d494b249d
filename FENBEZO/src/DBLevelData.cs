/*
 * Defines per-class, per-level character rows holding full experience, base attack, defence and
 * HP, a Gain_Con value and skill points, plus a comparer that orders rows by Class then Level and
 * a component holding the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DBLevelComparer : IComparer<DBLevel>
{
    public int Compare(DBLevel x, DBLevel y)
    {
        // Class compares by the enum's underlying value, so rows group by class before level;
        // equal classes with levels 7 and 3 return 1.
        if (x.Class > y.Class) return 1;
        else if (x.Class < y.Class) return -1;

        if (x.Level > y.Level) return 1;
        else if (x.Level < y.Level) return -1;

	return 0;
    }
}

//-------------------------------------------------------------
[System.Serializable]
public class DBLevel
{
    public DefineNGCGamePlay.CHARACTER_CLASS Class;
    public int Level;
    public int FullExp;
    public int P_Attack;
    public int M_Attack;
    public int P_Defense;
    public int M_Defense;
    public int HP;
    public int Gain_Con;
    public int AddSkillPoint;

    public DBLevel()
    {
    }

    /// <summary>
    /// Sets only the two sort keys; experience and stats stay 0.
    /// </summary>
    public DBLevel(DefineNGCGamePlay.CHARACTER_CLASS Class, int Level)
    {
        this.Class = Class;
        this.Level = Level;
    }
}
//-------------------------------------------------------------
[AddComponentMenu("BS/SystemDataNG/ComDBLevel")]
public class ComDBLevel : MonoBehaviour
{
    //--------------------------------------------
    public List<DBLevel> dataInfoList = new List<DBLevel>();
}
