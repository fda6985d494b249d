using SolriRel;
using UnityEngine;

/// <summary>
/// @brief 몬스터 AI 데이터
/// @ingroup grpMonsterData
/// </summary>
public class NGCMonAI
{
	/// <summary>
	/// @brief AI 관련 쿨타임 타입
	/// </summary>
	public enum AI_COOL_TYPE
	{
		SENSOR, //!<< 주변 감지 AI
		KEEP_DISTANCE, //!<< 간격 유지 거리 AI
		BACK_MV, //!<< 뒤로 이동 AI
		SIDE_MV, //!<< 옆으로 이동 AI
		SIDE_MV_COLLIDER, //!<< 옆으로 이동 AI 충돌체크 AI

		END
	}

	/// <summary>
	/// @brief 간격 유지 거리 타입
	/// </summary>
	public enum KEEP_DISTANCE_TYPE
	{
		NONE,
		OUT_NEAR, // 너무 가까움
		IN, // 잘 유지됨
		OUT_FAR, // 너무 멈
	}

	/// <summary>
	/// @brief AI 쿨타임 클래스
	/// </summary>
	public class NGCAICool
	{
		private bool m_IsFullCool = false;
		private float m_CoolTime = 0f;
		private float m_EndTime = 0f;
		private float m_ElapsedTime = 0f;
		private bool m_IsCheckAlways = true;

		//! @property bool IsFullCool
		public bool IsFullCool
		{
			get { return m_IsFullCool; }
		}

		/// <summary>
		/// @brief 초기화
		/// @param[in] 쿨타임(초)
		/// @param[in] 항상 체크하느냐? <br> true : 시간 체크가 들어올 때 마다 체크 <br> 
		/// false : 매 프레임 마다 경과 시간을 체크함. pause가 되면 시간 체크가 안됨.
		/// </summary>
		public void Initialize(float coolTime, bool isCheckAlways = false)
		{
			m_IsFullCool = true;
			m_IsCheckAlways = isCheckAlways;
        
			if (m_IsCheckAlways)
			{
				m_CoolTime = coolTime;
				m_EndTime = Time.time + coolTime;
			}
			else
			{
				m_CoolTime = coolTime;
				m_EndTime = coolTime;
			}
		}

		/// <summary>
		/// @brief 사용하여 쿨타임이 돌도록 함
		/// </summary>
		public void Use()
		{
			m_IsFullCool = false;
			m_ElapsedTime = 0f;
			
			if (m_IsCheckAlways)
			{
				m_EndTime = Time.time + m_CoolTime;
			}
			else
			{
				m_EndTime = m_CoolTime;
			}
		}
		
		/// <summary>
		/// @brief 쿨타임 계속 갱신
		/// </summary>
		public void Update()
		{
			if (m_IsCheckAlways)
			{
				if (m_IsFullCool == false && m_EndTime <= Time.time)
				{
					m_IsFullCool = true;
				}
			}
			else
			{
				m_ElapsedTime += Time.deltaTime;

				if (m_IsFullCool == false && m_ElapsedTime >= m_EndTime)
				{
					m_IsFullCool = true;

				}
			}
		}
	}

	private ComBSMonster m_ComMon = null;
	private NGCDBMonster m_DBMon = null;
	private NGCMonAIData m_AIData = null;
  
	private ComBSObject m_Enemy = null;
	private NGCAICool[] m_AICool = new NGCAICool[(int)AI_COOL_TYPE.END];
  
	private float m_rotateDamping;
	private bool m_IsFirstChase = false;
	
	#region property

	/// <summary>
	/// @brief AI 관련 데이터
	/// </summary>
	public NGCMonAIData AIData
	{
		get { return m_AIData; }
	}

	/// <summary>
	/// @brief 적
	/// </summary>
	public ComBSObject Enemy
	{
		get { return m_Enemy; }
		set {
			m_ComMon.Enemy = value;
			m_Enemy = value;
		}
	}

	/// <summary>
	/// @brief 타겟을 발견해서 쫒아가는 첫번째 쫒아감 업데이트인가?<br>
	/// ChaseState에 들어가서 업데이트를 시작한 후 첫번째 설정되는 값이며, 다른곳에서 들어가서 쫒기를 시작하면 다시 설정된다<br>
	/// </summary>
	public bool IsFirstChase
	{
		set { m_IsFirstChase = value; }
		get { return m_IsFirstChase; }
	}
   
	#endregion property
  
	/// <summary>
	/// @brief 초기화
	/// @param[in] 몬스터 오브젝트
	/// </summary>
	public void Initialize(ComBSMonster comMon)
	{
		m_ComMon = comMon;
		m_DBMon = comMon.DBMonster;
		m_AIData = new NGCMonAIData(m_DBMon);

		float[] coolTimeArray = new float[(int)AI_COOL_TYPE.END]
		{
			NGCDataMgr.Instance.DataVar.monster.ai.obRadiusCooltime, // SENSOR
			NGCDataMgr.Instance.DataVar.monster.ai.keepDistanceCooltime, // KEEP_DISTANCE
			m_DBMon.BACK_MV_COOL_TIME, // BACK_MV
			m_DBMon.SIDE_COOL_TIME, // SIDE_MV
			m_DBMon.SIDE_COOL_TIME_COLLIDER // SIDE_MV_COLLIDER
		};

		bool[] isCheckAlwaysArray = new bool[(int)AI_COOL_TYPE.END]
		{
			false, // SENSOR
			false, // KEEP_DISTANCE
			true, // BACK_MV
			true, // SIDE_MV
			true, // SIDE_MV_COLLIDER
		};

		for (int i = 0; i < m_AICool.Length; ++i)
		{
			m_AICool[i] = new NGCAICool();
			m_AICool[i].Initialize(coolTimeArray[i], isCheckAlwaysArray[i]);
		}

		m_rotateDamping = NGCDataMgr.Instance.DataVar.monster.ai.rotateDampingInGuardState;

		m_IsFirstChase = true;
	}

	/// <summary>
	/// @brief 업데이트
	/// </summary>
	public void Update()
	{
		for (int i = 0; i < m_AICool.Length; ++i)
		{
			m_AICool[i].Update();
		}
	}
  
	/// <summary>
	/// @brief 플레이어로 부터 도망갈 위치를 구함
	/// @return 도망 갈 위치
	/// </summary>
	public Vector3 GetRunAwayPosFromPlayer()
	{
		float runAwayRadius = m_AIData.GetValueF(NGCMonAIData.VAR_TYPE.BACK_MV_DISTANCE);
		Vector3 runAwayPos = m_ComMon.transform.position - ComBSMainPlayer.root.BSCharacter.transform.position;
		runAwayPos = new Vector3(runAwayPos.x, 0.0f, runAwayPos.z);
		runAwayPos.Normalize();
		runAwayPos = runAwayPos * runAwayRadius;
    
		int dirAngle =  Random.Range(-m_DBMon.BACK_MV_ANGLE, m_DBMon.BACK_MV_ANGLE + 1);
		Quaternion angleQuaternion = Quaternion.Euler(0.0f, dirAngle, 0.0f);

		runAwayPos = angleQuaternion * runAwayPos;
		return m_ComMon.transform.position + runAwayPos;
	}
  
	/// <summary>
	/// @brief 지정된 위치로 추격하기 위한 위치를 얻는다
	/// @param[in] targetAngle 플레이어 기준으로 회전시킬 각도
	/// @return 추격 위치
	/// </summary>
	public Vector3 GetChasePosFromPlayer(int targetAngle,float dist,bool isRandomChasePosition)
	{
		if(isRandomChasePosition)
		{
			float chaseRadius = m_AIData.GetValueF(NGCMonAIData.VAR_TYPE.KEEP_DISTANCE);
			Vector3 chasePos = m_ComMon.transform.position - ComBSMainPlayer.root.BSCharacter.transform.position;
			chasePos = new Vector3(chasePos.x, 0.0f, chasePos.z);
			chasePos.Normalize();
			chasePos = chasePos * chaseRadius;
		
			Quaternion angleQuaternion = Quaternion.Euler(0.0f, targetAngle, 0.0f);

			chasePos = angleQuaternion * chasePos;
			return m_Enemy.transform.position + chasePos;
		}
		else
		{
			return m_Enemy.transform.position;
		}
	}
	
	/// <summary>
	/// @brief 현재 dist가 추격(공격 포함) 상태 적절한 추격 가능 범위 체크
	/// 현재 사용되는 용도는 추격 상태에서 상태 변경을 체크하기 위해 구현되어짐
	/// </summary>
	/// <returns><c>true</c>, if in chase dist was ised, <c>false</c> otherwise.</returns>
	public bool IsInChaseDistInChase(float dist)
	{
		float chaseRadius = m_AIData.GetValueF(NGCMonAIData.VAR_TYPE.KEEP_DISTANCE);
		return dist <=  (chaseRadius + m_DBMon.KEEP_DISTANCE_RANGE * 0.5f);
	}

	/// <summary>
	/// @brief GetChasePosFromPlayer() 함수의 반경 이동버젼
	/// 새로 받아오지 않는다
	/// </summary>
	/// <returns>The chase position from player.</returns>
	public Vector3 GetChasePosFromPlayer()
	{
		float chaseRadius = m_AIData.GetValueF(NGCMonAIData.VAR_TYPE.KEEP_DISTANCE);
		Vector3 chasePos = m_ComMon.transform.position - ComBSMainPlayer.root.BSCharacter.transform.position;
		chasePos = new Vector3(chasePos.x, 0.0f, chasePos.z);
		chasePos.Normalize();
		chasePos = chasePos * chaseRadius;
		return m_Enemy.transform.position + chasePos;
	}
	
	/// <summary>
	/// @brief 타겟을 인식 했는지 체크
	/// </summary>
	public bool UpdateSensorInObserve()
	{
		// 방어타워 미션에 경우 방어 타워를 우선 타겟으로 설정 한다.
		if (NGCInGameDefenseTowerMgr.Instance.towerObject != null)
		{
			Enemy = NGCInGameDefenseTowerMgr.Instance.towerObject.GetComponent<ComBSObject>();
		}
		else
		{
			// 매 프레임 마다 쿨타임 돌리기
			m_AICool[(int)AI_COOL_TYPE.SENSOR].Update();
			
			// 쿨타임이면 적 감지
			if (m_AICool[(int)AI_COOL_TYPE.SENSOR].IsFullCool)
			{
				m_AICool[(int)AI_COOL_TYPE.SENSOR].Use();
				
				// 옵저브 반경 내에 주인공 들어왔으면 추격
				float dist = Vector3.Distance(m_ComMon.transform.position, ComBSMainPlayer.root.BSCharacter.transform.position);
				float obRadius = m_AIData.GetValueF(NGCMonAIData.VAR_TYPE.OB_RADIUS);
				
				if (dist <= obRadius)
				{
					Enemy = ComBSMainPlayer.root.BSCharacter;
					return true;
				}
			}
		}
		
		return false;
	}
  
	/// <summary>
	/// @brief 공격 스킬을 거리에 맞게 구함
	/// @return 공격 스킬
	/// </summary>
	public NGCMonsterSkillData UpdateAttack()
	{
		if (m_Enemy == null)
		{
			return null;
		}

		if (m_ComMon.monDataEtc.m_IsNotAttack)
		{
			return null;
		}

		float ememyDist = Vector3.Distance(m_ComMon.transform.position, m_Enemy.transform.position);
      
		if (ememyDist >= m_DBMon.AT_MIN_DISTANCE && ememyDist <= m_DBMon.AT_MAX_DISTANCE)
		{
			// 스킬 획득시에 보스가 아니면 무조건 nomal로 지정함
			return m_ComMon.MonSkill.GetSkillGeneral();
		}
		
		return null;
	}

	/// <summary>
	/// @brief 간격 유지를 위한 거리 벗어났는지 체크
	/// @param[in] isOnlyCoolTimeCheck true면 쿨타임 체크만 하고, dist를 체크 안한다.
	/// @return 간격 유지 거리 타입
	/// </summary>
	public KEEP_DISTANCE_TYPE UpdateKeepDistanceInMove(bool isOnlyCoolTimeCheck = false)
	{
		m_AICool[(int)AI_COOL_TYPE.KEEP_DISTANCE].Update();
		m_AICool[(int)AI_COOL_TYPE.BACK_MV].Update();
		m_AICool[(int)AI_COOL_TYPE.SIDE_MV].Update();
		m_AICool[(int)AI_COOL_TYPE.SIDE_MV_COLLIDER].Update();

		if (isOnlyCoolTimeCheck || m_Enemy == null)
		{
			return KEEP_DISTANCE_TYPE.NONE;
		}
		
		if (m_AICool[(int)AI_COOL_TYPE.KEEP_DISTANCE].IsFullCool)
		{
			m_AICool[(int)AI_COOL_TYPE.KEEP_DISTANCE].Use();
		  
			float dist = Vector3.Distance(m_ComMon.transform.position, m_Enemy.transform.position);
			float keepDist = m_AIData.GetValueF(NGCMonAIData.VAR_TYPE.KEEP_DISTANCE);
			if (dist <= keepDist - m_DBMon.KEEP_DISTANCE_RANGE && m_AICool[(int)AI_COOL_TYPE.BACK_MV].IsFullCool &&
			   m_AIData.GetValueB(NGCMonAIData.VAR_TYPE.ESCAPE_OFF) == false)
			{
				if (m_DBMon.BACK_MV_COOL_PROB == 100 || Random.Range(0, 100) < m_DBMon.BACK_MV_COOL_PROB)
				{
					return KEEP_DISTANCE_TYPE.OUT_NEAR;
				}
			}
			else if (dist >= keepDist + m_DBMon.KEEP_DISTANCE_RANGE && m_AIData.GetValueB(NGCMonAIData.VAR_TYPE.CHASE_OFF) == false)
			{
				return KEEP_DISTANCE_TYPE.OUT_FAR;
			}
			else if (m_AICool[(int)AI_COOL_TYPE.SIDE_MV_COLLIDER].IsFullCool && m_AIData.GetValueB(NGCMonAIData.VAR_TYPE.CAUTION_OFF) == false)
			{
				return KEEP_DISTANCE_TYPE.IN;
			}
		}

		return KEEP_DISTANCE_TYPE.NONE;
	}

    public void UpdateKeepDistanceCoolTime() {
        m_AICool[(int)AI_COOL_TYPE.KEEP_DISTANCE].Update();
    }

    /// <summary>
    /// @brief 거리에 맞는 공격 스킬 체크
    /// @param[in] dist 거리가 해당 거리에 맞는 스킬이 필요하면 거리 체크
    /// @return 공격 스킬
    /// </summary>
    public NGCMonsterSkillData GetAttackSkill(float dist)
	{
		if (m_Enemy == null)
		{
			return null;
		}

		if (m_ComMon.monDataEtc.m_IsNotAttack)
		{
			return null;
		}


		if (dist >= m_DBMon.AT_MIN_DISTANCE && dist <= m_DBMon.AT_MAX_DISTANCE)
		{
			// 스킬 획득시에 보스가 아니면 무조건 nomal로 지정함
			return m_ComMon.MonSkill.GetSkillGeneral();
		}
		
		return null;
	}
	
	public NGCMonsterSkillData GetAttackSkillWithEnemy(float dist)
	{
		if (m_ComMon.monDataEtc.m_IsNotAttack)
		{
			return null;
		}

		
		if (dist >= m_DBMon.AT_MIN_DISTANCE && dist <= m_DBMon.AT_MAX_DISTANCE)
		{
			// 스킬 획득시에 보스가 아니면 무조건 nomal로 지정함
			return m_ComMon.MonSkill.GetSkillGeneral();
		}
		
		return null;
	}

	/// <summary>
	/// @brief 간격 유지를 위한 거리를 벗어났는지 체크
	/// @param[in] dist 거리를 찾으려고 하는 게임 오브젝트 간의 거리
	/// </summary>
	public bool CheckKeepDistanceBackMV(float dist)
	{
		m_AICool[(int)AI_COOL_TYPE.BACK_MV].Update();

		float keepDist = m_AIData.GetValueF(NGCMonAIData.VAR_TYPE.KEEP_DISTANCE);
		if (dist <= keepDist - m_DBMon.KEEP_DISTANCE_RANGE && m_AICool[(int)AI_COOL_TYPE.BACK_MV].IsFullCool &&
			m_AIData.GetValueB(NGCMonAIData.VAR_TYPE.ESCAPE_OFF) == false)
		{
			if (m_DBMon.BACK_MV_COOL_PROB == 100 || Random.Range(0, 100) < m_DBMon.BACK_MV_COOL_PROB)
			{
				m_AICool[(int)AI_COOL_TYPE.BACK_MV].Use();
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// @brief 간격 유지를 위한 거리를 벗어났는지 체크
	/// 간격 유지 거리에 가까운 몬스터들을 방어 상태로 만들기 위한 판단
	/// @param[in] dist 거리를 찾으려고 하는 게임 오브젝트 간의 거리
	/// </summary>
	public bool CheckKeepDistanceGuard(float dist)
	{
		m_AICool[(int)AI_COOL_TYPE.SIDE_MV].Update();
		m_AICool[(int)AI_COOL_TYPE.SIDE_MV_COLLIDER].Update();

		float keepDist = m_AIData.GetValueF(NGCMonAIData.VAR_TYPE.KEEP_DISTANCE);
		if (m_AICool[(int)AI_COOL_TYPE.SIDE_MV].IsFullCool && m_AICool[(int)AI_COOL_TYPE.SIDE_MV_COLLIDER].IsFullCool &&
			m_AIData.GetValueB(NGCMonAIData.VAR_TYPE.CAUTION_OFF) == false && 
		   dist > (keepDist - m_DBMon.KEEP_DISTANCE_RANGE) && dist < (keepDist + m_DBMon.KEEP_DISTANCE_RANGE)) 
		{
			m_AICool[(int)AI_COOL_TYPE.SIDE_MV].Use();
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// @brief 간격 유지 거리 안에 있는지?
	/// @param[in] dist 거리를 찾으려고 하는 게임 오브젝트 간의 거리
	/// </summary>
	public bool IsInKeepDistance(float dist)
	{
		float keepDist = m_AIData.GetValueF(NGCMonAIData.VAR_TYPE.KEEP_DISTANCE);
		return (dist >= keepDist - m_DBMon.KEEP_DISTANCE_RANGE && dist <= keepDist + m_DBMon.KEEP_DISTANCE_RANGE);
	}

	/// <summary>
	/// @brief 간격 유지 거리에 방어를 할 수 있는지 체크 (방어에 필요한 조건들을 심플하게 체크하고 결과값을 반환)
	/// </summary>
	public bool IsCanDoGuard()
	{
		// 주변의 다른 몬스터와 간격 유지를 위한 스테이트 관련
		m_AICool[(int)AI_COOL_TYPE.SIDE_MV].Update();
		m_AICool[(int)AI_COOL_TYPE.SIDE_MV_COLLIDER].Update();
		return (m_AICool[(int)AI_COOL_TYPE.SIDE_MV].IsFullCool && m_AICool[(int)AI_COOL_TYPE.SIDE_MV_COLLIDER].IsFullCool &&
				m_AIData.GetValueB(NGCMonAIData.VAR_TYPE.CAUTION_OFF) == false);
	}

	/// <summary>
	/// @brief 방어 쿨타임을 사용한다 (IsCanDoGuard 함수로 체크후 사용해야 한다)
	/// </summary>
	public void DoGuard()
	{
		m_AICool[(int)AI_COOL_TYPE.SIDE_MV].Use();
	}

	/// <summary>
	/// @brief 간격 유지 거리보다 가까운 상태인지 체크
	/// @param[in] dist 타겟과의 거리
	/// </summary>
	/// <returns><c>true</c>, if near keep distance was ised, <c>false</c> otherwise.</returns>
	public bool IsNearKeepDistance(float dist)
	{
		float keepDist = m_AIData.GetValueF(NGCMonAIData.VAR_TYPE.KEEP_DISTANCE);
		return (dist <=  keepDist - m_DBMon.KEEP_DISTANCE_RANGE);
	}

	/// <summary>
	/// @brief 백무브 체크 (영향을 주는 쿨타임만 심플하게 체크하고 결과값을 반환)
	/// </summary>
	public bool IsCanDoBackMove()
	{
		m_AICool[(int)AI_COOL_TYPE.BACK_MV].Update();
		if (m_AICool[(int)AI_COOL_TYPE.BACK_MV].IsFullCool && m_AIData.GetValueB(NGCMonAIData.VAR_TYPE.ESCAPE_OFF) == false)
		{
			if (m_DBMon.BACK_MV_COOL_PROB == 100 || Random.Range(0, 100) < m_DBMon.BACK_MV_COOL_PROB)
			{
				return true;
			}
		}

		return false;
	}
	 
		 
	/// <summary>
	/// @brief 백 무브 (IsCanDoBackMove 함수로 체크후 사용해야 한다)
	/// </summary>
	public void DoBackMove()
	{
		m_AICool[(int)AI_COOL_TYPE.BACK_MV].Use();
	}

	/// <summary>
	/// @brief 간격 유지 거리 밖에 있는지?
	/// @param[in] dist 거리를 찾으려고 하는 게임 오브젝트 간의 거리
	/// </summary>
	public bool IsFarKeepDistance(float dist)
	{
		float keepDist = m_AIData.GetValueF(NGCMonAIData.VAR_TYPE.KEEP_DISTANCE);
		return (dist > keepDist);
	}

	/// <summary>
	/// @brief 간격 유지 거리보다 멀리 들어갔을 때 추격 할것인지? 체크
	/// </summary>
	public bool IsCanDoChase()
	{
		return (m_AIData.GetValueB(NGCMonAIData.VAR_TYPE.CHASE_OFF) == false);
	}

		
	/// <summary>
	/// @brief 간격 유지 거리보다 멀리 들어갔을 때 추격 상태로 변환 할 것인가? 체크
	/// @param[in] dist 거리를 찾으려고 하는 게임 오브젝트 간의 거리
	/// </summary>
	public bool CheckKeepDistanceChase(float dist)
	{
		float keepDist = m_AIData.GetValueF(NGCMonAIData.VAR_TYPE.KEEP_DISTANCE);
		if (dist >= keepDist + m_DBMon.KEEP_DISTANCE_RANGE && m_AIData.GetValueB(NGCMonAIData.VAR_TYPE.CHASE_OFF) == false)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// @brief 거리 체크 없이 쿨타임으로만 방어 상태로 들어갈 수 있는지 체크
	/// </summary>
	public bool CheckKeepDistanceGuardWithOutDist()
	{
		// 주변의 다른 몬스터와 간격 유지를 위한 스테이트 관련
		m_AICool[(int)AI_COOL_TYPE.SIDE_MV].Update();
		m_AICool[(int)AI_COOL_TYPE.SIDE_MV_COLLIDER].Update();
		if (m_AICool[(int)AI_COOL_TYPE.SIDE_MV].IsFullCool && m_AICool[(int)AI_COOL_TYPE.SIDE_MV_COLLIDER].IsFullCool &&
			m_AIData.GetValueB(NGCMonAIData.VAR_TYPE.CAUTION_OFF) == false)
		{
			m_AICool[(int)AI_COOL_TYPE.SIDE_MV].Use();
			return true;
		}

		return false;
	}
  
  	/// <summary>
	/// @brief 공격시 백무브 쿨타임에 대한 처리 
	/// </summary>
	public void ResetBackMVCoolTimeInHit()
	{
		if (m_DBMon.BACK_MV_COOL_REFRESH_TYPE == DefineNGCGamePlay.MON_DATA_BACK_MV_COOL_REFRESH_TYPE.HIT)
		{
			m_AICool[(int)AI_COOL_TYPE.BACK_MV].Use();
		}
	}

	/// <summary>
	/// @brief 플레이어의 주변 두 방향에 원하는 거리만큼 떨어진 방향 구함, 이동되지 않고 방향만 구함, 가드 방향
	/// @param[in] isLeft true면 왼쪽, false면 오른쪽으로 회전
	/// </summary>
	public Vector3 GetGuardPosFromPlayer(bool isLeft)
	{		
		// 몬스터가 플레이어 어디에 붙어서 움직여야 하는지 구한다 	
		Vector3 chasePos = m_ComMon.transform.position - ComBSMainPlayer.root.BSCharacter.transform.position;
		chasePos = new Vector3(chasePos.x, 0.0f, chasePos.z);
		chasePos.Normalize();
		float keepDist = m_AIData.GetValueF(NGCMonAIData.VAR_TYPE.KEEP_DISTANCE);
		chasePos = chasePos * keepDist;
		
		// 회전을 해야할 방향 구함
		Quaternion angleQuaternion = Quaternion.identity;
		if (isLeft)
		{
			angleQuaternion = Quaternion.Euler(0.0f, 30.0f, 0.0f);
		}
		else
		{
			angleQuaternion = 	Quaternion.Euler(0.0f, -30.0f, 0.0f);
		}

		chasePos = angleQuaternion * chasePos;
		return m_Enemy.transform.position + chasePos;
			
	}
	/// <summary>
	/// @brief 플레이어를 쫒아갈 때 포지션 갱신할려고 할 때
	/// @param[in] 거리를 찾으려고 하는 게임 오브젝트 간의 거리
	/// </summary>
	public bool IsChaseRefresh(float dist)
	{
		 return IsFirstChase || dist >= m_DBMon.CHASE_DIST_TO_REFRESH_POS; 
	}
	
	/// <summary>
	/// @brief 플레이어 방향으로 몬스터를 회전 시킴
	/// </summary>
	public void UpdateRotateToEnemy()
	{
		Quaternion lookQuaternion = SolriRel.MyMath.GetLookQuaternionFromObjectToOjbect(m_ComMon.transform, m_Enemy.transform);
		m_ComMon.transform.rotation = Quaternion.Lerp(m_ComMon.transform.rotation, lookQuaternion, m_rotateDamping * Time.deltaTime);
	}
	
	public void UpdateRotateToCharater(float rotateDamping) 
	{
		Quaternion lookQuaternion = SolriRel.MyMath.GetLookQuaternionFromObjectToOjbect(m_ComMon.transform, ComBSMainPlayer.root.BSCharacter.transform);
		m_ComMon.transform.rotation = Quaternion.Lerp(m_ComMon.transform.rotation, lookQuaternion, rotateDamping * Time.deltaTime);
	}
	
	/// <summary>
	/// @brief 타겟 추격 중 AI 사항에 따라 추격을 중지하고 옵저브 상태로 이동할 몬스터의 상태를 변경합니다.
	/// @param[in] isForceObserve : true 일 경우 AI 사항 검사 없이 옵저브 상태로 변경
	/// 해당 보스 몬스터 이외의 외부 적용을 고려하여 추격 기능 강제로 종료 시켜야 할 필요가 있어서 변수 추가
	/// </summary>
	public void ChangeChaseStateOrObserve(bool isForceObserve = false)
	{
		if(isForceObserve)
		{
			m_ComMon.MyFsm.Fsm.ChangeState((int)NGCMonsterBase.ANI_TYPE.OBSERVE, null, false, false);
			return;
		}
		
		if (m_AIData.GetValueB(NGCMonAIData.VAR_TYPE.CHASE_OFF) == false)
		{
			if(m_ComMon.MyFsm.Fsm.ChangeState((int)NGCMonsterBase.ANI_TYPE.CHASE))
			{
				return;
			}
		}
			
		m_ComMon.MyFsm.Fsm.ChangeState((int)NGCMonsterBase.ANI_TYPE.OBSERVE, null, false, false);
	}
}
