/*
 * Serializable row linking an ItemID to its Result_Item_ID with UP_STUFF_REQ and UP_GOLD values.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class DBMaterialUpgrade
{
	/* 
	 ItemID, Result_Item_ID, UP_STUFF_REQ, UP_GOLD
	 */
	public int ItemID;
	public int Result_Item_ID;
	public int UP_STUFF_REQ;
	public int UP_GOLD;
}
