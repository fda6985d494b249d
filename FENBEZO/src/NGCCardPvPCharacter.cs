/*
 * Holds one side's battle state in card PvP mode: a queue of jinn cards whose front entry is the
 * card in play, plus a parallel list of per-card initial data. Init copies both arrays and calls
 * SetStatus, which loads HP, attack ranges, defence and gauge rates from the front entries;
 * SetNextCard drops the front pair and loads the next. Each UpdateGauge call either drains stun or
 * adds the gauge rates. The pop methods consume 100 points to report a ready attack or skill. Stun
 * indicators on NGCCardBTGameMgr.root are shown and hidden from here, indexed by is1p.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

// 전투 모드에서 사용하는 카드 클래스.
public class NGCCardPvPCharacter
{
    /// <summary>
    /// Read once when the object is constructed; supplies the damage random range and the attribute
    /// coefficients.
    /// </summary>
    NGCDataJinnPvPInfo jinnPvPInfo = NGCDataMgr.Instance.DataVar.jinnPvPInfo;

    private MTRandom m_random;

    /// <summary>
    /// Index 0 of both lists is the current card; SetNextCard removes from both together, so they
    /// must stay aligned.
    /// </summary>
    private List<NGCItemJinn> m_jinnList;
    private List<NGCWCFWebCartBTLog_Init> m_jinnWebInitData;

    public NGCItemJinn[] JinnArray
    {
        // Returns a new array on each call, or null before Init.
        get { return m_jinnList == null ? null : m_jinnList.ToArray(); }
    }

    private int m_nKillCount = 0;
    public int KillCount
    {
        get { return m_nKillCount; }
    }

    private float m_fBTSkillValue = 0.0f;

    /// <summary>
    /// Points added to each gauge per UpdateGauge call while not stunned; SetStatus sets them from
    /// the init data.
    /// </summary>
    public float m_fAttackAddGauge;
    public float m_fSkillAddGauge;

    public float m_skillUpdateGauge;
    /// <summary>
    /// The gauge counts toward 100 and can exceed it until popped, so the percent can exceed 1; 50
    /// gives 0.5.
    /// </summary>
    public float SkillGaugePercent
    {
        get { return m_skillUpdateGauge / 100.0f; }
    }

    public float m_attackUpdateGauge;
    public float AttackGaugePercent
    {
        get { return m_attackUpdateGauge / 100.0f; }
    }

    /// <summary>
    /// Remaining stun, drained by 0.01 per UpdateGauge call; while it is above zero no gauge grows
    /// and no gauge can be popped.
    /// </summary>
    public float m_fStunTime;

    private int m_hpMax;
    private int m_hp;

    public float SkillCoolTimeSecond
    {
        get
        {
            // Equals 1 / rate, the number of calls needed to fill 100 divided by 100, which
            // matches the 0.01-per-call scale used to drain stun. A rate of 2 gives 50 calls and
            // 0.5; a rate of 0 yields infinity.
            float skillCoolTimeSec = 100.0f / m_fSkillAddGauge / 100.0f;
            return skillCoolTimeSec;
        }
    }

    public float AttackCoolTimeSecond
    {
        get
        {
            float attackCoolTimeSec = 100.0f / m_fAttackAddGauge / 100.0f;
            return attackCoolTimeSec;
        }
    }

    public int HpMax
    {
        get { return m_hpMax; }
    }
    public int HP
    {
        get { return m_hp; }
    }

    public int m_mAttack_min;
    public int m_mAttack_max;

    public int Damage_M
    {
        get
        {
            System.Int64 parmsDelta = m_mAttack_max - m_mAttack_min;
            // The delta is computed in int before widening, and the result depends on
            // MTRandom.GetRandom. Convert.ToInt32 rounds to the nearest integer, with halves going
            // to the even number.
            float fDamage = m_mAttack_min + m_random.GetRandom(parmsDelta);
            int nDamage = System.Convert.ToInt32(fDamage);
            return nDamage;
        }
    }

    public int Damage_Average_M
    {
        get
        {
            // Math.Round's default sends halves to even: min 9 and max 12 give 10.5, which becomes
            // 10.
            int nDamage = (int)System.Math.Round((m_mAttack_min + m_mAttack_max) * 0.5f);
            return nDamage;
            
        }
    }

    public int m_pAttack_min;
    public int m_pAttack_max;

    public int Damage_P
    {
        get
        {
            System.Int64 parmsDelta = m_pAttack_max - m_pAttack_min;
            float fDamage = m_pAttack_min + m_random.GetRandom(parmsDelta);
            int nDamage = System.Convert.ToInt32(fDamage);
            return nDamage;
        }
    }

    public int Damage_Average_P
    {
        get
        {
            int nDamage = (int)System.Math.Round((m_pAttack_min + m_pAttack_max) * 0.5f);
            return nDamage;
        }
    }

    private int m_mDefence;
    private int m_pDefence;

    public int DeFence_M
    {
        get { return m_mDefence; }
    }
    public int DeFence_P
    {
        get { return m_pDefence; }
    }

    public int Attribute
    {
        // Like BT_Skill and GetAttributeRate, this reads the front card, so an empty list throws
        // ArgumentOutOfRangeException.
        get { return m_jinnList[0].Attribute; }
    }

    public bool IsHaveNextCard
    {
        // The check is for more than one card because index 0 is the card already in play.
        get { return m_jinnList.Count > 1; }
    }


    public DefineNGCPvP.BT_SKILL_PK BT_Skill
    {
        get { return (DefineNGCPvP.BT_SKILL_PK)m_jinnList[0].BT_Skill_ID; }
    }

    /// <summary>
    /// Once a SPEED_ATTACK card has popped its skill, this stays true. That blocks further skill
    /// pops and keeps the skill gauge at 0 until SetStatus resets it.
    /// </summary>
    private bool m_bUseSpeedAttackSkill = false;
    public bool UseSpeedAttackSkill
    {
        get { return m_bUseSpeedAttackSkill; }
        set { m_bUseSpeedAttackSkill = value; }
    }
    public bool is1p = false;

    /// <summary>
    /// Clamps into 0..HpMax: 150 with a max of 120 stores 120, and -5 stores 0.
    /// </summary>
    public void SetHp(int Hp)
    {
        m_hp = Hp;
        if (m_hp > m_hpMax)
        {
            m_hp = m_hpMax;
        }

        if (m_hp < 0)
        {
            m_hp = 0;
        }
    }

    public void addKillCount()
    {
        ++m_nKillCount;
    }

    public bool IsDie()
    {
        return m_hp <= 0;
    }

    // 진을 표시할 정보를 하나 지운다.
    public bool SetNextCard()
    {
        // Both lists lose their front entry. False means no card was left before or none remains
        // after; otherwise SetStatus loads the new front card.
        if (m_jinnList.Count < 1)
            return false;

        m_jinnList.RemoveAt(0);
        m_jinnWebInitData.RemoveAt(0);

        // 남은 진이 없으면...
        if (m_jinnList.Count <= 0)
            return false;

        // 다음 진의 정보를 셋팅한다.
        return SetStatus();
    }

    public void Init(MTRandom random, NGCItemJinn[] jinnArray, NGCWCFWebCartBTLog_Init[] jinnInitDataArray)
    {
        m_random = random;

        if (jinnArray.Length != jinnInitDataArray.Length)
        {
            //에러.
        }

        // Null entries are dropped from each array separately, so the two lists line up only when
        // nulls sit at the same positions in both.
        m_jinnList = new List<NGCItemJinn>();
        for (int i = 0; i < jinnArray.Length; ++i)
        {
            if(jinnArray[i] != null)
                m_jinnList.Add(jinnArray[i]);
        }

        m_jinnWebInitData = new List<NGCWCFWebCartBTLog_Init>();
        for (int i = 0; i < jinnInitDataArray.Length; ++i)
        {
            if(jinnInitDataArray[i] != null)
                 m_jinnWebInitData.Add(jinnInitDataArray[i]);
        }
           

        // 첫 번째 진의 정보를 셋팅한다.
        SetStatus();
    }

    /// <summary>
    /// Returns the upper coefficient when this card's attribute beats the opponent's, and the
    /// inferior one when it loses. The cases form the cycle WIND &gt; EARTH &gt; WATER &gt;
    /// WATER_FLAME &gt; LUV &gt; FLAME &gt; WIND. Equal, non-adjacent or unlisted attributes give
    /// 1.0.
    /// </summary>
    public float GetAttributeRate(int opponentAttribute)
    {
        // 공격자의 속성과 방어자의 속성을 비교하여 적용할 데미지 비율을 계산해 뱉는다.

        int attribute = m_jinnList[0].Attribute;

        switch (attribute)
        {
            case (int)DefineNGCPvP.Jinn.Attribute.WIND:
                if (opponentAttribute == (int)DefineNGCPvP.Jinn.Attribute.EARTH)
                    return jinnPvPInfo.AttributeCoefficient_Upper;
                else if (opponentAttribute == (int)DefineNGCPvP.Jinn.Attribute.FLAME)
                    return jinnPvPInfo.AttributeCoefficient_Inferior;
                break;

            case (int)DefineNGCPvP.Jinn.Attribute.FLAME:
                if (opponentAttribute == (int)DefineNGCPvP.Jinn.Attribute.WIND)
                    return jinnPvPInfo.AttributeCoefficient_Upper;
                else if (opponentAttribute == (int)DefineNGCPvP.Jinn.Attribute.LUV)
                    return jinnPvPInfo.AttributeCoefficient_Inferior;
                break;

            case (int)DefineNGCPvP.Jinn.Attribute.EARTH:
                if (opponentAttribute == (int)DefineNGCPvP.Jinn.Attribute.WATER)
                    return jinnPvPInfo.AttributeCoefficient_Upper;
                else if (opponentAttribute == (int)DefineNGCPvP.Jinn.Attribute.WIND)
                    return jinnPvPInfo.AttributeCoefficient_Inferior;
                break;

            case (int)DefineNGCPvP.Jinn.Attribute.WATER_FLAME:
                if (opponentAttribute == (int)DefineNGCPvP.Jinn.Attribute.LUV)
                    return jinnPvPInfo.AttributeCoefficient_Upper;
                else if (opponentAttribute == (int)DefineNGCPvP.Jinn.Attribute.WATER)
                    return jinnPvPInfo.AttributeCoefficient_Inferior;
                break;

            case (int)DefineNGCPvP.Jinn.Attribute.WATER:
                if (opponentAttribute == (int)DefineNGCPvP.Jinn.Attribute.WATER_FLAME)
                    return jinnPvPInfo.AttributeCoefficient_Upper;
                else if (opponentAttribute == (int)DefineNGCPvP.Jinn.Attribute.EARTH)
                    return jinnPvPInfo.AttributeCoefficient_Inferior;
                break;

            case (int)DefineNGCPvP.Jinn.Attribute.LUV:
                if (opponentAttribute == (int)DefineNGCPvP.Jinn.Attribute.FLAME)
                    return jinnPvPInfo.AttributeCoefficient_Upper;
                else if (opponentAttribute == (int)DefineNGCPvP.Jinn.Attribute.WATER_FLAME)
                    return jinnPvPInfo.AttributeCoefficient_Inferior;
                break;

            default:
                return 1.0f;
        }

        return 1.0f;
    }

    // 맥스치 스킬 게이지 만큼 획득했는지 검사한다.
    public bool popMaxSkillGauge()
    {
        if (m_fStunTime > 0.0f)
            return false;

        // The threshold is 100 or more. The excess carries over and is rounded to two decimals, so
        // 103.5 leaves 3.5.
        if (m_skillUpdateGauge > 100.0f ||
            m_skillUpdateGauge.Equals(100.0f))
        {
            m_skillUpdateGauge -= 100.0f;
            m_skillUpdateGauge = (float)Math.Round(m_skillUpdateGauge, 2);

            // For a SPEED_ATTACK card that already used its skill, the 100 points are still
            // consumed but false is returned. The flag below is set for every card type, though
            // only SPEED_ATTACK checks it.
            if (m_jinnList[0].BT_Skill_ID == (int)DefineNGCPvP.BT_SKILL_PK.SPEED_ATTACK &&
                m_bUseSpeedAttackSkill == true)
                return false;

            m_bUseSpeedAttackSkill = true;

            return true;
        }

        return false;
    }

    // 맥스치 공격 게이지 만큼 획득했는지 검사한다.
    public bool popMaxAttackGauge()
    {
        if (m_fStunTime > 0.0f)
            return false;

        if (m_attackUpdateGauge > 100.0f ||
            m_attackUpdateGauge.Equals(100.0f))
        {
            m_attackUpdateGauge -= 100.0f;
            m_attackUpdateGauge = (float)Math.Round(m_attackUpdateGauge, 2);

            return true;
        }

        return false;
    }

    // 이펙트를 발생해야 할 일이 있는지 검사한다.
    public bool isHaveEvent()
    {
        if (m_fStunTime > 0.0f)
            return false;

        // Checks readiness without consuming any gauge, unlike the pop methods.
        return (m_attackUpdateGauge >= 100.0f ||
             m_attackUpdateGauge.Equals(100.0f)||
            (m_skillUpdateGauge >= 100.0f ||
             m_skillUpdateGauge.Equals(100.0f)));
    }

    private float GetSkillIncrease(DefineNGCGamePlay.STATUS_TYPE IncreaseOptionType)
    {
        // AddOptions and AddOptionValues are parallel arrays and every matching type is summed, so
        // types [3,5,3] with values [10,20,5] give 15 for type 3.
        int[] arrayOption = m_jinnList[0].AddOptions;
        int[] arrayOptionValue = m_jinnList[0].AddOptionValues;

        float fSkillIncrease = 0.0f;

        if (arrayOption != null && arrayOption.Length > 0)
        {
            for (int i = 0; i < arrayOption.Length; ++i )
            {
                if (arrayOption[i] == (int)IncreaseOptionType)
                {
                    fSkillIncrease += arrayOptionValue[i];
                }
            }
        }

        return fSkillIncrease;
    }

    public void SetAttackGauge_Zero()
    {
        m_attackUpdateGauge = 0.0f;
    }

    public bool SetStatus()
    {
        if (m_jinnList.Count <= 0)
            return false;

        // 킬수 초기화
        m_nKillCount = 0;

        m_skillUpdateGauge = 0.0f;
        m_attackUpdateGauge = 0.0f;
        m_fStunTime = 0.0f;

        float fCalc = 0.0f;

        // 피를 초기화한다.
        m_hp = m_jinnWebInitData[0].Hp;
        // HP starts full, with the max taken from the init data for this card.
        m_hpMax = m_hp;

        // 최대 공격력을 초기화한다.
        fCalc = m_jinnList[0].MAttack * (1.0f - jinnPvPInfo.DamageRandomRange);
        // Min and max are the base value scaled by 1 - and 1 + DamageRandomRange, then rounded: a
        // base of 100 with range 0.1 gives 90 and 110.
        m_mAttack_min = (int)Math.Round(fCalc);
        fCalc = m_jinnList[0].MAttack * (1.0f + jinnPvPInfo.DamageRandomRange);
        m_mAttack_max = (int)Math.Round(fCalc);

        // 최대 공격력을 초기화한다.
        fCalc = m_jinnList[0].PAttack * (1.0f - jinnPvPInfo.DamageRandomRange);
        m_pAttack_min = (int)Math.Round(fCalc);
        fCalc = m_jinnList[0].PAttack * (1.0f + jinnPvPInfo.DamageRandomRange);
        m_pAttack_max = (int)Math.Round(fCalc);

        // 방어력을 초기화 한다.
        m_mDefence = (int)System.Math.Round(m_jinnList[0].MDefense);
        m_pDefence = (int)System.Math.Round(m_jinnList[0].PDefense);

        // Looks up the battle row matching this card's star grade and grade, then takes the values
        // for its battle skill.
        DBJinnBattle stdDBJinnBattle = new DBJinnBattle(m_jinnList[0].StarGrade, m_jinnList[0].Grade);
        DBJinnBattle dbJinnBattle = NGCDataMgr.Instance.DBNJinnBattleListB.Get(stdDBJinnBattle, new DBJinnBattleComparer());
        DBJinnBattle.Values values = dbJinnBattle.GetValues(m_jinnList[0].BT_Skill_ID);

        m_fAttackAddGauge = m_jinnWebInitData[0].AttackAddGauge;
        m_fSkillAddGauge = m_jinnWebInitData[0].SkillAddGauge;
        // Scales the stored power by 0.0001, so 2500 becomes 0.25.
        m_fBTSkillValue = values.BattleSkillPower * 0.0001f;
        m_bUseSpeedAttackSkill = false;

        return true;
    }

    // 스턴 시간을 증가시킨다.
    public void AddStunTime(float fTime)
    {
        // Cards with the BATTLE_INIT skill ignore stun entirely.
        if (m_jinnList[0].BT_Skill_ID == (int)DefineNGCPvP.BT_SKILL_PK.BATTLE_INIT)
            return;

        m_fStunTime += fTime;

        // Indicator 0 belongs to the 1p side and 1 to the other; it is shown whenever the total
        // stun stays positive.
        if (m_fStunTime > 0.0f)
        {
            if (is1p == true)
            {
                if (NGCCardBTGameMgr.root.m_objStun[0] != null)
                    NGCCardBTGameMgr.root.m_objStun[0].SetActive(true);
            }
            else
            {
                if (NGCCardBTGameMgr.root.m_objStun[1] != null)
                    NGCCardBTGameMgr.root.m_objStun[1].SetActive(true);
            }
        }
    }     

    public void UpdateGauge()
    {
        // 스턴 상태면 스턴 시간을 감소시킨다.
        if (m_fStunTime > 0.0f)
        {
            // Stun of 0.05 lasts about five calls. The indicator is hidden only when the value
            // drops below zero; a value that lands exactly on 0 is hidden on the next call by the
            // else branch.
            m_fStunTime -= 0.01f;

            if (m_fStunTime < 0.0f)
            {
                m_fStunTime = 0.0f;

                if (is1p == true)
                {
                    if (NGCCardBTGameMgr.root.m_objStun[0] != null)
                        NGCCardBTGameMgr.root.m_objStun[0].SetActive(false);
                }
                else
                {
                    if (NGCCardBTGameMgr.root.m_objStun[1] != null)
                        NGCCardBTGameMgr.root.m_objStun[1].SetActive(false);
                }
            }
        }
        else // 그렇지 않으면 게이지 생산 및 스턴 이펙트 중지.
        {
            m_attackUpdateGauge += m_fAttackAddGauge;
            m_skillUpdateGauge += m_fSkillAddGauge;

            // Keeps the skill gauge pinned at 0 after a SPEED_ATTACK card has used its skill.
            if (m_jinnList[0].BT_Skill_ID == (int)DefineNGCPvP.BT_SKILL_PK.SPEED_ATTACK &&
                m_bUseSpeedAttackSkill == true)
                m_skillUpdateGauge = 0.0f;

            if (is1p == true)
            {
                if (NGCCardBTGameMgr.root.m_objStun[0] != null)
                    NGCCardBTGameMgr.root.m_objStun[0].SetActive(false);
            }
            else
            {
                if (NGCCardBTGameMgr.root.m_objStun[1] != null)
                    NGCCardBTGameMgr.root.m_objStun[1].SetActive(false);
            }
        }

        // Rounding on every call keeps repeated additions such as 0.1 from drifting by tiny
        // fractions around the 100 threshold.
        m_attackUpdateGauge = (float)Math.Round(m_attackUpdateGauge, 2);
        m_skillUpdateGauge = (float)Math.Round(m_skillUpdateGauge, 2);
    }
}
