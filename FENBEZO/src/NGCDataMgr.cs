/*
 * Holds the game's static data tables in one lazily created singleton and builds or discards them
 * from Unity GameObjects. Initialize fills a registry that maps each DATA_TYPE to a pair of
 * delegates: one reads components from a GameObject into a table here or hands them to another
 * manager, and the other discards that result. Load walks the entries of a collection component,
 * runs the make delegate for each entry's type in list order, and records the pairs that succeeded
 * under a caller-supplied uid. Clear(uid) or Clear() later replays the recorded clear delegates.
 * Callers read the tables through the properties, which hold null until the matching make step has
 * run and again after it is cleared.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;
using FENBEZO;

public class NGCDataMgr
{
  	/// <summary>
  	/// The constructor is private, so the only instance is the one Instance creates.
  	/// </summary>
  	private  NGCDataMgr ()
	{
	}

	/// <summary>
	/// Instance assigns this on its first read and returns the same object afterward; nothing in
	/// this class ever resets it to null.
	/// </summary>
	private static volatile NGCDataMgr instance;
	public static NGCDataMgr Instance 
	{  
		get 
		{  
			if (instance == null)
			{  
				instance = new NGCDataMgr();
			}  
			return instance;
		}
	}

	public delegate bool DelegateMakeFunc(ComNGCDBAll comAll);
	/// <summary>
	/// Signature of every registered make step. It reads components from the given GameObject and
	/// returns false to make Load stop at that entry.
	/// </summary>
	public delegate bool DelegateMakeByGameObjectFunc(GameObject go);
	/// <summary>
	/// Signature of every registered clear step. It takes no arguments because each step drops
	/// state kept in this class's fields or in another manager.
	/// </summary>
	public delegate void DelegateClearFunc();
	/// <summary>
	/// Keys of the registry. Load looks up each collection entry's dataType here. The number in a
	/// member's name equals its value except from _38_DefenseRanking through _37_WorldBossSpawn:
	/// _38_DefenseRanking is 34 and _34_Quest is 35. A stored dataType of 34 therefore means
	/// _38_DefenseRanking, whatever the name suggests.
	/// </summary>
	public enum DATA_TYPE
	{
		/// <summary>
		/// NONE gets no registry entry, so a collection entry that carries it makes Load's
		/// dictionary indexer throw KeyNotFoundException.
		/// </summary>
		NONE = 0,
		_1_EnchanStoneCount    = 1,
		_2_Armor               = 2,
		_3_Weapon              = 3,
		_4_Stuff               = 4,
		_5_Jinn                = 5,
		_6_Summon              = 6,
		_7_ItemEtc             = 7,
		_8_DeleteMap           = 8,
		_9_Option              = 9,
		_10_Character          = 10,
		_11_Projectile         = 11,
		_12_Tower              = 12,
		_13_StaticTrap         = 13,
		_14_DynamicTrap        = 14,
		_15_Monster            = 15,
		_16_MonsterAIAction    = 16,
		_17_MonsterAICondition = 17,
		_18_Sound              = 18,
		_19_Scenario           = 19,
		_20_ErrorCode          = 20,
		_21_DataVariable       = 21,
		_22_CameraInfo         = 22,
		_23_ControlInfo        = 23,
		_24_FSMMonster         = 24,
		_25_FSMPlayer          = 25,
		_26_AniCurve           = 26,
		_27_DefaultMaterial    = 27,
		_28_Skill              = 28,
		_29_Effect             = 29,
		_30_PvPSound           = 30,
		_31_MonsterRes         = 31,
		_32_DefenseMap         = 32,
		_33_DefenseSpawn       = 33,
		_38_DefenseRanking     = 34,
		_34_Quest              = 35,
		_35_QuestMissionTarget = 36,
		_39_QuestMissionText   = 37,
		_36_WorldBossMap       = 38,
		_37_WorldBossSpawn     = 39,

		_10000_Level                   = 10000,
		_10001_Character               = 10001,

		_11000_Map        = 11000,
		_11001_MapOpen    = 11001,
		_11002_MapSpecial = 11002,

		_12110_Equipment     = 12110,
		_12111_Enchant       = 12111,
		_12120_Jinn          = 12120,
		_12121_JinnLevelSet  = 12121,
		_12122_JinnBattle    = 12122,
		_12130_Material      = 12130,
		_12131_Medal		 = 12131,
		_12140_Summon        = 12140,
		_12141_SummonMaterialSet = 12141,
		_12150_RandomBox         = 12150,

		_13000_RewardSet = 13000,

		_14000_InGameBuffOption = 14000,

		_15000_SkillPoint    = 15000,
		_15001_SkillPointBuy = 15001,

		_16000_GuildLevel  = 16000,
		_16001_GuildSymbol = 16001,

		// ErrorCode server
		_20000_ErrorCode = 20000,

		// CashShop
		_21000_CashShop = 21000,

		// RankingSet
		_22000_RankingSet = 22000,

		// AttendEvent
		_23000_AttendEventSet = 23000,
        _24000_Schedule = 24000,
		_25000_Tiphelp = 25000,
		_26000_StoryBook = 26000,

		_30001_UnicodeBanCharacters = 30001
	}

	/// <summary>
	/// Pairs the step that builds one data type with the step that discards it. Load stores these
	/// same instances per uid, so a later clear always matches the make that actually ran.
	/// </summary>
	public class FuncInfo
	{
		/// <summary>
		/// Called by Load with the entry's GameObject; a false return stops the load.
		/// </summary>
		public DelegateMakeByGameObjectFunc m_MakeFunc;
		/// <summary>
		/// Called by both Clear overloads for every type recorded under a uid.
		/// </summary>
		public DelegateClearFunc            m_ClearFunc;

		public FuncInfo(DelegateMakeByGameObjectFunc makeFunc, DelegateClearFunc clearFunc)
		{
			m_MakeFunc  = makeFunc;
			m_ClearFunc = clearFunc;
		}
	}

	/// <summary>
	/// Registry filled once by Register, with one FuncInfo per DATA_TYPE except NONE. Load only
	/// reads it, and nothing removes entries afterward.
	/// </summary>
	private Dictionary<DATA_TYPE, FuncInfo>         m_FuncAllList     = new Dictionary<DATA_TYPE, FuncInfo>();
	/// <summary>
	/// Per-uid record of the FuncInfo entries whose make step succeeded in a Load. Both Clear
	/// overloads replay the clear delegates from here. An entry is added at most once per uid and
	/// never removed.
	/// </summary>
	private Dictionary<int, List<FuncInfo>>         m_FuncFromIDList  = new Dictionary<int, List<FuncInfo>>();

	/// <summary>
	/// Couples a make delegate with the GameObject it should read, so both can be passed around
	/// together.
	/// </summary>
	public class MakeFuncInfo
	{
		public DelegateMakeByGameObjectFunc func;
		public GameObject                   go;

		public MakeFuncInfo(DelegateMakeByGameObjectFunc func, GameObject go)
		{
			this.func = func;
			this.go   = go;
		}
	}

    /// <summary>
    /// Each table property returns its backing field as it stands. The value is null before the
    /// registered make step has run and again after its clear step, so callers either load first or
    /// check for null.
    /// </summary>
    public NGCDBSystemListBSearch<DBSchedule, DBScheduleComparer> DBNScheduleListB
	{
        get { return dbNDBScheduleListB; }
    }

	/// <summary>
	/// Filled by Make_16001_GuildSymbol, keyed by a key computed from each row rather than a stored
	/// field.
	/// </summary>
	public NGCDBSystemDictonary<DBGuildSymbol> DBNGuildSymbolDic
	{
		get { return dbNGuildSymbolDic;	}
	}

	/// <summary>
	/// Filled by Make_16000_GuildLevel with one entry per Lv value.
	/// </summary>
	public NGCDBSystemDictonary<DBGuildLevel> DBNGuildLevelDic
	{
		get { return dbNGuildLevelDic;	}
	}

    /// <summary>
    /// Filled by Make_10001_Character and keyed by each row's Class cast to int. It is separate
    /// from DBCharacterList, which Make_10_Character builds.
    /// </summary>
    public NGCDBSystemDictonary<DBCharacter> DBNCharacterDic
    {
        get { return dbNCharacterDic; }
    }

    /// <summary>
    /// Filled by Make_12110_Equipment and keyed by ItemID.
    /// </summary>
    public NGCDBSystemDictonary<DBEquipment> DBNEquipmentDic
    {
        get { return dbNEquipmentDic; }
    }

    /// <summary>
    /// Holds DBJinn rows from the _12120_Jinn step. It is separate from DBJinnDic, which holds
    /// NGCDBItemJinn rows from _5_Jinn.
    /// </summary>
    public NGCDBSystemDictonary<DBJinn> DBNJinnDic
    {
        get { return dbNJinnDic; }
    }

    /// <summary>
    /// Holds DBSummon rows from _12140_Summon keyed by ItemID. It is separate from DBSummonDic,
    /// which holds NGCDBItemSummon rows from _6_Summon.
    /// </summary>
    public NGCDBSystemDictonary<DBSummon> DBNSummonDic
    {
        get { return dbNSummonDic;  }
    }

    /// <summary>
    /// Filled by Make_13000_RewardSet and keyed by each row's ID.
    /// </summary>
    public NGCDBSystemDictonary<DBRewardSet> DBNRewardSetDic
    {
        get { return dbNRewardSetDic; }
    }

    /// <summary>
    /// Filled by Make_12141_SummonMaterialSet and keyed by ID, unlike the summon and material
    /// tables, which use ItemID.
    /// </summary>
    public NGCDBSystemDictonary<DBSummonMaterialSet> DBNSummonMaterialSetDic
    {
        get { return dbNSummonMaterialSetDic; }
    }

    public NGCDBSystemDictonary<DBMaterial> DBNMaterialDic
    {
        get { return dbNMaterialDic; }
    }
	
	public NGCDBSystemDictonary<DBMedal> DBNMedalDic
	{
		get { return dbNMedalDic; }
	}

    public NGCDBSystemDictonary<DBMaterialUpgrade> DBNMaterialUpgradeDic
    {
        get { return dbNMaterialUpgradeDic; }
    }

    /// <summary>
    /// Keyed by AddSkillPoint, so lookups go by the number of points bought, not by a row
    /// identifier.
    /// </summary>
    public NGCDBSystemDictonary<DBSkillPointBuy> DBNSkillPointBuyDic
    {
        get { return dbNSkillPointBuyDic; }
    }

    public NGCDBSystemDictonary<DBRandombox> DBNRandomboxDic
    {
        get { return dbNRandomboxDic; }
    }

    /// <summary>
    /// The ListB properties wrap a row list with a comparer type instead of keying a dictionary.
    /// Their make steps never inspect rows one by one, so they fail only when the component is
    /// missing.
    /// </summary>
    public NGCDBSystemListBSearch<DBLevel, DBLevelComparer> DBNLevelListB
    {
        get { return dbNLevelListB; }
    }

    public NGCDBSystemListBSearch<DBMapOpen, DBMapOpenComparer> DBNMapOpenListB
    {
        get { return dbNMapOpenListB; }
    }

    public NGCDBSystemListBSearch<DBMap, DBMapComparer> DBNMapListB
    {
        get { return dbNMapListB; }
    }

    public NGCDBSystemListBSearch<DBSkillPoint, DBSkillPointComparer> DBNSkillPointListB
    {
        get { return dbNSkillPointListB; }
    }

    public NGCDBSystemListBSearch<DBEnchant, DBEnchantComparer> DBNEnchantListB
    {
        get { return dbNEnchantListB; }
    }

    public NGCDBSystemListBSearch<DBJinnLevelSet, DBJinnLevelSetComparer> DBNJinnLevelSetListB
    {
        get { return dbNJinnLevelSetListB; }
    }

    /// <summary>
    /// Filled by Make_12122_JinnBattle from the ComDBJinnBattle component.
    /// </summary>
    public NGCDBSystemListBSearch<DBJinnBattle, DBJinnBattleComparer> DBNJinnBattleListB
    {
        get { return dbNJinnBattleListB; }
    }

    /// <summary>
    /// Keyed by BuffOptionID.
    /// </summary>
    public NGCDBSystemDictonary<DBIngamePlayBuffOption> DBNIngamePlayBuffOptionDic
    {
        get { return dbNIngamePlayBuffOptionDic; }
    }

    public NGCDBSystemListBSearch<DBMapSpecial, DBMapSpecialComparer> DBNMapSpecialListB
    {
        get { return dbNMapSpecialListB; }
    }

	public NGCDBSystemDictonary<DBQuest> DBNQuestDic
	{
		get { return dbNQuestDic; }
	}

	public NGCDBSystemDictonary<DBQuestMissionTarget> DBNQuestMissionTargetDic
	{
		get { return dbNQuestMissionTargetDic; }
	}

	/// <summary>
	/// Quest mission texts go into a comparer-backed list, while quests and mission targets use
	/// dictionaries keyed by ID.
	/// </summary>
	public NGCDBSystemListBSearch<DBQuestMissionText, DBQuestMissionTextComparer> DBNQuestMissionTextListB
	{
		get { return dbNQuestMissionTextListB; }
	}

	public NGCDBSystemDictonary<DBCashShop> DBNCashShopDic
	{
		get { return dbNCashShopDic; }
	}

	public NGCDBSystemDictonary<DBRankingSet> DBNRankingSetDic
	{
		get { return dbNRankingSetDic; }
	}

	public NGCDBSystemDictonary<DBAttendEventSet> DBNAttendEventSetDic
	{
		get { return dbNAttendEventSetDic; }
	}

	public NGCDBSystemDictonary<DBTiphelp> DBNTipHelpDic
	{
		get { return dbNTipHelpDic; }
	}

	public NGCDBSystemDictonary<DBStoryBook> DBNStoryBookDic
	{
		get { return dbNStoryBookDic; }
	}

	/// <summary>
	/// Returns the list object itself, so a caller that changes it changes the table kept here.
	/// Make_30001 fills it with its own copy of the rows.
	/// </summary>
	public List<DBUnicodeBanCharacters> DBUnicodeBanCharacterList
	{
		get {return dbUnicodeBanCharacterList;}
	}

    public NGCDBSystemDictonary<NGCDBItemArmor> DBArmorDic
    {
        get { return dbArmorDic;     }
    }

    public NGCDBSystemDictonary<NGCDBItemWeapon> DBWeaponDic
    {
        get { return dbWeaponDic;   }
    }

    /// <summary>
    /// NGCDBItemJinn rows from Make_5_Jinn keyed by ID. This is not the same table as DBNJinnDic.
    /// </summary>
    public NGCDBSystemDictonary<NGCDBItemJinn> DBJinnDic
    {
        get { return dbJinnDic;   }
    }

    public NGCDBSystemDictonary<NGCDBItemStuff> DBStuffDic
    {
        get { return dbStuffDic;   }
    }

    public NGCDBSystemDictonary<NGCDBItemSummon> DBSummonDic
    {
        get { return dbSummonDic;   }
    }

    /// <summary>
    /// Holds enchant stone and random box rows together, each wrapped as NGCDBItemEtc by
    /// Make_7_ItemEtc.
    /// </summary>
    public NGCDBSystemDictonary<NGCDBItemEtc> DBEtcDic
    {
        get { return dbItemEtcDic;  }
    }

    public NGCDBSystemDictonary<NGCDBMonsterAIAction> DBMonsterAIActionDic
    {
        get { return dbMonsterAIActionDic;   }
    }

    public NGCDBSystemDictonary<NGCDBMonsterAICon> DBMonsterAIConDic
    {
        get { return dbMonsterAIConDic;   }
    }
	
    /// <summary>
    /// Keyed by MONSTER_PK cast to int.
    /// </summary>
    public NGCDBSystemDictonary<NGCDBMonsterRes> DBMonsterResDic
    {
        get { return dbMonsterResDic;   }
    }

    /// <summary>
    /// Built by Make_9_Option from the option rows with an NGCDBOptionComparer.
    /// </summary>
    public NGCDBSystemListBSearch<NGCDBOption, NGCDBOptionComparer> DBOptionLisB
    {
        get { return dbOptionLisB; }
    }

    /// <summary>
    /// Built by Make_10_Character. It is separate from DBNCharacterDic, which holds DBCharacter
    /// rows keyed by class.
    /// </summary>
    public NGCDBCharacterList DBCharacterList
    {
        get { return dbCharacterList; }
    }

    /// <summary>
    /// Set by Make_21_DataVariable. Make_21000_CashShop reads it during its own load, so this must
    /// be in place first.
    /// </summary>
    public NGCDataVariable DataVar
    {
        get { return dataVar; }
    }

	public NGCDBSystemDictonary<NGCDBTower> DBTowerDic
    {
        get { return dbTowerDic;   }
    }

    public NGCDBSystemDictonary<NGCDBProjectile> DBProjectileDic
    {
        get { return dbProjectileDic;   }
    }

    public NGCDBSystemDictonary<NGCDBStaticTrap> DBStaticTrapDic
    {
        get { return dbStaticTrapDic;   }
    }

    public NGCDBSystemDictonary<NGCDBDynamicTrap> DBDynamicTrapDic
    {
        get { return dbDynamicTrapDic;   }
    }

    /// <summary>
    /// Holds regular and boss monsters in one list, regular rows first; see Make_15_Monster.
    /// </summary>
    public NGCDBSystemListBSearch<NGCDBMonster, NGCDBMonsterComparer> DBMonsterListB
    {
        get { return dbMonsterListB; }
    }

    public NGCDBSystemDictonary<NGCDBScenarioScript> DBScenarioScriptDic
    {
        get { return dbScenarioScriptDic;   }
    }

    public NGCDBSystemDictonary<NGCDBScenarioWindow> DBScenarioWindowDic
    {
        get { return dbScenarioWindowDic;   }
    }

    public NGCDBSystemDictonary<NGCDBScenarioText> DBScenarioTextDic
    {
        get { return dbScenarioTextDic;   }
    }

    public NGCDBSystemDictonary<SolriRel.FLDBErrorCode> DBErrorCodeDic
    {
        get { return dbErrorCodeDic; }
    }

    /// <summary>
    /// The only table here keyed by a string: each sound entry's fileName.
    /// </summary>
    public NGCDBSystemDictonary<string, PVP_Sound_Data> DBPvPSoundDic
    {
        get { return dbPvPSoundDic; }
    }

    public NGCDBSystemDictonary<NGCDBDefenseMap> DBDefenseMapDic
    {
        get { return dbDefenseMapDic; }
    }

    public NGCDBSystemDictonary<NGCDBDefenseSpawn> DBDefenseSpawnDic
    {
        get { return dbDefenseSpawnDic; }
    }

    /// <summary>
    /// Built by Make_38_DefenseRanking with NGCDBDefenseRankingComparer.
    /// </summary>
    public NGCDBSystemListBSearch<NGCDBDefenseRanking, NGCDBDefenseRankingComparer> DBDefenseRankingListB
    {
        get { return dbDefenseRankingListB; }
    }

    public NGCDBSystemDictonary<NGCDBWorldBossMap> DBWorldBossMapDic
    {
        get { return dbWorldBossMapDic; }
    }

    public NGCDBSystemDictonary<NGCDBWorldBossSpawn> DBWorldBossSpawnDic
    {
        get { return dbWorldBossSpawnDic; }
    }

    /// <summary>
    /// Null until Make_24_FSMMonster runs. It is set even when that step then fails, and reset by
    /// reference only.
    /// </summary>
    public MyFSMManager FsmMonster
    {
        get { return fsmMonster; }
    }

    public MyFSMManager FsmPlayer
    {
        get { return fsmPlayer; }
    }

    /// <summary>
    /// The camera infos are set and cleared together from one ComBSCameraInfo component.
    /// </summary>
    public BSQViewCameraInfo QViewCameraInfo
    {
        get { return qViewCameraInfo; }
    }

    public BSTPSViewCameraInfo TPSViewCameraInfo
    {
        get { return tpsViewCameraInfo; }
    }

    public BSControlData ControlData
    {
        get { return controlData; }
    }

    /// <summary>
    /// The component itself, as Make_27_DefaultMaterial found it on its GameObject.
    /// </summary>
    public ComBSDataDefaultMaterials DefaultMaterials
    {
        get { return defaultMaterials; }
    }

	public NGCDBSystemListBSearch<NGCDBLevel, NGCDBLevelComparer> DBLevelListB
	{
		get { return dbLevelListB; }
	}

    /// <summary>
    /// Packs grade, level and enchant count into one key as grade*10000 + level*100 + count. For
    /// example, grade 3, level 15 and count 7 give 30000 + 1500 + 7 = 31507. Keys stay distinct
    /// only while level and count each stay within 0..99: at grade 1, level 1 with count 100 and
    /// level 2 with count 0 both give 10200.
    /// </summary>
    public int EnchanStoneCount(int nItem_Grade, int nItem_Lv, int nItem_EnchanCount)
    {
        int nItemPK = nItem_Grade * 10000 + nItem_Lv * 100 + nItem_EnchanCount;
        // A missing row does not raise an error; the method falls back to 1000 instead.
        NGCDBItemEnchanStoneCount pdbSC = dbEnchanStoneCountDic.Get(nItemPK);
        if (pdbSC == null)  // not found
            return 1000;
        else                // found
            return pdbSC.COUNT;
    }

	/// <summary>
	/// True once Initialize has run; nothing in this class sets it back to false.
	/// </summary>
	public bool IsInit
	{
		get { return isInit; }
	}

	/// <summary>
	/// Must run before Load, because Load reads the registry that Register fills. A second call
	/// throws ArgumentException, because Register adds keys that are already present with
	/// Dictionary.Add. The true return does not depend on anything.
	/// </summary>
	public bool Initialize()
	{
		Register();

		isInit = true;

		return true;
	}

	/// <summary>
	/// Builds every data type listed on dbSystemGO's collection component, in list order, and
	/// records the steps that ran under uid. It returns false when the component is missing or at
	/// the first make step that fails. Tables built before that failure stay assigned and uid is
	/// not recorded, so Clear(uid) will not release them.
	/// </summary>
	public bool Load(int uid, GameObject dbSystemGO)
	{
		ComNGCDBSystemUnitCollect comDBSystemUnitCollect = dbSystemGO.GetComponent<ComNGCDBSystemUnitCollect>();
		if (comDBSystemUnitCollect == null)
		{
			return false;
		}

		// Stays null when uid is already recorded. The steps then still run and replace their
		// tables, but the existing record is kept as it is, so a second Load with the same uid
		// adds nothing for Clear(uid) to undo.
		List<FuncInfo> funcInfoList = null;

		if (!m_FuncFromIDList.ContainsKey(uid))
		{
			funcInfoList = new List<FuncInfo>();
		}

		// Entries run strictly in list order, one make step per entry; a type listed twice is
		// built twice, and the later build replaces the earlier table.
		foreach(NGCDBSystemUnitCollectInfo sc in comDBSystemUnitCollect.dataList)
		{
			// The indexer throws KeyNotFoundException for a type that has no registry entry, which
			// covers NONE and every type when Initialize has not run.
			FuncInfo funcInfo = m_FuncAllList[sc.dataType];
			// Order matters where one step reads another's result. Make_21000_CashShop reads
			// DataVar, so _21_DataVariable must come earlier in this list or in an earlier load.
			if (funcInfo.m_MakeFunc(sc.dataGO))
			{
				if (funcInfoList != null)
				{
					funcInfoList.Add(funcInfo);
				}
			}
			else
			{
				return false;
			}
		}

		if (funcInfoList != null)
		{
			// Recorded only after every step has succeeded, so a partly failed load leaves no
			// entry for uid.
			m_FuncFromIDList.Add(uid, funcInfoList);
		}

		return true;
	}

	/// <summary>
	/// Runs the clear step of each type recorded under uid, in the order those types were loaded.
	/// The record itself is kept, so calling again repeats the clears. An unknown uid does nothing.
	/// </summary>
	public void Clear(int uid)
	{
		if (m_FuncFromIDList.ContainsKey(uid))
		{
			List<FuncInfo> funcInfoList = m_FuncFromIDList[uid];
			foreach(FuncInfo funcInfo in funcInfoList)
			{
				funcInfo.m_ClearFunc();
			}
		}
	}

	/// <summary>
	/// Runs the recorded clear steps for every uid. A type recorded under several uids is cleared
	/// once per uid. The records remain afterward, so later Loads with those uids add no new
	/// entries.
	/// </summary>
	public void Clear()
	{
		foreach(List<FuncInfo> funcInfoList in m_FuncFromIDList.Values)
		{
			foreach(FuncInfo func in funcInfoList)
			{
				func.m_ClearFunc();
			}
		}
	}

	/// <summary>
	/// Builds the three scenario tables directly through Make_19_Scenario and then registers
	/// localized text. Because it bypasses the registry, no uid record is made, so
	/// Clear_19_Scenario is the way to drop these tables.
	/// </summary>
	public bool LoadScenario(GameObject dbSystemGO, GameObject localTextGO)
	{
		// The scenario tables are built before the text component is checked, so a missing
		// FLComLocalText returns false with the tables already in place.
		if (!Make_19_Scenario(dbSystemGO))
		{
			return false;
		}

		FLComLocalText comLocalText = localTextGO.GetComponent<FLComLocalText>();
		if (comLocalText == null)
		{
			return false;
		}
		// Passes the component's datas to FLLocalizeMgr under the literal key 8.
		FLLocalizeMgr.Instance.Add(8, comLocalText.datas);

		return true;
	}

	/// <summary>
	/// Fills the registry with one make and clear pair per data type. Because it uses
	/// Dictionary.Add, each type can appear only once and the method can run only once per
	/// instance.
	/// </summary>
	private void Register()
	{
		m_FuncAllList.Add(DATA_TYPE._1_EnchanStoneCount   , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_1_EnchanStoneCount), new DelegateClearFunc(Clear_1_EnchanStoneCount)));
		m_FuncAllList.Add(DATA_TYPE._2_Armor              , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_2_Armor),              new DelegateClearFunc(Clear_2_Armor)));
		m_FuncAllList.Add(DATA_TYPE._3_Weapon             , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_3_Weapon),             new DelegateClearFunc(Clear_3_Weapon)));
		m_FuncAllList.Add(DATA_TYPE._4_Stuff              , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_4_Stuff),              new DelegateClearFunc(Clear_4_Stuff)));
		m_FuncAllList.Add(DATA_TYPE._5_Jinn               , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_5_Jinn),               new DelegateClearFunc(Clear_5_Jinn)));
		m_FuncAllList.Add(DATA_TYPE._6_Summon             , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_6_Summon),             new DelegateClearFunc(Clear_6_Summon)));
		m_FuncAllList.Add(DATA_TYPE._7_ItemEtc            , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_7_ItemEtc),            new DelegateClearFunc(Clear_7_ItemEtc)));
		// _8_DeleteMap, and _20_ErrorCode below, are registered with both delegates null. Load
		// finds a key for them but no step to call. _20000_ErrorCode has working steps.
		m_FuncAllList.Add(DATA_TYPE._8_DeleteMap          , new FuncInfo(null, null));
		m_FuncAllList.Add(DATA_TYPE._9_Option             , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_9_Option),             new DelegateClearFunc(Clear_9_Option)));
		m_FuncAllList.Add(DATA_TYPE._10_Character         , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_10_Character),         new DelegateClearFunc(Clear_10_Character)));
		m_FuncAllList.Add(DATA_TYPE._11_Projectile        , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_11_Projectile),        new DelegateClearFunc(Clear_11_Projectile)));
		m_FuncAllList.Add(DATA_TYPE._12_Tower             , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_12_Tower),             new DelegateClearFunc(Clear_12_Tower)));
		m_FuncAllList.Add(DATA_TYPE._13_StaticTrap        , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_13_StaticTrap),        new DelegateClearFunc(Clear_13_StaticTrap)));
		m_FuncAllList.Add(DATA_TYPE._14_DynamicTrap       , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_14_DynamicTrap),       new DelegateClearFunc(Clear_14_DynamicTrap)));
		m_FuncAllList.Add(DATA_TYPE._15_Monster           , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_15_Monster),           new DelegateClearFunc(Clear_15_Monster)));
		m_FuncAllList.Add(DATA_TYPE._16_MonsterAIAction   , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_16_MonsterAIAction),   new DelegateClearFunc(Clear_16_MonsterAIAction)));
		m_FuncAllList.Add(DATA_TYPE._17_MonsterAICondition, new FuncInfo(new DelegateMakeByGameObjectFunc(Make_17_MonsterAICondition),new DelegateClearFunc(Clear_17_MonsterAICondition)));
		m_FuncAllList.Add(DATA_TYPE._18_Sound             , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_18_Sound),             new DelegateClearFunc(Clear_18_Sound)));
		m_FuncAllList.Add(DATA_TYPE._19_Scenario          , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_19_Scenario),          new DelegateClearFunc(Clear_19_Scenario)));
		m_FuncAllList.Add(DATA_TYPE._20_ErrorCode         , new FuncInfo(null, null));
		m_FuncAllList.Add(DATA_TYPE._21_DataVariable      , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_21_DataVariable),      new DelegateClearFunc(Clear_21_DataVariable)));
		m_FuncAllList.Add(DATA_TYPE._22_CameraInfo        , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_22_CameraInfo),        new DelegateClearFunc(Clear_22_CameraInfo)));
		m_FuncAllList.Add(DATA_TYPE._23_ControlInfo       , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_23_ControlInfo),       new DelegateClearFunc(Clear_23_ControlInfo)));
		m_FuncAllList.Add(DATA_TYPE._24_FSMMonster        , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_24_FSMMonster),        new DelegateClearFunc(Clear_24_FSMMonster)));
		m_FuncAllList.Add(DATA_TYPE._25_FSMPlayer         , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_25_FSMPlayer),         new DelegateClearFunc(Clear_25_FSMPlayer)));
		m_FuncAllList.Add(DATA_TYPE._26_AniCurve          , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_26_AniCurve),          new DelegateClearFunc(Clear_26_AniCurve)));
		m_FuncAllList.Add(DATA_TYPE._27_DefaultMaterial   , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_27_DefaultMaterial),   new DelegateClearFunc(Clear_27_DefaultMaterial)));
		m_FuncAllList.Add(DATA_TYPE._28_Skill             , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_28_Skill),             new DelegateClearFunc(Clear_28_Skill)));
		m_FuncAllList.Add(DATA_TYPE._29_Effect            , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_29_Effect),            new DelegateClearFunc(Clear_29_Effect)));
		m_FuncAllList.Add(DATA_TYPE._30_PvPSound          , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_30_PvPSound),            new DelegateClearFunc(Clear_30_PvPSound)));
		m_FuncAllList.Add(DATA_TYPE._31_MonsterRes        , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_31_MonsterRes),        new DelegateClearFunc(Clear_31_MonsterRes)));
		m_FuncAllList.Add(DATA_TYPE._32_DefenseMap        , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_32_DefenseMap),        new DelegateClearFunc(Clear_32_DefenseMap)));
		m_FuncAllList.Add(DATA_TYPE._33_DefenseSpawn      , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_33_DefenseSpawn),      new DelegateClearFunc(Clear_33_DefenseSpawn)));
		// The registry keys by enum value, so the out-of-sequence numbering of _38 and the quest
		// members does not affect lookup.
		m_FuncAllList.Add(DATA_TYPE._38_DefenseRanking    , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_38_DefenseRanking),    new DelegateClearFunc(Clear_38_DefenseRanking)));
		m_FuncAllList.Add(DATA_TYPE._34_Quest             , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_34_Quest),             new DelegateClearFunc(Clear_34_Quest)));
		m_FuncAllList.Add(DATA_TYPE._35_QuestMissionTarget, new FuncInfo(new DelegateMakeByGameObjectFunc(Make_35_QuestMissionTarget),new DelegateClearFunc(Clear_35_QuestMissionTarget)));
		m_FuncAllList.Add(DATA_TYPE._39_QuestMissionText  , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_39_QuestMissionText),  new DelegateClearFunc(Clear_39_QuestMissionText)));
		m_FuncAllList.Add(DATA_TYPE._36_WorldBossMap      , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_36_WorldBossMap),      new DelegateClearFunc(Clear_36_WorldBossMap)));
		m_FuncAllList.Add(DATA_TYPE._37_WorldBossSpawn    , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_37_WorldBossSpawn),    new DelegateClearFunc(Clear_37_WorldBossSpawn)));
		m_FuncAllList.Add(DATA_TYPE._16000_GuildLevel     , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_16000_GuildLevel),     new DelegateClearFunc(Clear_16000_GuildLevel)));
		m_FuncAllList.Add(DATA_TYPE._16001_GuildSymbol    , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_16001_GuildSymbol),    new DelegateClearFunc(Clear_16001_GuildSymbol)));

		// The 10000-and-up types register in the same registry as the small-numbered ones, so one
		// collection list can mix both.
		m_FuncAllList.Add(DATA_TYPE._10000_Level       , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_10000_Level),       new DelegateClearFunc(Clear_10000_Level)));
		m_FuncAllList.Add(DATA_TYPE._10001_Character   , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_10001_Character),   new DelegateClearFunc(Clear_10001_Character)));

		m_FuncAllList.Add(DATA_TYPE._11000_Map       , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_11000_Map),       new DelegateClearFunc(Clear_11000_Map)));
		m_FuncAllList.Add(DATA_TYPE._11001_MapOpen   , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_11001_MapOpen),       new DelegateClearFunc(Clear_11001_MapOpen)));
		m_FuncAllList.Add(DATA_TYPE._11002_MapSpecial, new FuncInfo(new DelegateMakeByGameObjectFunc(Make_11002_MapSpecial),  new DelegateClearFunc(Clear_11002_MapSpecial)));

		m_FuncAllList.Add(DATA_TYPE._12110_Equipment, new FuncInfo(new DelegateMakeByGameObjectFunc(Make_12110_Equipment),new DelegateClearFunc(Clear_12110_Equipment)));
		m_FuncAllList.Add(DATA_TYPE._12111_Enchant         , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_12111_Enchant),         new DelegateClearFunc(Clear_12111_Enchant)));
		m_FuncAllList.Add(DATA_TYPE._12120_Jinn      , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_12120_Jinn),      new DelegateClearFunc(Clear_12120_Jinn)));
		m_FuncAllList.Add(DATA_TYPE._12121_JinnLevelSet , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_12121_JinnLevelSet), new DelegateClearFunc(Clear_12121_JinnLevelSet)));
		m_FuncAllList.Add(DATA_TYPE._12122_JinnBattle, new FuncInfo(new DelegateMakeByGameObjectFunc(Make_12122_JinnBattle),  new DelegateClearFunc(Clear_12122_JinnBattle)));
		m_FuncAllList.Add(DATA_TYPE._12130_Material          , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_12130_Material),          new DelegateClearFunc(Clear_12130_Material)));
		m_FuncAllList.Add(DATA_TYPE._12131_Medal             , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_12131_Medal),             new DelegateClearFunc(Clear_12131_Medal)));
		m_FuncAllList.Add(DATA_TYPE._12140_Summon            , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_12140_Summon),            new DelegateClearFunc(Clear_12140_Summon)));
		m_FuncAllList.Add(DATA_TYPE._12141_SummonMaterialSet , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_12141_SummonMaterialSet), new DelegateClearFunc(Clear_12141_SummonMaterialSet)));
		m_FuncAllList.Add(DATA_TYPE._12150_RandomBox         , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_12150_RandomBox),         new DelegateClearFunc(Clear_12150_RandomBox)));

		m_FuncAllList.Add(DATA_TYPE._13000_RewardSet , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_13000_RewardSet), new DelegateClearFunc(Clear_13000_RewardSet)));

		m_FuncAllList.Add(DATA_TYPE._14000_InGameBuffOption , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_14000_InGameBuffOption), new DelegateClearFunc(Clear_14000_InGameBuffOption)));

		m_FuncAllList.Add(DATA_TYPE._15000_SkillPoint    , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_15000_SkillPoint),    new DelegateClearFunc(Clear_15000_SkillPoint)));
		m_FuncAllList.Add(DATA_TYPE._15001_SkillPointBuy , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_15001_SkillPointBuy), new DelegateClearFunc(Clear_15001_SkillPointBuy)));

		// ErrorCode
		m_FuncAllList.Add(DATA_TYPE._20000_ErrorCode , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_20000_ErrorCode), new DelegateClearFunc(Clear_20000_ErrorCode)));

		// CashShop
		m_FuncAllList.Add(DATA_TYPE._21000_CashShop , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_21000_CashShop), new DelegateClearFunc(Clear_21000_CashShop)));

		// RankingSet
		m_FuncAllList.Add(DATA_TYPE._22000_RankingSet, new FuncInfo(new DelegateMakeByGameObjectFunc(Make_22000_RankingSet), new DelegateClearFunc(Clear_22000_RankingSet)));

		// AttendEvent
		m_FuncAllList.Add(DATA_TYPE._23000_AttendEventSet, new FuncInfo(new DelegateMakeByGameObjectFunc(Make_23000_AttendEventSet), new DelegateClearFunc(Clear_23000_AttendEventSet)));

        //Schedule
        m_FuncAllList.Add(DATA_TYPE._24000_Schedule, new FuncInfo(new DelegateMakeByGameObjectFunc(Make_24000_Schedule), new DelegateClearFunc(Clear_24000_Schedule)));
		//Tiphelp
		m_FuncAllList.Add(DATA_TYPE._25000_Tiphelp, new FuncInfo(new DelegateMakeByGameObjectFunc(Make_25000_Tiphelp), new DelegateClearFunc(Clear_25000_Tiphelp)));
		//StoryBook
		m_FuncAllList.Add(DATA_TYPE._26000_StoryBook, new FuncInfo(new DelegateMakeByGameObjectFunc(Make_26000_StoryBook), new DelegateClearFunc(Clear_26000_StoryBook)));

		m_FuncAllList.Add(DATA_TYPE._30001_UnicodeBanCharacters , new FuncInfo(new DelegateMakeByGameObjectFunc(Make_30001_UnicodeBanCharacters), new DelegateClearFunc(Clear_30001_UnicodeBanCharacters)));
	}

	/// <summary>
	/// Returns true without reading go. Listing this type in a collection therefore succeeds and
	/// leaves every table unchanged.
	/// </summary>
	private bool Make_1_EnchanStoneCount(GameObject go)
	{
		return true;
	}

	private void Clear_1_EnchanStoneCount()
	{
	}

    /// <summary>
    /// Pattern shared by the dictionary steps that follow: fetch the component, return false if it
    /// is missing, put a fresh dictionary into the field, then add each row under its key. The
    /// field is replaced before any row is added, so a rejected row leaves a partly filled table
    /// visible through the property.
    /// </summary>
    private bool Make_2_Armor(GameObject go)
    {
        ComNGCDBItemArmor dbCom = go.GetComponent<ComNGCDBItemArmor>();
        if (dbCom == null) { return false; }

        dbArmorDic = new NGCDBSystemDictonary<NGCDBItemArmor>();

        foreach(NGCDBItemArmor item in dbCom.dataInfoList)
        {
            // Keyed by item.ID. When Add rejects a row, the remaining rows are skipped and the
            // step fails.
            if (!dbArmorDic.Add(item.ID, item))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Empties the dictionary before dropping the reference, so code still holding the old
    /// NGCDBSystemDictonary also sees it empty. Does nothing when no armor table is loaded.
    /// </summary>
    private void Clear_2_Armor()
    {
        if (dbArmorDic != null)
        {
            dbArmorDic.Dic.Clear();
            dbArmorDic = null;
        }
    }

    /// <summary>
    /// Same steps as Make_2_Armor for weapon rows, keyed by ID into DBWeaponDic.
    /// </summary>
    private bool Make_3_Weapon(GameObject go)
    {
        ComNGCDBItemWeapon dbCom = go.GetComponent<ComNGCDBItemWeapon>();
        if (dbCom == null) { return false; }

        dbWeaponDic = new NGCDBSystemDictonary<NGCDBItemWeapon>();

        foreach (NGCDBItemWeapon item in dbCom.dataInfoList)
        {
            if (!dbWeaponDic.Add(item.ID, item))
            {
                return false;
            }
        }

        return true;
    }

    private void Clear_3_Weapon()
    {
        if (dbWeaponDic != null)
        {
            dbWeaponDic.Dic.Clear();
            dbWeaponDic = null;
        }
    }

    /// <summary>
    /// Same steps as Make_2_Armor for stuff rows, keyed by ID.
    /// </summary>
    private bool Make_4_Stuff(GameObject go)
    {
        ComNGCDBItemStuff dbCom = go.GetComponent<ComNGCDBItemStuff>();
        if (dbCom == null) { return false; }

        dbStuffDic = new NGCDBSystemDictonary<NGCDBItemStuff>();

        foreach (NGCDBItemStuff item in dbCom.dataInfoList)
        {
            if (!dbStuffDic.Add(item.ID, item))
            {
                return false;
            }
        }

        return true;
    }

    private void Clear_4_Stuff()
    {
        if (dbStuffDic != null)
        {
            dbStuffDic.Dic.Clear();
            dbStuffDic = null;
        }
    }

    /// <summary>
    /// Fills DBJinnDic with NGCDBItemJinn rows keyed by ID; DBNJinnDic comes from Make_12120_Jinn.
    /// </summary>
    private bool Make_5_Jinn(GameObject go)
    {
        ComNGCDBItemJinn dbCom = go.GetComponent<ComNGCDBItemJinn>();
        if (dbCom == null) { return false; }

        dbJinnDic = new NGCDBSystemDictonary<NGCDBItemJinn>();

        foreach (NGCDBItemJinn item in dbCom.dataInfoList)
        {
            if (!dbJinnDic.Add(item.ID, item))
            {
                return false;
            }
        }

        return true;
    }

    private void Clear_5_Jinn()
    {
        if (dbJinnDic != null)
        {
            dbJinnDic.Dic.Clear();
            dbJinnDic = null;
        }
    }

    /// <summary>
    /// Fills DBSummonDic with NGCDBItemSummon rows keyed by ID; DBNSummonDic comes from
    /// Make_12140_Summon.
    /// </summary>
    private bool Make_6_Summon(GameObject go)
    {
        ComNGCDBItemSummon dbCom = go.GetComponent<ComNGCDBItemSummon>();
        if (dbCom == null) { return false; }

        dbSummonDic = new NGCDBSystemDictonary<NGCDBItemSummon>();

        foreach (NGCDBItemSummon item in dbCom.dataInfoList)
        {
            if (!dbSummonDic.Add(item.ID, item))
            {
                return false;
            }
        }

        return true;
    }

    private void Clear_6_Summon()
    {
        if (dbSummonDic != null)
        {
            dbSummonDic.Dic.Clear();
            dbSummonDic = null;
        }
    }

    /// <summary>
    /// Merges two lists into one dictionary: enchant stone rows first, then random box rows, each
    /// wrapped in a new NGCDBItemEtc. Both sub-components must be present even when one list is
    /// empty. IDs must not repeat across the two lists, because they share one key space.
    /// </summary>
    private bool Make_7_ItemEtc(GameObject go)
    {
        ComNGCDBItemEtc dbCom = go.GetComponent<ComNGCDBItemEtc>();
        if (dbCom == null) { return false; }

        if (dbCom.comNGCDBItemEnchanStone == null) { return false; }
        if (dbCom.comNGCDBItemRandomBox == null) { return false; }

        dbItemEtcDic = new NGCDBSystemDictonary<NGCDBItemEtc>();

        List<NGCDBItemEnchanStone> enchanList = dbCom.comNGCDBItemEnchanStone.dataInfoList;
        foreach (NGCDBItemEnchanStone item in enchanList)
        {
            // The wrapper's ID is used as the key, not a field read from the source row.
            NGCDBItemEtc etcItem = new NGCDBItemEtc(item);
            if (!dbItemEtcDic.Add(etcItem.ID, etcItem))
            {
                return false;
            }
        }

        // Random box rows are added after every enchant stone row, so a random box whose ID is
        // already taken by an enchant stone is the row that gets rejected.
        List<NGCDBItemRandomBox> randomBoxList = dbCom.comNGCDBItemRandomBox.dataInfoList;
        foreach (NGCDBItemRandomBox item in randomBoxList)
        {
            NGCDBItemEtc etcItem = new NGCDBItemEtc(item);
            if (!dbItemEtcDic.Add(etcItem.ID, etcItem))
            {
                return false;
            }
        }

        return true;
    }

    private void Clear_7_ItemEtc()
    {
        if (dbItemEtcDic != null)
        {
            dbItemEtcDic.Dic.Clear();
            dbItemEtcDic = null;
        }
    }

    /// <summary>
    /// Wraps the component's rows with a new NGCDBOptionComparer. No row is checked, so the step
    /// fails only when ComNGCDBOption is missing.
    /// </summary>
    private bool Make_9_Option(GameObject go)
    {
        ComNGCDBOption dbCom = go.GetComponent<ComNGCDBOption>();
        if (dbCom == null) { return false; }

        dbOptionLisB = new NGCDBSystemListBSearch<NGCDBOption, NGCDBOptionComparer>(dbCom.dataInfoList, new NGCDBOptionComparer());

        return true;
    }

    private void Clear_9_Option()
    {
        if (dbOptionLisB != null)
        {
            // Empties the wrapper's List before dropping the reference, as the other ListB clear
            // steps do.
            dbOptionLisB.List.Clear();
            dbOptionLisB = null;
        }
    }

    /// <summary>
    /// Wraps the character rows in NGCDBCharacterList. Like Make_9_Option, it fails only when the
    /// component is missing.
    /// </summary>
    private bool Make_10_Character(GameObject go)
    {
        ComNGCDBCharacter dbCom = go.GetComponent<ComNGCDBCharacter>();
        if (dbCom == null) { return false; }

        dbCharacterList = new NGCDBCharacterList(dbCom.dataInfoList);

        return true;
    }

    private void Clear_10_Character()
    {
        if (dbCharacterList != null)
        {
            dbCharacterList.List.Clear();
            dbCharacterList = null;
        }
    }

    private bool Make_11_Projectile(GameObject go)
    {
        ComNGCDBProjectile dbCom = go.GetComponent<ComNGCDBProjectile>();
        if (dbCom == null) { return false; }

        dbProjectileDic = new NGCDBSystemDictonary<NGCDBProjectile>();

        foreach (NGCDBProjectile item in dbCom.dataInfoList)
        {
            // Projectiles are keyed by m_ProjectileID rather than an ID property.
            if (!dbProjectileDic.Add(item.m_ProjectileID, item))
            {
                return false;
            }
        }

        return true;
    }

    private void Clear_11_Projectile()
    {
        if (dbProjectileDic != null)
        {
            dbProjectileDic.Dic.Clear();
            dbProjectileDic = null;
        }
    }

    private bool Make_12_Tower(GameObject go)
    {
        ComNGCDBTower dbCom = go.GetComponent<ComNGCDBTower>();
        if (dbCom == null) { return false; }

		dbTowerDic = new NGCDBSystemDictonary<NGCDBTower>();

		foreach (NGCDBTower item in dbCom.dataInfoList)
        {
            // Towers are keyed by m_TowerID.
            if (!dbTowerDic.Add(item.m_TowerID, item))
            {
                return false;
            }
        }

        return true;
    }

    private void Clear_12_Tower()
    {
        if (dbTowerDic != null)
        {
            dbTowerDic.Dic.Clear();
            dbTowerDic = null;
        }
    }

    private bool Make_13_StaticTrap(GameObject go)
    {
        ComNGCDBStaticTrap dbCom = go.GetComponent<ComNGCDBStaticTrap>();
        if (dbCom == null) { return false; }

        dbStaticTrapDic = new NGCDBSystemDictonary<NGCDBStaticTrap>();

        foreach (NGCDBStaticTrap item in dbCom.dataInfoList)
        {
            // Static and dynamic traps both use m_TrapID but live in separate dictionaries, so the
            // same trap id can appear in each table.
            if (!dbStaticTrapDic.Add(item.m_TrapID, item))
            {
                return false;
            }
        }

        return true;
    }

    private void Clear_13_StaticTrap()
    {
        if (dbStaticTrapDic != null)
        {
            dbStaticTrapDic.Dic.Clear();
            dbStaticTrapDic = null;
        }
    }

    private bool Make_14_DynamicTrap(GameObject go)
    {
        ComNGCDBDynamicTrap dbCom = go.GetComponent<ComNGCDBDynamicTrap>();
        if (dbCom == null) { return false; }

        dbDynamicTrapDic = new NGCDBSystemDictonary<NGCDBDynamicTrap>();

        foreach (NGCDBDynamicTrap item in dbCom.dataInfoList)
        {
            // Keyed by m_TrapID in its own dictionary, independent of the static trap table.
            if (!dbDynamicTrapDic.Add(item.m_TrapID, item))
            {
                return false;
            }
        }

        return true;
    }

    private void Clear_14_DynamicTrap()
    {
        if (dbDynamicTrapDic != null)
        {
            dbDynamicTrapDic.Dic.Clear();
            dbDynamicTrapDic = null;
        }
    }

    /// <summary>
    /// Combines regular and boss monster rows into one list, regular rows first, and wraps it with
    /// NGCDBMonsterComparer. Either component may be missing; with neither, the table is an empty
    /// list and the step still returns true. Boss rows go into a List&lt;NGCDBMonster&gt;, so
    /// NGCDBMonsterBoss has to derive from NGCDBMonster.
    /// </summary>
    public bool Make_15_Monster(GameObject go)
    {
        ComNGCDBMonster     comMonster    = go.GetComponent<ComNGCDBMonster>();
        ComNGCDBMonsterBoss comBossMonster = go.GetComponent<ComNGCDBMonsterBoss>();

        // A fresh list is built on each call, so the table never holds either component's own list
        // object.
        List<NGCDBMonster> combinedDataList = new List<NGCDBMonster>();

        if (comMonster != null)
        {
            foreach (NGCDBMonster monster in comMonster.dataInfoList)
            {
                combinedDataList.Add(monster);
            }
        }

        if (comBossMonster != null)
        {
            foreach (NGCDBMonsterBoss bossMonster in comBossMonster.dataInfoList)
            {
                combinedDataList.Add(bossMonster);
            }
        }

        dbMonsterListB = new NGCDBSystemListBSearch<NGCDBMonster, NGCDBMonsterComparer>(combinedDataList, new NGCDBMonsterComparer());

        return true;
    }

    /// <summary>
    /// Public, unlike most clear steps, so code outside the registry can drop the monster table
    /// directly.
    /// </summary>
    public void Clear_15_Monster()
    {
        if (dbMonsterListB != null)
        {
            dbMonsterListB.List.Clear();
            dbMonsterListB = null;
        }
    }

    /// <summary>
    /// Monster AI actions keyed by ID, in a dictionary separate from the AI conditions.
    /// </summary>
    private bool Make_16_MonsterAIAction(GameObject go)
    {
        ComNGCDBMonsterAIAction dbCom = go.GetComponent<ComNGCDBMonsterAIAction>();
        if (dbCom == null) { return false; }

        dbMonsterAIActionDic = new NGCDBSystemDictonary<NGCDBMonsterAIAction>();

        foreach (NGCDBMonsterAIAction item in dbCom.dataInfoList)
        {
            if (!dbMonsterAIActionDic.Add(item.ID, item))
            {
                return false;
            }
        }

        return true;
    }

    private void Clear_16_MonsterAIAction()
    {
        if (dbMonsterAIActionDic != null)
        {
            dbMonsterAIActionDic.Dic.Clear();
            dbMonsterAIActionDic = null;
        }
    }

    /// <summary>
    /// Monster AI conditions keyed by ID. The registry name says Condition, while the component and
    /// row types say Con.
    /// </summary>
    private bool Make_17_MonsterAICondition(GameObject go)
    {
        ComNGCDBMonsterAICon dbCom = go.GetComponent<ComNGCDBMonsterAICon>();
        if (dbCom == null) { return false; }

        dbMonsterAIConDic = new NGCDBSystemDictonary<NGCDBMonsterAICon>();

        foreach (NGCDBMonsterAICon item in dbCom.dataInfoList)
        {
            if (!dbMonsterAIConDic.Add(item.ID, item))
            {
                return false;
            }
        }

        return true;
    }

    private void Clear_17_MonsterAICondition()
    {
        if (dbMonsterAIConDic != null)
        {
            dbMonsterAIConDic.Dic.Clear();
            dbMonsterAIConDic = null;
        }
    }

    /// <summary>
    /// Requires both the sound type component and the sound data component on the same GameObject
    /// and passes them to GameSoundDataMgr. This class keeps no sound table of its own.
    /// </summary>
    private bool Make_18_Sound(GameObject go)
    {
        ComDBSoundTypeData typeData = go.GetComponent<ComDBSoundTypeData>();
        if (typeData == null) { return false; }

        ComDBSoundData soundData = go.GetComponent<ComDBSoundData>();
        if (soundData == null) { return false; }

        GameSoundDataMgr.Instance.Initialize(typeData, soundData);

        return true;
    }

    /// <summary>
    /// Also clears GameSoundGroupMgr, which the make step never touches directly.
    /// </summary>
    private void Clear_18_Sound()
    {
        GameSoundDataMgr.Instance.Clear();
        GameSoundGroupMgr.Instance.Clear();
    }

    /// <summary>
    /// Public so that LoadScenario can call it outside the registry. It requires all three
    /// components before building anything, then builds the script, text and window tables in that
    /// order, keyed by m_ScriptID, m_TextID and m_WindowID. A rejected row returns false with the
    /// earlier tables already assigned.
    /// </summary>
    public  bool Make_19_Scenario(GameObject go)
    {
        ComNGCDBScenarioScript scriptDB = go.GetComponent<ComNGCDBScenarioScript>();
        if (scriptDB == null) { return false; }

        ComNGCDBScenarioText textDB = go.GetComponent<ComNGCDBScenarioText>();
        if (textDB == null) { return false; }

        ComNGCDBScenarioWindow windowDB = go.GetComponent<ComNGCDBScenarioWindow>();
        if (windowDB == null) { return false; }

        dbScenarioScriptDic = new NGCDBSystemDictonary<NGCDBScenarioScript>();
        foreach (NGCDBScenarioScript item in scriptDB.dataInfoList)
        {
            if (!dbScenarioScriptDic.Add(item.m_ScriptID, item))
            {
                return false;
            }
        }

        dbScenarioTextDic = new NGCDBSystemDictonary<NGCDBScenarioText>();
        foreach (NGCDBScenarioText item in textDB.dataInfoList)
        {
            if (!dbScenarioTextDic.Add(item.m_TextID, item))
            {
                return false;
            }
        }

        dbScenarioWindowDic = new NGCDBSystemDictonary<NGCDBScenarioWindow>();
        foreach (NGCDBScenarioWindow item in windowDB.dataInfoList)
        {
            if (!dbScenarioWindowDic.Add(item.m_WindowID, item))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Each table is checked separately, so this also works after a Make_19_Scenario that stopped
    /// partway.
    /// </summary>
    public void Clear_19_Scenario()
    {
        if (dbScenarioScriptDic != null)
        {
            dbScenarioScriptDic.Dic.Clear();
            dbScenarioScriptDic = null;
        }

        if (dbScenarioTextDic != null)
        {
            dbScenarioTextDic.Dic.Clear();
            dbScenarioTextDic = null;
        }

        if (dbScenarioWindowDic != null)
        {
            dbScenarioWindowDic.Dic.Clear();
            dbScenarioWindowDic = null;
        }
    }

    /// <summary>
    /// Takes the data variables from the component as they are. Later steps depend on them, for
    /// example Make_21000_CashShop through DataVar.
    /// </summary>
    private bool Make_21_DataVariable(GameObject go)
    {
        ComNGCDataVariable dbCom = go.GetComponent<ComNGCDataVariable>();
        if (dbCom == null) { return false; }

        this.dataVar = dbCom.dataVar;

        return true;
    }

    private void Clear_21_DataVariable()
    {
        // Dropping this leaves any cash shop data already derived from it in place.
        this.dataVar = null;
    }

    /// <summary>
    /// Sets both camera infos from the one component, and Clear_22_CameraInfo resets both.
    /// </summary>
    private bool Make_22_CameraInfo(GameObject go)
    {
        ComBSCameraInfo cameraInfo = go.GetComponent<ComBSCameraInfo>();
        if (cameraInfo == null) { return false; }

        this.qViewCameraInfo   = cameraInfo.qViewCameraInfo;
        this.tpsViewCameraInfo = cameraInfo.tpsViewCameraInfo;

        return true;
    }

    private void Clear_22_CameraInfo()
    {
        this.qViewCameraInfo = null;
        this.tpsViewCameraInfo = null;
    }

    /// <summary>
    /// The parameter is the GameObject Load passes for this entry, handled like every other make
    /// step.
    /// </summary>
    private bool Make_23_ControlInfo(GameObject controlInfoPrefab)
    {
        ComBSControlData com = controlInfoPrefab.GetComponent<ComBSControlData>();
        if (com == null) { return false; }

        this.controlData = com.controlData;

        return true;
    }

    private void Clear_23_ControlInfo()
    {
        this.controlData = null;
    }

    /// <summary>
    /// A new MyFSMManager is assigned before it is initialized. After a failure, FsmMonster
    /// therefore returns that manager in whatever state Initialize or Register left it. On success,
    /// the state checks from BSFSMCheckStateMonster are registered into it.
    /// </summary>
    private bool Make_24_FSMMonster(GameObject go)
    {
        this.fsmMonster = new MyFSMManager();
        if (!this.fsmMonster.Initialize(go))
        {
            return false;
        }

        if (!BSFSMCheckStateMonster.Register(this.fsmMonster))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Drops the reference only; nothing is called on the manager.
    /// </summary>
    private void Clear_24_FSMMonster()
    {
        this.fsmMonster = null;
    }

    /// <summary>
    /// Same steps as Make_24_FSMMonster for the player manager, with BSFSMCheckStatePlayer
    /// supplying the state checks.
    /// </summary>
    private bool Make_25_FSMPlayer(GameObject go)
    {
        this.fsmPlayer = new MyFSMManager();
        if (!this.fsmPlayer.Initialize(go))
        {
            return false;
        }

        if (!BSFSMCheckStatePlayer.Register(this.fsmPlayer))
        {
            return false;
        }

        return true;
    }

    private void Clear_25_FSMPlayer()
    {
        this.fsmPlayer = null;
    }

    /// <summary>
    /// Hands the GameObject to FLAniCurveMgr. This class keeps nothing for this type, and the clear
    /// step clears that manager.
    /// </summary>
    private bool Make_26_AniCurve(GameObject go)
    {
        if (!FLAniCurveMgr.Instance.Initialize(go))
        {
            return false;
        }

        return true;
    }

    private void Clear_26_AniCurve()
    {
        FLAniCurveMgr.Instance.Clear();
    }

    /// <summary>
    /// Stores the component itself. When it is missing, the field already holds null by the time
    /// false is returned.
    /// </summary>
    private bool Make_27_DefaultMaterial(GameObject go)
    {
        this.defaultMaterials = go.GetComponent<ComBSDataDefaultMaterials>();
        if (this.defaultMaterials == null)
        {
            return false;
        }

        return true;
    }

    private void Clear_27_DefaultMaterial()
    {
        this.defaultMaterials = null;
    }

    /// <summary>
    /// BSSkillFunction.Initialize runs only after BSSkillMgr has accepted the skill prefabs. If the
    /// manager refuses them, the step fails without that call.
    /// </summary>
    private bool Make_28_Skill(GameObject go)
    {
        ComBSDBSkillPrefabs comBSDBSkillPrefabs = go.GetComponent<ComBSDBSkillPrefabs>();
        if (comBSDBSkillPrefabs == null)
        {
            return false;
        }

        if (!BSSkillMgr.Instance.Initialize(comBSDBSkillPrefabs))
        {
            return false;
        }

        BSSkillFunction.Initialize();

        return true;
    }

    /// <summary>
    /// Only BSSkillMgr is cleared; BSSkillFunction gets no matching call here.
    /// </summary>
    private void Clear_28_Skill()
    {
        BSSkillMgr.Instance.Clear();
    }

    /// <summary>
    /// Hands the effect list and a new BSProjectileCollideProcess to FLEffectMgr.
    /// NGCGameDocument.Instance is read first for its PlayMode, so it must be usable when this step
    /// runs.
    /// </summary>
    private bool Make_29_Effect(GameObject go)
    {
        FLComEffectList comEffectList = go.GetComponent<FLComEffectList>();
        if (comEffectList == null)
        {
            return false;
        }

		if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.CARD_BATTLE)
		{
			if (!FLEffectMgr.Instance.Initialize(comEffectList, new BSProjectileCollideProcess()))
			{
				return false;
			}
		}
		else
		{
			if (!FLEffectMgr.Instance.Initialize(comEffectList, new BSProjectileCollideProcess()))
			{
				return false;
			}
		}

		return true;
    }

    private void Clear_29_Effect()
    {
        FLEffectMgr.Instance.Clear();
    }

    /// <summary>
    /// Keys each sound by its fileName. It stores a new PVP_Sound_Data built from the name and clip
    /// instead of the component's own entry.
    /// </summary>
    public bool Make_30_PvPSound(GameObject go)
    {
        PVP_Sound_List pSound = go.GetComponent<PVP_Sound_List>();
        if (pSound == null) { return false; }
        
        dbPvPSoundDic = new NGCDBSystemDictonary<string, PVP_Sound_Data>();
        foreach (PVP_Sound_Data item in pSound.soundList)
        {
            if (!dbPvPSoundDic.Add(item.fileName, new PVP_Sound_Data(item.fileName, item.sourceClip)))
            {
                return false;
            }
        }

        return true;
    }

    private void Clear_30_PvPSound()
    {
        if (dbPvPSoundDic != null)
        {
            dbPvPSoundDic.Dic.Clear();
            dbPvPSoundDic = null;
        }
    }

    /// <summary>
    /// Monster resources keyed by MONSTER_PK cast to int. The table is separate from the monster
    /// list built by Make_15_Monster.
    /// </summary>
    private bool Make_31_MonsterRes(GameObject go)
    {
        ComNGCDBMonsterRes dbCom = go.GetComponent<ComNGCDBMonsterRes>();
        if (dbCom == null) { return false; }

        dbMonsterResDic = new NGCDBSystemDictonary<NGCDBMonsterRes>();

        foreach (NGCDBMonsterRes item in dbCom.dataInfoList)
        {
            if (!dbMonsterResDic.Add((int)item.MONSTER_PK, item))
            {
                return false;
            }
        }

        return true;
    }

    private void Clear_31_MonsterRes()
    {
        if (dbMonsterResDic != null)
        {
            dbMonsterResDic.Dic.Clear();
            dbMonsterResDic = null;
        }
    }

    /// <summary>
    /// Defense maps are keyed by FLOOR_NO, so lookups go by floor number.
    /// </summary>
    private bool Make_32_DefenseMap(GameObject go)
    {
        ComNGCDBDefenseMap dbCom = go.GetComponent<ComNGCDBDefenseMap>();
        if (dbCom == null) { return false; }

        dbDefenseMapDic = new NGCDBSystemDictonary<NGCDBDefenseMap>();

        foreach (NGCDBDefenseMap item in dbCom.dataInfoList)
        {
            if (!dbDefenseMapDic.Add(item.FLOOR_NO, item))
            {
                return false;
            }
        }

        return true;
    }

    private void Clear_32_DefenseMap()
    {
        if (dbDefenseMapDic != null)
        {
            dbDefenseMapDic.Dic.Clear();
            dbDefenseMapDic = null;
        }
    }

    /// <summary>
    /// Defense spawns are keyed by SPAWN_ID, in a dictionary apart from the world boss spawns that
    /// use the same field name.
    /// </summary>
    public bool Make_33_DefenseSpawn(GameObject go)
    {
        ComNGCDBDefenseSpawn dbCom = go.GetComponent<ComNGCDBDefenseSpawn>();
        if (dbCom == null) { return false; }
        dbDefenseSpawnDic = new NGCDBSystemDictonary<NGCDBDefenseSpawn>();

        foreach (NGCDBDefenseSpawn item in dbCom.dataInfoList)
        {
            if (!dbDefenseSpawnDic.Add(item.SPAWN_ID, item))
            {
                return false;
            }
        }

        return true;
    }

    public void Clear_33_DefenseSpawn()
    {
        if (dbDefenseSpawnDic != null)
        {
            dbDefenseSpawnDic.Dic.Clear();
            dbDefenseSpawnDic = null;
        }
    }

    /// <summary>
    /// Wraps the ranking rows with NGCDBDefenseRankingComparer and rejects no row.
    /// </summary>
    public bool Make_38_DefenseRanking(GameObject go)
    {
        ComNGCDBDefenseRanking dbCom = go.GetComponent<ComNGCDBDefenseRanking>();

        if (dbCom == null) return false;
        
        dbDefenseRankingListB = new NGCDBSystemListBSearch<NGCDBDefenseRanking, NGCDBDefenseRankingComparer>(dbCom.dataInfoList, new NGCDBDefenseRankingComparer());

        return true;
    }

    public void Clear_38_DefenseRanking()
    {
        if (dbDefenseRankingListB != null)
        {
            dbDefenseRankingListB.List.Clear();
            dbDefenseRankingListB = null;
        }
    }

	/// <summary>
	/// Quests keyed by ID. Mission targets keep their own ID space in a separate dictionary.
	/// </summary>
	public bool Make_34_Quest(GameObject go)
	{
		ComDBQuest dbCom = go.GetComponent<ComDBQuest>();
		if (dbCom == null) return false;

		dbNQuestDic = new NGCDBSystemDictonary<DBQuest>();
		foreach (DBQuest item in dbCom.dataInfoList)
		{
			if (!dbNQuestDic.Add(item.ID, item))
			{
				return false;
			}
		}

		return true;
	}

	public void Clear_34_Quest()
	{
		if (dbNQuestDic != null)
		{
			dbNQuestDic.Dic.Clear();
			dbNQuestDic = null;
		}
	}

	/// <summary>
	/// Keyed by the target row's ID.
	/// </summary>
	public bool Make_35_QuestMissionTarget(GameObject go)
	{
		ComDBQuestMissionTarget dbCom = go.GetComponent<ComDBQuestMissionTarget>();
		if (dbCom == null) return false;

		dbNQuestMissionTargetDic = new NGCDBSystemDictonary<DBQuestMissionTarget>();
		foreach (DBQuestMissionTarget item in dbCom.dataInfoList)
		{
			if (!dbNQuestMissionTargetDic.Add(item.ID, item))
			{
				return false;
			}
		}

		return true;
	}

	public void Clear_35_QuestMissionTarget()
	{
		if (dbNQuestMissionTargetDic != null)
		{
			dbNQuestMissionTargetDic.Dic.Clear();
			dbNQuestMissionTargetDic = null;
		}
	}

	/// <summary>
	/// Mission texts go into a comparer-backed list with DBQuestMissionTextComparer rather than a
	/// dictionary.
	/// </summary>
	public bool Make_39_QuestMissionText(GameObject go)
	{
		ComDBQuestMissionText dbCom = go.GetComponent<ComDBQuestMissionText>();
		if (dbCom == null) return false;

		dbNQuestMissionTextListB = new NGCDBSystemListBSearch<DBQuestMissionText, DBQuestMissionTextComparer>(dbCom.dataInfoList, new DBQuestMissionTextComparer());

		return true;
	}

	public void Clear_39_QuestMissionText()
	{
		if (dbNQuestMissionTextListB != null)
		{
			dbNQuestMissionTextListB.List.Clear();
			dbNQuestMissionTextListB = null;
		}
	}

    /// <summary>
    /// World boss maps are keyed by WORLD_BOSS_NO.
    /// </summary>
    private bool Make_36_WorldBossMap(GameObject go)
    {
        ComNGCDBWorldBossMap dbCom = go.GetComponent<ComNGCDBWorldBossMap>();
        if (dbCom == null) { return false; }

        dbWorldBossMapDic = new NGCDBSystemDictonary<NGCDBWorldBossMap>();

        foreach (NGCDBWorldBossMap item in dbCom.dataInfoList)
        {
            if (!dbWorldBossMapDic.Add(item.WORLD_BOSS_NO, item))
            {
                return false;
            }
        }

        return true;
    }

    private void Clear_36_WorldBossMap()
    {
        if (dbWorldBossMapDic != null)
        {
            dbWorldBossMapDic.Dic.Clear();
            dbWorldBossMapDic = null;
        }
    }

    /// <summary>
    /// World boss spawns are keyed by SPAWN_ID, apart from the defense spawn table.
    /// </summary>
    public bool Make_37_WorldBossSpawn(GameObject go)
    {
        ComNGCDBWorldBossSpawn dbCom = go.GetComponent<ComNGCDBWorldBossSpawn>();
        if (dbCom == null) { return false; }
        dbWorldBossSpawnDic = new NGCDBSystemDictonary<NGCDBWorldBossSpawn>();

        foreach (NGCDBWorldBossSpawn item in dbCom.dataInfoList)
        {
            if (!dbWorldBossSpawnDic.Add(item.SPAWN_ID, item))
            {
                return false;
            }
        }

        return true;
    }

    public void Clear_37_WorldBossSpawn()
    {
        if (dbWorldBossSpawnDic != null)
        {
            dbWorldBossSpawnDic.Dic.Clear();
            dbWorldBossSpawnDic = null;
        }
    }

	/// <summary>
	/// Guild levels are keyed by Lv, one entry per level value.
	/// </summary>
	public bool Make_16000_GuildLevel(GameObject go)
	{
		ComDBGuildLevel dbCom = go.GetComponent<ComDBGuildLevel>();
		if (dbCom == null) return false;

		dbNGuildLevelDic = new NGCDBSystemDictonary<DBGuildLevel>();
		foreach (DBGuildLevel item in dbCom.dataInfoList)
		{
			if (!dbNGuildLevelDic.Add(item.Lv, item))
			{
				return false;
			}
		}

		return true;
	}

	public void Clear_16000_GuildLevel()
	{
		if (dbNGuildLevelDic != null)
		{
			dbNGuildLevelDic.Dic.Clear();
			dbNGuildLevelDic = null;
		}
	}

	/// <summary>
	/// The key is computed by DefineNGCGamePlay.GetGuildSymbolDBKey, so lookups into
	/// DBNGuildSymbolDic must compute it the same way.
	/// </summary>
	public bool Make_16001_GuildSymbol(GameObject go)
	{
		ComDBGuildSymbol dbCom = go.GetComponent<ComDBGuildSymbol>();
		if (dbCom == null) return false;

		dbNGuildSymbolDic = new NGCDBSystemDictonary<DBGuildSymbol>();
		foreach (DBGuildSymbol item in dbCom.dataInfoList)
		{
			int Key = DefineNGCGamePlay.GetGuildSymbolDBKey(item);
			if (!dbNGuildSymbolDic.Add(Key, item))
			{
				return false;
			}
		}

		return true;
	}

	public void Clear_16001_GuildSymbol()
	{
		if (dbNGuildSymbolDic != null)
		{
			dbNGuildSymbolDic.Dic.Clear();
			dbNGuildSymbolDic = null;
		}
	}

	/// <summary>
	/// Level rows are wrapped with DBLevelComparer into DBNLevelListB; the DBLevelListB property
	/// reads a different field.
	/// </summary>
	public bool Make_10000_Level(GameObject go)
	{
		ComDBLevel dbCom = go.GetComponent<ComDBLevel>();
		if (dbCom == null) return false;

		dbNLevelListB = new NGCDBSystemListBSearch<DBLevel, DBLevelComparer>(dbCom.dataInfoList, new DBLevelComparer());

		return true;
	}

	public void Clear_10000_Level()
	{
		if (dbNLevelListB != null)
		{
			dbNLevelListB.List.Clear();
			dbNLevelListB = null;
		}
	}

	/// <summary>
	/// Skill point rows are wrapped with DBSkillPointComparer. They are separate from the purchase
	/// table keyed by AddSkillPoint.
	/// </summary>
	public bool Make_15000_SkillPoint(GameObject go)
	{
		ComDBSkillPoint dbCom = go.GetComponent<ComDBSkillPoint>();
		if (dbCom == null) return false;

		dbNSkillPointListB = new NGCDBSystemListBSearch<DBSkillPoint, DBSkillPointComparer>(dbCom.dataInfoList, new DBSkillPointComparer());

		return true;
	}

	public void Clear_15000_SkillPoint()
	{
		if (dbNSkillPointListB != null)
		{
			dbNSkillPointListB.List.Clear();
			dbNSkillPointListB = null;
		}
	}

	/// <summary>
	/// Keyed by AddSkillPoint, so lookups go by the number of points purchased.
	/// </summary>
	private bool Make_15001_SkillPointBuy(GameObject go)
	{
		ComDBSkillPointBuy dbCom = go.GetComponent<ComDBSkillPointBuy>();
		if (dbCom == null) return false;

		dbNSkillPointBuyDic = new NGCDBSystemDictonary<DBSkillPointBuy>();
		foreach (DBSkillPointBuy item in dbCom.dataInfoList)
		{
			if (!dbNSkillPointBuyDic.Add(item.AddSkillPoint, item))
			{
				return false;
			}
		}

		return true;
	}

	private void Clear_15001_SkillPointBuy()
	{
		if (dbNSkillPointBuyDic != null)
		{
			dbNSkillPointBuyDic.Dic.Clear();
			dbNSkillPointBuyDic = null;
		}
	}

	/// <summary>
	/// Keyed by (int)item.Class, so the table holds one row per class value.
	/// </summary>
	public bool Make_10001_Character(GameObject go)
	{
		ComDBCharacter dbCom = go.GetComponent<ComDBCharacter>();
		if (dbCom == null) return false;

		dbNCharacterDic = new NGCDBSystemDictonary<DBCharacter>();
		foreach (DBCharacter item in dbCom.dataInfoList)
		{
			if (!dbNCharacterDic.Add((int)item.Class, item))
			{
				return false;
			}
		}

		return true;
	}

	public void Clear_10001_Character()
	{
		if (dbNCharacterDic != null)
		{
			dbNCharacterDic.Dic.Clear();
			dbNCharacterDic = null;
		}
	}

	/// <summary>
	/// Map rows are wrapped with DBMapComparer; the map open and map special rows get their own
	/// lists.
	/// </summary>
	private bool Make_11000_Map(GameObject go)
	{
		ComDBMap dbCom = go.GetComponent<ComDBMap>();
		if (dbCom == null) return false;

		dbNMapListB = new NGCDBSystemListBSearch<DBMap, DBMapComparer>(dbCom.dataInfoList, new DBMapComparer());

		return true;
	}

	private void Clear_11000_Map()
	{
		if (dbNMapListB != null)
		{
			dbNMapListB.List.Clear();
			dbNMapListB = null;
		}
	}

	/// <summary>
	/// Wraps map-open rows with DBMapOpenComparer into DBNMapOpenListB.
	/// </summary>
	public bool Make_11001_MapOpen(GameObject go)
	{
		ComDBMapOpen dbCom = go.GetComponent<ComDBMapOpen>();
		if (dbCom == null) return false;

		dbNMapOpenListB = new NGCDBSystemListBSearch<DBMapOpen, DBMapOpenComparer>(dbCom.dataInfoList, new DBMapOpenComparer());

		return true;
	}

	public void Clear_11001_MapOpen()
	{
		if (dbNMapOpenListB != null)
		{
			dbNMapOpenListB.List.Clear();
			dbNMapOpenListB = null;
		}
	}

	/// <summary>
	/// Wraps map-special rows with DBMapSpecialComparer.
	/// </summary>
	public bool Make_11002_MapSpecial(GameObject go)
	{
		ComDBMapSpecial dbCom = go.GetComponent<ComDBMapSpecial>();
		if (dbCom == null) return false;

		dbNMapSpecialListB = new NGCDBSystemListBSearch<DBMapSpecial, DBMapSpecialComparer>(dbCom.dataInfoList, new DBMapSpecialComparer());

		return true;
	}

	public void Clear_11002_MapSpecial()
	{
		if (dbNMapSpecialListB != null)
		{
			dbNMapSpecialListB.List.Clear();
			dbNMapSpecialListB = null;
		}
	}

	/// <summary>
	/// Equipment is keyed by ItemID, as are material, medal, summon and random box rows, each in
	/// its own dictionary.
	/// </summary>
	private bool Make_12110_Equipment(GameObject go)
	{
		ComDBEquipment dbCom = go.GetComponent<ComDBEquipment>();
		if (dbCom == null) return false;

		dbNEquipmentDic = new NGCDBSystemDictonary<DBEquipment>();
		foreach (DBEquipment item in dbCom.dataInfoList)
		{
			if (!dbNEquipmentDic.Add(item.ItemID, item))
			{
				return false;
			}
		}

		return true;
	}

	private void Clear_12110_Equipment()
	{
		if (dbNEquipmentDic != null)
		{
			dbNEquipmentDic.Dic.Clear();
			dbNEquipmentDic = null;
		}
	}

	/// <summary>
	/// Enchant rows are wrapped with DBEnchantComparer rather than keyed.
	/// </summary>
	private bool Make_12111_Enchant(GameObject go)
	{
		ComDBEnchant dbCom = go.GetComponent<ComDBEnchant>();
		if (dbCom == null) return false;

		dbNEnchantListB = new NGCDBSystemListBSearch<DBEnchant, DBEnchantComparer>(dbCom.dataInfoList, new DBEnchantComparer());

		return true;
	}

	private void Clear_12111_Enchant()
	{
		if (dbNEnchantListB != null)
		{
			dbNEnchantListB.List.Clear();
			dbNEnchantListB = null;
		}
	}

	/// <summary>
	/// Fills DBNJinnDic keyed by ID, independent of the item jinn table built by Make_5_Jinn.
	/// </summary>
	private bool Make_12120_Jinn(GameObject go)
	{
		ComDBJinn dbCom = go.GetComponent<ComDBJinn>();
		if (dbCom == null) return false;

		dbNJinnDic = new NGCDBSystemDictonary<DBJinn>();
		foreach (DBJinn item in dbCom.dataInfoList)
		{
			if (!dbNJinnDic.Add(item.ID, item))
			{
				return false;
			}
		}

		return true;
	}

	private void Clear_12120_Jinn()
	{
		if (dbNJinnDic != null)
		{
			dbNJinnDic.Dic.Clear();
			dbNJinnDic = null;
		}
	}

	/// <summary>
	/// Jinn level sets are wrapped with DBJinnLevelSetComparer.
	/// </summary>
	private bool Make_12121_JinnLevelSet(GameObject go)
	{
		ComDBJinnLevelSet dbCom = go.GetComponent<ComDBJinnLevelSet>();
		if (dbCom == null) return false;

		dbNJinnLevelSetListB = new NGCDBSystemListBSearch<DBJinnLevelSet, DBJinnLevelSetComparer>(dbCom.dataInfoList, new DBJinnLevelSetComparer());

		return true;
	}

	private void Clear_12121_JinnLevelSet()
	{
		if (dbNJinnLevelSetListB != null)
		{
			dbNJinnLevelSetListB.List.Clear();
			dbNJinnLevelSetListB = null;
		}
	}

	/// <summary>
	/// Only the ComDBJinnBattle component decides success; the step fails when it is missing.
	/// </summary>
	private bool Make_12122_JinnBattle(GameObject go)
	{
		ComDBJinnLevelSet dbCom = go.GetComponent<ComDBJinnLevelSet>();
		ComDBJinnBattle dbJinnBattleCom = go.GetComponent<ComDBJinnBattle>();

		if (dbJinnBattleCom == null) return false;

		dbNJinnBattleListB = new NGCDBSystemListBSearch<DBJinnBattle, DBJinnBattleComparer>(dbJinnBattleCom.dataInfoList, new DBJinnBattleComparer());

		return true;
	}

	private void Clear_12122_JinnBattle()
	{
		if (dbNJinnBattleListB != null)
		{
			dbNJinnBattleListB.List.Clear();
			dbNJinnBattleListB = null;
		}
	}

	private bool Make_12130_Material(GameObject go)
	{
		ComDBMaterial dbCom = go.GetComponent<ComDBMaterial>();
		if (dbCom == null) return false;

		dbNMaterialDic = new NGCDBSystemDictonary<DBMaterial>();
		foreach (DBMaterial item in dbCom.dataInfoList)
		{
			if (!dbNMaterialDic.Add(item.ItemID, item))
			{
				return false;
			}
		}

		return true;
	}

	private void Clear_12130_Material()
	{
		if (dbNMaterialDic != null)
		{
			dbNMaterialDic.Dic.Clear();
			dbNMaterialDic = null;
		}
	}

	/// <summary>
	/// Medals keyed by ItemID.
	/// </summary>
	private bool Make_12131_Medal(GameObject go)
	{
		ComDBMedal dbCom = go.GetComponent<ComDBMedal>();
		if (dbCom == null) return false;

		dbNMedalDic = new NGCDBSystemDictonary<DBMedal>();
		foreach (DBMedal item in dbCom.dataInfoList)
		{
			if (!dbNMedalDic.Add(item.ItemID, item))
			{
				return false;
			}
		}

		return true;
	}

	private void Clear_12131_Medal()
	{
		if (dbNMedalDic != null)
		{
			dbNMedalDic.Dic.Clear();
			dbNMedalDic = null;
		}
	}

	private bool Make_12140_Summon(GameObject go)
	{
		ComDBSummon dbCom = go.GetComponent<ComDBSummon>();
		if (dbCom == null) return false;

		dbNSummonDic = new NGCDBSystemDictonary<DBSummon>();
		foreach (DBSummon item in dbCom.dataInfoList)
		{
			if (!dbNSummonDic.Add(item.ItemID, item))
			{
				return false;
			}
		}

		return true;
	}

	private void Clear_12140_Summon()
	{
		if (dbNSummonDic != null)
		{
			dbNSummonDic.Dic.Clear();
			dbNSummonDic = null;
		}
	}
	
	/// <summary>
	/// Summon material sets keyed by ID, not ItemID.
	/// </summary>
	private bool Make_12141_SummonMaterialSet(GameObject go)
	{
		ComDBSummonMaterialSet dbCom = go.GetComponent<ComDBSummonMaterialSet>();
		if (dbCom == null) return false;

		dbNSummonMaterialSetDic = new NGCDBSystemDictonary<DBSummonMaterialSet>();
		foreach (DBSummonMaterialSet item in dbCom.dataInfoList)
		{
			if (!dbNSummonMaterialSetDic.Add(item.ID, item))
			{
				return false;
			}
		}

		return true;
	}

	private void Clear_12141_SummonMaterialSet()
	{
		if (dbNSummonMaterialSetDic != null)
		{
			dbNSummonMaterialSetDic.Dic.Clear();
			dbNSummonMaterialSetDic = null;
		}
	}

	/// <summary>
	/// Random boxes keyed by ItemID, in a table separate from the random box rows merged into
	/// DBEtcDic.
	/// </summary>
	private bool Make_12150_RandomBox(GameObject go)
	{
		ComDBRandombox dbCom = go.GetComponent<ComDBRandombox>();
		if (dbCom == null) return false;

		dbNRandomboxDic = new NGCDBSystemDictonary<DBRandombox>();
		foreach (DBRandombox item in dbCom.dataInfoList)
		{
			if (!dbNRandomboxDic.Add(item.ItemID, item))
			{
				return false;
			}
		}

		return true;
	}

	private void Clear_12150_RandomBox()
	{
		if (dbNRandomboxDic != null)
		{
			dbNRandomboxDic.Dic.Clear();
			dbNRandomboxDic = null;
		}
	}

	/// <summary>
	/// Reward sets keyed by ID.
	/// </summary>
	public bool Make_13000_RewardSet(GameObject go)
	{
		ComDBRewardSet dbCom = go.GetComponent<ComDBRewardSet>();
		if (dbCom == null) return false;

		dbNRewardSetDic = new NGCDBSystemDictonary<DBRewardSet>();
		foreach (DBRewardSet item in dbCom.dataInfoList)
		{
			if (!dbNRewardSetDic.Add(item.ID, item))
			{
				return false;
			}
		}

		return true;
	}

	public void Clear_13000_RewardSet()
	{
		if (dbNRewardSetDic != null)
		{
			dbNRewardSetDic.Dic.Clear();
			dbNRewardSetDic = null;
		}
	}

	/// <summary>
	/// Buff options keyed by BuffOptionID.
	/// </summary>
	private bool Make_14000_InGameBuffOption(GameObject go)
	{
		ComDBIngamePlayBuffOption dbCom = go.GetComponent<ComDBIngamePlayBuffOption>();
		if (dbCom == null) return false;

		dbNIngamePlayBuffOptionDic = new NGCDBSystemDictonary<DBIngamePlayBuffOption>();
		foreach (DBIngamePlayBuffOption item in dbCom.dataInfoList)
		{
			if (!dbNIngamePlayBuffOptionDic.Add(item.BuffOptionID, item))
			{
				return false;
			}
		}

		return true;
	}

	private void Clear_14000_InGameBuffOption()
	{
		if (dbNIngamePlayBuffOptionDic != null)
		{
			dbNIngamePlayBuffOptionDic.Dic.Clear();
			dbNIngamePlayBuffOptionDic = null;
		}
	}

	/// <summary>
	/// Hands the rows to NGCErrorCodeMgr together with the GameObject of ComNGCApp.root and the
	/// flag true. Nothing is stored in this class, and the clear step clears that manager.
	/// </summary>
	private bool Make_20000_ErrorCode(GameObject go)
	{
		FLComDBErrorCode dbCom = go.GetComponent<FLComDBErrorCode>();
		if (dbCom == null) return false;

		NGCErrorCodeMgr.Instance.Initialize(((Component)ComNGCApp.root).gameObject, true, dbCom.dataInfoList);

		return true;
	}

	private void Clear_20000_ErrorCode()
	{
		NGCErrorCodeMgr.Instance.Clear();
	}

	/// <summary>
	/// After filling the dictionary, looks up the entry whose ID is
	/// DataVar.cashShopInfo.StoryModeRevivalCashShopID and stores it on
	/// cashShopInfo.StoryModeRevival. DataVar must already be loaded by _21_DataVariable. The
	/// lookup goes through Instance, which for the singleton is this same object and its freshly
	/// built table.
	/// </summary>
	public bool Make_21000_CashShop(GameObject go)
	{
		ComDBCashShop dbCom = go.GetComponent<ComDBCashShop>();
		if (dbCom == null) return false;

		dbNCashShopDic = new NGCDBSystemDictonary<DBCashShop>();
		foreach (DBCashShop item in dbCom.dataInfoList)
		{
			if (!dbNCashShopDic.Add(item.ID, item))
			{
				return false;
			}
		}

		// Whatever Get returns for that ID is stored unchanged; EnchanStoneCount treats a null
		// from Get as not found.
		DBCashShop StoryModeRevival = Instance.DBNCashShopDic.Get(Instance.DataVar.cashShopInfo.StoryModeRevivalCashShopID);
		Instance.DataVar.cashShopInfo.StoryModeRevival = StoryModeRevival;

		return true;
	}

	/// <summary>
	/// Does not reset cashShopInfo.StoryModeRevival, which keeps the entry object set during the
	/// last load.
	/// </summary>
	public void Clear_21000_CashShop()
	{
		if (dbNCashShopDic != null)
		{
			dbNCashShopDic.Dic.Clear();
			dbNCashShopDic = null;
		}
	}

    /// <summary>
    /// Wraps the schedule rows and then calls Init on each one, so every row is initialized before
    /// any lookup through DBNScheduleListB.
    /// </summary>
    public bool Make_24000_Schedule(GameObject go)
    {
        ComDBSchedule dbCom = go.GetComponent<ComDBSchedule>();
        if (dbCom == null) return false;
        dbNDBScheduleListB = new NGCDBSystemListBSearch<DBSchedule, DBScheduleComparer>(dbCom.dataInfoList, new DBScheduleComparer());
        for (int i = 0; i < dbNDBScheduleListB.List.Count; i++)
        {
            dbNDBScheduleListB.List[i].Init();
        }
        return true;
    }

    public void Clear_24000_Schedule()
    {
        if (dbNDBScheduleListB != null)
        {
            dbNDBScheduleListB.List.Clear();
            dbNDBScheduleListB = null;
        }
    }

	/// <summary>
	/// Tips are keyed by HelpID.
	/// </summary>
	public bool Make_25000_Tiphelp(GameObject go)
	{
		ComDBTiphelp dbCom = go.GetComponent<ComDBTiphelp>();
		if (dbCom == null) return false;

		dbNTipHelpDic = new NGCDBSystemDictonary<DBTiphelp>();
		foreach (DBTiphelp item in dbCom.dataInfoList)
		{
			if (!dbNTipHelpDic.Add(item.HelpID, item))
			{
				return false;
			}
		}

		return true;
	}

	public  void Clear_25000_Tiphelp()
	{
		if (dbNTipHelpDic != null)
		{
			dbNTipHelpDic.Dic.Clear();
			dbNTipHelpDic = null;
		}
	}

	/// <summary>
	/// Keyed by ModeType, so the table holds one ranking set per mode.
	/// </summary>
	public bool Make_22000_RankingSet(GameObject go)
	{
		ComDBRankingSet dbCom = go.GetComponent<ComDBRankingSet>();
		if (dbCom == null) return false;

		dbNRankingSetDic = new NGCDBSystemDictonary<DBRankingSet>();
		foreach (DBRankingSet item in dbCom.dataInfoList)
		{
			if (!dbNRankingSetDic.Add(item.ModeType, item))
			{
				return false;
			}
		}

		return true;
	}

	public void Clear_22000_RankingSet()
	{
		if (dbNRankingSetDic != null)
		{
			dbNRankingSetDic.Dic.Clear();
			dbNRankingSetDic = null;
		}
	}

	/// <summary>
	/// Keyed by EventType, so the table holds one attendance set per event type.
	/// </summary>
	public bool Make_23000_AttendEventSet(GameObject go)
	{
		ComDBAttendEventSet dbCom = go.GetComponent<ComDBAttendEventSet>();
		if (dbCom == null) return false;

		dbNAttendEventSetDic = new NGCDBSystemDictonary<DBAttendEventSet>();
		foreach (DBAttendEventSet item in dbCom.dataInfoList)
		{
			if (!dbNAttendEventSetDic.Add(item.EventType, item))
			{
				return false;
			}
		}

		return true;
	}

	public void Clear_23000_AttendEventSet()
	{
		if (dbNAttendEventSetDic != null)
		{
			dbNAttendEventSetDic.Dic.Clear();
			dbNAttendEventSetDic = null;
		}
	}

	/// <summary>
	/// Story book entries keyed by ID.
	/// </summary>
	public bool Make_26000_StoryBook(GameObject go)
	{
		ComDBStoryBook dbCom = go.GetComponent<ComDBStoryBook>();
		if (dbCom == null) return false;

		dbNStoryBookDic = new NGCDBSystemDictonary<DBStoryBook>();
		foreach (DBStoryBook item in dbCom.dataInfoList)
		{
			if (!dbNStoryBookDic.Add(item.ID, item))
			{
				return false;
			}
		}

		return true;
	}

	public void Clear_26000_StoryBook()
	{
		if (dbNStoryBookDic != null)
		{
			dbNStoryBookDic.Dic.Clear();
			dbNStoryBookDic = null;
		}
	}

	/// <summary>
	/// Copies the rows into a new list, so clearing this table later leaves the component's own
	/// dataInfoList intact.
	/// </summary>
	public bool Make_30001_UnicodeBanCharacters(GameObject go)
	{
		ComDBUnicodeBanCharacters dbCom = go.GetComponent<ComDBUnicodeBanCharacters>();
		if (dbCom == null) return false;

		dbUnicodeBanCharacterList = new List<DBUnicodeBanCharacters>();
		dbUnicodeBanCharacterList.AddRange(dbCom.dataInfoList);

		return true;
	}

	public void Clear_30001_UnicodeBanCharacters()
	{
		if (dbUnicodeBanCharacterList != null)
		{
			dbUnicodeBanCharacterList.Clear();
			dbUnicodeBanCharacterList = null;
		}
	}

    /// <summary>
    /// Backing fields for the properties above. Those with a make step are assigned only by it and
    /// set back to null by its clear step.
    /// </summary>
    NGCDBSystemDictonary<DBCharacter>             dbNCharacterDic;
    NGCDBSystemDictonary<DBEquipment>             dbNEquipmentDic;
	NGCDBSystemDictonary<DBMedal>                 dbNMedalDic;
    NGCDBSystemDictonary<DBJinn>                  dbNJinnDic;
    NGCDBSystemDictonary<DBSummon>                dbNSummonDic;
    NGCDBSystemDictonary<DBRewardSet>             dbNRewardSetDic;
    NGCDBSystemDictonary<DBSummonMaterialSet>     dbNSummonMaterialSetDic;
    NGCDBSystemDictonary<DBMaterial>              dbNMaterialDic;
    NGCDBSystemDictonary<DBMaterialUpgrade>       dbNMaterialUpgradeDic;
    NGCDBSystemDictonary<DBSkillPointBuy>         dbNSkillPointBuyDic;
    NGCDBSystemDictonary<DBRandombox>             dbNRandomboxDic;
    NGCDBSystemDictonary<DBIngamePlayBuffOption>  dbNIngamePlayBuffOptionDic;

    NGCDBSystemListBSearch<DBLevel, DBLevelComparer>           dbNLevelListB;
    NGCDBSystemListBSearch<DBMapOpen, DBMapOpenComparer>       dbNMapOpenListB;
    NGCDBSystemListBSearch<DBMapSpecial, DBMapSpecialComparer> dbNMapSpecialListB;
    NGCDBSystemListBSearch<DBMap, DBMapComparer>               dbNMapListB;
    NGCDBSystemListBSearch<DBSkillPoint, DBSkillPointComparer> dbNSkillPointListB;
    NGCDBSystemListBSearch<DBEnchant, DBEnchantComparer>       dbNEnchantListB;
    NGCDBSystemListBSearch<DBJinnLevelSet, DBJinnLevelSetComparer> dbNJinnLevelSetListB;
    NGCDBSystemListBSearch<DBJinnBattle, DBJinnBattleComparer> dbNJinnBattleListB;

	/// <summary>
	/// Every row is initialized by Make_24000_Schedule right after it is built.
	/// </summary>
	NGCDBSystemListBSearch<DBSchedule, DBScheduleComparer>     dbNDBScheduleListB;

	NGCDBSystemDictonary<DBQuest>                 dbNQuestDic;
	NGCDBSystemDictonary<DBQuestMissionTarget>    dbNQuestMissionTargetDic;
	NGCDBSystemListBSearch<DBQuestMissionText, DBQuestMissionTextComparer> dbNQuestMissionTextListB;
	NGCDBSystemDictonary<DBGuildLevel>			  dbNGuildLevelDic;
	NGCDBSystemDictonary<DBGuildSymbol>			  dbNGuildSymbolDic;
	NGCDBSystemDictonary<DBCashShop>              dbNCashShopDic;
	NGCDBSystemDictonary<DBRankingSet>            dbNRankingSetDic;
	NGCDBSystemDictonary<DBAttendEventSet>        dbNAttendEventSetDic;
	NGCDBSystemDictonary<DBTiphelp>				  dbNTipHelpDic;
	NGCDBSystemDictonary<DBStoryBook>			  dbNStoryBookDic;
	List<DBUnicodeBanCharacters>					dbUnicodeBanCharacterList;

    /// <summary>
    /// Read by EnchanStoneCount, which returns 1000 when a key is not found.
    /// </summary>
    NGCDBSystemDictonary<NGCDBItemEnchanStoneCount> dbEnchanStoneCountDic;
    NGCDBSystemDictonary<NGCDBItemArmor>          dbArmorDic;
    NGCDBSystemDictonary<NGCDBItemWeapon>         dbWeaponDic;
    NGCDBSystemDictonary<NGCDBItemJinn>           dbJinnDic;
    NGCDBSystemDictonary<NGCDBItemStuff>          dbStuffDic;
    NGCDBSystemDictonary<NGCDBItemSummon>         dbSummonDic;
    NGCDBSystemDictonary<NGCDBItemEtc>            dbItemEtcDic;

	NGCDBSystemDictonary<NGCDBMonsterAIAction>    dbMonsterAIActionDic;
    NGCDBSystemDictonary<NGCDBMonsterAICon>       dbMonsterAIConDic;
    NGCDBSystemDictonary<NGCDBMonsterRes>         dbMonsterResDic;

    NGCDBSystemListBSearch<NGCDBOption, NGCDBOptionComparer> dbOptionLisB;
    NGCDBCharacterList                            dbCharacterList;
    /// <summary>
    /// Read by Make_21000_CashShop while that step loads, so it must be assigned first.
    /// </summary>
    NGCDataVariable                               dataVar;

    NGCDBSystemDictonary<NGCDBTower>              dbTowerDic;
    NGCDBSystemDictonary<NGCDBProjectile>         dbProjectileDic;
    NGCDBSystemDictonary<NGCDBStaticTrap>         dbStaticTrapDic;
    NGCDBSystemDictonary<NGCDBDynamicTrap>        dbDynamicTrapDic;

    NGCDBSystemListBSearch<NGCDBMonster, NGCDBMonsterComparer> dbMonsterListB;

    NGCDBSystemDictonary<NGCDBScenarioScript>     dbScenarioScriptDic;
    NGCDBSystemDictonary<NGCDBScenarioWindow>     dbScenarioWindowDic;
    NGCDBSystemDictonary<NGCDBScenarioText>       dbScenarioTextDic;

    NGCDBSystemDictonary<SolriRel.FLDBErrorCode>   dbErrorCodeDic;

    NGCDBSystemDictonary<string, PVP_Sound_Data>  dbPvPSoundDic;

    NGCDBSystemDictonary<NGCDBDefenseMap>         dbDefenseMapDic;
    NGCDBSystemDictonary<NGCDBDefenseSpawn>       dbDefenseSpawnDic;
    NGCDBSystemListBSearch<NGCDBDefenseRanking, NGCDBDefenseRankingComparer> dbDefenseRankingListB;

    NGCDBSystemDictonary<NGCDBWorldBossMap>       dbWorldBossMapDic;
    NGCDBSystemDictonary<NGCDBWorldBossSpawn>     dbWorldBossSpawnDic;

    NGCDBSystemListBSearch<NGCDBMapOpen, NGCDBMapOpenComparer> dbMapOpenListB;
    NGCDBSystemListBSearch<NGCDBLevel, NGCDBLevelComparer>     dbLevelListB;
    /// <summary>
    /// A second reward set field, separate from dbNRewardSetDic.
    /// </summary>
    NGCDBSystemDictonary<DBRewardSet>             dbMapRewardSetDic;

    public NGCItemSummon itemSummonTrust;
    
    /// <summary>
    /// Set by Initialize and read through IsInit.
    /// </summary>
    private bool isInit = false;

    /// <summary>
    /// Set by Make_24_FSMMonster and Make_25_FSMPlayer; their clear steps only drop these
    /// references.
    /// </summary>
    MyFSMManager      fsmMonster;
    MyFSMManager      fsmPlayer;
    BSQViewCameraInfo qViewCameraInfo;
    BSTPSViewCameraInfo tpsViewCameraInfo;
    BSControlData     controlData;
    /// <summary>
    /// Holds the ComBSDataDefaultMaterials component found by Make_27_DefaultMaterial.
    /// </summary>
    ComBSDataDefaultMaterials defaultMaterials;
}
