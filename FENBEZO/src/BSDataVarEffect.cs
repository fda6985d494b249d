using System;

// 이펙트 설정값: 데미지 숫자 위치 흔들림 (가로/세로) 과 캐릭터 눈높이
[Serializable]
public class BSDataVarEffect
{
	public float randomDamageOffsetX;
	public float randomDamageOffsetY;
	public float chaEyeHeight;
}
