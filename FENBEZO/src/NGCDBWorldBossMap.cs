using System;

[Serializable]
public class NGCDBWorldBossMap
{
	public int WORLD_BOSS_NO;
	public int MAP_ID;
	public string SCENE_RES_NAME;
	public string MAP_RES_NAME;
	public int TRIGGER_ID;
}
