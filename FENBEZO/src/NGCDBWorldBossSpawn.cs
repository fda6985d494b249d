using System;

[Serializable]
public class NGCDBWorldBossSpawn
{
	public int SPAWN_ID;
	public int MONSTER_PK;
	public int LEVEL;
}
