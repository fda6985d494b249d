/*
 * Serializable defense spawn row: floor number, spawn ID, monster key and level.
 */
using System;

[Serializable]
public class NGCDBDefenseSpawn
{
	public int FLOOR_NO;
	public int SPAWN_ID;
	public int MONSTER_PK;
	public int LEVEL;
}
