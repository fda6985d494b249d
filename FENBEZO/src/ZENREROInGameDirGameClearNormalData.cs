using System;

// 일반 클리어 연출 설정값: 시간 배율 / 카메라 줌 애니 커브 ID, 줌 증가량
[Serializable]
public class ZENREROInGameDirGameClearNormalData
{
	public int aniCurveIDTimeScale;
	public int aniCurveIDZoom;
	public float zoomInc;
}
