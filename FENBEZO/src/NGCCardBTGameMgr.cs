/*
 * Replays a two-sided card battle scene and keeps its UI in step. Awake builds the two characters
 * from the selected deck and the enemy data, seeding the shared generator from the match seed.
 * Start then plays the opening animation. Update advances both characters' gauges in fixed
 * 0.01-second ticks until one of them is ready to act. Each skill or attack takes the next entry
 * from the manager's attack log, splits its damage into per-hit amounts, and plays a timeline. The
 * timeline's collision and event callbacks apply those hits. Its completion callbacks chain the
 * stun, the death, the next card, kill banners and the result screen, and set m_bUpdate so the
 * tick loop resumes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SolriRel;

public class NGCCardBTGameMgr : MonoBehaviour {
    /// <summary>
    /// Points at the live instance from Awake until OnDestroy. Every timeline-complete handler
    /// returns early when it is null, so callbacks that arrive after the scene is torn down do
    /// nothing.
    /// </summary>
    public	static NGCCardBTGameMgr	root;

    public UILabel[]	m_laUserName;
    public UILabel[] m_laUserWinPoint;
    public UILabel[] m_laUserLv;
    public UISprite[] m_laUserChaIcon;
    public UI_Guild_Symbol[] m_scSymbol;
    
    public Card_Image[] m_cardImgInfo;
    public Card_Image[] m_cardImgInfoAttack;

    public PsdLayerSpriteFont[]	m_laHp;
    public PsdLayerSpriteFont[] m_laAttack_P;
    public PsdLayerSpriteFont[] m_laDefence_P;	

    public UITexture[]	m_cardDeckIcon_1p;
    public UITexture[]	m_cardDeckIcon_2p;

    public UISprite[] m_cardDeckIconDie_1p;
    public UISprite[] m_cardDeckIconDie_2p;

    public UISprite[] m_cardDeckPlayerMask_1p;
    public UISprite[] m_cardDeckPlayerMask_2p;

    public Transform[] m_trCard_01;

    public UISprite[]	m_spGauge_G_Hp;
	public UISprite[] m_spGauge_R_Hp;
    public UISprite[] m_spGauge_G_HpBG;
    public UISprite[] m_spGauge_R_HpBG;    
    public UISprite[]	m_spGauge_Attack;
    public UISprite[]	m_spGauge_SKill;

    public UISprite[] m_spGauge_SKillBG;

    public UILabel[]	m_laSkillCoolTime1;
    public UILabel[] m_laSkillCoolTime2;

    public UILabel[]	m_laAttackCoolTime1;
    public UILabel[] m_laAttackCoolTime2;

    public UILabel[]	m_laAttribute;
    public UILabel[]	m_laSkillName;
    public GameObject[] m_objAttackName;
    public UISprite[] m_spAttributeRate;
    public UISprite[] m_spAttribute;

    public MeshRenderer[]	m_meshCards_1p;
    public MeshRenderer[] m_meshCards_2p;

    public MeshRenderer[] m_meshBroken_1p;
    public MeshRenderer[] m_meshBroken_2p;

    public GameObject[]	m_objStun;

    public GameObject	m_objReady;

	public GameObject m_EffectAttack;

    public UILabel m_laWin;
    public UILabel m_laLose;

    public UILabel	m_laTimer1;
	public UILabel m_laTimer2;

    public GameObject m_objExit;

    public UIImageButton m_bnSkip;
    public UISprite m_spSkip;

    /// <summary>
    /// Seeded from the match data seed in InitData and handed to both characters' Init calls.
    /// </summary>
    private MTRandom m_random;
    /// <summary>
    /// Never seeded here. It only drives which attack animation plays and how damage is split into
    /// hits, so those draws leave m_random's sequence untouched.
    /// </summary>
    private MTRandom m_random_Etc;

    private float m_fLoadImageProgress;

    private NGCCardPvPCharacter[]	m_cPvPCharacter;
    /// <summary>
    /// True when 1p is the side currently acting. Attacker, Defender, the effect placement, which
    /// side dies and which result screen shows all key off this flag.
    /// </summary>
    bool m_isMyTurn = true;

    /// <summary>
    /// Gates the gauge simulation in Update. It is cleared whenever a timeline starts and set again
    /// by AttackEffectEnd, NextCardStart or the START_UI_2DROOT completion.
    /// </summary>
    private bool m_bUpdate;
    /// <summary>
    /// Stun seconds from the current log entry. AttackEffectEnd applies them to the defender once
    /// the animation finishes, then resets them to zero.
    /// </summary>
    private float m_fStunTime;
    /// <summary>
    /// Carries the fraction of frame time left over between Update calls, so the fixed 0.01-second
    /// ticks keep accumulating across frames.
    /// </summary>
    private float m_fUpdateOverTime;
    /// <summary>
    /// Per-hit damage amounts for the running animation, filled by AddList and consumed front-first
    /// by GiveDamage.
    /// </summary>
    private List<int> m_listDamage;
    private List<int> m_listHeal;
    /// <summary>
    /// Counts simulation ticks since SetUI last reset it. At 3000 ticks (30 seconds of 0.01-second
    /// steps) CheckDieCard ends the round as a time over.
    /// </summary>
    private int m_nUpdateCount;
    /// <summary>
    /// Holds each side's 1-based number of the card now in play. It starts at 1 and goes up each
    /// time that side loses a card, and SetUI uses it to pick which deck mask to hide.
    /// </summary>
    private int[] m_nPlayCardNum;
    private bool m_bInitData;
    private bool m_GameStart;
    /// <summary>
    /// The attack log entry taken by the latest PlayAttack or PlaySkill call.
    /// </summary>
    private NGCWCFWebCartBTLog_Attack log;

    private delegate void PLAY_EVENT();

    public float ProgressLoadImage
    {
        get
        {
            return m_fLoadImageProgress;
        }
    }

    /// <summary>
    /// Chooses between the two characters by m_isMyTurn: index 0 when 1p acts, index 1 otherwise.
    /// Defender is the other one.
    /// </summary>
    public NGCCardPvPCharacter Attacker
    {
        get
        {
            return m_isMyTurn ? m_cPvPCharacter[0] : m_cPvPCharacter[1];
        }
    }

    public NGCCardPvPCharacter Defender
    {
        get
        {
            return m_isMyTurn ? m_cPvPCharacter[1] : m_cPvPCharacter[0];
        }
    }

	// Use this for initialization
	void Awake ()
    {
        // Set before InitData and InitUI run, so anything they reach through NGCCardBTGameMgr.root
        // already sees this instance.
        root = this;

        m_bUpdate = false;
		m_random = new MTRandom();
		m_random_Etc = new MTRandom();

        m_cPvPCharacter = new NGCCardPvPCharacter[2];

        m_listDamage = new List<int>();
        m_listHeal = new List<int>();

        // InitData must run first: InitUI reads the characters' JinnArray only when InitData
        // finished and set m_bInitData.
        InitData();
        InitUI();
    }

	
	void Start ()
    {
        ComNGCApp.root.CameraList.Enable(true);
        m_laWin.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CardBattle_Battle_PointGet, new object[] { (int)(BT_RESULT.WIN) });
        m_laLose.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CardBattle_Battle_PointGet, new object[] { (int)(BT_RESULT.LOSE) });

        // When InitData bailed out because the enemy had no cards, the battle is never started.
        // Instead the exit button and the win result are shown straight away.
        if (m_bInitData)
        {
            SetImage();
            GameStart();
        }
        else
        {
            NGCItemJinn[] pEnemyData = NGCCardBTMgr.Instance.EnemyJinnInfo;
            if (pEnemyData == null || pEnemyData.Length < 1)
            {
                m_objExit.SetActive(true);
                ShowEvent(PVP_Production_List_Type.RESULT_WIN_UI_2DROOT);
            }

        }
	}
    /// <summary>
    /// Zero until the battle first ticks. From then on it grows by frame time, and at 5 seconds the
    /// skip button becomes usable.
    /// </summary>
    private float m_fSkipTime;
    /// <summary>
    /// Set only by BN_Skip. Once set, Update stops after refreshing the skip fill and every
    /// timeline-complete handler returns at once.
    /// </summary>
    private bool m_bSkip = false;

    
	void Update () 
	{
        if (m_fSkipTime > 0.01f)
        {
            m_fSkipTime += Time.deltaTime;
        }
        if (!m_bnSkip.isEnabled&& m_fSkipTime >= 5.0f)
	    {
            m_bnSkip.isEnabled = true;
	    }
        // Shows skip progress. For example, 2.5 seconds into the battle the fill is 0.5; after 5
        // seconds it goes past 1.
        m_spSkip.fillAmount = m_fSkipTime / 5.0f;
        
        // The background HP drain below still runs while a timeline plays, so lost HP visibly
        // shrinks during animations.
        if (m_bSkip)
            return;

	    for (int i = 0; i < 2; i++)
		{
            // Lets the background bar trail the real HP at 0.5 of the bar per second. A drop from
            // 1.0 to 0.6 takes 0.8 seconds to catch up. Heals snap it instead, in UpdateHpUI.
            if (m_spGauge_G_Hp[i].fillAmount < m_spGauge_G_HpBG[i].fillAmount)
			{
                m_spGauge_G_HpBG[i].fillAmount -= Time.deltaTime * 0.5f;
			}
            if (m_spGauge_R_Hp[i].fillAmount < m_spGauge_R_HpBG[i].fillAmount)
			{
                m_spGauge_R_HpBG[i].fillAmount -= Time.deltaTime * 0.5f;
			}
        }


        if (!m_bUpdate)
            return;

        // May start a death or time-over timeline and clear m_bUpdate, so it is checked again
        // before any attack can be chosen.
        CheckDieCard();

        if (!m_bUpdate)
            return;
        

        // Starts the skip countdown on the first frame the simulation actually runs.
        if(m_fSkipTime <= 0.01f)
            m_fSkipTime = 0.011f;

        UpdateGaugeUI();

		// Priority is fixed: a full skill gauge beats a full attack gauge, and 1p is checked
		// before 2p. Only one action starts per frame, and the simulation pauses until its
		// timeline finishes.
		if (m_cPvPCharacter[0].popMaxSkillGauge())
		{
			PlaySkill_Player_1P();
			m_bUpdate = false;
			return;
		}

		if (m_cPvPCharacter[1].popMaxSkillGauge())
		{
            PlaySkill_Player_2P();
            m_bUpdate = false;
            return;
		}

		if (m_cPvPCharacter[0].popMaxAttackGauge())
		{
			PlayAttack_Player_1P();
			m_bUpdate = false;
			return;
		}

		if (m_cPvPCharacter[1].popMaxAttackGauge())
		{
            PlayAttack_Player_2P();
            m_bUpdate = false;
            return;
		}

		m_fUpdateOverTime += Time.deltaTime;
		// Fixed-step loop. A 0.035-second frame runs three ticks and carries 0.005 into the next
		// frame. It breaks early when either character reports an event, so that event is handled
		// next frame before more ticks run.
		while (m_fUpdateOverTime >= 0.01f)
		{
			m_cPvPCharacter[0].UpdateGauge();
			m_cPvPCharacter[1].UpdateGauge();
			m_fUpdateOverTime -= 0.01f;
			m_nUpdateCount++;
            if (m_cPvPCharacter[0].isHaveEvent() || m_cPvPCharacter[1].isHaveEvent())
                break;
		}
    }
    void OnDestroy()
    {
        // Frees the icon textures the loader requested in InitData.
        m_texLoader.ReleaseAll();
        root = null;
    }
    TextureLoader m_texLoader = new TextureLoader();
    void InitData()
    {
        // Counts the non-null enemy entries. With none, the method returns before the characters
        // are created, and m_bInitData stays false.
        NGCItemJinn[] pPlayerData = NGCCardBTMgr.Instance.GetDeck(NGCCardBTMgr.Instance.SelDeck);
        NGCItemJinn[] pEnemyData = NGCCardBTMgr.Instance.EnemyJinnInfo;

        int nCount = 0;
        if(pEnemyData != null)
        {
            for(int i = 0 ; i < pEnemyData.Length ; i++)
            {
                if(pEnemyData[i] != null)
                    nCount++;
            }
        }

        if (nCount < 1)
            return;

        // Both sides start on their first card, which SetUI reads as mask index 0.
        m_nPlayCardNum = new int[2];
        m_nPlayCardNum[0] = 1;
        m_nPlayCardNum[1] = 1;

        m_cPvPCharacter[0] = new NGCCardPvPCharacter();
        m_cPvPCharacter[1] = new NGCCardPvPCharacter();

        m_cPvPCharacter[0].is1p = true;
        m_cPvPCharacter[1].is1p = false;

        // Both characters are initialised from the same generator seeded with the match seed, 1p
        // first, then 2p, each with its own list of initial data.
        m_random.SetRandomSeed(NGCCardBTMgr.Instance.WebMatchData.Seed);

        m_cPvPCharacter[0].Init(m_random, pPlayerData, NGCCardBTMgr.Instance.ListJinnInitData_1p.ToArray());
        m_cPvPCharacter[1].Init(m_random, pEnemyData, NGCCardBTMgr.Instance.ListJinnInitData_2p.ToArray());

        List<NGCItemJinn> list = new List<NGCItemJinn>();
        NGCItemJinn[] pPlayerData1 = NGCCardBTMgr.Instance.GetDeck(NGCCardBTMgr.Instance.SelDeck);
        if (pPlayerData1 != null)
        {
            for (int i = 0; i < pPlayerData1.Length; i++)
            {
                if (pPlayerData1[i] != null)
                {
                    list.Add(pPlayerData1[i]);
                }
            }
        }
        NGCItemJinn[] pEnemyData1 = NGCCardBTMgr.Instance.EnemyJinnInfo;
        if (pEnemyData1 != null)
        {
            for (int i = 0; i < pEnemyData1.Length; i++)
            {
                if (pEnemyData1[i] != null)
                {
                    list.Add(pEnemyData1[i]);
                }
            }
        }
        // Requests the small icon of every non-null card in both decks, so InitUI can later bind
        // the deck icons from the same loader.
        m_texLoader.Init(NGCResMgr.NGC_RESOURCE_TYPE.IMG_ICON, 6);
        for (int i = 0; i < list.Count; i++)
        {
            m_texLoader.SetTexture(list[i].IconSpriteName_S);
        }
        m_bInitData = true;
    }

    /// <summary>
    /// Registers the three timeline callbacks before the opening animation starts. When
    /// READY_ANI_ALL_CARD01 completes, etcEffectEnd lays out the first cards and the start sequence
    /// follows.
    /// </summary>
    public void GameStart()
    {
        PVP_Production_Mgr.Instance.isMyTurn = true;
        PVP_Production_Mgr.Instance.setTimeLineCompleteFunc(new PVP_Production_Mgr.DelegateTimeLineCompleteFunc(etcEffectEnd));
        PVP_Production_Mgr.Instance.setEffectCollisionFunc(new PVP_Production_Mgr.DelegateEffectCollisionFunc(EffectCollision));
        PVP_Production_Mgr.Instance.setEventFunc(new PVP_Production_Mgr.DelegateEventFunc(EffectEvent));
        ShowEvent(PVP_Production_List_Type.READY_ANI_ALL_CARD01);
        if (ComLobbySound.root != null)
        {
            ComLobbySound.root.StopLobbySound();
        }
        PVP_Production_Mgr.Instance.playSoundBGM("BGM_CardBattle_01");
    }

	//////////////////////////////////////////////////////////////////////////

    void CheckDieCard()
	{
		// Ends the round when either current card is dead or the tick limit is reached. Only one
		// round end is handled, because m_bUpdate is cleared at once.
		if (m_cPvPCharacter[0].IsDie()
		 || m_cPvPCharacter[1].IsDie()
		 || m_nUpdateCount >= 3000)
		{
            PVP_Production_Mgr.Instance.setTimeLineCompleteFunc(new PVP_Production_Mgr.DelegateTimeLineCompleteFunc(etcEffectEnd));
            // Removes the collision and event callbacks, so no further damage or healing lands
            // while the death or time-over timeline plays.
            PVP_Production_Mgr.Instance.setEffectCollisionFunc(null);
            PVP_Production_Mgr.Instance.setEventFunc(null);
            if (m_nUpdateCount >= 3000)
            {
                // On time over the side with more HP is treated as the round winner, and ties go
                // to 1p. With 400 against 400, 1p wins and the right-hand card dies.
                m_isMyTurn = m_cPvPCharacter[0].HP >= m_cPvPCharacter[1].HP ? true : false;
                ShowEvent(PVP_Production_List_Type.TIMEOVER);
            }
            else
            {
                // m_isMyTurn still names the side that acted last. If 1p acted, the right-hand
                // (2p) card plays its death animation; if not, the left-hand one does.
                if (m_isMyTurn)
                {
                    ShowEvent(PVP_Production_List_Type.DEAD_EFF_ANI_CARD00_RIGHT);
                }
                else
                {
                    ShowEvent(PVP_Production_List_Type.DEAD_EFF_ANI_CARD00_LEFT);
                }
            }
            m_bUpdate = false;
			return;
		}
	}

    /// <summary>
    /// Each of these four entry points sets the acting side both here and in the production manager
    /// before starting the shared routine.
    /// </summary>
    public void PlaySkill_Player_1P() {
        m_isMyTurn = true;
        PVP_Production_Mgr.Instance.isMyTurn = true;
        PlaySkill();
    }

    public void PlaySkill_Player_2P()
    {
        m_isMyTurn = false;
        PVP_Production_Mgr.Instance.isMyTurn = false;
        PlaySkill();
    }

    public void PlayAttack_Player_1P()
    {
        m_isMyTurn = true;
        PVP_Production_Mgr.Instance.isMyTurn = true;
        PlayAttack();
    }

    public void PlayAttack_Player_2P()
    {
        m_isMyTurn = false;
        PVP_Production_Mgr.Instance.isMyTurn = false;
        PlayAttack();
    }

    private void PlayAttack()
    {
        m_cardImgInfoAttack[0].gameObject.SetActive(m_isMyTurn);
        m_cardImgInfoAttack[1].gameObject.SetActive(!m_isMyTurn);

        PVP_Production_Mgr.Instance.setTimeLineCompleteFunc(new PVP_Production_Mgr.DelegateTimeLineCompleteFunc(AttackEffectEnd));
        PVP_Production_Mgr.Instance.setEffectCollisionFunc(new PVP_Production_Mgr.DelegateEffectCollisionFunc(EffectCollision));
        PVP_Production_Mgr.Instance.setEventFunc(new PVP_Production_Mgr.DelegateEventFunc(EffectEvent));

        // With no log entries left the replay cannot go on, so it jumps straight to the result
        // through BN_Skip.
        if (NGCCardBTMgr.Instance.ListBT_AttackLog.Count < 1)
        {
            BN_Skip();
            return;
        }
        // Log entries are taken strictly in order, one per attack or skill, so the number of
        // actions simulated must match what the log holds.
        log = NGCCardBTMgr.Instance.ListBT_AttackLog[0];
        NGCCardBTMgr.Instance.ListBT_AttackLog.RemoveAt(0);
        NGCCardPvPCharacter pAttacker = m_isMyTurn ? m_cPvPCharacter[0] : m_cPvPCharacter[1];
        NGCCardPvPCharacter pDefender = m_isMyTurn ? m_cPvPCharacter[1] : m_cPvPCharacter[0];

        int nDamage = log.DamageValue;
        int nRecovery = log.RecoveryValue;
        m_fStunTime = log.StunValue;

        // Adds a draw from m_random_Etc to 42 to pick one of the consecutively numbered production
        // types as the plain attack animation.
        int nSkillType = 42;
        nSkillType += (int)m_random_Etc.GetRandom(3);
        PVP_Production_List_Type eSkill = (PVP_Production_List_Type)nSkillType;

        // One damage chunk is prepared per collision plus per damage event in the chosen timeline,
        // so each hit callback removes exactly one entry.
        int nDamageCount = PVP_Production_Mgr.Instance.ColCount(eSkill);
        nDamageCount += PVP_Production_Mgr.Instance.EventCount(eSkill, PVP_Production_Event_Type.Damage);

        AddList(nDamage, nDamageCount, m_listDamage);

        ShowEvent(eSkill);
		ShowEffectAttack();
    }

	private void PlaySkill()
	{
        m_cardImgInfoAttack[0].gameObject.SetActive(m_isMyTurn);
        m_cardImgInfoAttack[1].gameObject.SetActive(!m_isMyTurn);

        PVP_Production_Mgr.Instance.setTimeLineCompleteFunc(new PVP_Production_Mgr.DelegateTimeLineCompleteFunc(AttackEffectEnd));
        PVP_Production_Mgr.Instance.setEffectCollisionFunc(new PVP_Production_Mgr.DelegateEffectCollisionFunc(EffectCollision));
        PVP_Production_Mgr.Instance.setEventFunc(new PVP_Production_Mgr.DelegateEventFunc(EffectEvent));

        if (NGCCardBTMgr.Instance.ListBT_AttackLog.Count < 1)
        {
            BN_Skip();
            return;
        }
        log = NGCCardBTMgr.Instance.ListBT_AttackLog[0];
        NGCCardBTMgr.Instance.ListBT_AttackLog.RemoveAt(0);
        NGCCardPvPCharacter pAttacker = m_isMyTurn ? m_cPvPCharacter[0] : m_cPvPCharacter[1];
        NGCCardPvPCharacter pDefender = m_isMyTurn ? m_cPvPCharacter[1] : m_cPvPCharacter[0];

        int nDamage = log.DamageValue;
        int nRecovery = log.RecoveryValue;
        m_fStunTime = log.StunValue;

        // The skill animation depends on the attacker's skill, its attribute and which side acts.
        PVP_Production_List_Type eSkill = DefineNGCPvP.GetSKillType((int)pAttacker.BT_Skill, pAttacker.Attribute, m_isMyTurn);
        // Blood sucking switches to its MIGHTY variant when the attacker's attribute rate against
        // the defender is below 1.0.
        if (eSkill == PVP_Production_List_Type.BLOOD_SUCKING_EFF_CARD00)
        {
            if (1.0f > pAttacker.GetAttributeRate(pDefender.Attribute))
                eSkill = PVP_Production_List_Type.MIGHTY_BLOOD_SUCKING_EFF_CARD00;
            
        }

        int nDamageCount = PVP_Production_Mgr.Instance.ColCount(eSkill);
        nDamageCount += PVP_Production_Mgr.Instance.EventCount(eSkill, PVP_Production_Event_Type.Damage);

        AddList(nDamage, nDamageCount, m_listDamage);

        // Healing is split only across the timeline's recovery events, and those are the calls
        // that reach GetHp.
        int nRecoveryCount = PVP_Production_Mgr.Instance.EventCount(eSkill, PVP_Production_Event_Type.Recovery);

        AddList(nRecovery, nRecoveryCount, m_listHeal);

        ShowEvent(eSkill);
        ShowEffectSkill();
    }

	/// <summary>
	/// Splits nTotal into nCount chunks that always add up to nTotal. The first nCount-1 chunks are
	/// nAvg/2 plus a random draw bounded by nAvg. The last chunk takes whatever is left. For nTotal
	/// 100 and nCount 4: nAvg is 25 and nOffset is 12. Draws giving chunks of 22, 30 and 15 leave
	/// 33 for the last one. A zero or negative total leaves the list empty, so every hit deals 0.
	/// </summary>
	private void AddList(int nTotal, int nCount, List<int> list)
	{
		list.Clear();
        if (nTotal <= 0)
            return;
		// nCount has to be at least 1 here. It comes from the timeline's collision and event
		// counts.
		int nAvg = nTotal / nCount;
		int nOffset = nAvg / 2;
		int nTileNum = nAvg + nOffset;
		for (int i = 0; i < nCount - 1; ++i)
        {
			int nNum = nTileNum - nOffset;
			int nAddVal = (int)(m_random_Etc.GetRandom(nNum)) + nOffset;
			// Clamps a chunk that would overdraw the remainder. After that the remainder is 0, so
			// every later chunk comes out 0 when the draws are non-negative.
			if (nTotal < nAddVal)
			{
				nAddVal = nTotal;
				nTotal = 0;
			}
			else
			{
				nTotal -= nAddVal;
			}
			list.Add(nAddVal);
		}
        if (nTotal < 0)
        {
            nTotal = 0;
        }
		// The final chunk carries the remainder, so rounding from the integer division is never
		// lost.
		list.Add(nTotal);
	}

    /// <summary>
    /// Applies the next queued chunk to the current Defender. When the queue has run dry, 0 is
    /// applied and shown.
    /// </summary>
    private void GiveDamage(Vector3 pos)
	{
		int nDamage = 0;
		if (m_listDamage.Count > 0)
		{
			nDamage = m_listDamage[0];
			m_listDamage.RemoveAt(0);
		}
		BeAttacked(Defender, nDamage);
        PVP_Production_Mgr.Instance.ShowDamage(nDamage, pos);
        // Called without the heal flag, so the background bars keep their old length and drain
        // down in Update.
        UpdateHpUI();
    }

    private void BeAttacked(NGCCardPvPCharacter defender, int nDamage)
    {
        defender.SetHp(defender.HP - nDamage);
    }

    /// <summary>
    /// Adds the next queued heal chunk to the Attacker, or 0 when none is left.
    /// </summary>
    void GetHp(Vector3 pos)
    {
		int nHp = 0;
		if (m_listHeal.Count > 0)
		{
			nHp = m_listHeal[0];
			m_listHeal.RemoveAt(0);
		}
        Attacker.SetHp(Attacker.HP + nHp);
        PVP_Production_Mgr.Instance.ShowHeal(nHp, pos);
        // The heal flag snaps the background bars to the new HP, since they only ever drain
        // downward.
        UpdateHpUI(true);
    }

    /// <summary>
    /// Clears the battle manager's data before starting the lobby load.
    /// </summary>
    public void GameEnd()
    {
        ComLobbySound.root.Play_UI_Sound("UI_Page_Chage_01");
        NGCCardBTMgr.Instance.Clear();
        LoadLobby();
    }

    public static void LoadLobby()
    {
        NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOBBY, new DelegateResourceResultFunc(ComNGCSceneLobby.LoadResultSceneFromCardBT), true, true);
    }

    public void BackButton()
	{
        // Exit is offered only after the start animation has finished and m_GameStart is set.
        // Confirming the dialog runs GameEnd.
        if (m_GameStart)
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.CardBattle_Exit_Sure, BSModalDlgMgr.TYPE.OKCANCEL, new BSModalDlgMgr.DelegateFunc(GameEnd), null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
        }
    }

	////////////////////////////////////
	// UI동작

	private void InitUI()
	{
        m_bnSkip.isEnabled = false;
        m_EffectAttack.SetActive(false);
		m_objStun[0].SetActive(false);
		m_objStun[1].SetActive(false);

        m_spAttributeRate[0].gameObject.SetActive(false);
        m_spAttributeRate[1].gameObject.SetActive(false);
        m_spAttribute[0].gameObject.SetActive(false);
        m_spAttribute[1].gameObject.SetActive(false);

        m_laUserName[0].text = NGCCardBTMgr.Instance.DelegateName();
        m_laUserLv[0].text = NGCCardBTMgr.Instance.DelegateLevel() + "";
        m_laUserWinPoint[0].text = NGCCardBTMgr.Instance.PvpPoint + "";
        m_laUserChaIcon[0].spriteName = DefineNGCGamePlay.GET_CLASS_ICON_NAME(NGCCardBTMgr.Instance.DelegateJob());
        m_scSymbol[0].Show(NGCCharacterMgr.Instance.ChaInfo.GuildSymbolVersion);

        m_laUserName[1].text = NGCCardBTMgr.Instance.SelEnemy.Name;
        m_laUserLv[1].text = NGCCardBTMgr.Instance.WebMatchData.OpponentLevel + "";
        m_laUserWinPoint[1].text = NGCCardBTMgr.Instance.WebMatchData.OpponentScore + "";
        m_laUserChaIcon[1].spriteName = DefineNGCGamePlay.GET_CLASS_ICON_NAME(NGCCardBTMgr.Instance.WebMatchData.OpponentJob);
        m_scSymbol[1].Show(NGCCardBTMgr.Instance.WebMatchData.OpponentSymbole);


        // Clears every card slot's texture and hides it. SetImage fills them again from the
        // characters' cards.
        for (int i = 0; i < m_meshCards_1p.Length; ++i)
        {
            m_meshCards_1p[i].gameObject.SetActive(false);
            m_meshCards_2p[i].gameObject.SetActive(false);
            m_meshCards_1p[i].materials[0].mainTexture = null;
            m_meshCards_2p[i].materials[0].mainTexture = null;
        }
        m_meshCards_1p[0].gameObject.SetActive(false);
        m_meshCards_2p[0].gameObject.SetActive(false);

        m_objReady.SetActive(false);

        // Only the first three cards of each side get a deck icon. The loop stops once i reaches
        // 3.
        if (m_bInitData)
        {
            for (int i = 0; i < m_cPvPCharacter[0].JinnArray.Length; i++)
            {
                if (i > 2)
                    break;
                m_texLoader.SetTexture(m_cPvPCharacter[0].JinnArray[i].IconSpriteName_S, m_cardDeckIcon_1p[i]);
            }
            for (int i = 0; i < m_cPvPCharacter[1].JinnArray.Length; i++)
            {
                if (i > 2)
                    break;
                m_texLoader.SetTexture(m_cPvPCharacter[1].JinnArray[i].IconSpriteName_S, m_cardDeckIcon_2p[i]);
            }
        }
    }

    /// <summary>
    /// While a side is stunned its stun marker shows and its skill and attack names are hidden. The
    /// names come back when the stun marker is hidden.
    /// </summary>
    public void ShowStun(bool bPlayer1, bool bShow)
	{
		int nIndex = 0;
		if (bPlayer1)
		{
			nIndex = 0;
		}
		else
		{
			nIndex = 1;
		}
		if (m_objStun[nIndex] != null)
		{
			m_objStun[nIndex].SetActive(bShow);
		}
		m_laSkillName[nIndex].gameObject.SetActive(!bShow);
        m_objAttackName[nIndex].SetActive(!bShow);
	}

	/// <summary>
	/// Puts card i into mesh slot i+1, leaving slot 0 empty. The first SetUI_NextCard call shifts
	/// the first card into slot 0. A slot shows only when a texture was found for it.
	/// </summary>
	public void SetImage()
	{
        for (int i = 0; i < m_cPvPCharacter[0].JinnArray.Length; i++)
        {
            m_meshCards_1p[i + 1].materials[0].mainTexture = NGCResMgr.Instance.GetTextureFromCurrentSet(m_cPvPCharacter[0].JinnArray[i].IconSpriteName_L);
        }
        for (int i = 0; i < m_cPvPCharacter[1].JinnArray.Length; i++)
        {
            m_meshCards_2p[i + 1].materials[0].mainTexture = NGCResMgr.Instance.GetTextureFromCurrentSet(m_cPvPCharacter[1].JinnArray[i].IconSpriteName_L);
        }
        for (int i = 0; i < m_meshCards_1p.Length; ++i)
        {
            m_meshCards_1p[i].gameObject.SetActive(m_meshCards_1p[i].materials[0].mainTexture != null);
            m_meshCards_2p[i].gameObject.SetActive(m_meshCards_2p[i].materials[0].mainTexture != null);
        }
	}

    private void UpdateGaugeUI()
    {
        for (int i = 0; i < 2; ++i)
        {
            m_spGauge_Attack[i].fillAmount = m_cPvPCharacter[i].AttackGaugePercent;
            m_spGauge_SKill[i].fillAmount = m_cPvPCharacter[i].SkillGaugePercent;
            // Remaining cooldown is the full time multiplied by one minus the gauge fill. A
            // 4-second skill at 25% shows 3 seconds.
            float second = m_cPvPCharacter[i].SkillCoolTimeSecond - m_cPvPCharacter[i].SkillCoolTimeSecond * m_cPvPCharacter[i].SkillGaugePercent;
            float acc = m_cPvPCharacter[i].AttackCoolTimeSecond - m_cPvPCharacter[i].AttackCoolTimeSecond * m_cPvPCharacter[i].AttackGaugePercent;
            DefineNGCGamePlay.SET_TIME(second, m_laSkillCoolTime1[i], m_laSkillCoolTime2[i]);
            DefineNGCGamePlay.SET_TIME(acc, m_laAttackCoolTime1[i], m_laAttackCoolTime2[i]);
        }

        // Converts the ticks left into seconds: 500 ticks used leaves 2500, which shows as 25.0.
        int second1 = 3000 - m_nUpdateCount;
        float time = second1 == 0 ? 0.0f : second1 / 100.0f;
        DefineNGCGamePlay.SET_TIME(time, m_laTimer1, m_laTimer2);
    }

    /// <summary>
    /// Completion handler for the non-attack timelines. The argument is the production type that
    /// just finished, and each case starts the next step of the sequence.
    /// </summary>
    public void etcEffectEnd(System.Object args)
    {
        if (NGCCardBTGameMgr.root == null || m_bSkip)
        {
            return;
        }
        switch ((PVP_Production_List_Type)args)
        {
            // The 2p card died: mark the next unmarked 2p deck icon as dead, move 2p on to its
            // next card, then choose between the next card and the result.
            case PVP_Production_List_Type.DEAD_EFF_ANI_CARD00_RIGHT:
                {
                    for (int i = 0; i < m_cardDeckIconDie_2p.Length; ++i)
                    {
                        if (m_cardDeckIconDie_2p[i].gameObject.activeInHierarchy == false)
                        {
                            m_cardDeckIconDie_2p[i].gameObject.SetActive(true);
                            break;
                        }
                    }
                    ++m_nPlayCardNum[1];
                    KillUIEnd(null);
                    break;
                }
            case PVP_Production_List_Type.DEAD_EFF_ANI_CARD00_LEFT:
                {
                    for (int i = 0; i < m_cardDeckIconDie_1p.Length; ++i)
                    {
                        if (m_cardDeckIconDie_1p[i].gameObject.activeInHierarchy == false)
                        {
                            m_cardDeckIconDie_1p[i].gameObject.SetActive(true);
                            break;
                        }
                    }
                    ++m_nPlayCardNum[0];
                    KillUIEnd(null);
                    break;
                }
            // After the time-over banner, the losing side chosen in CheckDieCard plays its death
            // animation.
            case PVP_Production_List_Type.TIMEOVER:
                {
                    if (m_isMyTurn)
                    {
                        ShowEvent(PVP_Production_List_Type.DEAD_EFF_ANI_CARD00_RIGHT);
                    }
                    else
                    {
                        ShowEvent(PVP_Production_List_Type.DEAD_EFF_ANI_CARD00_LEFT);
                    }
                    break;
                }
            // A new card has entered. The losing side's slots shift forward and its next card is
            // loaded. The winner's attack gauge is emptied and the UI is rebuilt. The winner's HP
            // then animates to the logged WinnerHp before NextCardStart resumes the battle.
            case PVP_Production_List_Type.READY_ANI_CARD01_LEFT:
            case PVP_Production_List_Type.READY_ANI_CARD01_RIGHT:
                {
                    SetUI_NextCard();
                    Defender.SetNextCard();

                    Attacker.SetAttackGauge_Zero();
                    SetUI();

                    // Takes one card-death log entry per replacement card. The list has to hold an
                    // entry for each card that dies.
                    NGCWCFWebCardBTLog_CardDie log = NGCCardBTMgr.Instance.ListBT_CardDieLog[0];
                    NGCCardBTMgr.Instance.ListBT_CardDieLog.RemoveAt(0);
                    NGCCardPVP_2DEventMgr.root.Show_NextStart_HpUp(Attacker.HP, log.WinnerHp, NextCardStart);
                    Attacker.UseSpeedAttackSkill = false;
                    break;
                }
            case PVP_Production_List_Type.READY_ANI_ALL_CARD01:
                {
                    // SetUI_NextCard shifts the side that is not acting, so toggling the flag
                    // moves the first card into slot 0 for 1p and then 2p. It ends with 1p marked
                    // as acting.
                    m_isMyTurn = false;
                    SetUI_NextCard();
                    m_isMyTurn = true;
                    SetUI_NextCard();
                    SetUI();
                    NGCCardPVP_2DEventMgr.root.Show_Start_HpUp(Show_Start_Effect);
                    break;
                }
            // From here on a finished timeline is treated as the end of an attack, and the battle
            // starts running.
            case PVP_Production_List_Type.START_UI_2DROOT:
                {
                    PVP_Production_Mgr.Instance.setTimeLineCompleteFunc(new PVP_Production_Mgr.DelegateTimeLineCompleteFunc(AttackEffectEnd));
                    m_bUpdate = true;
                    m_GameStart = true;
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// The timeline passes "Damage" or "Heal" as its argument. Any other string is ignored.
    /// EffectCollision handles collisions the same way.
    /// </summary>
    public void EffectEvent(Vector3 colPositioon_, System.Object args)
    {
        string sColl = (string)args;
        if (sColl=="Damage")
        {
            GiveDamage(colPositioon_);
        }
        else if (sColl=="Heal")
        {
             GetHp(colPositioon_);
        }
        
    }
    public void EffectCollision(Vector3 colPositioon_, System.Object args)
    {
        string sColl = (string)args;
        if (sColl=="Damage")
        {
            GiveDamage(colPositioon_);
        }
        else if (sColl=="Heal")
        {
            GetHp(colPositioon_);
        }
        
    }

    /// <summary>
    /// Moves the shared effect object onto the acting side's attack gauge. AttackEffectEnd hides it
    /// again.
    /// </summary>
    private void ShowEffectAttack()
    {
        if (m_isMyTurn)
        {
            m_EffectAttack.transform.parent = m_spGauge_Attack[0].transform;
        }
        else
        {
            m_EffectAttack.transform.parent = m_spGauge_Attack[1].transform;
        }

        // The attack version is drawn at scale 4 and the skill version at scale 5, both at the
        // same local offset.
        m_EffectAttack.transform.localScale = new Vector3(4.0f, 4.0f, 1.0f);
        m_EffectAttack.transform.localPosition = new Vector3(0.0f, 0.0f, -2.0f);
        m_EffectAttack.SetActive(true);
    }

    private void ShowEffectSkill()
    {
        if (m_isMyTurn)
        {
            m_EffectAttack.transform.parent = m_spGauge_SKill[0].transform;
        }
        else
        {
            m_EffectAttack.transform.parent = m_spGauge_SKill[1].transform;
        }

        m_EffectAttack.transform.localScale = new Vector3(5.0f, 5.0f, 1.0f);
        m_EffectAttack.transform.localPosition = new Vector3(0.0f, 0.0f, -2.0f);
        m_EffectAttack.SetActive(true);
    }

    void ShowEvent(PVP_Production_List_Type eEffectType)
    {
        PVP_Production_Mgr.Instance.makeTimeLine(eEffectType);
    }
    /// <summary>
    /// Runs when an attack or skill timeline ends. It stuns the side that was hit for the logged
    /// time, hides the effect, and lets Update resume.
    /// </summary>
    public void AttackEffectEnd(System.Object args)
    {
        if (NGCCardBTGameMgr.root == null || m_bSkip)
        {
            return;
        }
		if (m_cPvPCharacter == null || m_cPvPCharacter.Length < 1)
		{
			return;
		}
        if (m_isMyTurn)
        {
            m_cPvPCharacter[1].AddStunTime(m_fStunTime);
        }
        else
        {
            m_cPvPCharacter[0].AddStunTime(m_fStunTime);
        }
		m_EffectAttack.SetActive(false);

        m_fStunTime = 0.0f;
        m_bUpdate = true;
    }

    /// <summary>
    /// Green and red bars both show the HP ratio. The red pair replaces the green one at 20% or
    /// less: 150 out of 1000 is 0.15, so the red bars show.
    /// </summary>
    public void UpdateHpUI(bool bHeal = false)
    {
        for (int i = 0; i < 2; i++)
        {
            m_spGauge_G_Hp[i].fillAmount = (float)m_cPvPCharacter[i].HP / (float)m_cPvPCharacter[i].HpMax;
            m_spGauge_R_Hp[i].fillAmount = m_spGauge_G_Hp[i].fillAmount;
            if(bHeal)
            {
                m_spGauge_R_HpBG[i].fillAmount = m_spGauge_G_Hp[i].fillAmount;
                m_spGauge_G_HpBG[i].fillAmount = m_spGauge_G_Hp[i].fillAmount;
            }
            

            m_spGauge_G_Hp[i].gameObject.SetActive(m_spGauge_G_Hp[i].fillAmount > 0.2f ? true : false);
            m_spGauge_G_HpBG[i].gameObject.SetActive(m_spGauge_G_Hp[i].fillAmount > 0.2f ? true : false);
            m_spGauge_R_Hp[i].gameObject.SetActive(m_spGauge_G_Hp[i].fillAmount <= 0.2f ? true : false);
            m_spGauge_R_HpBG[i].gameObject.SetActive(m_spGauge_G_Hp[i].fillAmount <= 0.2f ? true : false);

            m_laHp[i].text = string.Format("{0}", m_cPvPCharacter[i].HP);
        }
    }

    /// <summary>
    /// Counts a kill for the current Attacker and plays the banner for that streak. KillUIEnd then
    /// runs when the banner finishes.
    /// </summary>
    public void CardDeadEffectEnd(System.Object args)
    {
        if (NGCCardBTGameMgr.root == null || m_bSkip)
        {
            return;
        }
        Attacker.addKillCount();
        int killCount = Attacker.KillCount;
        PVP_Production_Mgr.Instance.setTimeLineCompleteFunc(new PVP_Production_Mgr.DelegateTimeLineCompleteFunc(KillUIEnd));

        if (killCount == 1)
        {
            ShowEvent(PVP_Production_List_Type.ONE_KILL_UI_2DROOT);
        }else
        if (killCount == 2)
        {
            ShowEvent(PVP_Production_List_Type.DOUBLE_KILL_UI_2DROOT);
        }
        else if (killCount == 3)
        {
            ShowEvent(PVP_Production_List_Type.TRIPLE_KILL_UI_2DROOT);
        }
        else if (killCount == 4)
        {
            ShowEvent(PVP_Production_List_Type.MULTI_KILL_UI_2DROOT);
        }
        else if (killCount == 5)
        {
            ShowEvent(PVP_Production_List_Type.ULTRA_KILL_UI_2DROOT);
        }
        else if (killCount == 6)
        {
            ShowEvent(PVP_Production_List_Type.MEGA_KILL_UI_2DROOT);
        }
        else if (7 <= killCount && killCount <= 9)
        {
            ShowEvent(PVP_Production_List_Type.UNSTOPPABLE_UI_2DROOT);
        }
        else if (10 <= killCount && killCount <= 14)
        {
            ShowEvent(PVP_Production_List_Type.UNBELIEVABLE_UI_2DROOT);
        }
        else
        {
            ShowEvent(PVP_Production_List_Type.GOD_LIKE_UI_2DROOT);
        }
    }

    /// <summary>
    /// Puts etcEffectEnd back as the completion handler. If the losing side has another card, it
    /// plays the ready animation on that side. Otherwise it shows win or lose according to which
    /// side acted last.
    /// </summary>
    public void KillUIEnd(System.Object args)
    {
        if (NGCCardBTGameMgr.root == null || m_bSkip)
        {
            return;
        }
        PVP_Production_Mgr.Instance.setTimeLineCompleteFunc(new PVP_Production_Mgr.DelegateTimeLineCompleteFunc(etcEffectEnd));
        if (Defender.IsHaveNextCard)
        {
            m_objReady.SetActive(true);

            if (m_isMyTurn)
            {
                ShowEvent(PVP_Production_List_Type.READY_ANI_CARD01_RIGHT);
                m_trCard_01[1].gameObject.SetActive(true);
            }
            else
            {
                m_trCard_01[0].gameObject.SetActive(true);
                ShowEvent(PVP_Production_List_Type.READY_ANI_CARD01_LEFT);
            }
        }
        else
        {
            m_objExit.SetActive(true);

            if (m_isMyTurn)
            {
                ShowEvent(PVP_Production_List_Type.RESULT_WIN_UI_2DROOT);
            }
            else
            {
                ShowEvent(PVP_Production_List_Type.RESULT_LOSE_UI_2DROOT);
            }
        }

    }

    public void Show_Start_Effect()
    {
        ShowEvent(PVP_Production_List_Type.START_UI_2DROOT);
    }

    public void NextCardStart()
    {
        m_objReady.SetActive(false);

        m_bUpdate = true;
    }

    /// <summary>
    /// Shifts the non-acting side's card slots forward: slots 1 to 3 move into 0 to 2, and slot 3
    /// is cleared and hidden. This needs at least four slots per side. The broken-card meshes then
    /// take the new front card's texture.
    /// </summary>
    void SetUI_NextCard()
    {
        MeshRenderer[] Attacks = m_isMyTurn ? m_meshCards_2p : m_meshCards_1p;
        MeshRenderer[] Brokens = m_isMyTurn ? m_meshBroken_2p : m_meshBroken_1p;

        for (int i = 0; i < 3; ++i)
        {
            Attacks[i].materials[0].mainTexture = Attacks[i + 1].materials[0].mainTexture;
            Attacks[i].gameObject.SetActive(Attacks[i].materials[0].mainTexture != null);
        }

        m_trCard_01[0].gameObject.SetActive(false);
        m_trCard_01[1].gameObject.SetActive(false);

        // Slot 0 is forced visible even when the shift leaves it without a texture.
        Attacks[0].gameObject.SetActive(true);
        Attacks[3].materials[0].mainTexture = null;
        Attacks[3].gameObject.SetActive(false);

        for (int i = 0; i < Brokens.Length; i++)
        {
            Brokens[i].materials[0].mainTexture = Attacks[0].materials[0].mainTexture;
        }
    }

    /// <summary>
    /// Rebuilds both sides' panels for the cards now in play. It also resets the tick count, so
    /// each new pairing gets a fresh 30-second limit.
    /// </summary>
    void SetUI()
    {
        UpdateHpUI();
        UpdateGaugeUI();
        // The background HP bars are set level with the current HP inside the loop below, so no
        // drain is left over from the previous card.
        m_nUpdateCount = 0;

        for (int i = 0; i < 2; i++)
        {
            m_spAttributeRate[i].gameObject.SetActive(true);
            m_spAttribute[i].gameObject.SetActive(true);
            m_spGauge_G_HpBG[i].fillAmount = m_spGauge_G_Hp[i].fillAmount;
            m_spGauge_R_HpBG[i].fillAmount = m_spGauge_G_Hp[i].fillAmount;
            m_laAttack_P[i].text = m_cPvPCharacter[i].Damage_Average_P + "";
            m_laDefence_P[i].gameObject.SetActive(false);

            if (m_cPvPCharacter[i].BT_Skill == DefineNGCPvP.BT_SKILL_PK.STRONG_ATTACK)
            {
                m_spGauge_SKill[i].spriteName = "pvpskill_critical@sprite";
            }
            else if (m_cPvPCharacter[i].BT_Skill == DefineNGCPvP.BT_SKILL_PK.RECOVERY)
            {
                m_spGauge_SKill[i].spriteName = "pvpskill_fastattack@sprite";
            }
            else if (m_cPvPCharacter[i].BT_Skill == DefineNGCPvP.BT_SKILL_PK.BLOODSUCKING)
            {
                m_spGauge_SKill[i].spriteName = "pvpskill_bloodsucking@sprite";
            }
            else if (m_cPvPCharacter[i].BT_Skill == DefineNGCPvP.BT_SKILL_PK.REVENGE)
            {
                m_spGauge_SKill[i].spriteName = "pvpskill_revenge@sprite";
            }
            m_spGauge_SKillBG[i].spriteName = m_spGauge_SKill[i].spriteName;
            m_laSkillName[i].text = DefineNGCPvP.BT_SKILL_NAME(m_cPvPCharacter[i].BT_Skill);

            if (NGCDataMgr.Instance.IsInit)
            {
                m_cardImgInfo[i].Show(m_cPvPCharacter[i].JinnArray[0], true);
                m_cardImgInfoAttack[i].Show(m_cPvPCharacter[i].JinnArray[0], true);
            }

            m_spAttribute[i].spriteName = string.Format("cb_{0}@sprite", DefineNGCGamePlay.JINN_ATTRIBUTE_ICON_NAME(m_cPvPCharacter[i].JinnArray[0].SkillOption));
            m_spAttribute[i].MakePixelPerfect();
            m_laAttribute[i].text = DefineNGCPvP.GET_NAME_JIIN_ATTRIBUTE_NAME(m_cPvPCharacter[i].JinnArray[0].SkillOption);

            m_objStun[i].SetActive(false);
        }
        m_cardImgInfo[0].ShowTexture(m_meshCards_1p[0].materials[0].mainTexture);
        m_cardImgInfoAttack[0].ShowTexture(m_meshCards_1p[0].materials[0].mainTexture);
        m_cardImgInfo[1].ShowTexture(m_meshCards_2p[0].materials[0].mainTexture);
        m_cardImgInfoAttack[1].ShowTexture(m_meshCards_2p[0].materials[0].mainTexture);
        for (int i = 0; i < m_cardDeckPlayerMask_1p.Length; i++)
        {
            // Only the current card's mask is hidden. When num[0] is 2, mask 1 is hidden and all
            // the others stay visible.
            m_cardDeckPlayerMask_1p[i].gameObject.SetActive(!((m_nPlayCardNum[0] - 1) == i));
            m_cardDeckPlayerMask_2p[i].gameObject.SetActive(!((m_nPlayCardNum[1] - 1) == i));
        }

        // Each side's arrow points up when its attribute rate against the other is above 1.0 and
        // down when it is below. At exactly 1.0 the sprite name is cleared.
        if (m_cPvPCharacter[0].GetAttributeRate(m_cPvPCharacter[1].Attribute) > 1.0f)
        {
            m_spAttributeRate[0].spriteName = "arrow_up";
        }
        else if (m_cPvPCharacter[0].GetAttributeRate(m_cPvPCharacter[1].Attribute) < 1.0f)
        {
            m_spAttributeRate[0].spriteName = "arrow_down";
        }
        else
        {
            m_spAttributeRate[0].spriteName = string.Empty;
        }

        if (m_cPvPCharacter[1].GetAttributeRate(m_cPvPCharacter[0].Attribute) > 1.0f)
        {
            m_spAttributeRate[1].spriteName = "arrow_up";
        }
        else if (m_cPvPCharacter[1].GetAttributeRate(m_cPvPCharacter[0].Attribute) < 1.0f)
        {
            m_spAttributeRate[1].spriteName = "arrow_down";
        }
        else
        {
            m_spAttributeRate[1].spriteName = string.Empty;
        }
    }

    /// <summary>
    /// Ends the replay at once. The flag stops Update and every completion handler, the skip button
    /// is switched off, and the result screen shows.
    /// </summary>
    public void BN_Skip()
    {
        m_objExit.SetActive(true);
        m_bnSkip.isEnabled = false;
        m_bSkip = true;
        // A MatchResult of 0 shows the win screen; any other value shows the lose screen.
        if (NGCCardBTMgr.Instance.WebMatchData.MatchResult == 0)
        {
            ShowEvent(PVP_Production_List_Type.RESULT_WIN_UI_2DROOT);
        }
        else
        {
            ShowEvent(PVP_Production_List_Type.RESULT_LOSE_UI_2DROOT);
        }
    }
}
