using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// @file NGCMonAIBossChangeElem.cs
/// @brief 몬스터 상태 관련 행동을 하는데 저장해야 할 정보
/// 원래는 보스에서 전투를 위해 변경되던 요소들의 여분을 관리하기 위해 만들어 졌지만 확장성을 고려해서 큰 조건별로
/// 떼어도 사용할 수 있게 추가하였다.
/// </summary>

/// <summary>
/// @brief 몬스터 BossChangeCondition 데이터 클래스
/// @ingroup Monster
/// </summary>
public class NGCMonAIBossChangeElem
{
	/// <summary>
	/// @brief 체크 조건 3종을 구분함
	/// </summary>
	public enum CHECK_CONDITION_TYPE
	{
		SPAWN_TIME,
		HP_PER,
		SKILL_ID,
    
		END
	}

	/// <summary>
	/// @brief 상태 4종을 구분함(Boss정보나 이외의 정보등을 구분할 때 사용)
	/// </summary>
	public enum STATE_TYPE
	{
		B,
		C,
		D,
		E,
	}
  
	/// <summary>
	/// @brief 플레이 상태 3종을 구분함(진입 전, 적용되고 있는 중, 끝남)
	/// </summary>
	public enum PLAY_STATE_TYPE
	{
		NONE,
		START,
		END,
	}

	// 항목 데이터들
	private NGCDBMonsterBoss m_DBMonBoss = null;
	private NGCDBMonsterAICon m_DBMonsterAICon = null;	///< 액션이 적용될 조건
	private NGCDBMonsterAIAction m_DBMonsterAIAction = null;	///< 조건별 액션
	private NGCDBMonsterBossState m_DBMonsterBossState = null;

	private NGCMonAIBossChangeCond m_ChangeCond = null;
	private List<NGCMonsterSkillData> m_haveSkillList = new List<NGCMonsterSkillData>();

	// 조건
	private bool[] m_IsSatisfyCheckCondition = new bool[(int)CHECK_CONDITION_TYPE.END];	// 조건별 충족 여부
	private bool m_IsKeepTime = false;
	private float m_EndTime = 0.0f;
	private float m_Duration = 0.0f;

	// 어떤 상황에 처해있나?
	private PLAY_STATE_TYPE m_PlayStateType = PLAY_STATE_TYPE.NONE;

	// 원래의 약속된 데이터로 되돌려야 하는 경우를 위해서
	private object[] m_ArgsForRevert;
	
	#region property
	public bool IsKeepTime
	{
		set { m_IsKeepTime = value; }
		get { return m_IsKeepTime; }
	}

	public NGCMonAIBossChangeCond ChangeCond
	{
		get { return m_ChangeCond; }
	}
	#endregion

	
	/// <summary>
	/// @brief 보스 상태 정보 초기화 - 스폰시 즉시 초기화 및 체크를 진행할 요소
	/// DBMonAIConTable은 보스이외의 방식에서는 사용되지 않기에, 확장성을 고려하여 보스 스테이트 스키마 및 보스 클래스와는 분리해서
	/// 생각할 수 있도록 추가적으로 데이터가 관리되었다.
	/// 단 해당 클래스들은 보스 정보 클래스의 일부 요소와 매우 밀접한 관계에 있다.
	/// </summary>
	public bool InitializeInSpawn(NGCMonAIBossChangeCond changeCond, NGCDBMonsterBoss dbMonBoss, NGCDBMonsterBossState dbMonsterBossState)
	{
		// 기존의 요소들이 연결될 곳
		m_ChangeCond = changeCond;
		
		// 데이터들이 연결될 곳
		m_DBMonBoss = dbMonBoss;
		m_DBMonsterBossState = dbMonsterBossState;

		// 액션이 변화될 정보를 담고 있음
		m_DBMonsterAIAction = NGCDataMgr.Instance.DBMonsterAIActionDic.Get(m_DBMonsterBossState.ACTION_ID);
		if (m_DBMonsterAIAction == null)
		{
			return false;
		}
		
		// 액션이 적용될 조건 정보
		m_DBMonsterAICon = NGCDataMgr.Instance.DBMonsterAIConDic.Get(m_DBMonsterBossState.CONDITION_ID);
		if (m_DBMonsterAICon == null)
		{
			return false;
		}
	
		m_ArgsForRevert = new object[m_DBMonsterAIAction.effectList.Count];
		
		foreach(int skillIndex in m_DBMonsterBossState.conditionSkillList)
		{
			NGCMonsterSkillData skillData = m_ChangeCond.MonSkill.GetSkillDataByPos(skillIndex);
			if(skillData != null)
			{
				m_haveSkillList.Add(skillData);
			}
		}
		
		SetSatisfyCheckConditionForAnd();
		
		// 상태는 유지되는 타입인가?
		if (m_DBMonsterBossState.KEEP_TIME > 0)
		{
			m_IsKeepTime = true;
		}
		else
		{
			m_IsKeepTime = false;
		}
		m_Duration = m_DBMonsterBossState.KEEP_TIME;

		return true;
	}
	
	/// <summary>
	/// @brief 넘어 온 인수 셋팅
	/// </summary>
	public void SaveArg(object arg, int pos)
	{
		m_ArgsForRevert[pos] = arg;
	}
	
	/// <summary>
	/// @brief 저장된 인수 얻기
	/// </summary>
	public object GetArg(int pos)
	{
		return m_ArgsForRevert[pos];
	}
	
	/// <summary>
	/// @brief 유지 시간 기록을 시작한다
	/// </summary>
	private void Start()
	{
		m_EndTime = Time.time + m_Duration;
	}
	
	/// <summary>
	/// @brief 액션을 어떤 조건에 적용 또는 회복 시킨다.
	/// @param[in] isApply true(액션을 적용 한다) false(액션을 회복한다).
	/// </summary>
	public void ApplyAction(bool isApply = true)
	{
		if (isApply)
		{
			m_ChangeCond.CurStateSkillList = m_haveSkillList;
		}
		NGCMonAIStateFunction.ApplyAction(this, m_DBMonsterAIAction, !isApply);
		m_ChangeCond.ComMonster.UnitStatus.Refresh();
	}

	/// <summary>
	/// @brief 스폰시 조건에 충족하는지 체크(단일&다중 식별 알고리즘)
	/// </summary>
	public bool CheckCondtion()
	{
        // 스폰 타이밍
        if (m_DBMonsterAICon.SPW_LATER_TIME > 0.0f &&
            ChangeCond.ComMonster.SpawnTime > 0.0f &&
            m_DBMonsterAICon.SPW_LATER_TIME <= Time.time - ChangeCond.ComMonster.SpawnTime) {
            m_IsSatisfyCheckCondition[(int)CHECK_CONDITION_TYPE.SPAWN_TIME] = true;
            if (IsSatisfyCheckCondition() == true)
                return true;
        }

        // HP
        if (m_DBMonsterAICon.HP_PER > 0 && Mathf.FloorToInt((float)ChangeCond.ComMonster.CurHitPoint / (float)ChangeCond.ComMonster.maxHitPoint * 100.0f) <= m_DBMonsterAICon.HP_PER) {
            m_IsSatisfyCheckCondition[(int)CHECK_CONDITION_TYPE.HP_PER] = true;
            if (IsSatisfyCheckCondition() == true)
                return true;
        }

        // 스킬 ID
        if (m_DBMonsterAICon.SKILL_ID >= 0 &&
            ChangeCond.ComMonster.UnitSkill != null) {
            // 몬스터 스킬로 캐스팅
            NGCMonsterSkill monSkill = ChangeCond.ComMonster.UnitSkill as NGCMonsterSkill;
            // 해당 SkillNum을 찾아서
            NGCMonsterSkillData skillData = monSkill.GetSkillDataByPos(m_DBMonsterAICon.SKILL_ID);
            if (skillData != null && skillData.IsBeUsed) {
                m_IsSatisfyCheckCondition[(int)CHECK_CONDITION_TYPE.SKILL_ID] = true;
                if (IsSatisfyCheckCondition() == true)
                    return true;
            }
        }

		return false;
	}

	/// <summary>
	/// @brief 인자를 해당 정보의 상황에 맞게 AND 연산의 초기 상태 값을 설정함
	///        뒤에 이어질 조건을 위한 셋팅임
	/// </summary>
	private void SetSatisfyCheckConditionForAnd()
	{
		if (m_DBMonsterAICon.DECISION_TYPE == DefineNGCGamePlay.MON_DATA_DECISION_TYPE.AND)
		{
			if (m_DBMonsterAICon.SPW_LATER_TIME <= 0.0f)
			{
				m_IsSatisfyCheckCondition[(int)CHECK_CONDITION_TYPE.SPAWN_TIME] = true;
			}

			if (m_DBMonsterAICon.HP_PER <= 0)
			{
				m_IsSatisfyCheckCondition[(int)CHECK_CONDITION_TYPE.HP_PER] = true;
			}

			if (m_DBMonsterAICon.SKILL_ID < 0)
			{
				m_IsSatisfyCheckCondition[(int)CHECK_CONDITION_TYPE.SKILL_ID] = true;
			}
		}
	}
	
	/// <summary>
	/// @brief AND 연산에서 상황이 충족하는지 체크함
	/// </summary>
	private bool IsSatisfyCheckCondition()
	{
		if (m_DBMonsterAICon.DECISION_TYPE == DefineNGCGamePlay.MON_DATA_DECISION_TYPE.OR)
		{
			return true;
		}
		else
		{
			bool isSatisfied = true;
			foreach (bool state in m_IsSatisfyCheckCondition)
			{
				if (state == false)
				{
					isSatisfied = false;
					break;
				}
			}
			
			return isSatisfied;
		}
	}

    /// <summary>
    /// @brief 현재 조건 체크
    /// @return 이번 프레임에 처음 조건을 만족시켰는 bool값
    /// </summary>
    public bool UpdateCheckCondition() {
        if (m_PlayStateType == PLAY_STATE_TYPE.NONE && CheckCondtion() == true) {
            m_PlayStateType = PLAY_STATE_TYPE.START;

            Start();
            return true;
        }
        return false;
    }

    /// <summary>
    /// @brief 현재 상태 정보 업데이트
    /// @return 이번 프레임에 유지 시간이 끝났으면 true
    /// </summary>
    public bool Update() {
        if (m_IsKeepTime && m_PlayStateType == PLAY_STATE_TYPE.START && m_EndTime <= Time.time) {
            m_PlayStateType = PLAY_STATE_TYPE.END;
            return true;
        }
        return false;
    }
}
