using UnityEngine;
using System;

namespace SolriRel
{
	/// <summary>
	/// 애니메이션 커브 데이터 하나 (넉백, 회피, 띄우기, 연출 등의 이동량).
	/// 	aniCurveFleeZ : 전후(수평) 이동, aniCurveFleeY : 상하 이동.
	/// 	aniCurveType  : 커브 값이 속도(VELOCITY) 인지 가속도(ACCELERATION) 인지.
	/// 	isUseaniCurveFleeZ / isUseaniCurveFleeY : 그 축의 값을 이동에 적용할지 (사용하는 쪽에서 확인한다).
	/// </summary>
	[Serializable]
	public class FLAniCurveData
	{
		public int				id;
		public ANICURVE_TYPE	aniCurveType = ANICURVE_TYPE.VELOCITY;

		public bool				isUseaniCurveFleeZ;
		public AnimationCurve	aniCurveFleeZ = new AnimationCurve();

		public bool				isUseaniCurveFleeY;
		public AnimationCurve	aniCurveFleeY = new AnimationCurve();
	}
}
