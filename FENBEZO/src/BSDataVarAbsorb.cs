using UnityEngine;
using System;

// 흡수 (피흡) 발사체 설정값: 몬스터가 죽을 때 만들어 캐릭터에게 날아오는 흡수체
[Serializable]
public class BSDataVarAbsorb
{
	public GameObject absorbPrefab;				// 흡수체 프리팹
	public Vector3 abosrbOffsetFromRoot;		// 생성 위치 (몬스터 기준) 보정
	public Bounds createAllowBounds;			// 생성 허용 범위
	public float speedWeightMin;				// 속도 가중치 범위
	public float speedWeightMax;
	public float sppedWeightSpace;				// 흡수체끼리 속도 가중치 최소 차이
	public int tryCount;						// 가중치 뽑기 최대 재시도
	public AnimationCurve speedCurveData;		// 속도 (가속도) 커브
	public float absorbAllowMinDist;			// 이 거리 안이면 흡수
	public float lifeTime;						// 최대 생존 시간
	public int absorbDamageEffectID;			// 흡수 시 이펙트
}
