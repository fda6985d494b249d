using System;
using System.Collections.Generic;

// 자동 사냥 설정값
[Serializable]
public class ZENRERODataAutoHunt
{
	public float searchTime;				// 몬스터 검색 간격 (초)
	public float changeMonsterTime;			// 강제 몬스터 변경 시간 (초)
	public bool isAwakeBeforeBuff;			// 각성을 버프보다 먼저
	public float iceBossOffsetDist;			// 얼음 보스 거리 보정
	public float vaildObjestAttakDist;		// 오브젝트 공격 사거리 보정
	public List<ZENRERODataChaAutoHuntInfo> autoHuntInfoList = new List<ZENRERODataChaAutoHuntInfo>();
}
