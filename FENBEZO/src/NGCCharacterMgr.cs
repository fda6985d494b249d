/*
 * Lazily created singleton holding the signed-in player's state. This covers the character slot
 * list and the selected slot, and the built character (info, equipment, skill tree, inventories,
 * friends, cash buff). It also holds currencies, purchase-grade figures, the repeat-clear end time
 * and quests completed in the current play. Server results arrive through the SetValueOn* methods
 * and CreateCharacter, which must run before any member that reads chaInfo, chaEquip or
 * chaSkillTree. Items are routed to the summon inventory or the regular one by item type, and
 * lobby badges refresh only when the matching panel is not showing.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class NGCCharacterMgr
{
    public enum GENDER
    {
        NORMAL = 0,    // 캐릭터 커스터마이즈 풀의 인덱스; 값은 근거 없음
    }

    private static volatile NGCCharacterMgr instance;
    private string selChaPK;

    private NGCWebAPIUserCharacterVo[] myCharacterList;
    private NGCWCFWebAPICharacterVo[] m_MyCharacterList; // 캐릭터 슬롯 정보, 최대 6개의 슬롯
    // 선택된 캐릭터, 로비 HBScene 실행 이후 로그인 프로세스에서 미리 채움
    private NGCWCFWebAPICharacterVo m_SelCharacter;

    private string m_LastSelChaUID; // 최근에 선택된 캐릭터 식별자

    /// <summary>
    /// chaInfo and chaEquip stay null until CreateCharacter builds them, and chaSkillTree until
    /// CreateSkill. The inventories, friend list and cash buff are instead created on first access
    /// through their getters.
    /// </summary>
    private NGCChaInfo chaInfo = null;
    private NGCChaEquip chaEquip = null;
    private NGCChaTutorial chaTutorial = new NGCChaTutorial();
    private NGCChaSkillTree chaSkillTree = null;
    private NGCChaInventory chaInven = null;
    private NGCChaInventorySummon chaInvenSummon = null;
    private NGCChaFriend chaFriend = null;
    private NGCCashBuff cashBuff = null;

    private NGCWCFWebResultEnterGameServer gameEnterData = null;

    /// <summary>
    /// Set of quest IDs completed in the current play; only the keys matter, every value is true.
    /// It stays null until initInGameQuestStorage runs, and the add methods do nothing while it is
    /// null.
    /// </summary>
    private Dictionary<int, bool> questStorageInGame = null;

	// 재화정보
	private ObscuredLong m_Jewel;
	private ObscuredLong m_Gold;
	private ObscuredLong m_SpecialKey;
	private ObscuredLong m_WorldBossKey;

	// 웹결제 정보(등급, 비용)
	private int m_BuyerGrade = 0;
	private long m_GradeCost = 0;
	private long m_MonthCost = 0;
	private int m_GradeRate = 0;
	private long m_TotalCost = 0;

	// 반복 소탕
	private long m_StoryMapRepeatEndTimeTick = 0;
	private bool m_StoryMapRepeat = false;


    NGCCharacterMgr()
    {
        // do nothing
    }

    public static NGCCharacterMgr Instance
    {
        get
        {
            if( instance == null )
            {
                instance = new NGCCharacterMgr();
            }

            return instance;
        }
    }

    public NGCWCFWebResultEnterGameServer GameEnterData
    {
        set
        {
            gameEnterData = value;
        }
        get
        {
            return gameEnterData;
        }
    }

	public long Jewel // 보석
    {
        set
		{
			// The current obscured value is passed to ComNGCAntiCheatMgr.ApplyNewCryptoKey before
			// the new value is assigned. Gold, SpecialKey and WorldBossKey follow the same order.
			ComNGCAntiCheatMgr.ApplyNewCryptoKey(m_Jewel, true);
			m_Jewel = value;
		}
        get
		{
			return m_Jewel;
		}
    }

    public long Gold // 골드
    {
		set
		{
            ComNGCAntiCheatMgr.ApplyNewCryptoKey(m_Gold, true);
			m_Gold = value;
		}
		get
		{
			return m_Gold;
		}
    }

    public long SpecialKey // 던전키
    {
		set
		{
            ComNGCAntiCheatMgr.ApplyNewCryptoKey(m_SpecialKey, true);
			m_SpecialKey = value;
		}
		get
		{
			return m_SpecialKey;
		}
    }

	public long WorldBossKey  // 월드보스 키
	{
	    set
	    {
            ComNGCAntiCheatMgr.ApplyNewCryptoKey(m_WorldBossKey, true);
	        m_WorldBossKey = value;
	    }
	    get
	    {
	        return m_WorldBossKey;
	    }
	}

	/// <summary>
	/// The setter takes a Unix timestamp and stores it converted to DateTime ticks, so the getter
	/// returns ticks, not the value that was set. GetAutoStartRemainingTime compares these ticks
	/// with the app's base time.
	/// </summary>
	public long StoryMapRepeatEndTimeTick
	{
		get
		{
			return m_StoryMapRepeatEndTimeTick;
		}
		set
		{
			m_StoryMapRepeatEndTimeTick = ComBSTimeConverter.DateTimeTickFromUnixTimeStamp(value);
		}
	}

    public bool StoryMapRepeat
    {
        set
        {
            m_StoryMapRepeat = value;
        }
        get
        {
            return m_StoryMapRepeat;
        }
    }

    /// <summary>
    /// Reads and writes the selected character's record directly, so a character must be selected
    /// first. BuySkillPoint, SetRemainSkillPoint and SetBuySkillPoint work the same way.
    /// </summary>
    public Int16 RemainSkillPoint
	{
		set
		{
			m_SelCharacter.RemainSkillPoint = value;
		}
		get
		{
			return m_SelCharacter.RemainSkillPoint;
		}
	}
	
	public Int16 BuySkillPoint
	{
		set
		{
			m_SelCharacter.BuySkillPoint = value;
		}
		get
		{
			return m_SelCharacter.BuySkillPoint;
		}
	}

    public string LastSelChaUID
    {
        get
        {
            return m_LastSelChaUID;
        }
    }

	public int buyerGrade
	{
		set
		{
			m_BuyerGrade = value;
		}
		get
		{
			return m_BuyerGrade;
		}
	}

	public long gradeCost
	{
		set
		{
			m_GradeCost = value;
		}
		get
		{
			return m_GradeCost;
		}
	}

	public long monthCost
	{
		set
		{
			m_MonthCost = value;
		}
		get
		{
			return m_MonthCost;
		}
	}

	public int gradeRate
	{
		set
		{
			m_GradeRate = value;
		}
		get
		{
			return m_GradeRate;
		}
	}

	public long totalCost
	{
		set
		{
			m_TotalCost = value;        
		}
		get
		{
			return m_TotalCost;
		}
	}

    /// <summary>
    /// Created on first read if nothing was assigned.
    /// </summary>
    public NGCCashBuff CashBuff
    {
        set
        {
            cashBuff = value;
        }
        get
        {
            if (cashBuff == null)
                cashBuff = new NGCCashBuff();

            return cashBuff;
        }
    }

    public NGCChaFriend ChaFriend
    {
        set{
            chaFriend = value;
        }
        get{
            if (chaFriend == null)
                chaFriend = new NGCChaFriend();
            return chaFriend;
        }
    }



    public NGCWCFWebAPICharacterVo[] MyCharacterList
    {
        get{return m_MyCharacterList;}
        set{m_MyCharacterList = value;}
    }

    public NGCWCFWebAPICharacterVo SelCharacter
    {
        get
        {
            return m_SelCharacter;
        }
    }

    public NGCChaInfo ChaInfo
    {
        get
        {
            return chaInfo;
        }
    }

    public NGCChaEquip ChaEquip
    {
        get
        {
            return chaEquip;
        }
    }

    public NGCChaTutorial ChaTutorial
    {
        get
        {
            return chaTutorial;
        }
    }

    public NGCChaSkillTree ChaSkillTree
    {
        get
        {
            return chaSkillTree;
        }
    }

    public NGCChaInventory ChaInven
    {
        get
        {
            if (chaInven == null)
                chaInven = new NGCChaInventory();

            return chaInven;
        }
    }

    public NGCChaInventorySummon ChaInvenSummon
    {
        get
        {
            if (chaInvenSummon == null)
                chaInvenSummon = new NGCChaInventorySummon();

            return chaInvenSummon;
        }
    }

	/// <summary>
	/// Tries the summon inventory first and falls back to the regular inventory only when the
	/// summon inventory reports no deletion. Both fields are used directly rather than through the
	/// lazy getters, so both inventories must already exist.
	/// </summary>
	public void DeleteItem(string strUID) // 아이템 삭제
	{
        if (!chaInvenSummon.DeleteItem(strUID)) // findSummon
            chaInven.DeleteItem(strUID);
	}

	/// <summary>
	/// Summon scrolls are cast to NGCItemSummon for the summon inventory; every other type goes to
	/// the regular inventory.
	/// </summary>
	public void DeleteItem(NGCItem item)
	{
		if (item.ItemType == DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL)
		{
            chaInvenSummon.DeleteItem((NGCItemSummon)item);
		}
		else
		{
			chaInven.DeleteItem(item);
		}
	}

    /// <summary>
    /// Summon scrolls are also logged to statistics. isOverwrite reaches only the regular
    /// inventory.
    /// </summary>
    public void InsertItem(NGCItem item, bool isOverwrite = false)
    {
        if (item.ItemType == DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL)
        {
            NGCStatisticsMgr.Instance.Send_Item_Get_Paper((NGCItemSummon)item);
            chaInvenSummon.InsertItem((NGCItemSummon)item);

            // 뽑기 결과보여줄때 NEW! 표시하기 위하여
            // 소환서 수량 업데이트 하지 않는다. 껏다 켜지면 갱신.
            if(LobbyMgr.root != null)
            {
                // The badge refresh runs only when the lobby exists and the summon board is
                // missing or inactive.
                if(LobbyMgr.root.UI_Summon_Board==null || !LobbyMgr.root.UI_Summon_Board.gameObject.activeInHierarchy)
                {
                    LobbyMgr.root.UI_Main.UpdateNewInvenSummon();
                }
            }
        }
        else
        {
            chaInven.InsertItem(item, isOverwrite);

            if (LobbyMgr.root != null)
            {
                // Same rule for regular items: the new-item badge refreshes only when the
                // inventory panel is missing or hidden.
                if (LobbyMgr.root.Inventory == null || !LobbyMgr.root.Inventory.gameObject.activeInHierarchy)
                {
                    LobbyMgr.root.UI_Main.UpdateNewInven();
                }
            }
        }
    }

	/// <summary>
	/// Each item goes through the single-item overload with isOverwrite false.
	/// </summary>
	public void InsertItem(NGCItem[] items)
	{
		for (int i = 0; i < items.Length; i++)
			InsertItem(items[i]);

	}

    // 길드 탈퇴
    public void Guild_Delete()
    {
        Instance.ChaInfo.GuildUID = string.Empty;
    }

	/// <summary>
	/// Armor, weapon and main jinn are summed unconditionally, while each sub jinn counts only when
	/// equipped. For example, armor 120, weapon 200, main jinn 80 and one sub jinn of 50 give 450.
	/// </summary>
	public int GetTotalPoint()
	{
        int totalPoint = 0;

		totalPoint += chaEquip.Armor.TotalPoint;
		totalPoint += chaEquip.Weapon.TotalPoint;
        totalPoint += chaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.MAIN).TotalPoint;
        if (chaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_1) != null) totalPoint += chaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_1).TotalPoint;
        if (chaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2) != null) totalPoint += chaEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2).TotalPoint;

		return totalPoint;
	}

    public void SetSelChaPK(string selChaPK)
    {
        this.selChaPK = selChaPK;
    }

    /// <summary>
    /// Picks the first non-null slot. slot counts array indices from 0 and SelectCharacter takes
    /// 1-based positions, so slot + 1 is passed. For slots [null, A, ...] this selects position 2,
    /// which is A. If every slot is null, the selection is left unchanged.
    /// </summary>
    public void SelectDefaultCharacter()
    {
        int slot = 0;

        foreach (NGCWCFWebAPICharacterVo vo in m_MyCharacterList)
        {
            if (vo != null)
            {
                this.SelectCharacter(slot + 1);
                break;
            }
            
            slot++;
        }
    }

    // 인덱스로 선택
    public bool SelectCharacterFromIdx(int idx)
    {
        if (m_MyCharacterList != null)
        {
            if (0 <= idx && idx < m_MyCharacterList.Length)
            {
                m_SelCharacter = m_MyCharacterList[idx];  // 최대 6개까지 할수 잇음
                return true;
            }

        }
        return false;
    }

    // 캐릭터 슬롯 번호로 선택
    public bool SelectCharacter(int pos)
    {
        if (m_MyCharacterList != null)
        {
            if (1 <= pos && pos <= m_MyCharacterList.Length)
            {
                m_SelCharacter = m_MyCharacterList[pos -1 ];  // 최대 6개까지 할수 잇음
                return true;
            }

        }
        return false;
    }

    /// <summary>
    /// Selects the first non-null slot whose Job matches; returns false when none does.
    /// </summary>
    public bool SelectCharacterFormJob(int Job)
    {
        if (m_MyCharacterList != null)
        {
            foreach (NGCWCFWebAPICharacterVo iter in m_MyCharacterList)
            {
                if (iter != null && iter.Job == Job)
                {
                    m_SelCharacter = iter;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Builds the playable character from a server record in this order: info, then equipment bound
    /// to the info's unit status, then armor, weapon, jinn, the skill tree and quick-slot skills.
    /// If info initialization fails it returns false with chaInfo already replaced and everything
    /// else left as it was.
    /// </summary>
    public bool CreateCharacter(NGCWCFWebAPICharacterVo webDBCharacter, string guildUID, int guildSymbolVersion)
    {
		chaInfo = new NGCChaInfo();
		if (!chaInfo.Initialize(webDBCharacter, guildUID, guildSymbolVersion))
			return false;

		chaEquip = new NGCChaEquip(chaInfo.UnitStatus);
		NGCWCFWebAPIUserArmorVo armorVo = null;
		// GetData fills armorVo from the record's ArmorItems; the weapon is read the same way
		// below.
		NGCWCFWebResult<NGCWCFWebAPIUserArmorVo>.GetData(webDBCharacter.ArmorItems, ref armorVo);
		NGCItemArmor armor = NGCItem.CreateArmor(armorVo);
        chaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.ARMOR, armor, false, null);

		NGCWCFWebAPIUserWeaponVo weaponVo = null;
		NGCWCFWebResult<NGCWCFWebAPIUserWeaponVo>.GetData(webDBCharacter.WeaponItems, ref weaponVo);
		NGCItemWeapon weapon = NGCItem.CreateWeapon(weaponVo);
        chaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.WEAPON, weapon, false, null);

		if (webDBCharacter.JinnItems != null)
		{
			for (int i = 0; i < webDBCharacter.JinnItems.Length; i++)
			{
				NGCItemJinn jinn = (NGCItemJinn)NGCItem.CreateItem(webDBCharacter.JinnItems[i].Value);
			    // Jinn key 2 is the main slot, key 3 the first sub slot, and any other key the
			    // second sub slot.
			    if (webDBCharacter.JinnItems[i].Key == 2)
                {
					chaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.MAIN, jinn, false, null);
			    }
			    else if (webDBCharacter.JinnItems[i].Key == 3)
                {
					chaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.SUB_1, jinn, false, null);
			    }
                else
                {
					chaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.SUB_2, jinn, false, null);
			    }
			}
		}

        // The skill tree is rebuilt before quick slots are read, because the skill equips below go
        // into it.
        this.CreateSkill();
        if (webDBCharacter.QuickSlot != null)
        {
            foreach (NGCWCFWebAPIQuickSlotVo quickSlotVo in webDBCharacter.QuickSlot)
            {
                if (quickSlotVo != null)
                {
                    // The value is read by its decimal digits: the second digit is the skill kind,
                    // and the third and fourth digits are the skill type. For example 1103 gives
                    // kind 1 (active) and type 3, and 2205 gives kind 2 (buff) and type 5. Values
                    // shorter than four digits are skipped.
                    string str = quickSlotVo.Value.ToString();

                    if (str.Length >= 4)
                    {
                        int activeType = System.Convert.ToInt32(str.Substring(1, 1));
                        int skillType = System.Convert.ToInt32(str.Substring(2, 2));

                        if (activeType == 1)
                        {
                            // Active skills go only into keys 0 and 1; any other key trips a debug
                            // assertion and is skipped.
                            if (quickSlotVo.Key == 0 || quickSlotVo.Key == 1)
                            {
                                this.chaSkillTree.EquipActiveSkill((DefineNGCGamePlay.SKILL_ACTIVE_TYPE)skillType, quickSlotVo.Key);
                            }
                            else
                            {
                                System.Diagnostics.Debug.Assert(false, string.Format("Wrong Quick Slot Key! key : {0}", quickSlotVo.Key));
                            }
                        }
                        else if (activeType == 2)
                        {
                            this.chaSkillTree.EquipBuffSkill((DefineNGCGamePlay.SKILL_BUFF_TYPE)skillType);
                        }
                    }
                }
            }
        }

		return true;
    }

	public void LevelUP(int level, int exp, ref int outGetSkillPoint)
	{
		chaInfo.LevelUP(level, exp, ref outGetSkillPoint);
	}

	/// <summary>
	/// Replaces any previous skill tree and returns the result of initializing it from BSSkillMgr.
	/// </summary>
	public bool CreateSkill()
	{
		chaSkillTree = new NGCChaSkillTree();
		return chaSkillTree.Initialize(BSSkillMgr.Instance);
    }

	/// <summary>
	/// Negative input ends up as 0, with the setter running a second time in that case; SetGold
	/// does the same.
	/// </summary>
	public void SetJewel(long jewel)
	{
		this.Jewel = jewel;
		if (this.Jewel < 0) this.Jewel = 0;
	}

	public void SetGold(long gold)
	{
		this.Gold = gold;
		if (this.Gold < 0) this.Gold = 0;
	}

	public void SetMonthlyProduct(NGCWebAPIMonthlyItem[] monthlyItems)
	{
		//월정액 결제건지는 앱에서 구분안함.
		//개당 한가지의 node에 보상이 들어가기 때문에 first 데이터만 조회함.
		if (monthlyItems != null && monthlyItems.Length > 0 && monthlyItems[0] != null)
		{
			foreach (NGCWebAPIMonthlyItem.RewardInfo reward in monthlyItems[0].Rewards)
			{
				if (reward != null)
				{
					// Only rewards whose Order matches the first item's Order count. Of those,
					// only type 4 adds to Jewel, and the lobby money display refreshes even when
					// nothing was added.
					if (monthlyItems[0].Order == reward.Order)
					{
						// 0 : Unspecified, 1 : Experience, 2 : Item, 3 : Gold, 4 : Jewel, 5 : SpecialKey
						switch (reward.ItemType)
						{
							case 4:
								Instance.Jewel += reward.ItemAmount;
								break;
							default:
								break;
						}
					}
				}
			}
		}

		if (LobbyMgr.root != null && LobbyMgr.root.UI_Main != null)
		{
			LobbyMgr.root.UI_Main.UpdateMoney();
		}
	}

	public void SetRemainSkillPoint(Int16 remainSkillPoint)
	{
		m_SelCharacter.RemainSkillPoint = remainSkillPoint;
	}

	public void SetBuySkillPoint(Int16 buySkillPoint)
	{
		m_SelCharacter.BuySkillPoint = buySkillPoint;
    }

	/// <summary>
	/// Sets the four currencies and the last-selected UID, then replaces the summon inventory with
	/// a new one sized from the login's max and current slot counts.
	/// </summary>
	public void SetValueOnLogin(NGCWCFWebResultCheckSignature webLogin)
	{
		Jewel = webLogin.Jewel;
		Gold = webLogin.Gold;
		SpecialKey = webLogin.SpecialKey;
        WorldBossKey = webLogin.WorldBossKey;

		m_LastSelChaUID = webLogin.LastSelectedCharacterUID;
        chaInvenSummon = new NGCChaInventorySummon();
        chaInvenSummon.setSimpleData(webLogin.MaxSummonItemSlotCount, webLogin.CurrentSummonItemSlotCount);
	}

	/// <summary>
	/// Only the first entry is used. A VIP cohort statistic is sent only when a known non-zero
	/// grade changes, so the first grade after start (from 0) sends nothing.
	/// </summary>
	public void SetGradeInfo(NGCWebAPIGradeInfo[] gradeInfo)
	{
		if (gradeInfo != null && gradeInfo.Length > 0)
		{
            if (m_BuyerGrade != 0 && m_BuyerGrade != gradeInfo[0].Grade)
            {
                NGCStatisticsMgr.Instance.SetCohort_Vip(gradeInfo[0].Grade);
            }
			buyerGrade = gradeInfo[0].Grade;
			gradeCost = gradeInfo[0].GradeCost;
			monthCost = gradeInfo[0].MonthCost;
			gradeRate = gradeInfo[0].GradeRate;
			totalCost = gradeInfo[0].TotalCost;
		}
	}

	/// <summary>
	/// Same currency and UID update as login, but the summon inventory is left as it is.
	/// </summary>
	public void SetValueOnCharacterAdd(NGCWCFWebResultCharacterAdd webCharacterAdd)
	{
		Jewel = webCharacterAdd.Jewel;
		Gold = webCharacterAdd.Gold;
		SpecialKey = webCharacterAdd.SpecialKey;
        WorldBossKey = webCharacterAdd.WorldBossKey;

		m_LastSelChaUID = webCharacterAdd.LastSelectedCharacterUID;
	}

	public void Clear()
	{
	}

	/// <summary>
	/// chaInfo must already exist, so CreateCharacter has to run first.
	/// </summary>
	public void SetValueOnStageEntry(NGCWCFWebResultMapStoryEntry webData)
	{
		Gold = webData.Gold;
		chaInfo.SetValueOnStageEntry(webData);
	}

	/// <summary>
	/// Also writes remaining skill points to the selected character; outIsLevelUP is filled by
	/// chaInfo.
	/// </summary>
	public void SetValueOnStageClear(NGCWCFWebResultStoryMapClear webData, ref bool outIsLevelUP)
	{		
		Jewel = webData.Jewel;
		Gold = webData.Gold;
		SpecialKey = webData.SpecialKey;
        WorldBossKey = webData.WorldBossKey;
		SetRemainSkillPoint(webData.RemainSkillPoint);
	    chaInfo.SetValueOnStageClear(webData, ref outIsLevelUP);
	}

	/// <summary>
	/// End ticks minus the app base time ticks, which turns negative once the end time has passed.
	/// </summary>
	public TimeSpan GetAutoStartRemainingTime()
	{
		return new TimeSpan(StoryMapRepeatEndTimeTick - ComNGCApp.root.BaseTime.Tick);
	}

	/// <summary>
	/// Hours include whole days, so 1 day 2 hours gives hour_ 26. TimeSpan parts share the span's
	/// sign, so a past end time gives a sum of 0 or less and reports false. Under one second left
	/// also counts as none. The result is stored into StoryMapRepeat as well.
	/// </summary>
	public bool checkAutoStartRemainingTime(out int hour_, out int minute_, out int second_)
	{
		bool isRemain = false;
		hour_ = 0;
		minute_ = 0;
		second_ = 0;

		TimeSpan autoStartTime = GetAutoStartRemainingTime();
		hour_ = autoStartTime.Days * 24 + autoStartTime.Hours;
		minute_ = autoStartTime.Minutes;
		second_ = autoStartTime.Seconds;

		if (hour_ + minute_ + second_ > 0)
		{
			isRemain = true;
		}

		StoryMapRepeat = isRemain;

		return isRemain;
	}

	/// <summary>
	/// Minutes above 59 roll into hours; 90 gives 1:30:00.
	/// </summary>
	public TimeSpan convertMinuteToTimeSpan(int minute_)
	{
		return new TimeSpan(0, minute_, 0);
	}

    /// <summary>
    /// Creates the store on first call and empties it on every call. It must run before the add
    /// methods, which ignore input while the store is null.
    /// </summary>
    public void initInGameQuestStorage()
    {
        if (null == questStorageInGame)
        {
            questStorageInGame = new Dictionary<int, bool>();
        }

        questStorageInGame.Clear();
    }

    public void setInGameCompleteQuest(List<int> questList_)
    {
        if (null == questStorageInGame)
        {
            return;
        }

        if (null != questList_)
        {
            foreach (int id in questList_)
		    {
			    setInGameCompleteQuest(id);
            }
        }
    }

    public void setInGameCompleteQuest(int id_)
    {
        if (null == questStorageInGame)
        {
            return;
        }

        // Duplicate IDs are ignored, so each quest appears once.
        if (false == questStorageInGame.ContainsKey(id_))
        {
            questStorageInGame.Add(id_, true);
        }
    }

    /// <summary>
    /// Returns every stored quest ID, in the dictionary's key order. isComplete_ is true only when
    /// at least one ID exists; a null store gives an empty array and false.
    /// </summary>
    public int[] getInGameCompleteQuest(out bool isComplete_)
    {
        List<int> questList = new List<int>();
        isComplete_ = false;

        if(null == questStorageInGame)
        {
            return questList.ToArray();
        }

        foreach(int questId in questStorageInGame.Keys)
        {
            questList.Add(questId);
        }

        if (0 < questList.Count)
        {
            isComplete_ = true;
        }

        return questList.ToArray();
    }

    public void questComplete(List<int> questList_)
    {
        setInGameCompleteQuest(questList_);
    }

	/// <summary>
	/// An amount equal to the cost counts as enough, so 100 gold covers a cost of 100. The other
	/// three checks below follow the same rule.
	/// </summary>
	public bool enoughGold(int value_)
	{
		bool isEnough = false;

		if(value_ <= Gold)
		{
			isEnough = true;
		}

		return isEnough;
	}

	public bool enoughJewel(int value_)
	{
		bool isEnough = false;

		if(value_ <= Jewel)
		{
			isEnough = true;
		}

		return isEnough;
	}

	public bool enoughSpecialKey(int value_)
	{
		bool isEnough = false;

		if(value_ <= SpecialKey)
		{
			isEnough = true;
		}

		return isEnough;
	}

	public bool enoughWorldBossKey(int value_)
	{
		bool isEnough = false;	
		
		if(value_ <= WorldBossKey)
		{
			isEnough = true;
		}
		
		return isEnough;
	}

	/// <summary>
	/// Resolves table rows from the selected slot's Job and its armor and weapon IDs. Only the
	/// armor resource name goes through quality-based lookup; the weapon name is returned as
	/// stored.
	/// </summary>
	public void GetResNameFromSelCharacter(ref string baseName, ref string armorName, ref string weaponName)
	{
		NGCWCFWebAPIUserArmorVo armorVo = null;
		NGCWCFWebResult<NGCWCFWebAPIUserArmorVo>.GetData(m_SelCharacter.ArmorItems, ref armorVo);

		NGCWCFWebAPIUserWeaponVo weaponVo = null;
		NGCWCFWebResult<NGCWCFWebAPIUserWeaponVo>.GetData(m_SelCharacter.WeaponItems, ref weaponVo);

		DBCharacter dbChr = NGCDataMgr.Instance.DBNCharacterDic.Get(m_SelCharacter.Job);
		DBEquipment dbArmor = NGCDataMgr.Instance.DBNEquipmentDic.Get(armorVo.ID);
		DBEquipment dbWeapon = NGCDataMgr.Instance.DBNEquipmentDic.Get(weaponVo.ID);

        baseName = dbChr.RES_NAME;
        armorName = NGCResMgr.Instance.GetResStringByQuality(dbArmor.Res_Name);
		weaponName = dbWeapon.Res_Name;
	}
}
