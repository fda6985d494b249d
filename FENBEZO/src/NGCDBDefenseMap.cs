/*
 * Serializable defense map row: floor number, map ID, two resource names and a monster count.
 */
using UnityEngine;
using System;

[Serializable]
public class NGCDBDefenseMap
{
	public int FLOOR_NO;
	public int MAP_ID;
	public string SCENE_RES_NAME;
	public string MAP_RES_NAME;
	public int APPEAR_MONSTER_CNT;
}
