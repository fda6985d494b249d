/*
 * Defines the enchant table row, a comparer that sorts rows by ItemType, then StarGrade, then
 * Grade, then EnchantStep, and a component holding the inspector-editable row list. The
 * four-argument constructor builds a row with only the four keys the comparer reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DBEnchantComparer : IComparer<DBEnchant>
{
    /// <summary>
    /// Keys are checked in priority order and the first difference decides; for example (1,3,2,5)
    /// against (1,3,4,0) returns -1 at Grade, and EnchantStep is never reached.
    /// </summary>
    public int Compare(DBEnchant x, DBEnchant y)
    {
        // ItemType
        if( x.ItemType > y.ItemType ) return 1;
        else if( x.ItemType < y.ItemType ) return -1;

        // StarGrade
        if( x.StarGrade > y.StarGrade ) return 1;
        else if( x.StarGrade < y.StarGrade ) return -1;

        // Grade
        if( x.Grade > y.Grade ) return 1;
        else if( x.Grade < y.Grade ) return -1;

        // EnchantStep
        if( x.EnchantStep > y.EnchantStep ) return 1;
        else if( x.EnchantStep < y.EnchantStep ) return -1;

		// All four keys match, so rows with the same key sort as equal whatever their rates, stats
		// and costs hold.
		return 0;
    }
}

//-------------------------------------------------------------
[System.Serializable]
public class DBEnchant
{
    public int ItemType;
    public int StarGrade;
    public int Grade;
    public int EnchantStep;
    public int EnchantSuccessRate;
    public int P_Attack;
    public int M_Attack;
    public int P_Defense;
    public int M_Defense;
    public int HP;
    public int DefEnchantOpportunity;
    public int LimitAddEnchantOpportunity;
    public int EnchantItemID;
    public int EhchantItemCnt;
    public int Cost;

    public DBEnchant()
    {
    }

    /// <summary>
    /// Sets only the four sort keys; every stat, rate and cost field stays 0.
    /// </summary>
    public DBEnchant(int ItemType, int StarGrade, int Grade, int EnchantStep)
    {
        this.ItemType = ItemType;
        this.StarGrade = StarGrade;
        this.Grade = Grade;
        this.EnchantStep = EnchantStep;
    }
}

//-------------------------------------------------------------
[AddComponentMenu("BS/SystemDataNG/ComDBEnchant")]
public class ComDBEnchant : MonoBehaviour
{
    //--------------------------------------------
    public List<DBEnchant> dataInfoList = new List<DBEnchant>();
}
