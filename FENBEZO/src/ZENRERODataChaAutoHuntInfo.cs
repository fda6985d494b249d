using System;

// 직업별 자동 사냥 설정값
[Serializable]
public class ZENRERODataChaAutoHuntInfo
{
	public DefineNGCGamePlay.CHARACTER_CLASS chaClass;
	public float monsterChaseDist;		// 이 거리 안의 몬스터를 쫓는다
	public float monsterAttackDist;		// 이 거리 안이면 공격
	public float validSkilldDist;		// 스킬 사거리 보정
	public float skillCoolTime;			// 주력 스킬 / 광역 스킬 구분 시간
	public float angularSpeed;			// 회전 속도 (/초)
}
