/*
 * Defines jinn battle rows keyed by StarGrade and Grade, a comparer that orders them by those two
 * keys, and a component holding the list. Each row carries four value sets, and GetValues picks
 * one by battle skill option ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DBJinnBattleComparer : IComparer<DBJinnBattle>
{
    public int Compare(DBJinnBattle x, DBJinnBattle y)
    {
        // ItemType is not compared, so rows that differ only in ItemType sort as equal.
        if( x.StarGrade > y.StarGrade ) return 1;
        else if( x.StarGrade < y.StarGrade ) return -1;

        if( x.Grade > y.Grade ) return 1;
        else if( x.Grade < y.Grade ) return -1;

		return 0;
    }
}

//-------------------------------------------------------------
[System.Serializable]
public class DBJinnBattle
{
    public int ItemType;
    public int StarGrade;
    public int Grade;

    [System.Serializable]
    public class Values
    {
        public int BattleSkillPower;
        public int NormalAttackGauge;
        public int SkillAttackGauge;
    }

    /// <summary>
    /// All four slots start null and stay null until they are assigned or filled by Unity
    /// serialization.
    /// </summary>
    public Values[] values = new Values[4];

    public DBJinnBattle()
    {
    }
    public DBJinnBattle(int nStarGrade, int nGrade)
    {
        StarGrade = nStarGrade;
        Grade = nGrade;
    }

    /// <summary>
    /// Maps option IDs 2 to 5 onto slots 0 to 3, so 4 returns values[2]; any other ID, such as 1 or
    /// 6, returns null.
    /// </summary>
    public Values GetValues( int battleSkillOptionID )
    {
        switch( battleSkillOptionID )
        {
        case 2: return values[0];
        case 3: return values[1];
        case 4: return values[2];
        case 5: return values[3];
        }

        return null;
    }
}
//-------------------------------------------------------------
[AddComponentMenu("BS/SystemDataNG/DBJinnBattle")]
public class ComDBJinnBattle : MonoBehaviour
{
    //--------------------------------------------
    public List<DBJinnBattle> dataInfoList = new List<DBJinnBattle>();
}
