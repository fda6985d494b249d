/*
 * Serializable weapon row. It matches the armor row except that it has no physical or magical
 * armor fields.
 */
using UnityEngine;
using System;

[Serializable]
public class NGCDBItemWeapon
{
	public int ID;
	public int NAME_TEXT_ID;
	public string ICON_TEXT_ID;
	public string RES_TEXT_ID;
	public int GRADE;
	public int LEVEL;
	public int EQUIP_TYPE;
	public int EQUIP_RES_LEVEL;
	public int EQUIP_RES_FAME;
	public int EQUIP_RES_CLASS;
	public int STR;
	public int DEX;
	public int VITAL;
	public int INT;

	public int REINFORCE_SUCCESS_MAX_COUNT;
	public int REINFORCE_TRY_BASIC_COUNT;
	public int REINFORCE_TRY_MAX_COUNT;
}
