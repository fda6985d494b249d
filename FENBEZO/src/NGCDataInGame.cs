using System;

[Serializable]
public class NGCDataInGame
{
	public float characterSpawnRadius;
	public float characterSpawnTime;
	public float hpAppearTime;
	public float hpDangerPoint;
	public float hpFollowVelocityRate;
	public float waitToProcessSimpleChatHideTime;
	public ZENREROInGameDirGameClearNormalData dirClear;
	public NGCDataDefenseModeInfo defenseModeInfo = new NGCDataDefenseModeInfo();
	public NGCDataWorldBossModeInfo worldBossModeInfo = new NGCDataWorldBossModeInfo();
}
