using UnityEngine;

namespace SolriRel
{
	/// <summary>
	/// FLAniCurveData 하나를 시간에 따라 진행시킨다.
	/// 
	/// 	Update( deltaTime, ref z, ref y ) : 커브의 끝 시간까지 true, 끝나면 false.
	/// 	z 는 aniCurveFleeZ, y 는 aniCurveFleeY 에서 구한 이번 프레임의 값이다.
	/// 		VELOCITY     : 커브 값 = 속도
	/// 		ACCELERATION : 커브 값 = 가속도 (속도에 누적된다)
	/// 	isDeltaTime 이 true 면 속도 * deltaTime (이번 프레임의 이동량), false 면 속도 그대로 넘긴다.
	/// </summary>
	public class FLAniCurveProcess
	{
		private FLAniCurveData	curveData;
		private bool			isDeltaTime;
		
		private float			curTime = 0f;
		private float			endTime = 0f;
		
		// ACCELERATION 일 때 누적 속도
		private float			velocityZ = 0f;
		private float			velocityY = 0f;
		
		public FLAniCurveProcess(FLAniCurveData curveData, bool isDeltaTime)
		{
			this.curveData		= curveData;
			this.isDeltaTime	= isDeltaTime;
			
			if (curveData != null)
			{
				endTime = Mathf.Max(GetEndTime(curveData.aniCurveFleeZ), GetEndTime(curveData.aniCurveFleeY));
			}
		}
		
		public FLAniCurveData CurveData
		{
			get { return curveData; }
		}
		
		private bool IsEnd
		{
			get { return curveData == null || curTime >= endTime; }
		}
		
		public bool Update(float deltaTime, ref float z, ref float y)
		{
			if (IsEnd)
			{
				return false;
			}
			
			curTime += deltaTime;
			
			z = Calc(curveData.aniCurveFleeZ, deltaTime, ref velocityZ);
			y = Calc(curveData.aniCurveFleeY, deltaTime, ref velocityY);
			
			return true;
		}
		
		private float Calc(AnimationCurve curve, float deltaTime, ref float velocity)
		{
			if (curve == null || curve.length == 0)
			{
				return 0f;
			}
			
			float value = curve.Evaluate(curTime);
			
			if (curveData.aniCurveType == ANICURVE_TYPE.ACCELERATION)
			{
				velocity += value * deltaTime;
				value = velocity;
			}
			
			return isDeltaTime ? value * deltaTime : value;
		}
		
		static internal float GetEndTime(AnimationCurve curve)
		{
			if (curve == null || curve.length == 0)
			{
				return 0f;
			}
			
			return curve[curve.length - 1].time;
		}
	}
}
