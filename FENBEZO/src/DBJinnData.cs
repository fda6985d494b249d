/*
 * Serializable jinn item row and a component holding the list of rows. A row combines ID, type and
 * grade keys, name and tooltip texts, icon and image names, level, fame and class requirements,
 * skill, option, attribute and stat codes, and a base and max level. It also holds prices for
 * slotting, upgrading, selling and option change, two upgrade reward set IDs and a forecast point
 * value for the max level.
 */
using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBJinn  
{
    public int ID;
    public int ItemType;
    public int StarGrade;
    public int Grade;
    public int NAME_TEXT_ID;
    public int TOOLTIP_TEXT_ID;
    public string ICON_NAME;
    public string IMAGE_NAME;
    public int ImageUniqueNo;
    public int ReqLv;
    public int ReqFame;
    public int ReqClass;
    public int SkillType;
    public int SkillOptionType;
    public int AttributeType;
    public int BattleSkillOptionType;
    public int StatCode;
    public int BaseLv;
    public int MaxLv;
    public int InputCost;                   // 슬롯 착용 가격
    public int UpgradeCost;                 // 강화 가격
    public int UpgradeRewardSetID1;
    public int UpgradeRewardSetID2;
    public int SellGold;
    public int OptionChangeCost;    
    public int MaxLevelForecastPoint;    
}
//-------------------------------------------------------------
[AddComponentMenu("BS/SystemDataNG/ComDBJinn")]
public class ComDBJinn : MonoBehaviour
{
    //--------------------------------------------
    public List<DBJinn> dataInfoList = new List<DBJinn>();
}
