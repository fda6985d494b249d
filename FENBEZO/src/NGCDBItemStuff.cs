/*
 * Serializable material row: text IDs, icon, upgrade target and needed count, stack limit, level
 * and type.
 */
using UnityEngine;
using System;

[Serializable]
public class NGCDBItemStuff
{
	public int ID;
	public int NAME_TEXT_ID;
	public int TOOLTIP_TEXT_ID;
	public string ICON_TEXT_ID;
	public int UPGRADE_TARGET;
	public int UPGRADE_NEED_COUNT;
	public int OVERLAP_MAX_COUNT;
	public int LEVEL;
	public int TYPE;
}
