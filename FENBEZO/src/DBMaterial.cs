using System;
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class DBMaterial
{
	/*
	 ItemID, ItemType, Index, StarGrade, 
	 Name_Text_ID, Tooltip_Text_ID, Icon_Name, SellGold, 
	 MaxAmmount, Result_Item_ID, UP_STUFF_REQ, UP_GOLD
	 */
	public int ItemID;
	public int ItemType;
	public int Index;
	public int StarGrade;

	public int Name_Text_ID;
	public int Tooltip_Text_ID;
	public string Icon_Name;
	public int SellGold;

	public int MaxAmmount;
	public int Result_Item_ID;
	public int UP_STUFF_REQ;
	public int UP_GOLD;


}
