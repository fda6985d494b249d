/*
 * Serializable random box row: ID, maximum count and two text IDs.
 */
using UnityEngine;
using System;

[Serializable]
public class NGCDBItemRandomBox
{
	public int ID;
	public int MAX_COUNT;
	public int NAME_TEXT_ID;
	public string ICON_TEXT_ID;
}
