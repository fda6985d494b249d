using UnityEngine;

namespace SolriRel
{
	/// <summary>
	/// 커브 하나를 지정한 방식(속도 / 가속도)으로 진행시킨다.
	/// 
	/// 	Update( deltaTime, ref curValue, ref lastValue ) : curValue 는 이번 프레임의 값, lastValue 는 지난 프레임의 값.
	/// 	커브의 끝 시간이 지나면 false 를 돌려주지만 끝 값으로 계속 계산한다.
	/// 	isDeltaTime 이 true 면 값 * deltaTime 을 넘긴다.
	/// </summary>
	public class FLAniCurveAdvanceProcess
	{
		private AnimationCurve	curve;
		private ANICURVE_TYPE	curveType;
		private bool			isDeltaTime;
		
		private float			curTime = 0f;
		private float			endTime = 0f;
		private float			velocity = 0f;
		private float			lastValue = 0f;
		
		public FLAniCurveAdvanceProcess(AnimationCurve curve, ANICURVE_TYPE curveType, bool isDeltaTime)
		{
			this.curve			= curve;
			this.curveType		= curveType;
			this.isDeltaTime	= isDeltaTime;
			
			endTime = FLAniCurveProcess.GetEndTime(curve);
		}
		
		public bool Update(float deltaTime, ref float curValue, ref float lastValue)
		{
			curTime += deltaTime;
			
			float value = (curve != null) ? curve.Evaluate(curTime) : 0f;
			
			if (curveType == ANICURVE_TYPE.ACCELERATION)
			{
				velocity += value * deltaTime;
				value = velocity;
			}
			
			if (isDeltaTime)
			{
				value *= deltaTime;
			}
			
			lastValue		= this.lastValue;
			curValue		= value;
			this.lastValue	= value;
			
			return curTime < endTime;
		}
	}
}
