using System;
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class DBMedal
{
	/*
	 ItemID, ItemType, Name_Text_ID, Tooltip_Text_ID, 
	 Icon_Name, SellGold, MaxAmmount, UsingType, IncreaseValuePerCnt
	 */
	public int ItemID;
	public int ItemType;

	public int Name_Text_ID;
	public int Tooltip_Text_ID;
	public string Icon_Name;
	public int SellGold;

	public int MaxAmmount;
	public int UsingType;
	public int IncreaseValuePerCnt;
}
