/*
 * Runs short timed UI animations for a card battle. Each public Show_ method registers one private
 * step function with a 0.7 second timer and an optional completion callback, and Update calls
 * every registered step once per frame. Each step drains its own timer by Time.deltaTime and turns
 * it into progress to drive gauge sprites or HP values on NGCCardBTGameMgr.root. When the timer
 * expires, the step snaps to the final value and unregisters itself, which runs the callback. The
 * static root field exposes the live instance between Awake and OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class NGCCardPVP_2DEventMgr : MonoBehaviour {

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; other code reaches the manager through it, so it is
    /// null before Awake and after destruction.
    /// </summary>
    public static NGCCardPVP_2DEventMgr root = null;

    /// <summary>
    /// Start and end HP read by Update_AttackerHpUp and Update_NextStart_HpUp; both Show_ methods
    /// overwrite them, so starting one while the other runs changes the values the running one
    /// interpolates.
    /// </summary>
    private int m_nHpUp_HP_Start;
    private int m_nHpUp_HP_End;
    /// <summary>
    /// Steps currently running. The dictionaries below are keyed by the same delegates; a new
    /// delegate built from the same method on this instance compares equal, which is why each step
    /// finds its entries by constructing a fresh one.
    /// </summary>
    private List<DefineNGCGamePlay.FUNC_DEFAULT> m_listUpdateFunc = new List<DefineNGCGamePlay.FUNC_DEFAULT>();
    private Dictionary<DefineNGCGamePlay.FUNC_DEFAULT,DefineNGCGamePlay.FUNC_DEFAULT> m_dicFuncEnd = new Dictionary<DefineNGCGamePlay.FUNC_DEFAULT,DefineNGCGamePlay.FUNC_DEFAULT>();
    private Dictionary<DefineNGCGamePlay.FUNC_DEFAULT, float> m_dicUpdateTime = new Dictionary<DefineNGCGamePlay.FUNC_DEFAULT, float>();

	void Awake () 
    {
        root = this;	
	}

    void OnDestroy()
    {
        root = null;
    }

    // Update is called once per frame
    void Update () 
    {
        // Iterates over a copy because a step that finishes calls EndUpdateList and removes itself
        // from the list during the loop.
        DefineNGCGamePlay.FUNC_DEFAULT[] arrUpdateFunc = m_listUpdateFunc.ToArray();
        for (int i = 0; i < arrUpdateFunc.Length; ++i)
        {
            arrUpdateFunc[i]();
        }
	}

    private void EndUpdateList(DefineNGCGamePlay.FUNC_DEFAULT funcUpdateEnd)
    {
        // The entry exists because AddUpdateList wrote it; the callback runs before removal, and
        // the timer and callback entries stay in the dictionaries until the next registration
        // overwrites them.
        if (m_dicFuncEnd[funcUpdateEnd] != null)
        {
            m_dicFuncEnd[funcUpdateEnd]();
        }

        m_listUpdateFunc.Remove(funcUpdateEnd);
    }

    private void AddUpdateList(DefineNGCGamePlay.FUNC_DEFAULT funcUpdate, float fUpdateTime, DefineNGCGamePlay.FUNC_DEFAULT funcEnd)
    {
        // Registering a step that is already running resets its timer and callback but adds a
        // second list entry, so it is stepped twice per frame.
        m_dicUpdateTime[funcUpdate] = fUpdateTime;
        m_dicFuncEnd[funcUpdate] = funcEnd;

        m_listUpdateFunc.Add(funcUpdate);
    }

    public void Show_Attacker_HpUp(int startHP, int endHp, DefineNGCGamePlay.FUNC_DEFAULT funcEnd)
    {
        m_nHpUp_HP_Start = startHP;
        m_nHpUp_HP_End = endHp;

        AddUpdateList(new DefineNGCGamePlay.FUNC_DEFAULT( Update_AttackerHpUp ), 0.7f, funcEnd);
    }

    public void Show_NextStart_HpUp(int attacker_StartHP, int attacker_EndHp, DefineNGCGamePlay.FUNC_DEFAULT funcEnd)
    {
        m_nHpUp_HP_Start = attacker_StartHP;
        m_nHpUp_HP_End = attacker_EndHp;

        AddUpdateList(new DefineNGCGamePlay.FUNC_DEFAULT(Update_NextStart_HpUp), 0.7f, funcEnd);
    }

    public void Show_Start_HpUp(DefineNGCGamePlay.FUNC_DEFAULT funcEnd)
    {

        AddUpdateList(new DefineNGCGamePlay.FUNC_DEFAULT(Update_Start_HpUp), 0.7f, funcEnd);
    }

    public void Show_Attacker_SkillGagueDown()
    {
        // No end callback is passed, so EndUpdateList only unregisters the step.
        AddUpdateList(new DefineNGCGamePlay.FUNC_DEFAULT(Update_Attacker_SkillGagueDown), 0.7f, null);
    }

    public void Show_Attacker_AttackGagueDown()
    {
        AddUpdateList(new DefineNGCGamePlay.FUNC_DEFAULT(Update_Attacker_AttackGagueDown), 0.7f, null);
    }

    // 공격 게이지를 비운다.
    private void Update_Attacker_AttackGagueDown()
    {
        m_dicUpdateTime[new DefineNGCGamePlay.FUNC_DEFAULT(Update_Attacker_AttackGagueDown)] -= Time.deltaTime;

        // isMyTurn selects gauge slot 0, otherwise slot 1. fillAmount falls from 1 to 0 over 0.7 s
        // (0.35 s left gives 0.5); on the last frame the ratio goes negative before being forced
        // to 0.
        UISprite attackGauge = PVP_Production_Mgr.Instance.isMyTurn ? NGCCardBTGameMgr.root.m_spGauge_Attack[0] : NGCCardBTGameMgr.root.m_spGauge_Attack[1];
        attackGauge.fillAmount = m_dicUpdateTime[new DefineNGCGamePlay.FUNC_DEFAULT(Update_Attacker_AttackGagueDown)] / 0.7f;

        if (m_dicUpdateTime[new DefineNGCGamePlay.FUNC_DEFAULT(Update_Attacker_AttackGagueDown)] < 0.0f)
        {
            attackGauge.fillAmount = 0.0f;
            EndUpdateList(new DefineNGCGamePlay.FUNC_DEFAULT(Update_Attacker_AttackGagueDown)); 
        }
    }

    // 스킬 게이지를 비운다.
    private void Update_Attacker_SkillGagueDown()
    {
        m_dicUpdateTime[new DefineNGCGamePlay.FUNC_DEFAULT(Update_Attacker_SkillGagueDown)] -= Time.deltaTime;

        UISprite skillGauge = PVP_Production_Mgr.Instance.isMyTurn ? NGCCardBTGameMgr.root.m_spGauge_SKill[0] : NGCCardBTGameMgr.root.m_spGauge_SKill[1];
        skillGauge.fillAmount = m_dicUpdateTime[new DefineNGCGamePlay.FUNC_DEFAULT(Update_Attacker_SkillGagueDown)] / 0.7f;

        if (m_dicUpdateTime[new DefineNGCGamePlay.FUNC_DEFAULT(Update_Attacker_SkillGagueDown)] < 0.0f)
        {
            skillGauge.fillAmount = 0.0f;
            EndUpdateList(new DefineNGCGamePlay.FUNC_DEFAULT(Update_Attacker_SkillGagueDown));
        }
    }

    // 다음 턴 시작에 HP가 달라지는 경우 HP를 올려준다.
    private void Update_NextStart_HpUp()
    {
        m_dicUpdateTime[new DefineNGCGamePlay.FUNC_DEFAULT(Update_NextStart_HpUp)] -= Time.deltaTime;
        // Progress rises from 0 to 1 as the timer drains: 0.35 s left gives 0.5. The defending
        // side fills from 0 toward HpMax while the attacking side moves from start toward end HP;
        // start 100 and end 200 give 150 at 0.5.
        float fPercent = 1.0f - m_dicUpdateTime[new DefineNGCGamePlay.FUNC_DEFAULT(Update_NextStart_HpUp)] / 0.7f;

        int nCurHp = (int)(NGCCardBTGameMgr.root.Defender.HpMax * fPercent);
        NGCCardBTGameMgr.root.Defender.SetHp(nCurHp);

        nCurHp = (int)((m_nHpUp_HP_End - m_nHpUp_HP_Start) * fPercent);
        NGCCardBTGameMgr.root.Attacker.SetHp(m_nHpUp_HP_Start + nCurHp);

        NGCCardBTGameMgr.root.UpdateHpUI(true);

        // On the frame the timer crosses zero, progress exceeds 1, so the exact final values are
        // written again before unregistering.
        if (m_dicUpdateTime[new DefineNGCGamePlay.FUNC_DEFAULT(Update_NextStart_HpUp)] < 0.0f)
        {
            NGCCardBTGameMgr.root.Defender.SetHp(NGCCardBTGameMgr.root.Defender.HpMax);
            NGCCardBTGameMgr.root.Attacker.SetHp(m_nHpUp_HP_End);

            NGCCardBTGameMgr.root.UpdateHpUI(true);

            EndUpdateList(new DefineNGCGamePlay.FUNC_DEFAULT(Update_NextStart_HpUp));
        }
    }
    // 시작 HP를 올려준다.
    private void Update_Start_HpUp()
    {
        m_dicUpdateTime[new DefineNGCGamePlay.FUNC_DEFAULT(Update_Start_HpUp)] -= Time.deltaTime;

        // Index 0 is the attacking side and 1 the defending side; both fill from 0 to their own
        // HpMax with the same progress.
        for (int i = 0; i < 2; ++i)
        {
            NGCCardPvPCharacter pvpChar = (i == 0) ? NGCCardBTGameMgr.root.Attacker : NGCCardBTGameMgr.root.Defender;

            float fPercent = 1.0f - m_dicUpdateTime[new DefineNGCGamePlay.FUNC_DEFAULT(Update_Start_HpUp)] / 0.7f;

            int nHp = (int)(pvpChar.HpMax * fPercent);
            pvpChar.SetHp(nHp);
        }

        NGCCardBTGameMgr.root.UpdateHpUI(true);        
        if (m_dicUpdateTime[new DefineNGCGamePlay.FUNC_DEFAULT(Update_Start_HpUp)] < 0.0f)
        {
            NGCCardBTGameMgr.root.Attacker.SetHp(NGCCardBTGameMgr.root.Attacker.HpMax);
            NGCCardBTGameMgr.root.Defender.SetHp(NGCCardBTGameMgr.root.Defender.HpMax);
            NGCCardBTGameMgr.root.UpdateHpUI(true);

            EndUpdateList(new DefineNGCGamePlay.FUNC_DEFAULT(Update_Start_HpUp));
        }
    }

    // 공격자의 HP를 업데이트한다.
    private void Update_AttackerHpUp()
    {
        m_dicUpdateTime[new DefineNGCGamePlay.FUNC_DEFAULT(Update_AttackerHpUp)] -= Time.deltaTime;
        float fPercent = 1.0f - m_dicUpdateTime[new DefineNGCGamePlay.FUNC_DEFAULT(Update_AttackerHpUp)] / 0.7f;

        // The difference is scaled and then added, so a drop (end below start) animates the same
        // way; SetHp clamps each value into 0..HpMax.
        int nCurHp = (int)((m_nHpUp_HP_End - m_nHpUp_HP_Start) * fPercent);
        NGCCardBTGameMgr.root.Attacker.SetHp(m_nHpUp_HP_Start + nCurHp);

        NGCCardBTGameMgr.root.UpdateHpUI(true);
        if (m_dicUpdateTime[new DefineNGCGamePlay.FUNC_DEFAULT(Update_AttackerHpUp)] < 0.0f)
        {
            NGCCardBTGameMgr.root.Attacker.SetHp(m_nHpUp_HP_End);
            NGCCardBTGameMgr.root.UpdateHpUI(true);

            EndUpdateList(new DefineNGCGamePlay.FUNC_DEFAULT(Update_AttackerHpUp));
        }
    }
}
