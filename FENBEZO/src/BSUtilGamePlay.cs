/*
 * Static gameplay helpers that find the camera and player by tag, halt navigation agents, pause,
 * restart or freeze effect hierarchies, place damage effects, shake or zoom the camera, choose an
 * auto-aim enemy and start movies. Only GetMainCamera uses the cached camera field; every other
 * camera helper searches by tag on each call. GetAutoTargetEnemy builds on GetEnemies, which reads
 * enemies from PathGuideMgr's point list rather than from tags. The effect helpers act on every
 * ParticleEmitter and Animation under the given object, so PlayEffect and ResetEffect undo each
 * other's settings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 게임플레이관련 유틸리티 함수들
/// </summary>
public class BSUtilGamePlay
{
	/// <summary>
	/// Filled by the first GetMainCamera call. If the tag search finds nothing, it stays null and
	/// the next call searches again.
	/// </summary>
	public static GameObject mainCameraGO = null;

	public static GameObject GetMainCamera()
	{
		if (mainCameraGO == null)
		{
			GameObject go = GameObject.FindGameObjectWithTag( DefineSystem.TAG_MAIN_CAMERA );
			mainCameraGO = go;
			return mainCameraGO;
		}
		else
		{
			return mainCameraGO;
		}
	}

	/// <summary>
	/// 메인 캐릭터 가져오기.
	/// </summary>
	public static ComBSMainPlayer GetMainPlayer()
	{
		// Uses the same tag as GetPlayer but returns the ComBSMainPlayer component instead of
		// ComBSCharacter.
		GameObject player = GameObject.FindGameObjectWithTag( DefineSystem.TAG_MAIN_PLAYER );
		if (player != null)
		{
			return player.GetComponent<ComBSMainPlayer>();
		}
		return null;
	}

	/// <summary>
	/// 네비게이션 정지.
	/// </summary>
	public static void StopNavMeshAgent(UnityEngine.NavMeshAgent agent, bool isReset , bool isEnable = false)
	{
		
		// Both branches leave the agent disabled. The second branch turns the agent on first so
		// that Stop runs on an active agent, then turns it off again.
		if( isEnable == false )
		{
			agent.enabled = false;	

		}
		else
		{
			agent.enabled = true;	
			
			agent.Stop(true);

			agent.enabled = false;
		}
	}

	public static void ResetPathNavMeshAgent(UnityEngine.NavMeshAgent agent)
	{
		agent.enabled = false;
	}

	/// <summary>
	/// 플레이어 캐릭터 가져오기
	/// </summary>
	public static ComBSCharacter GetPlayer()
	{
		GameObject player = GameObject.FindGameObjectWithTag(DefineSystem.TAG_MAIN_PLAYER);
		if (player != null)
		{
			return player.GetComponent<ComBSCharacter>();
		}
		return null;
	}

	/// <summary>
	/// 현재 카메라의 시야각 구하기
	/// </summary>
	public static float GetViewAngle()
	{
		GameObject mainCamObj = GameObject.FindGameObjectWithTag(DefineSystem.TAG_MAIN_CAMERA);
		ComBSQViewCamera comBSCam = mainCamObj.GetComponent<ComBSQViewCamera>();
		return comBSCam.ViewAngle;
	}

	/// <summary>
	/// 가장 가까운 몬스터를 찾아 가져오기
	/// </summary>
	public static GameObject FindNearestMonster(ComBSCharacter player, float inDistance)
	{
		// The best distance starts at 5000, so a monster 5000 or more away is never picked. The
		// nearest living monster is found first and only then checked against inDistance. For
		// example, with the nearest at 12 and inDistance 10 the result is null.
		GameObject[] allMonsters = GameObject.FindGameObjectsWithTag(DefineSystem.TAG_MONSTER);

		float Distance = 5000.0f;
		GameObject OutMonster = null;
		foreach (GameObject mon in allMonsters)
		{
			ComBSMonster bsMon = mon.GetComponent<ComBSMonster>();
			if (bsMon.IsDead)
				continue;

			Vector3 monDir = player.transform.position - mon.transform.position;
			if (monDir.magnitude < Distance)
			{
				Distance = monDir.magnitude;
				OutMonster = mon;
			}
		}
		if (OutMonster != null && Distance <= inDistance)
			return OutMonster;

		return null;
	}

	public static void Terminate()
	{
	}

	public static void PauseEffect( GameObject effect, bool isPause )
	{
		// Pausing disables emitters and sets every animation state's speed to 0. Resuming sets
		// speed to 1 whatever it was before.
		ParticleEmitter[] particles = effect.GetComponentsInChildren<ParticleEmitter>();
		foreach (ParticleEmitter particle in particles)
		{
			particle.enabled = !isPause;
		}

		Animation[] animations = effect.GetComponentsInChildren<Animation>();
		foreach (Animation anim in animations)
		{
			if (isPause)
			{
				foreach (AnimationState animState in anim)
				{
					animState.speed = 0.0f;
				}
			}
			else
			{
				foreach (AnimationState animState in anim)
				{
					animState.speed = 1.0f;
				}
			}
		}
	}

	public static void PlayEffect(GameObject effect)
	{
		// Turning the object off and on again restarts its components before emission and
		// animation are rewound below.
		effect.SetActive(false);
		effect.SetActive(true);

		ParticleEmitter[] particles = effect.GetComponentsInChildren<ParticleEmitter>();
		foreach (ParticleEmitter particle in particles)
		{
			particle.enabled = true;
			particle.emit = true;
		}

		Animation[] animations = effect.GetComponentsInChildren<Animation>();
		foreach (Animation anim in animations)
		{
			foreach (AnimationState animState in anim)
			{
				animState.time = 0.0f;
				animState.speed = 1.0f;
			}
		}
	}

	public static void ResetEffect(GameObject effect)
	{
		// Stops new particles without disabling the emitters, and rewinds all animation states to
		// time 0 at speed 0. PlayEffect reverses both.
		ParticleEmitter[] particles = effect.GetComponentsInChildren<ParticleEmitter>();
		foreach (ParticleEmitter particle in particles)
		{
			particle.emit = false;
		}

		Animation[] animations = effect.GetComponentsInChildren<Animation>();
		foreach (Animation anim in animations)
		{
			foreach (AnimationState animState in anim)
			{
				animState.time = 0.0f;
				animState.speed = 0.0f;
			}
		}
	}

	/// <summary>
	/// 줌인/아웃
	/// </summary>
	public static void Zoom(bool isIn)
	{
		// Does nothing when the camera object or its ComBSQViewCamera component is missing.
		GameObject mainCamObj = GameObject.FindGameObjectWithTag(DefineSystem.TAG_MAIN_CAMERA);
		if (mainCamObj != null)
		{
			ComBSQViewCamera comBSCamera = mainCamObj.GetComponent<ComBSQViewCamera>();
			if (comBSCamera != null)
			{
				comBSCamera.Zoom(isIn);
			}
		}
	}

	/// <summary>
	/// 데미지 이펙트 생성.
	/// </summary>
	public static void MakeDmgEffect(GameObject srcGO, GameObject targetGO, GameObject collGO, BSSkill bsSkill)
	{
		// The anchor is the hit collider when it asks for attached effects, otherwise the target
		// unit. The anchor's own Z and Y offsets are used. OffsetZ moves the effect along the
		// direction from the anchor toward the attacker. For example, with the anchor at (0,0,0),
		// the source at (0,0,10) and offsetZ 0.5, the effect sits at z 0.5. Y adds the shared eye
		// height plus offsetY.
		if (bsSkill != null)
		{
			ComBSUnit dstUnit = targetGO.GetComponent<ComBSUnit>();
			if (dstUnit != null)
			{
				ComBSUnitHitCollider comHitColl = null;
				if (collGO != null)
					comHitColl = collGO.GetComponent<ComBSUnitHitCollider>();
				GameObject cGO = null;
				float offsetZ = 0f;
				float offsetY = 0f;
				if (comHitColl != null && comHitColl.isAttachEffect)
				{
					cGO = comHitColl.gameObject;
					offsetZ = comHitColl.damageOffsetZ;
					offsetY = comHitColl.damageOffsetY;
				}
				else
				{
					cGO = dstUnit.gameObject;
					offsetZ = dstUnit.effectInfo.damageOffsetZ;
					offsetY = dstUnit.effectInfo.damageOffsetY;
				}
				// If source and anchor share a position, Normalize yields a zero vector and
				// offsetZ has no effect.
				Vector3 dmgOffv = srcGO.transform.position - cGO.transform.position;
				dmgOffv.Normalize();
				Vector3 offv = dmgOffv * offsetZ;

				Vector3 modPos = Vector3.zero;
				// 멀티히트 모션/스킬 발동시
				if (bsSkill.DBSkill.Have_Multi_Attk_Motion)
				{
					BSDataVarEffect effectVar = NGCDataMgr.Instance.DataVar.effect;

					// The integer ranges give -10..10 × 0.1 and -5..5 × 0.2, both spanning -1..1,
					// then scaled by the configured X and Y jitter. Z gets no jitter.
					modPos = new Vector3(cGO.transform.position.x + offv.x + Random.Range(-10, 11) * 0.1f * effectVar.randomDamageOffsetX
						, cGO.transform.position.y + NGCDataMgr.Instance.DataVar.effect.chaEyeHeight + offsetY + Random.Range(-5, 6) * 0.2f * effectVar.randomDamageOffsetY
						, cGO.transform.position.z + offv.z);
				}
				else
				{
					modPos = new Vector3(cGO.transform.position.x + offv.x
						, cGO.transform.position.y + NGCDataMgr.Instance.DataVar.effect.chaEyeHeight + offsetY
						, cGO.transform.position.z + offv.z);
				}

				// The effect is only spawned for a positive main damage effect id.
				if (bsSkill.DBSkill.Effect_Damage_Main > 0)
				{
					SolriRel.FLEffectMgr.Instance.MakeEffect( bsSkill.DBSkill.Effect_Damage_Main, srcGO, modPos, bsSkill );
				}
			}
		}
	}

	/// <summary>
	/// 카메라 흔들기
	/// </summary>
	public static void CameraShake(float time, float dist)
	{
		GameObject mainCamObj = GameObject.FindGameObjectWithTag(DefineSystem.TAG_MAIN_CAMERA);
		if (mainCamObj != null)
		{
			CameraShake camShake = mainCamObj.GetComponent<CameraShake>();
			if (camShake != null)
			{
				// Only sets fields on CameraShake, which does the shaking. isRevertPos true is the
				// one difference from the variant below.
				camShake.shakeNow = true;
				camShake.isRevertPos = true;
				camShake.shakeTime = time;
				camShake.shakeDist = dist;
			}
		}
	}

	/// <summary>
	/// 카메라 흔들기(카메라 원복 옵션 없음)
	/// </summary>
	public static void CameraShakeWithoutRevertOriPos(float time, float dist)
	{
		GameObject mainCamObj = GameObject.FindGameObjectWithTag(DefineSystem.TAG_MAIN_CAMERA);
		if (mainCamObj != null)
		{
			CameraShake camShake = mainCamObj.GetComponent<CameraShake>();
			if (camShake != null)
			{
				camShake.shakeNow = true;
				camShake.isRevertPos = false;
				camShake.shakeTime = time;
				camShake.shakeDist = dist;
			}
		}
	}
	
	/// <summary>
	/// 맵에 있는 적 객체의 GameObject들을 반환함.
	/// </summary>
	public static GameObject[] GetEnemies(bool isAlive)
	{
		// With isAlive false, every point's target is returned, even ones without ComBSUnit. With
		// true, only targets with a ComBSUnit that is not dead are kept.
		List<GameObject> enemies = new List<GameObject>();

		foreach (PathGuidePoint p in PathGuideMgr.Instance.PointList.Values)
		{
			if (isAlive == false)
			{
				enemies.Add(p.TargetGO);
			}
			else
			{
				ComBSUnit com = p.TargetGO.GetComponent<ComBSUnit>();
				if ((com != null) && (com.IsDead == false))
				{
					enemies.Add(p.TargetGO);
				}
			}

		}

		return enemies.ToArray();
	}

	/// <summary>
	/// 자동 조준할 타겟 가져오기
	/// </summary>
	public static GameObject GetAutoTargetEnemy(BSSkill skill)
	{
		// Auto-aim can be switched off per skill, giving null before any search.
		if (skill.DBSkill.AutoTurnOnOff == false)
		{
			return null;
		}

		GameObject player = ComBSMainPlayer.root.BSCharacter.gameObject;
		GameObject[] targets = BSUtilGamePlay.GetEnemies(true);

		if ((targets == null) || (targets.Length < 1))
		{
			return null;
		}

		GameObject target = null;
		// First pass keeps targets within both angle1 and radius1. searchRadius shrinks to each
		// accepted distance, so the closest wins. For example, with radius1 10 and in-cone targets
		// at 8 then 6, 8 is taken and then replaced by 6.
		float searchAngle = skill.DBSkill.AutoTurnSearchAngle1;
		float searchRadius = skill.DBSkill.AutoTurnSearchRadius1;
		Vector3 playerDir = player.transform.forward;

		for (int i = 0; i < targets.Length; ++i)
		{
			Vector3 dir = targets[i].transform.position - player.transform.position;
			float angle = Vector3.Angle(playerDir, dir);
			
			// 첫 번째 기준안에 들어오는 몬스터 찾기.
			if (angle > searchAngle)
			{
				continue;
			}

			float fDistance = Vector3.Distance(player.transform.position, targets[i].transform.position);

			if (fDistance > searchRadius)
			{
				continue;
			}

			// On an exact distance tie, the current target stays only if its angle is strictly
			// smaller. Otherwise the later one replaces it.
			if (searchRadius.Equals(fDistance) && (target != null))
			{
				dir = target.transform.position - player.transform.position;
				float tAngle = Vector3.Angle(playerDir, dir);

				if (tAngle < angle)
				{
					continue;
				}
			}
			
			searchRadius = fDistance;
			target = targets[i];
		}

		if (target != null)
		{
			return target;
		}
		
		// 두 번째 기준보다 가까운 몬스터 찾기.
		searchRadius = skill.DBSkill.AutoTurnSearchRadius2;
		
		for (int j = 0; j < targets.Length; ++j)
		{
			float fDistance = Vector3.Distance(player.transform.position, targets[j].transform.position);

			if (fDistance > searchRadius)
			{
				continue;
			}

			// Equal distance with no target yet simply accepts. With a target, the newcomer wins
			// only with a strictly smaller angle, so equal angles keep the earlier one.
			if (searchRadius.Equals(fDistance))
			{
				if (target == null)
				{
					searchRadius = fDistance;
					target = targets[j];
				}
				else
				{
					Vector3 dir = targets[j].transform.position - player.transform.position;
					Vector3 tDir = target.transform.position - player.transform.position;

					float angle = Vector3.Angle(playerDir, dir);
					float tAngle = Vector3.Angle(playerDir, tDir);
					
					if (angle < tAngle)
					{
						searchRadius = fDistance;
						target = targets[j];
					}
				}
			}
			else
			{
				searchRadius = fDistance;
				target = targets[j];
			}
		}
		
		return target;
	}
	

	/// <summary>
	/// 동영상 재생
	/// </summary>
	public static IEnumerator CoroutinePlayMovie(string fileName, float waitTime)
	{
		// The coroutine resumes waitTime seconds after the start call, independent of the movie's
		// own length.
		Handheld.PlayFullScreenMovie( fileName, Color.black );

		yield return new WaitForSeconds(waitTime);
	}

	/// <summary>
	/// 동영상 재생
	/// </summary>
	public static IEnumerator CoroutinePlayMovie(string fileName, float waitTime, FullScreenMovieControlMode mode)
	{
		Handheld.PlayFullScreenMovie( fileName, Color.black, mode );

		yield return new WaitForSeconds(waitTime);
	}

	/// <summary>
	/// OS 시스템 언어를 기준으로 국가에 맞는 텍스트 리소스를 로딩함.
	/// ※ 기본 국가세팅은 영어권 엔진임.
	/// ※ 한국어만 추가 지원함.
	/// </summary>
	public static DefineSystem.NGC_LANGUAGE_NATION_TYPE GetNationTypeFromOS()
	{
		// 최초 국가 세팅은 영어권이며, 한국어 일 때만 한국어로 설정함.
		SystemLanguage language = Application.systemLanguage;

		// Only Korean maps to KR. Every other system language, including unknown, falls through to
		// ENG.
		switch (language)
		{
			case SystemLanguage.Korean:
				return DefineSystem.NGC_LANGUAGE_NATION_TYPE.KR;
			default:
				break;
		}

		return DefineSystem.NGC_LANGUAGE_NATION_TYPE.ENG;
	}

	public static void PlayMovieFromWeb( string url_, bool skipEnabled_, DelegateObjectFunc completeFunc_ )
	{
		NXMoviePlayer.playMovie(url_, skipEnabled_);
		// The same callback is attached for completion, error and skip, so it cannot tell which
		// one ended playback.
		NXMoviePlayer.player.completionHandler += new DelegateObjectFunc( completeFunc_.Invoke );
		NXMoviePlayer.player.errorHandler += new DelegateObjectFunc( completeFunc_.Invoke );
		NXMoviePlayer.player.skipHandler += new DelegateObjectFunc( completeFunc_.Invoke );
	}

	public static void PlayMovieFromLocal( DefineVideo.VIDEO videoEnum, bool skipEnabled_, DelegateObjectFunc completeFunc_ )
	{
		// Local playback goes through the static VideoPlayer.play by enum id; the overload below
		// takes a file name instead.
		VideoPlayer.play( videoEnum, skipEnabled_, completeFunc_ );

	}

	public static void PlayMovieFromLocal( string fileName, bool skipEnabled_, DelegateObjectFunc completeFunc_ )
	{
		VideoPlayer.play( fileName, skipEnabled_, completeFunc_ );
	}
}
