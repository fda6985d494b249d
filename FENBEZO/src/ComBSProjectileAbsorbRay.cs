using UnityEngine;
using SolriRel;
 
public class ComBSProjectileAbsorbRay : MonoBehaviour
{
	public GameObject		trailGO;
	public float			trailDestroyTime;	// 궤도(trail) 이펙트 삭제 시간

	ComBSCharacter			bsCharacter;		// 데미지주기
	BSDataVarAbsorb			absorbData;			// 흡수 데이터
	GameObject  			target;				// 목표물
	float					speed;				// 속도
	float					absorbAllowMinDist;	// 흡수 허용 최소 거리
	FLAniCurveAdvanceProcess aniCurveProcess;	// 곡선처리
	float					curTime;			// 현재 진행시간
	bool					isDestory;


	public bool Initialize(ComBSCharacter bsCharacter, float speed, BSDataVarAbsorb absorbData)
	{
		this.bsCharacter	= bsCharacter;
		this.speed			= speed;
		this.absorbData		= absorbData;
		
		target				= bsCharacter.absorbGoalGO;
		absorbAllowMinDist	= absorbData.absorbAllowMinDist;
		isDestory			= false;
		
		aniCurveProcess 	= new FLAniCurveAdvanceProcess(absorbData.speedCurveData, ANICURVE_TYPE.ACCELERATION, false);
				
		return true;
	}

	void Update ()
	{
		if(isDestory)
			return;
		
		curTime += Time.deltaTime;
		
		// 목표와의 거리 체크
		float dist = Vector3.Distance(target.transform.position, gameObject.transform.position);
		
		if(dist < absorbAllowMinDist || curTime >= absorbData.lifeTime)
		{
			isDestory = true;
			
			// 데미지 (흡수력 회복은 특수 스킬 처리부에서 처리한다.)
			FLEffectMgr.Instance.MakeEffect(absorbData.absorbDamageEffectID, bsCharacter.gameObject, target);
			
			// 궤도(trail) 삭제			
			if(trailGO != null)
			{
				trailGO.transform.parent = null;
				Object.Destroy(trailGO, trailDestroyTime);
				
				// 흡수력 회복
				bsCharacter.ChaAwake.AddBlood();
				
				// 튜토리얼체크
				if(TutorialMgr.Instance.IsReadyMgr == true)
					TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_MSG.ADD_BLOOD, 0); // 피흡 사용(0은 피흡타입)
					
			}
			
			Object.Destroy(gameObject);
		}

		// 이동 처리
		float curPos	= 0f;
		float lastPos	= 0f;
		
		aniCurveProcess.Update(Time.deltaTime, ref curPos, ref lastPos);

		float movDist = curPos * speed;
		
		// 회전 처리(타겟을 바라본다.)
		gameObject.transform.LookAt(target.transform.position);
		
		// 지나침 방지
		if(movDist > dist)
			gameObject.transform.Translate(0f, 0f, dist);
		else	
			gameObject.transform.Translate(0f, 0f, movDist);
	}
}
