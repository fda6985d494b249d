/*
 * Serializable equipment item record: ID, type and grade keys, name and tooltip text IDs, icon and
 * resource names, fame, level and class requirements, min and max physical and magic attack,
 * defences, HP, two upgrade reward set IDs, and option change, sell and upgrade prices.
 */
using UnityEngine;

//-------------------------------------------------------------
[System.Serializable]
public class DBEquipment  
{
    public int ItemID;
    public int ItemType;
    public int StarGrade;
    public int Grade;
	public int Name_Text_ID;
	public int Tooltip_Text_ID;
    public string Icon_Name;
    public string Res_Name;
    public int RequiredFame;
    public int RequiredLevel;
    public int RequiredClass;
    public int P_Attack_Min;
    public int P_Attack_Max;
    public int M_Attack_Min;
    public int M_Attack_Max;
    public int P_Defence;
    public int M_Defence;
    public int HP;
    public int UpgradeRewardSetID1;
    public int UpgradeRewardSetID2;
    public int OptionChangeCost;
    public int SellGold;
    public int UpgradeCost;
}
