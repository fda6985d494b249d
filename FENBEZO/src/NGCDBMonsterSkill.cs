/*
 * Serializable monster skill row: ID, cooldown, minimum and maximum range, and an attack power
 * rate.
 */
using UnityEngine;
using System;

[Serializable]
public class NGCDBMonsterSkill
{
	public int ID;
	public float COOL;
    public float RANGE_MIN;
    public float RANGE_MAX;
	public float ATTK_POWER_RATE;
}
