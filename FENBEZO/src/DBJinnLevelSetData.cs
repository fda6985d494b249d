/*
 * Defines jinn level rows keyed by StarGrade, Grade and Level, a comparer that orders them by
 * those keys in that priority, and a component holding the list. Each row holds experience
 * thresholds, a skill option value and six stat sets, and GetStatus picks one of them by stat
 * code.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DBJinnLevelSetComparer : IComparer<DBJinnLevelSet>
{
    public int Compare(DBJinnLevelSet x, DBJinnLevelSet y)
    {
        // For example (5,2,10) against (5,2,3) ties on StarGrade and Grade and then returns 1 on
        // Level.
        if( x.StarGrade > y.StarGrade ) return 1;
        else if( x.StarGrade < y.StarGrade ) return -1;

        if( x.Grade > y.Grade ) return 1;
        else if( x.Grade < y.Grade ) return -1;

        if (x.Level > y.Level) return 1;
        else if (x.Level < y.Level) return -1;

        return 0;
    }
}

//-------------------------------------------------------------
[System.Serializable]
public class DBJinnLevelSet
{
    public int StarGrade;
    public int Grade;
    public int Level;
    public int MinExp;
    public int FullExp;
    public int SkillOptionValue;

    [System.Serializable]
    public class Status
    {
        public int P_Attack_StatSet;
        public int M_Attack_StatSet;
        public int P_Defense_StatSet;
        public int M_Defense_StatSet;
        public int HP_StatSet;
    }

    /// <summary>
    /// Six slots start null and stay null until they are assigned or deserialized; GetStatus hands
    /// them back as stored.
    /// </summary>
    public Status[] status = new Status[6];

    public DBJinnLevelSet()
    {
    }

    /// <summary>
    /// Sets only the three sort keys; experience, option value and status stay at their defaults.
    /// </summary>
    public DBJinnLevelSet(int StarGrade, int Grade, int Level)
    {
        this.StarGrade = StarGrade;
        this.Grade = Grade;
        this.Level = Level;
    }

   /// <summary>
   /// Codes 11, 12 and 13 map to slots 0 to 2 and codes 21, 22 and 23 to slots 3 to 5, so 21
   /// returns status[3]; any other code returns null.
   /// </summary>
   public Status GetStatus( int StatCode )
    {
       switch( StatCode )
       {
           case 11 : return status[ 0 ];
           case 12 : return status[ 1 ];
           case 13 : return status[ 2 ];
           case 21 : return status[ 3 ];
           case 22 : return status[ 4 ];
           case 23 : return status[ 5 ];
       }

       return null;
    }
}
//-------------------------------------------------------------
[AddComponentMenu("BS/SystemDataNG/ComDBJinnLevelSet")]
public class ComDBJinnLevelSet : MonoBehaviour
{
    //--------------------------------------------
    public List<DBJinnLevelSet> dataInfoList = new List<DBJinnLevelSet>();
}
