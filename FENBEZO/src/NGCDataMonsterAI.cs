using System;

[Serializable]
public class NGCDataMonsterAI
{
	public float obRadiusCooltime;
	public float keepDistanceCooltime;
	public float refreshTimeFindPositionInChase;
	public float refreshTimeFindPositionInGuard;
	public float refreshTimeInBakMove;
	public float rotateDampingInGuardState;
	public float dragonRotateStartAngle;
	public float dragonRotateStopAngle;
	public float dragonRotateDampingInGuardState;
	public float bossChangeConditionCooltime;
}
