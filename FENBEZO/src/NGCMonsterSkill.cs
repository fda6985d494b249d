/*
 * Chooses and runs a monster's skills. NGCMonsterSkillData wraps one database entry with its
 * cooldown state. NGCMonsterSkill holds every entry, an active subset, an optional reserved skill
 * and a global cooldown measured in Time.time. Call InitializeInSpawn to build the entries and
 * InitializeInComMon to bind the monster. After that, Update ticks cooldowns and GetSkillGeneral
 * picks a skill for UseSkill(data). EndSkillAnimation clears a used reservation and restarts both
 * cooldowns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SolriRel;

// ---------------------------------------------------------
public class NGCMonsterSkillData
{
	private BSSkill         m_BSSkill = null;
	private NGCDBMonsterSkill   m_DBMonSkill = null;
	
	private float           m_CurCoolElapsedTime = 0.0f;
	private bool            m_IsFullCool = false;

	private ComBSMonster    m_ComMon = null;
    

	/// <summary>
	/// Set by Use, and no member of this class clears it.
	/// </summary>
	bool                    m_IsBeUsed = false;
	// ---------------------------------------------------------
	// property
	public BSSkill Skill
    {
        get { return m_BSSkill; }
    }
	public bool IsFullCool
    {
        get { return m_IsFullCool; }
    }
    public bool IsBeUsed
    {
    	get 
    	{
    		return m_IsBeUsed;
    	}
    }
	public NGCDBMonsterSkill DBMonSkill
    {
        get { return m_DBMonSkill; }
    }

	// ---------------------------------------------------------
	// function
	public NGCMonsterSkillData(BSSkill bsSkill, NGCDBMonsterSkill dbMonSkill)
    {
    	m_BSSkill = bsSkill;
    	m_DBMonSkill = dbMonSkill;
    }

	/// <summary>
	/// Time builds up only until COOL is reached and then stops until ResetCoolTime. A new entry
	/// starts not ready, so with COOL 3 it can first be chosen after 3 s of updates.
	/// </summary>
	public void Update(float elaspedTime)
    {
    	if(!m_IsFullCool)
    	{
    		m_CurCoolElapsedTime += elaspedTime;
    		if(m_CurCoolElapsedTime >= m_DBMonSkill.COOL)
    		{
    			m_IsFullCool = true;
    		}
    	}
    }

	public bool CanDoSkill(float distance)
    {
    	// Both ends count: with RANGE_MIN 0 and RANGE_MAX 5, a distance of exactly 5 qualifies.
    	return (m_DBMonSkill.RANGE_MIN <= distance && distance <= m_DBMonSkill.RANGE_MAX);
    }

	public void Use()
	{
		m_IsBeUsed = true;
	}

    public void ResetCoolTime()
    {
    	m_IsFullCool = false;
    	m_CurCoolElapsedTime = 0.0f;
    }
}

// ---------------------------------------------------------
public class NGCMonsterSkill : BSUnitSkill
{
	private List<NGCMonsterSkillData> m_TotalSkillList = new List<NGCMonsterSkillData>();

	private ComBSMonster m_ComMon = null;
	private NGCDBMonster m_DBMon = null;

	private List<NGCMonsterSkillData> m_CurSkillList = null;
	private NGCMonsterSkillData m_CurUseSkill = null;
	private NGCMonsterSkillData m_ReservedSkill = null;
	private bool m_IsUsingReservedSkill = false;

	private float m_CurGlbCoolTime = 0.0f;



	// ---------------------------------------------------------
	// property
	public List<NGCMonsterSkillData> TotalSkillList
	{
		get { return m_TotalSkillList ; }
	}
	public NGCMonsterSkillData ReservedSkill
	{
		get { return m_ReservedSkill ; }
	}
	public ComBSMonster ComMon
    {
    	get { return m_ComMon; }
    }
	public bool IsUsingReservedSkill
	{
		get { return m_IsUsingReservedSkill; }
	}

	public bool SetReservedSkill(int skillPos) 
	{
		// An invalid position or an entry without a skill returns null, which also clears any
		// earlier reservation.
		m_ReservedSkill  = GetSkillDataByPos(skillPos);
		return m_ReservedSkill != null;
	}

	public List<NGCMonsterSkillData> CurSkillList
	{
		get { return m_CurSkillList ; }
		// Swapping the active list makes every entry in it that has a skill wait its full COOL
		// again.
		set {
			m_CurSkillList = value; 
			// 스킬 리스트 초기화시에 쿨타임도 초기화
			foreach(NGCMonsterSkillData skillData in m_CurSkillList)
			{
				if(skillData.Skill != null)
				{
					skillData.ResetCoolTime();
				}
			}
		}
	}

	
	// ---------------------------------------------------------
	// function

    // BSWorld 에서 캐릭터 생성 할 때 (Resource Load)
	public bool InitializeInSpawn(NGCDBMonster dbMon, BSSkillMgr skillMgr)
	{
		m_DBMon = dbMon;

		// One entry is added per database skill, even one with ID 0 or below (its skill stays
		// null), so positions match the database list that GetSkillDataByPos indexes. A failed
		// lookup returns false and leaves the list partly filled.
		foreach(NGCDBMonsterSkill dbSkill in m_DBMon.skillList)
		{
			BSSkill bsSkill = null;
			if(dbSkill.ID > 0)
			{
				bsSkill = skillMgr.Find(dbSkill.ID);
				if(bsSkill == null)
					return false;
			}
			m_TotalSkillList.Add(new NGCMonsterSkillData(bsSkill, dbSkill));
		}

		//보스의 경우, 쓸 수 있는 스킬을 DefaultAI에서 설정해주므로 전체 리스트를 셋팅하지 않는다.
		if(!dbMon.IS_BOSS)
			m_CurSkillList = m_TotalSkillList;

		m_IsUsingReservedSkill = false;

		return true;
	}

    // CreateComponents 에서 생성일 때 (GameObject + Component Preload)
	public void InitializeInComMon(ComBSMonster comMon)
	{
		m_ComMon = comMon;

		// The global cooldown ends at the current time, so a skill can be picked straight away.
		m_CurGlbCoolTime = Time.time;
	}

    // 스킬 사용
	public override bool UseSkill(BSSkill bsSkill)
	{
	    curSkill = bsSkill;

	    if(curSkill.DBSkill.Effect_ID > 0)
	    {
	    	FLEffectMgr.Instance.MakeEffect(curSkill.DBSkill.Effect_ID,m_ComMon.gameObject, m_ComMon.gameObject, curSkill) ;
	    }

	    m_ComMon.SetAniCurveFromCurSkill(curSkill);

	    if(curSkill.DBSkill.Animation_ID > 0)
	    {
	    	// If the same clip is already playing, it is rewound to 0 so the skill animation
	    	// starts over instead of continuing.
	    	if(m_ComMon.BSAnimation.CurAniClip.idx == curSkill.DBSkill.Animation_ID)
	        {
	            m_ComMon.BSAnimation.SetNormalize(curSkill.DBSkill.Animation_ID, 0.0f);
	            m_ComMon.BSAnimation.CrossFadeClip(curSkill.DBSkill.Animation_ID);
	        }
	        else
	        {
	            m_ComMon.BSAnimation.CrossFadeClip(curSkill.DBSkill.Animation_ID);
	        }
	    }

        BSSkillFunction.ApplyActionFunction(m_ComMon, m_ComMon, curSkill );

	    return true;
	}

	public NGCMonsterSkillData GetSkillData(int skillID)
	{
		foreach(NGCMonsterSkillData skillData in m_TotalSkillList)
		{
			if(skillData.Skill != null && skillData.Skill.SkillID == skillID)
			{
				return skillData;
			}
		}
		return null;
	}

	public NGCMonsterSkillData GetSkillDataByPos(int skillPos)
	{
		if(skillPos >= 0 && skillPos < m_TotalSkillList.Count && m_TotalSkillList[skillPos].Skill != null )
			return m_TotalSkillList[skillPos];
		return null;
	}

	/// <summary>
	/// Marks a reservation as in use only when this entry is the reserved one, then runs its skill
	/// and flags the entry as used.
	/// </summary>
	public void UseSkill(NGCMonsterSkillData skillData)
	{
		m_CurUseSkill = skillData;
		if(m_ReservedSkill == skillData)
		{
			m_IsUsingReservedSkill = true;
		}
		UseSkill(m_CurUseSkill.Skill);
		m_CurUseSkill.Use();
	}

	public void ResetCoolTime()
	{
		// m_CurUseSkill must have been set by UseSkill(data). For the global cooldown, calling at
		// 10 s with SKILL_GLB_COOL 2 blocks GetSkillGeneral until after 12 s.
		m_CurUseSkill.ResetCoolTime();
	    m_CurGlbCoolTime = Time.time + m_ComMon.MonAI.AIData.GetValueF(NGCMonAIData.VAR_TYPE.SKILL_GLB_COOL) ;
	}

	public void EndSkillAnimation()
	{
		if(m_IsUsingReservedSkill)
		{
			m_IsUsingReservedSkill = false;
			m_ReservedSkill = null;
		}
		ResetCoolTime();
	}

	public NGCMonsterSkillData GetSkillGeneral()
	{
		// Without an enemy, or while the global cooldown is still running, nothing is chosen.
		if(m_ComMon.MonAI.Enemy == null || m_CurGlbCoolTime > Time.time)
			return null;

		// A reserved skill wins without any check of its own cooldown or range.
		if(m_ReservedSkill != null)
		{
			m_IsUsingReservedSkill = true;
			return m_ReservedSkill;
		}

		float disForEnemy = Vector3.Distance(m_ComMon.transform.position, m_ComMon.MonAI.Enemy.transform.position) ;

		List<NGCMonsterSkillData> avaliableSkillList = new List<NGCMonsterSkillData>();
		foreach(NGCMonsterSkillData skillData in m_CurSkillList)
		{
			if(skillData.Skill != null && skillData.IsFullCool && skillData.CanDoSkill(disForEnemy) )
			{
				avaliableSkillList.Add(skillData);
			}
		}

		if(avaliableSkillList.Count > 0)
		{
			// The int overload of Random.Range leaves out its upper bound, so each of the n ready,
			// in-range skills has a 1/n chance.
			int randIdx = UnityEngine.Random.Range(0, avaliableSkillList.Count);
			return avaliableSkillList[randIdx];
		}

		return null;
	}

	public void Update(float elapsedTime)
	{
		// Entries without a skill are skipped, and only the active list's cooldowns advance.
		foreach(NGCMonsterSkillData skillData in m_CurSkillList)
		{
			if(skillData.Skill != null)
			{
				skillData.Update(elapsedTime);
			}
		}
	}

}
