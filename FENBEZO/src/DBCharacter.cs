/*
 * Serializable per-class character record with unit, skin and text IDs, icon and resource names,
 * and paired default and limit values for critical hits, attack and move speed and awakening gain.
 * It also holds confusion avoidance, two awakening bonus slots, a skill cooldown cap and a
 * character cost.
 */
using UnityEngine;

[System.Serializable]
public class DBCharacter
{
    public DefineNGCGamePlay.CHARACTER_CLASS Class;
    public int UNITY_ID;
    public int SKIN_ID;
    public int NAME_TEXT_ID;
    public string ICON_NAME;
    public string RES_NAME;
    public int TOOLTIP_TEXT_ID;
    public int DefCriRate;
    public int LimitCriProb;
    public int DefCriMultiple;
    public int DefCriAbsorbLife;
    public int LimitCriAbsorbLife;
    public int DefAttSpeed;
    public int LimitAttSpeed;
    public int DefMoveSpeed;
    public int LimitMoveSpeed;
    public int DefConfusedStateAvoid;
    public int DefAwakeGauge;
    public int DefAwakeDecrease;
    public int DefGetAwakePoint;
    public int LimitedGetAwakePoint;
    /// <summary>
    /// Two awakening bonus slots, each made of a status type code and its value.
    /// </summary>
    public int DefAwakeStatusType1;
    public int DefAwakeValue1;
    public int DefAwakeStatusType2;
    public int DefAwakeValue2;
    public int LimitDecreaseSkillCoolTime;
    public int AddCharCost;
}
