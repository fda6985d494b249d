using UnityEngine;

using SolriRel;
using System;

// 게임 플레이
public class DefineNGCGamePlay
{
	//-------------------------------------------
	// 상수 선언부
	//-------------------------------------------
	public const int ENCHAN_STONE_PK = 1310000000;
		
	public const int MAP_ID_COUNT = 12; // NOTE: MAP_ID에서 END를 뺀 갯수
	public const int SCENE_ID_COUNT = 4;
	public const int THEME_ID_COUNT = 4;
	public const int CHARACTER_TYPE_COUNT = 1;

	public const string IMG_NAME_RANK_C = "result_rank_c";
	public const string IMG_NAME_RANK_B = "result_rank_b";
	public const string IMG_NAME_RANK_A = "result_rank_a";
	public const string IMG_NAME_RANK_S = "result_rank_s";
	public const string IMG_NAME_RANK_SS = "result_rank_ss";

	public const float RESTORE_TIME = 1.0f;

	// 아이템
	public const int ITEM_VERTICAL_CNT = 5;

	// 각성
	public const int AWAKE_SKILL_ID = 10010101;
	public const int REVIVAL_SKILL_ID = 10010102;

	// 암살 높이 거리
	public const float COLLIDE_HEIGHT_DISTANCE = 1.0f;

	// 스킬 쿨타임 다크
	public const string SKILL_COOLTIME_DARK_IMAGE_NAME = "_D";

    /// <summary>
    /// 드롭아이템 최대 개수
    /// </summary>
    public const int DROP_ITEM_MAX_COUNT = 18;


	public const int TEST_BOSS_EFFECT_ID = 267;

	public const string MOV_NAME_NGC_GAME_LOGO = "cyletix_logo.mp4";
	public const string MOV_NAME_NGC_GAME_INTRO = "login_movie.mp4";

	public const string DEFAULT_FONT_NAME = "Default";

	// 스토리 맵 첫 ID
	public const int STORY_MAP_FIRST_ID = 100010101;

	// 마켓 이름
	public const string MARKET_GOOGLE = "MARKET_GOOGLE";
	public const string MARKET_APPLE = "MARKET_APPLE";

	// 텍스트 ID 언어
	public static int OVERFLOW_INPUT_COMMENT = 4100002;
	public static int TEXT_ID_OK = 1005002;
	public static int TEXT_ID_Cancel = 1005001;
	public static int Defense_First_Floor = 1;	// 방어전 첫 층; 값은 근거 없음 (층은 1부터로 봄)

	// 텍스트 문자열 txt
	public static string TEXT_COLOR_INVEN_SPACE_WARNING = "[FF0000]";
	public static string TEXT_COLOR_WHITE = "[FFFFFF]";
	public static string TEXT_COLOR_RED   = "[FF0000]";
	public static string TEXT_COLOR_YELLOW   = "[FFFF00]";
	public static string TEXT_COLOR_REVERT   = "[-]";

	// 숫자 최대 자리수
	public const int MAX_DIGIT_GOLD = 10;
	public const int MAX_DIGIT_JEWEL = 10;
	public const int MAX_DIGIT_BOSS_KEY = 4;
	public const int MAX_DIGIT_SPECIAL_KEY = 4;

	// 버프 아이콘 이미지 이름
	static string[] BUFF_EFFECT_IMG_NAME_STRINGS = 
	{
		"WAR_BU_01_B_S",
		"WAR_BU_02_B_S",
		"WAR_BU_03_B_S",
		"WAR_BU_04_B_S",
		"WAR_BU_06_B_S",
		"WAR_BU_05_B_S",
	};

	// 각성 데이터 리소스 이름
	static string[] AWAKE_WEAPON_RES_NAMES =
	{
		"W_Cha_Bl_R_99",
		"W_Cha_Elsa_99",
		"W_Cha_Boring_99",
	};
	static string[] AWAKE_ARMOR_RES_NAMES =
	{
		"Cha_Bl_99",
		"Cha_Elsa_99",
		"Cha_Boring_99",
	};

	//-------------------------------------------
	// 타입 선언부
	//-------------------------------------------
	// 금지어 사용 타입
	public enum BAN_WORD_TYPE
	{
		COMMON = 0,
		NAME,
		MESSAGE,
	};

	// 보상텍스트가 어떤 UI에서 사용되냐?
	public enum RECEIVE_TYPE
	{
		INVEN = 1,
		POST,
	}

	// BattleMode 타입
	public enum BATTLE_MODE_TYPE
	{
		NONE	= 0,
		STORY,
		WORLD,
		DEFENSE,
		SPECAIL,
		CARD_BATTLE,
		PVP,
		BEGIN,	// 값은 근거 없음 (UI_BattleMode 만 읽음)
	}

	// 지역 ID
	public enum CORP_ID
	{
		CORP_A	=	100001,	// > 테리토리 타입 영입
		CORP_B	=	100002,	// > 바람의 조각 타입 영입
		CORP_C	=	100003,	// > 장로의 데이터석 타입 영입
	};

	// 캐릭터 타입
	public enum CHARACTER_CLASS
	{
		NONE			= 0,
		WARRIOR			= 1,
		WOMAN_WARRIOR	= 2,
		WIZARD			= 3,
	};

	// 캐릭터 ID
	public enum CHARACTER_ID
	{
		NONE			= 0,
		WARRIOR			= 1021,
		WOMAN_WARRIOR	= 1022,
		WIZARD			= 1023,
	};

	// 캐릭터 타입
	public enum CHARACTER_TYPE
	{
		GUARD_WARRIOR 	= 	107101,
		ATTACK_WARRIOR	=	107102,
		GUARD_WIZARD	=	107101, // cabinet 위자드 리소스가 없음.  임시조치
		ATTACK_WIZRAD	=	107102,
	};

	// 만트라 속성
	public enum JINN_ATTRIBUTE
	{
		FIRE = 1,
		ICE,
		ElECTRICITY,
		WIND,
		LIGHT,
		DARK
	}
	
	public enum KEY_TYPE
	{
		WROLD_BOSS = 1,
		SPECIAL_DUNGEON = 2,
	}

	// 장비 스텟
	public enum EQUIP_TYPE
	{
		ARMOR,
		WEAPON,
		FRIEND,
		MAIN,
		SUB_1,
		SUB_2,
		END,
	}

	// 만트라 스텟
	public enum EQUIP_JINN_TYPE
	{
		FRIEND = (int)EQUIP_TYPE.FRIEND,
		MAIN,	
		SUB_1,	
		SUB_2,	
	}

	// PostItem 타입
	public enum POST_ITEM_TYPE
	{
		WEAPON				= 112101,						// 무기 2.1.1
		ARMOR				= 112102,						// 방어구 2.1.2
		JINN				= 112103,						// 만트라 2.1.3
		ECT					= 112104,						// 기타 2.1.5
		SUMMON				= 112105,						// 소환서 2.1.6
		ENCHANSTONE			= 112106,						// 강화석 2.1.7
		RANDOMBOX			= 112107,						// 랜덤박스 2.1.8
		FAMEMEDAL			= 112108,						// 명예의 훈장 2.1.9
		GACHATICKET			= 112109,						// 가챠 티켓	
	}

	// PostAttachType 
	public enum EPostAttachType
	{
		None = 0,

		Gold = 1,
		Item = 1 << 1,
		Cash = 1 << 2,
		BossKey = 5,
		SpecialKey = 6,
		AutoStart = 7,
	}

	// 우편함 아이템 출처
	public enum SOURCE_OF_POSTBOX_ITEM
	{
		SUMMON_COOPERATION_REWARD	= 1,
		SUMMON_TRUST_REWARD			= 2,
		TOWER_BATTLE_REWARD			= 3,
		DEFENCE_REWARD				= 4,
		WORLD_BOSS_REWARD			= 5,
		PVP_SINGLE_REWARD			= 6,
		PASSCODE_REWARD				= 7,
		GAMEMASTER_REWARD			= 8,
		GUILD_RANK_REWARD			= 9,
		GUILD_TOURNAMENT_REWARD		= 10,
		ATTENDANCE_REWARD			= 11,
		QUEST_COMPLETE_REWARD		= 12,
		COME_BACK_USER_REWARD		= 13,
		FIRST_BUY_BONUS_REWARD		= 14,
		TUTORIAL_GIFT				= 15,
		MAINTENANCE_REWARD			= 16,
		PUSH_NOTI_REWARD			= 17,
	}

	// ITEMTYPE
	public enum ITEM_TYPE
	{
		GEM				= 1, 						// 보석 0000001
		STONE_PIECE		= (GEM + 1), 				// 강화석 조각 0000010
		WEAPON			= (STONE_PIECE + 1),		// 무기 0000011
		ARMOR			= (WEAPON + 1),				// 방어구 0000100
		JINN			= (ARMOR + 1),				// 만트라 0000101
		SUMMON_SCROLL	= (JINN + 1),				// 소환서 0000110
		ENCHAN_STONE	= (SUMMON_SCROLL + 1),		// 강화석 0000111
		RANDOM_BOX		= (ENCHAN_STONE + 1),		// 랜덤박스 0001000
		FAME_MEDAL		= (RANDOM_BOX + 1),			// 명예훈장 0001001
		GACHA_TICKET	= (FAME_MEDAL + 1),			// 가챠 티켓 0001010
		ETC				= (GACHA_TICKET + 1),		// 기타 0001011

		// 마지막
		END
	}

	// EnchanStoneType
	public enum ITEM_ETC_TYPE
	{
		RANDOM_BOX 		= 0,
		SUMMON_DOC,
		ENCHANT_STONE,
	}

	public enum ITEM_INVEN_FILTER_TYPE
	{
		WEARING = 1,
		JINN,
		STUFF,
		ETC,
	};

	public enum ITEM_MATERIAL_KIND_TYPE
	{
		RED = 1,
		BLUE,
		BLACK,
		GREEN,
	}

	public enum ITEM_SUMMON_ITEM_TYPE
	{
		WEAPON				= 112101,				// 무기 2.1.1
		GUARD				= 112102, 				// 방어구 2.1.2
		JINN				= 112103, 				// 만트라 2.1.3
	}

	public enum ITEM_SUMMON_STATUS
	{
		NORMALITY			= 121501,				// 보통 2.1.5.01.01
		REQUESTING			= 121505,				// 요청중 2.1.5.01.02
	}

	public enum ITEM_SUMMON_KIND_TYPE
	{
		WEAPON			= 3, 						// 무기 000011
		ARMOR			= 4, 						// 방어구 000100
		JINN			= 5,						// 만트라 000101
	}

	public enum ITEM_SUMMON_TYPE
	{
		PRIVATE				=  1,					// 개인 소환서 2.1.6.01
		FRIEND				=  2,					// 탁본 만트라 소환서 2.1.6.02
		COOPERTAION			=  3,					// 협력 만트라 소환서 2.1.6.03
	}

	// 맵 아이디
	public enum MAP_ID
	{
		MAP_ID_MAP_1  = 1,
		MAP_ID_MAP_2  = 2,
		MAP_ID_MAP_3  = 3,
		MAP_ID_MAP_4  = 4,
		MAP_ID_MAP_5  = 5,
		MAP_ID_MAP_6  = 6,
		MAP_ID_MAP_7  = 7,
		MAP_ID_MAP_8  = 8,
		MAP_ID_MAP_9  = 9,
		MAP_ID_MAP_10 = 10,
		MAP_ID_MAP_11 = 11,
		MAP_ID_MAP_12 = 12,
		END,
	}

	// 메이드 종류
	public enum MAP_TYPE
	{
		STORY  = 1,
		SPECAIL= 2,
		WORLD  = 3,
		DEFENSE= 4,
		CARD_BT= 5,
		PVP    = 6,
		TUTORIAL = 7,
		ALL		= 8,
	}

	// 모드 맵 아이콘 종류 (NGC.gui.S2010_Lobby.xml - ModeList참고 - ICON_MODE_XX)
	public enum MODE_MAP_ICON_TYPE
	{
		// 스토리 모드
		STORY_GEN			= 1,	// 1 : 일반 몹
		STORY_MIDDLE_BOSS	= 2,	// 2 : 중간 보스
		STORY_THEME_BOSS	= 3,	// 3 : 테마 코스 보스
		STORY_SCENE_BOSS	= 4,	// 4 : 씬보스(최종보스)

		// 월드 모드
		WORLD				= 11,	// 11

		// 특수 모드
		SPECIAL				= 21,	// 21

		// 방어 모드
		DEFENSE				= 31,	// 31

		// 이벤트모드
		EVENT				= 41,	// 41
	}

	public enum MON_DATA_STATE_TYPE 
	{
		B = 0,	 // 1. 공격 준비 애니
		C,			 // 2. 공격 애니
		D,			 // 3. 공격 후 애니
		E,			 // 4. 피격 애니
	}

	public enum MON_DATA_DECISION_TYPE 
	{
		OR = 0, // or
		AND,	 // and
	}

	public enum MON_DATA_BE_ATTACKED_TYPE 
	{
		APPLY_EFFECT_ALWAYS = 0, // 항상효과가 적용된다.
		ONLY_DAMAGE_WHEN_ATTACK,  // 둘다 같이 쳤을때만 데미지 들어감
		DAMAGE_ALWAYS,						// 둘다 상관없이 데미지가 들어감
	}

	public enum MON_DATA_BACK_MV_COOL_REFRESH_TYPE
	{
		HIT = 0,  // 히트카운트만큼 공격했을 때 초기화.
		ALWAYS,		// 항상 공격마다 초기화.
	}

	// 몬스터 특수 스킬 타입
	public enum MONSTER_SPECIAL_SKILL
	{
		DASH, 	 // 대쉬 스킬 - 일정거리 이동하는 스킬
		DESCENT, // 급강하 스킬 - 플레이어 중력쪽으로 공격하면서 일정거리 이동하는 스킬
	}	

	// 스킬 대분류
	public enum SKILL_TYPE
	{
		GENERAL = 0,  	// 일반
		ACTIVE,			//	액티브		
		BUFF,			// 버프
		PASSIVE,		// 패시브		
		END
	}	

	// 스킬 액티브 분류
	public enum SKILL_ACTIVE_TYPE
	{
		ACTIVE_1 = 0,  	// 액티브 1
		ACTIVE_2,		//	액티브 2		
		ACTIVE_3,		// 액티브 3
		ACTIVE_4,		// 액티브 4		
		ACTIVE_5,		// 액티브 5		
		ACTIVE_6,		// 액티브 6		
		END
	}	

	// 스킬 버프 분류
	public enum SKILL_BUFF_TYPE
	{
		BUFF_1 = 0,  	// 버프 1
		BUFF_2,			//	버프 2		
		BUFF_3,			// 버프 3
		BUFF_4,			// 버프 4		
		BUFF_5,			// 버프 5		
		BUFF_6,			// 버프 6		
		END
	}	

	// 스킬 패시브 분류
	public enum SKILL_PASSIVE_TYPE
	{
		PASSIVE_1 = 0,  // 패시브 1			
		END
	}	

	// 스킬 콤보 분류
	public enum SKILL_COMBO_TYPE
	{
		NONE = 0,					// 없음
		NORMAL_LINK_ATTACK,			// 일반 공격 연계
		NORMAL_LINK_ATTACK_AWAKE,	// 일반 공격 각성 연계
		SKILL_LINK_1,				// 스킬 연계 1
		SKILL_LINK_2,				// 스킬 연계 2
		SKILL_LINK_3,				// 스킬 연계 3
		SKILL_LINK_4,				// 스킬 연계 4
		SKILL_LINK_5,				// 스킬 연계 5
		SKILL_LINK_6,				// 스킬 연계 6
		END
	}

	// 스킬 데미지 종류
	public enum SKILL_ATTACK_TYPE
	{
		PHYSICAL = 0,	// 물리
		MAGICAL,		// 마법
	}

	// 데미지 공식 종류
	public enum DAMAGE_FORMULA_TYPE
	{
		GENERAL_DAMAGE = 0,			// 일반
		SPECIAL_DUNGEON_DAMAGE,		// 특수던전
	}

	// 상태변화 종류
	public enum  STATUS_TYPE 
	{ 
		PHYSICAL_ATTACK = 0,	// 물리공격력 고정치
		PHYSICAL_DEFENSE,			  // 물리방어력 고정치
		MAGICAL_ATTACK,			    // 마법공격력 고정치
		MAGICAL_DEFENSE,		    // 마법방어력 고정치
		HP,						          // HP
		CRITICAL_PROBABILITY_PER, // 크리티컬 확률 %							
		ATTACK_SPEED_PER, 			// 공격 속도 %
		CRITICAL_ABSORB_LIFE_PER, // 크리티컬 흡혈 %

		AWAKE_ADD_ABSORB_RATE_PER,// 각성시 흡혈량 증가 %
	    RESTORE_LIFE_PER_SECOND_PER,// HP 초당 회복 %
        MOVE_SPEED_PER,			// 이동 속도 %
        DECREASE_SKILL_COOL_TIME_PER,// 스킬 재사용 대기시간 감소 %
		ADD_MAX_HEALTH_PER,       //최대체력 증가

		CRITICAL_PER,

        ACTIVE_SKILL_1_PER = 15,     // ACTIVE 액티브 스킬 1 데미지 증가 %
        ACTIVE_SKILL_2_PER,     // ACTIVE 액티브 스킬 2 데미지 증가 %
        ACTIVE_SKILL_3_PER,     // ACTIVE 액티브 스킬 3 데미지 증가 %
        ACTIVE_SKILL_4_PER,     // ACTIVE 액티브 스킬 4 데미지 증가 %
        ACTIVE_SKILL_5_PER,     // 액티브 스킬 5 데미지 증가 %
        ACTIVE_SKILL_6_PER,     // 액티브 스킬 6 데미지 증가 %

        BUFF_SKILL_1_PER,       // 버프 스킬 1 데미지 증가 %
        BUFF_SKILL_2_PER,       // 버프 스킬 2 데미지 증가 %
        BUFF_SKILL_3_PER,       // 버프 스킬 3 데미지 증가 %
        BUFF_SKILL_4_PER,       // 버프 스킬 4 데미지 증가 %
        BUFF_SKILL_5_PER,       // 버프 스킬 5 데미지 증가 %
        BUFF_SKILL_6_PER,       // 버프 스킬 6 데미지 증가 %


		CASH_BUFF_ATTACK_PER = 43,   // 캐쉬 공격 증가 %
		CASH_BUFF_DEFENSE_PER,  // 캐쉬 방어 증가 %

		CASH_BUFF_AVOID_MEZ_PER,// 캐쉬 상태 회피 %		

		TOTEM_P_ATTACK = 60,			// 토템 P.공격증가
		TOTEM_P_DEFENSE,		// 토템 P.방어증가
		TOTEM_M_ATTACK,			// 토템 M.공격증가
		TOTEM_M_DEFENSE,		// 토템 M.방어증가
		END 
	};

	public enum BUFF_EFFECT_ID
	{
		ATTACK_UP = 0,
		GUARD_UP,
		CRITICAL,
		RESTORE_HP,
		AWAKE,
		MAX_HP,
	}

	// 보상 타입
	public enum E_REWARD_TYPE
	{
		NONE	  = 0,
		GOLD,
		ITEM,			// 아이템
		EXP,
		JEWEL,
		BOSS_KEY,	
		SPECIAL_KEY,
		AUTOSTART,
		CONTENT_MAP,						// 값은 근거 없음
		E_GET_BUMPERCANDY_ETERNITY_TIME,	// 값은 근거 없음

	}

	// 드롭 검색 데이터의 보상 종류 (보상 아이템 Type 과 비교; 값은 E_REWARD_TYPE)
	public enum SEARCH_DROP_DATA
	{
		GOLD_ID			= (int)E_REWARD_TYPE.GOLD,
		ITEM_ID			= (int)E_REWARD_TYPE.ITEM,
		CASH_ID			= (int)E_REWARD_TYPE.JEWEL,
		BOSS_ID			= (int)E_REWARD_TYPE.BOSS_KEY,
		UPPER_BOSS_ID	= (int)E_REWARD_TYPE.SPECIAL_KEY,	// (추정)
	}

	// 버프 상태 종류
	public enum BUFF_CHANGE_STATUS_TYPE
	{
		ATTACK = 0,					// 공격력 증가
		GUARD,						// 방어구 증가
		CRITICAL,					// 크리티컬
		RESTORE_LIFE_PRE_SECOND,	// HP 초당 회복 %
		ADD_MAX_HEALTH,				// 최대체력 증가
		END	

	};

	public enum STATUS_BIND_TYPE
	{
		DEFAULT,	// 0
		EQUIP_ITEM,	// 1
		BUFF,		// 2
		AWAKE,		// 3
		CASH_BUFF,	// 4
		RESULT,		// 5
		END,
	}

	// 패킷 타입
	public enum WEB_PROTOCOL_ID
	{
		CREATE_ACCOUNT = 0,
		LOGIN,
		CHARACTER_ADD,
		CHARACTER_LIST,
		CHARACTER_SELECT,
		CHARACTER_WEARINGITEM,
		MAP_LIST,
		MAP_ENTRY,
		MAP_CLEAR,
		MAP_REWARD,
		INVENTORY,
		INVENTORY_EXP,
		WEAPON_WEARING,
		ARMOR_WEARING,
		JINN_WEARING,
		ITEM_LIST_JINN,
		ITEM_LIST_WEARING,
		ITEM_LIST_STUFF_JEWLE,
		ITEM_LIST_STUFF_PIECE,
		ITEM_LIST_ETC,
		UPGRADE_JEWEL,
		UPGRADE_STONE_PIECE,
		ENCHAN_WEAPON,
		ENCHAN_ARMOR,
		SUMMON_SINGLE,
		SUMMON_CONSIGN,
		SUMMON_CONSIGN_AGREE,
		SUMMON_CONSIGN_CANCEL,
		SUMMON_CONSIGN_NIX,
		SUMMON_CONSIGN_SUCCESS,
		SUMMON_CONSIGN_LIST,
		SUMMON_COOPERATION,
		SUMMON_COOPERATION_AGREE,
		SUMMON_COOPERATION_SUCCESS,
		EVOLUTION_JINN,
		COMPOSE_RANDOM_JINN,
		COMPOSE_SELECT_JINN,
		SET_VALUE,
		REOPTION_ARMOR,
		REOPTION_WEAPON,
		REOPTION_JINN,
		ENCHAN_EXP_WEAPON,
		ENCHAN_EXP_ARMOR,
		RANDOM_BOX_USE,
		FRIEND_LIST,
		FRIEND_REQUEST,
		FRIEND_REQNOTICE,
		FRIEND_ACCEPT,
		FRIEND_REJECT,
		FRIEND_DELETE,		
		FRIEND_SEARCH,
		FRIEND_RECOM,
		FRIEND_DETAIL,
		FRIEND_SEARCH_RECOM,
		BT_CHARACTERLIST,
		CARD_FVF_REG,
		CARD_FVF_OP_LIST,
		CORPS_PVP_LIST,
		CORPS_PVP_REG,
		CORPS_PVP_RES,
		CORPS_PVP_REC,
		CORPS_PVP_REQ,
		CORPS_GVG_LOB,
		CORPS_GVG_LOB_DETAIL,
		CORPS_GVG_RED,
		CORPS_GVG_REG,
		CORPS_GVG_REC,
		POST_LIST,
		POST_REQ,
		POST_DEL,
		
		END
	};

	// 패킷 ID
	public enum WCFWEB_PROTOCOL_ID
	{
		GETTING_SERVER = 0,
		ACCEPT_PVP_FRIENDLY,
		CREATE_ACCOUNT,
		LOGIN,		
		LOGIN_PASS_WELVIVIK,
		CHECK_SIGNATURE,
		CHARACTER_ADD,
		CHARACTER_LIST,
		CHARACTER_SELECT,
		CHARACTER_WEARINGITEM,
		CHARACTER_CHANGE_NAME,
		CHARACTER_CHANGE_COMMENT,
		ENTER_GAMESERVER,
		MAP_LIST,
		MAP_EXIT,
		MAP_ENTRY_SCENARIO,
		MAP_CLEAR_SCENARIO,
		MAP_ENTRY_SPECIAL,
		MAP_CLEAR_SPECIAL,
		MAP_ENTRY_WORLDBOSS,
		MAP_CLEAR_WORLDBOSS,
		MAP_ENTRY_DEFENCE,
		MAP_CLEAR_DEFENCE,
		INVENTORY,
		INVENTORY_EXP,
		WEAPON_WEARING,
		ARMOR_WEARING,
		JINN_WEARING,
		UPGRADE_JEWEL,
		UPGRADE_STONE_PIECE,
		ENCHAN,
		ENCHAN_TRY_EXP,
		EVOLUTION_JINN,
		COMPOSE_RANDOM_JINN,
		SET_VALUE,
		REOPTION,
		REOPTION_FIX,
		ITEM_LOCK,
		ITEM_SELL,
		ITEM_FAMMEDAL_USE,
		ITEM_UPGRADE,
		ITEM_EQUIP,
		ITEM_JINN_SLOT_CHANGE,
		ITEM_JINN_UNEQUIP,
		ITEM_JINN_LV_UP,
		ITEM_COMPOSE,
		JINN_COMPOSE,
		RANDOM_BOX_USE,
		FRIEND_REQNOTICE,
		FRIEND_DETAIL,
		FRIEND_SEARCH_RECOM,
		FRIEND_WAITING_ACCEPT_LIST,
		FRIEND_SEARCH,
		FRIEND_RECOM,
		FRIEND_REQUEST,
		FRIEND_LIST,
		FRIEND_ACCEPT,
		FRIEND_REJECT,
		FRIEND_REMOVE,
		FRIEND_DELEGATE_CARD_LIST,	//대리전
		BT_CHARACTERLIST,
		CARD_FVF_REG,
		CARD_FVF_OP_LIST,
		CORPS_PVP_LIST,
		CORPS_PVP_REG,
		CORPS_PVP_RES,
		CORPS_PVP_REC,
		CORPS_PVP_REQ,
		CORPS_GVG_LOB,
		CORPS_GVG_LOB_DETAIL,
		CORPS_GVG_RED,
		CORPS_GVG_REG,
		CORPS_GVG_REC,
		POST_LIST,
		POST_REQ,
		POST_RECEIVE_ALL,
		QUICK_SLOT_SET,
		VERSION,
		COLLECTION_BOOK,
		COMPLETE_TUTORIAL,		
		BUY_SKILL_POINT,		
		ENCHANT_SKILL,
		ENCHANT_SKILL_INFO,
		SKILL_POINT_RESET,
		CARD_BT_RANK_INFO,
		CARD_BT_RANK_LIST,
		CARD_BT_LOG,
		CARD_BT_MATCH_LIST,
		CARD_BT_DEC_INFO,
		CARD_BT_SET_CHA,
		CARD_BT_SET_DECK,
		CARD_BT_MATCH,
		CARD_BT_BUY_BUFF,		
		CREATE_WORLD_BOSS_MAP,
		WORLD_BOSS_MAP_LIST,
		WORLD_BOSS_JOIN_LIST,
		CHECK_SCENARIO_LOCK,
		UNLOCK_SCENARIO,
		SUMMON_SELECT_SUMMON,
		SUMMON_LIST,
		SUMMON_SINGLE,
		SUMMON_TRUST_LIST,
		SUMMON_TRUST_ACCEPT,
		SUMMON_TRUST_REJECT,
		SUMMON_TRUST_REQUEST,
		SUMMON_TRUST_REQUEST_CHANGE,
		SUMMON_TRUST_RECEIVE_REWARD,
		SUMMON_TRUST_RECEIVE_FAIL_MONEY,
		SUMMON_COOPERATION_LIST,
		SUMMON_COOPERATION_RECEIVE_FAIL_MONEY,
		SUMMON_COOPERATION_JOIN,
		SUMMON_COOPERATION_RECEIVE_REWARD,
		SUMMON_COOPERATION_SEND,
		QUEST_LIST,
		QUEST_REWARD,
		QUEST_REWARD_ALL,
		BUY_AUTOSTART_SCENARIO_MAP,
		GUILD_MAKE,
		GUILD_LIST,
		GUILD_JOIN,
		GUILD_INFO,
		GUILD_MEMBER,
		GUILD_JOINLIST,
		GUILD_CHANGE_NAME,
		GUILD_CHANGE_NOTY,
		GUILD_INVITE,
		GUILD_CHANGE_GUILD_COMMENT,
		GUILD_CHANGE_SINGLE_COMMENT,
		GUILD_DISBAND,
		GUILD_LEAVE,
		GUILD_JOIN_ACCEPT,
		GUILD_FIND,
		GUILD_BAN,
		GUILD_INVITE_LIST,
		GUILD_INVITE_ACTION,
		GUILD_SYMBOL_LIST,
		GUILD_SYMBOL_CHANGE,
		GUILD_BUY_BUFF,
		DEFENSE_RANKING_INFO,
		DEFENSE_RANKING_LIST,
		DEFENSE_BUY_BUFF,
		SHOP_ABLE_BUYING,
		SHOP_BUY_PRODUCT,
		PVP_INDIVIDUAL_RANK,
		PVP_GUILD_RANK,
		PVP_INDIVIDUAL_RANK_LIST,
		PVP_GUILD_T_RANK,
		PVP_GUILD_RANK_LIST,
		ATTENDANCE,
		ACHIEVEMENT_LIST,
		MAKE_ITEM,
		REGISTER_ERROR_LOG,
		ENTER_LOBBY,
		ENVIRONMENT_OPTION,

		CHEAT,
		CHEAT2,
		PVP_BUY_BUFF,
		SYNC_GOOGLE_PUBLIC_KEY,
		SESSION_REFRESH,
		CHECK_EVENT,

		END
	};

	// 스케줄 타입
	public enum SCHEDULE_TYPE
	{
		// 2-12 PVP카드
		PVP_CARD = 1,
		// 4-16 수호자
		DEFENSE	= 2,
		// 6-18 잠룡
		PVP_SINGLE = 3,
		// 8-20 만남의혜안
		PVP_FRIENDLY = 4,
		// 10-22 몬스터습격
		PVP_GUILD = 5,
		// 12-24 새로운탄생
		PVP_TOURNAMENT = 6,
	};

	// 스케줄러 토너먼트 타입
	public enum SCHEDULE_TOURNAMENT_TYPE
	{
		// 8시 36강
		PVP_T_36 = 0,
		// 12시 16강
		PVP_T_16 = 1,
		// 16시 8강
		PVP_T_8 = 2,
		// 18시 4강
		PVP_T_4 = 3,
		// 21시 2강
		PVP_T_2 = 4,
	}

	// 지뢰방 타입
	public enum TowerType
	{
		ANI = 0, 	// 에니매이션으로 활성여부 처리
		TARGET,		// 타겟 에코로 활성여부 처리
	}

	public enum SUMMON_TRUST_STATUS
	{		
		REQUESTING 	 = 123101,
		ACCEPT       = 123102,	
		EXPIRE       = 123103,
		COOPERATION_ACCEPT = 123104,
		REFUSAL = 123105,
		COMPLETE = 123106,
		COLLECT = 123107
	}

	public enum UI_SCENE
	{
		UI_SCENE_NONE = 0,	//	비어있음
		UI_SCENE_INTRO,		//	인트로(로그인)
		UI_SCENE_MAIN,		//	로비화면(메인)
		UI_SCENE_SHOP,		//	상점
		UI_SCENE_SETUP		//	세팅
	}
	public enum UI_INTRO_ID
	{
		UI_INTRO_TOUCH = 0,		//	터치 화면
		UI_INTRO_LOGIN,			//	로그인 화면
		UI_INTRO_ACCOUNT,		//	계정 생성 화면
		UI_INTRO_POPUPOK,		//  팝업 OK
	}
	public enum UI_Account_ID
	{
		UI_Account_CLOSE = 0,		//	계정생성 텍스트
		UI_Account_OK,				//	계정생성 할수 있는 텍스트
		UI_Account_CHECK,			//	중복검사
	}
	public enum UI_LOBBY_WND_ID_TEST
	{
		UI_11_SELECT_MODE = 0,	//	모드 선택 화면
		UI_12_SELECT_STAGE,		//	스테이지 선택 화면
	}

	public enum UI_LOBBY_WND_IDD
	{
		UI_MAIN_WND = 0,
		UI_MAP_WND,
	}
	public enum UI_LOBBY_MAINWND_ID_TEST
	{
		UI_MAIN_WND = 0,	//	메인 화면
		UI_REINFORCE_WND,	//	강화창 화면
		UI_SUBJECT1,		//	장비
		UI_SUBJECT2,		//	주술사
		UI_SUBJECT3,		//	조각
		UI_SUBJECT4,		//	엑기스
	}


	// 각성 옵션 타입
	public enum AWAKE_OP_TYPE
	{
		ADD		= 0,
		MULTI,
	}

	// 귀속 타입 
	public enum STIFF_APPLY_TARGET_TYPE {
		NONE = 0,				//	귀속 없음 
		ATTACK_AND_BE_ATTACKED,	//	적과 나 모두
		ATTACK,					//	공격 시에만
		BE_ATTACKED, 			//	수비 시에만
	};

	// 넉백 - 귀속 - 스킵 모션 타입
	public enum STIFF_APPLY_SKIP_MOTION_TYPE {
		NONE_SKIP = 0,			// 스킵 모션 안함
		SKIP_MOTION,			// 스킵 모션 함
	};

	// 귀속 상태 타입
	public enum STIFF_STATE_TYPE {
		NONE = 0,
		SET,
		APPLY,
	};


	// 던지기 타입
	public enum ProjectileShootType
	{
		LINE,			// 직선
		CURVE,			// 곡선
	}

	// 던지기 타겟 타입
	public enum ProjectileTargetType
	{
		STATIC,			// 고정
		DYNAMIC,		// 추적
		DIRECTION,		// 방향
	}

	// 타임 스케줄러 엔티티
	public enum TimeScheduler_ENTITY
	{
		NULL = 0,		// 0, 정의되지않은 상태
		ANIMATION,		// 1
		EVENT,	 		// 2
		TWEEN_POSITION,	// 3
		TWEEN_COLOR,	// 4
		TWEEN_SCALE,	// 5
		UITWEENER,		// 6
		UISOUND,		// 7
		ALL,			// 8
	}

	public enum FRIEND_TYPE
	{
		FRIEND	 = 0,
		REQUEST,
		RECOMMEND,
		RESPONSE = RECOMMEND,	// 요청을 보낸 상대: 이 버전은 추천 목록에 둔다
		END
	}

	/// <summary> 
	/// Information for scenario
	/// </summary>
	public enum ScenarioWindowType
	{
		MAIN = 0,
		SUB
	}

	public enum CASH_BUFF_TYPE
	{
		NULL	= 0,
		LOCAL	= 1,
		GLOBAL	= 2,
		ALL		= 3
	}

	public enum SHADER_TYPE
	{
		BUMP_SPEC_SELF,
		BUMP_SPEC_SELF_RIM,
		DEFAULT,	// 값은 근거 없음
	}

	// 소환 이펙트 ID
	public enum SpawnEffectID
	{
		SMALL_ID	= 263,
		MIDDLE_ID	= 262,
		LARGE_ID	= 261,
	}

	// 소환 이펙트 크기
	public enum SpawnEffectType
	{
		SMALL = 0,
		MIDDLE,
		LARGE,
	}

	// 재화 종류
	public enum CostType
	{
		GOLD	= 1,
		JEWEL	= 2,
	}

	// CostType 의 int 값 (DBCashShop.CostType 과 비교)
	public class CostTypeValue
	{
		public const int GOLD	= (int)CostType.GOLD;
	}

	// 캐시샵 구매자 등급
	public enum CASHSHOP_BUYER_GRADE_TYPE
	{
		GENERAL	= 1,
		VIP		= 2,
		VVIP	= 3,
	}

	// 캐시샵 카테고리
	public enum CASHSHOP_CATEGORY_TYPE
	{
		NONE	= 0,
		PREMIUM	= 1,
		JEWEL	= 2,
		GOLD	= 3,
		SUMMON	= 4,
		CONSUME	= 5,
		PACKAGE	= 6,
		VIP		= 7,
		VVIP	= 8,
	}

	// 캐시샵 가격 종류
	public enum CASHSHOP_COST_TYPE
	{
		GOLD	= 1,
		JEWEL	= 2,
		CASH	= 3,
	}

	public enum CASHSHOP_MONTHLY_GIVE_TYPE
	{
		NON_GIVE	= 0,
		GIVE		= 1,
	}

	public enum CASHSHOP_MONTHLY_USE_TYPE
	{
		NON_USE	= 0,
		USE		= 1,
	}

	public enum CASHSHOP_RANDOM_BOX_TYPE
	{
		SMALL_BOX	= 1,
		BIG_BOX		= 2,
	}

	// 캐시샵 남은 재화 종류
	public enum CASHSHOP_REMAIN_TYPE
	{
		NONE	= 0,
		GOLD	= 1,
		JEWEL	= 2,
		CASH	= 3,
	}

	public enum CASHSHOP_SALE_ITEM_GIVE_TYPE
	{
		GENERAL	= 1,
		MONTHLY	= 2,
	}

	// 캐시샵 판매 아이템 종류
	public enum CASHSHOP_SALE_ITEM_TYPE
	{
		GOLD		= 1,
		ITEM		= 2,
		EXP			= 3,
		JEWEL		= 4,
		BOSS_KEY	= 5,
		SPECIAL_KEY	= 6,
		AUTO_STAR	= 7,
	}

	// 캐시샵 판매 위치
	public enum CASHSHOP_SALE_LOCATION_TYPE
	{
		SHOP	= 1,
		POPUP	= 2,
		CONTENT	= 3,
	}

	// 길드 심볼 타입
	public enum GUILD_SYMBOL_TYPE
	{
		NONE = 0,
        OUTLINE = 1,
        BG = 2,
        CORE = 3,
		SPECIAL = 4,
	}

	/// <summary>
	/// 퀘스트 카테고리 타입
	/// </summary>
	public enum QUEST_CATEGORY_TYPE
	{
		NONE		= 0,
		DAILY		= 1,
		WEEKLY		= 2,
		CHALLENGE	= 3,
		SPECIAL		= 4,

		END,
		ALL,		// 전체 (탭 없음); 값은 근거 없음
	};


	/// <summary>
	/// 퀘스트 타입
	/// </summary>
	public enum QUEST_TYPE
	{
		CHARACTER_TARGET_ACHIEVE		=	1,	// 캐릭터 목표 달성
		IN_GAME_BATTLE					=	2,	// 인게임 전투 
		MAP_ATTACK						=	3,	// 맵 공격 횟수	
		ITEM_ACQUIRE					=	4,	// 아이템 획득    
		SUMMON_OPEN_COUNT				=	5,	// 소환 개열면 횟수
		ITEM_GROWTH_MAX_TARGET_ACHIEVE	=	6,	// 아이템 성장 맥스 달성  
		GROWTH_ACTION_COUNT				=	7,	// 성장 행동 횟수
		FRIEND_GUILD					=	8,	// 친구 길드
		PVP_RECORD						=	9,	// pvp 대전 기록
		RANKING_ACHIEVE					=	10,	// 캐릭터 예비부족 도전 순위 달성  
	}


	// 캐릭터 목표 달성 타입
	public enum QUEST_CHARACTER_TARGET_ACHIEVE_TYPE
	{
		LEVEL_ACHIEVE			=	1,	// 레벨달성
		FAME_ACHIEVE			=	2,	// 명성달성
	}


	/// <summary>
	/// 인 게임 전투 타입
	/// </summary>
	public enum QUEST_IN_GAME_BATTLE_TYPE
	{
		FRIEND_JINN_USE_COUNT	=	1,	// 친구 만트라 사용 횟수
		REVIVAL_COUNT			=	2,	// 부활 횟수
	
	}


	// 맵 공격 타입
	public enum QUEST_MAP_ATTACK_TYPE
	{
		ATTACK_SUCCESS	=	1,	// 공략 성공
		ATTACK_TRY		=	2,	// 도전
	}


	// 아이템 획득 타입
	public enum QUEST_ITEM_ACQUIRE_TYPE
	{
		WEAPON_ACQUIRE			=	1,	// 무기 획득              
		DEFENSE_ACQUIRE			=	2,	// 방어구 획득             
		JINN_ACQUIRE			=	3,	// 만트라 획득
		ESSENCE_ACQUIRE			=	4,	// 정수 획득
		PIECE_ACQUIRE			=	5,	// 조각 획득
		IN_GAME_GOLD_ACQUIRE	=	6,	// 인게임 골드 획득
		WORLD_BOSS_KEY_ACQUIRE	=	7,	// 월드보스의 증표 획득
		SPECIAL_KEY_ACQUIRE		=	8,	// 특수던전의 열쇠획득
		STRENGTHEN_STONE_ACQUIRE=	9,	// 강화석 획득
	}


	// 소환 개열면 횟수
	public enum QUEST_SUMMON_OPEN_COUNT_TYPE
	{
		EVERY_SUMMON_OPEN_COUNT			=	1,	// 모든 소환 개봉 횟수
		PRIVATE_SUMMON_OPEN_COUNT		=	2,	// 개인 소환 개봉 횟수
		ENTRUST_SUMMON_OPEN_COUNT		=	3,	// 대리 소환 개봉 횟수 
		COLLABO_SUMMON_OPEN_COUNT		=	4,	// 협력 소환 개봉 횟수 
		ENTRUST_SUMMON_ACCEPT_COUNT		=	5,	// 대리 소환 영입 횟수
		COLLABO_SUMMON_ACCEPT_COUNT		=	6,	// 협력 소환 영입 횟수
	}


	// 아이템 성장 맥스 달성 타입
	public enum QUEST_ITEM_GROWTH_MAX_TARGET_ACHIEVE_TYPE
	{
		WEAPON_STRENGTHEN_MAX_LEVEL		=	1,	//  무기 강화 최고 레벨
		DEFENSE_STRENGTHEN_MAX_LEVEL	=	2,	//  방어구 강화 최고 레벨
		JINN_STRENGTHEN_MAX_LEVEL		=	3,	//  만트라 강화 최고 레벨
	}


	// 성장 행동 횟수 타입
	public enum QUEST_GROWTH_ACTION_COUNT_TYPE
	{
		WEAPON_OPTION_CHANGE_COUNT		=	1,	// 무기 옵션 변환 횟수
		DEFENSE_OPTION_CHANGE_COUNT		=	2,	// 방어구 옵션 변환 횟수
		JINN_OPTION_CHANGE_COUNT		=	3,	// 만트라 옵션 변환 횟수
		JINN_UPGRADE_COUNT				=	4,	// 만트라 승급 횟수
		ESSENCE_UPGRADE_COUNT			=	5,	// 정수 승급 횟수
		PIECE_UPGRADE_COUNT				=	6,	// 조각 승급 횟수
		WEAPON_UPGRADE_COUNT			=	7,	// 무기 승급 횟수
        DEFENSE_UPGRADE_COUNT			=	8,	// 방어구 승급 횟수
	}

	// 친구 길드 타입
	public enum QUEST_FRIEND_GUILD_TYPE
	{
		FRIEND_REGISTER_COUNT			=	1,	// 친구 등록 횟수
		GUILD_JOIN_COUNT				=	2,	// 길드 가입 횟수
		GUILD_CREATED_COUNT				=	3,	// 길드 제작 횟수
	}


	// pvp 대전 기록 타입
	public enum QUEST_PVP_RECORD_TYPE
	{
		 PVP_PARTICIPATE_COUNT			=	0,	// PVP 참여 횟수
		 PVP_VICTORY_COUNT				=	1,	// PVP 승리 횟수
		 PVP_CONSECUTIVE_VICTORIES_COUNT=	2,	// PVP 연승 횟수
		 TOWER_PARTICIPATE_COUNT		=	3,	// 지뢰방 참여 횟수
		 TOWER_VICTORY_COUNT			=	4,	// 지뢰방 승리 횟수 
		 TOWER_CONSECUTIVE_VICTORIES_COUNT=	5,	// 지뢰방 연승 횟수
		 GUILD_PARTICIPATE_COUNT		=	6,	// 길드 참여 횟수 
		 GUILD_VICTORY_COUNT			=	7,	// 길드 승리 횟수 
		 GUILD_CONSECUTIVE_VICTORIES_COUNT=	8,	// 길드 연승 횟수
		 TOURNAMENT_PARTICIPATE_COUNT	=	9,	// 신탄 토너먼트 참여 횟수
		 TOURNAMENT_VICTORY_COUNT		=	10,	// 신탄 토너먼트 승리 횟수
		 TOURNAMENT_CONSECUTIVE_VICTORIES_COUNT=11,	// 신탄 토너먼트 연승 횟수
	}


	// 캐릭터 예비부족 도전 순위 타입
	public enum QUEST_RANKING_ACHIEVE_TYPE
	{
		PVP_RANKING_ACHIEVE			=	0,	// PVP 순위달성
		DEFENSE_RANKING_ACHIEVE		=	1,	// 방어 순위달성
		TOWER_RANKING_ACHIEVE		=	2,	// 지뢰방 순위달성
		GUILD_RANKING_ACHIEVE		=	3,	// 길드 순위달성
		TOURNAMENT_RANKING_ACHIEVE	=	4,	// 신탄 토너먼트 순위달성
	}

	// 퀘스트 목표 타입
	public enum QUEST_TARGET_TYPE
	{
		IN_GAME_MODE				=	1,	// 인게임 모드
		STAR_GRADE					=	2,	// 성단
		JINN_PROPERTY				=	3,	// 만트라 속성
		ITEM_ID						=	4,	// 아이템 ID
		MAP_ID						=	5,	// 맵ID
		JOB							=	6,	// 직업
		RANKING						=	7,	// 순위
		TOURNAMENT_RANKING			=	8,	// 신탄 토너먼트 순위
	}


	// 퀘스트 완료 상태 타입
	public enum QUEST_COMPLETE_TYPE
	{
		NONE							=	-1,	// 퀘스트 받지 않음
		QUEST_PROGRESS					=	0,	// 퀘스트 진행중
		REWARD_READY					=	1,	// 보상 받기준비
		REWARD_COMPLETE					=	2,	// 보상 받기완료
	}


	// 일일퀘스트 알림 타입
	public enum QUEST_ALARM_TYPE
	{
		GENERAL							=	1,	// 일반
		SPECIAL							=	2,	// 특수
	}

	// NOTICE: BSDefine.InGameBuffType과 맞춰서 수정해주세요.
	public enum InGameBuffType
	{
		NULL					= 0,

		/**
		  * @brief 인게임에서 발동하는 버프(ex. PVP 우두머리)
		*/
		LEADER_PVP				= 2001,
		LEADER_DEFENSE			= 3001,
		LEADER_TOWERBATTLE		= 4001,
		GUILD					= 5001
	}
	public delegate void FUNC_DEFAULT();
	public delegate void FUNC_OBJ(GameObject obj);

	static public bool IS_STORY_MAP(int mapID) { return mapID < SPECIAL_MAP_DATA_RESOURCE_ID; }
	public enum HELP_ID
	{
		// 안내창 ID	
		WEAPON = 10,
		ARMOR = 11,
		GEM = 12,
		STONE_PIECE = 13,
	}
	public const int SKILL_DAMAGE_FUNCTION_ID = 100101;
	public enum HIT_TEXT_FONT_TYPE
	{
		OWN_DMG = 0,
		OWN_RESTORE_HP,
		ENEMY,
		GOLD,
		TOWER,
	}
	public const int SPECIAL_MAP_DATA_RESOURCE_ID = 200000000;
	public enum SCENE_ID
	{
		SCENE_1 = 1,
		SCENE_2 = 2,
		SCENE_3 = 3,
		SCENE_LIMIT = 4,
		END
	}

	public enum THEME_ID
	{
		MOI = 1,
		TOTO,
		TEMP,
		ICE,
		END
	}
	public const int BOSS_MAP_START_PK = 2;
	public const int BOSS_MAP_COUNT = 5;

	//-------------------------------------------
	// 메서드 선언부
	//-------------------------------------------

	// 경험치로 만트라 레벨을 찾는다.
	public static int FIND_JINN_LV(int nStarGarde, int nGrade, int nExp)
	{
		for (int nLevel = 1; ; nLevel++)
		{
			DBJinnLevelSet key = new DBJinnLevelSet(nStarGarde, nGrade, nLevel);
			DBJinnLevelSet levelSet = NGCDataMgr.Instance.DBNJinnLevelSetListB.Get(key, new DBJinnLevelSetComparer());
			if (levelSet == null)
				return 1;

			if (levelSet.MinExp <= nExp && nExp <= levelSet.FullExp)
				return nLevel;
		}
	}

	// 장비 아이템 추가 옵션 UI 세팅
	public static void SET_UI_EQUIP_ITEM_ADD_OPTION(int[] nOptions, int[] nValues, UILabel[] labels)
	{
		if (labels != null)
		{
			for (int i = 0; i < labels.Length; i++)
				labels[i].text = (i == 0) ? FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Nothing_Value) : string.Empty;
		}

		if (nOptions == null)
			return;

		for (int i = 0; i < nOptions.Length; i++)
		{
			if (nOptions[i] == 0)
				continue;

			labels[i].gameObject.SetActive(true);

			NGCDBOption key = new NGCDBOption();
			key.OptionID = nOptions[i];
			NGCDBOption option = NGCDataMgr.Instance.DBOptionLisB.Get(key, new NGCDBOptionComparer());
			labels[i].text = FLLocalizeMgr.Instance.Find(option.NAME_TEXT_ID, new object[] { Convert.ToInt32(nValues[i] / 100) });
		}
	}

	// 길드 레벨별 최대 인원
	public static int GUILD_MEMBER_MAX(int nGuildLv)
	{
		DBGuildLevel guildLevel = NGCDataMgr.Instance.DBNGuildLevelDic.Get(nGuildLv);
		if (guildLevel == null)
			return 0;

		return guildLevel.GuildMemberCntMax;
	}

	public static string TO_SHORT_TEXT_TIME(DateTime time)
	{
		if (time.Second < 0)
			return FLLocalizeMgr.Instance.Find(4100011, new object[] { 0 });

		if (time.Hour > 0)
			return FLLocalizeMgr.Instance.Find(4100009, new object[] { time.Hour });

		if (time.Minute > 0)
			return FLLocalizeMgr.Instance.Find(4100010, new object[] { time.Minute });

		return FLLocalizeMgr.Instance.Find(4100011, new object[] { time.Second });
	}

	public static string TO_SHORT_TEXT_TIME(TimeSpan time)
	{
		if (time.TotalSeconds < 1d)
			return FLLocalizeMgr.Instance.Find(4100011, new object[] { 0 });

		if (time.TotalHours >= 1d)
			return FLLocalizeMgr.Instance.Find(4100009, new object[] { time.Hours });

		if (time.TotalMinutes >= 1d)
			return FLLocalizeMgr.Instance.Find(4100010, new object[] { time.Minutes });

		return FLLocalizeMgr.Instance.Find(4100011, new object[] { time.Seconds });
	}

	public static string TO_TEXT_TIME(DateTime time)
	{
		if (time.Second < 0)
			return FLLocalizeMgr.Instance.Find(4100007, new object[] { 0 });

		if (time.Ticks >= TimeSpan.TicksPerDay)
			return FLLocalizeMgr.Instance.Find(4100004, new object[] { (int)(time.Ticks / TimeSpan.TicksPerDay), time.Hour });

		if (time.Hour > 0)
			return FLLocalizeMgr.Instance.Find(4100005, new object[] { time.Hour, time.Minute });

		if (time.Minute > 0)
			return FLLocalizeMgr.Instance.Find(4100006, new object[] { time.Minute });

		return FLLocalizeMgr.Instance.Find(4100007, new object[] { time.Second });
	}

	public static string TO_TEXT_TIME(TimeSpan time)
	{
		if (time.TotalSeconds < 1d)
			return FLLocalizeMgr.Instance.Find(4100007, new object[] { 0 });

		if (time.TotalDays >= 1d)
			return FLLocalizeMgr.Instance.Find(4100004, new object[] { time.Days, time.Hours });

		if (time.TotalHours >= 1d)
			return FLLocalizeMgr.Instance.Find(4100005, new object[] { time.Hours, time.Minutes });

		if (time.TotalMinutes >= 1d)
			return FLLocalizeMgr.Instance.Find(4100006, new object[] { time.Minutes });

		return FLLocalizeMgr.Instance.Find(4100007, new object[] { time.Seconds });
	}

	public static string TO_TIME(DateTime time)
	{
		if (time.Second < 0)
			return "00:00";

		int nTotalHours = (int)(time.Ticks / TimeSpan.TicksPerHour);
		if (nTotalHours > 0)
			return string.Format("{0}:{1:D2}:{2:D2}", nTotalHours, time.Minute, time.Second);

		if (time.Minute > 0)
			return string.Format("{0:D2}:{1:D2}", time.Minute, time.Second);

		return string.Format("00:{0:D2}", time.Second);
	}

	public static string TO_TIME(TimeSpan time)
	{
		if (time.TotalSeconds < 1d)
			return "00:00";

		if (time.TotalHours >= 1d)
			return string.Format("{0}:{1:D2}:{2:D2}", time.Hours + time.Days * 24, time.Minutes, time.Seconds);

		if (time.TotalMinutes >= 1d)
			return string.Format("{0:D2}:{1:D2}", time.Minutes, time.Seconds);

		return string.Format("00:{0:D2}", time.Seconds);
	}

	// 금지어가 있으면 팝업을 띄운다.
	public static bool ShowBanWord(int index, string strMsg)
	{
		string banWord = FLBanWordMgr.Instance.GetAnyBanWord((int)BAN_WORD_TYPE.COMMON, strMsg);
		if (string.IsNullOrEmpty(banWord))
			banWord = FLBanWordMgr.Instance.GetAnyBanWord(index, strMsg);

		if (string.IsNullOrEmpty(banWord))
			return false;

		BSModalDlgMgr.root.ShowDlg(FLLocalizeMgr.Instance.Find(4100003, new object[] { banWord }), BSModalDlgMgr.TYPE.OK, null, null, TEXT_ID_OK, TEXT_ID_Cancel);
		return true;
	}

	public static bool ShowBanWord(int index, string strMsg, ref string strFilter)
	{
		bool bFound = FLBanWordMgr.Instance.GetString((int)BAN_WORD_TYPE.COMMON, strMsg, ref strFilter);
		if (!bFound)
			bFound = FLBanWordMgr.Instance.GetString(index, strMsg, ref strFilter);

		return bFound;
	}

	// 보상 타입별 이름
	public static string GetItemName(int rewardType, int itemID)
	{
		switch ((E_REWARD_TYPE)rewardType)
		{
			case E_REWARD_TYPE.ITEM:
				return NGCItem.GetItemName(itemID);
			case E_REWARD_TYPE.GOLD:
				return FLLocalizeMgr.Instance.Find(DefineUIImgName.GOLD_Name_Text_ID);
			case E_REWARD_TYPE.JEWEL:
				return FLLocalizeMgr.Instance.Find(DefineUIImgName.JEWEL_Name_Text_ID);
			case E_REWARD_TYPE.BOSS_KEY:
				return FLLocalizeMgr.Instance.Find(DefineUIImgName.BOSSKEY_Name_Text_ID);
			case E_REWARD_TYPE.SPECIAL_KEY:
				return FLLocalizeMgr.Instance.Find(DefineUIImgName.SPECIALKEY_Name_Text_ID);
		}

		return string.Empty;
	}

	// 보상 타입별 아이콘 이름
	public static string GetItemIconName(int rewardType, int itemID)
	{
		ITEM_TYPE itemType;
		string iconName = string.Empty;

		switch ((E_REWARD_TYPE)rewardType)
		{
			case E_REWARD_TYPE.ITEM:
				LinkItemIDToDBData.GetIconString(itemID, out itemType, out iconName);
				break;
			case E_REWARD_TYPE.GOLD:
				iconName = "ETC_GOLD";
				break;
			case E_REWARD_TYPE.JEWEL:
				iconName = "ETC_JEWEL";
				break;
			case E_REWARD_TYPE.BOSS_KEY:
				iconName = "ETC_BOSS";
				break;
			case E_REWARD_TYPE.SPECIAL_KEY:
				iconName = "ETC_SPECIAL";
				break;
		}

		return iconName;
	}

	// 만트라 타입 문자열
	public static string JINN_TYPE_STRING(int jinnTypeCode_)
	{
		switch (jinnTypeCode_ % 10)
		{
			case 1:
				return FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Attack_Type);
			case 2:
				return FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Hp_Type);
			case 3:
				return FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Balance_Type);
			default:
				return string.Empty;
		}
	}

	// 만트라 속성 아이콘 이름
	public static string JINN_ATTRIBUTE_ICON_NAME(int nJinnSkillOption)
	{
		switch (nJinnSkillOption)
		{
			case 1:		return "fire";
			case 2:		return "ice";
			case 3:		return "thunder";
			case 4:		return "wind";
			case 5:		return "light";
			case 6:		return "dark";
			case 7:		return "atk";
			case 8:		return "def";
			case 9:		return "critical";
			case 10:	return "cure";
			case 11:	return "stamina";
			case 12:	return "awaken";
			default:	return string.Empty;
		}
	}

	// 아이템 이름 색상 태그
	public static string ITEM_NAME_COLOR(int nLevel)
	{
		if (nLevel <= 0 || nLevel - 1 >= NGCDataMgr.Instance.DataVar.itemNameColor.ItemColor.Length)
			return "[FFFFFF]";

		var color = NGCDataMgr.Instance.DataVar.itemNameColor.ItemColor[nLevel - 1];
		int nRed = (int)(color.r * 255f);
		int nGreen = (int)(color.g * 255f);
		int nBlue = (int)(color.b * 255f);

		return "[" + nRed.ToString("x2") + nGreen.ToString("x2") + nBlue.ToString("x2") + "]";
	}

	// 아이템 착용 제한 문자열
	public static string ITEM_LIMIT(int nLv, int nFame)
	{
		string strLimit = (NGCCharacterMgr.Instance.ChaInfo.Fame < nFame) ? "[FF0000]" : "[FFFFFF]";
		strLimit += FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Character_Fame);
		strLimit += nFame.ToString();
		return strLimit;
	}

	public static ITEM_TYPE GET_ITEM_TYPE(int itemID)
	{
		return (ITEM_TYPE)((uint)itemID >> 7);
	}

	public static string BUFF_EFFECT_IMG_NAME(BUFF_EFFECT_ID effectID)
	{
		return BUFF_EFFECT_IMG_NAME_STRINGS[(int)effectID];
	}

	public static float GET_EXP_AMOUNT(int curExp, int zeroExp, int nextExp)
	{
		return (float)(curExp - zeroExp) / (float)(nextExp - zeroExp + 1);
	}

	// 재화가 충분한지 확인
	public static bool CheckEnoughCost(Cost cost)
	{
		if (cost.CostType == CostType.GOLD)
			return cost.NeedCost <= NGCCharacterMgr.Instance.Gold;

		return cost.NeedCost <= NGCCharacterMgr.Instance.Jewel;
	}

	// 재화가 부족하면 구매 팝업을 띄운다.
	public static bool CheckEnoughCostAndShowPopup(Cost cost)
	{
		if (CheckEnoughCost(cost))
			return true;

		if (cost.CostType == CostType.GOLD)
			BSModalDlgMgr.root.ShowDlg_BuyGold();
		else
			BSModalDlgMgr.root.ShowDlg_BuyCash();

		return false;
	}

	public static string ChangeWon(float num)
	{
		return string.Format("{0:#,###0.##}", num);
	}

	public static void ShowWealth(UILabel target, float wealth)
	{
		UI_DigitSetting digitSetting = target.gameObject.GetComponent<UI_DigitSetting>();
		if (digitSetting != null)
			ShowWealth(target, NGCUIWealthTooltip.WealthType.COMMON, wealth, digitSetting.maxDigit, digitSetting.isComma);
	}

	public static void ShowWealth(UILabel target, NGCUIWealthTooltip.WealthType wealthType, float wealth, int maxDigit, bool isComma)
	{
		string strWealth = ShowWealth(wealth, maxDigit, isComma);
		target.text = strWealth;
		target.enabled = true;

		if (strWealth.Contains("+"))
			UIEventWealthTooltip.Attach(target.gameObject, new UIWealthData(wealthType, (long)wealth, Vector3.zero, target.transform));
	}

	// 최대 자리수를 넘으면 "999+" 형태로 표시
	public static string ShowWealth(float wealth, int maxDigit, bool isComma)
	{
		long lUnit = 1L;
		int nDigit = 0;
		while (wealth >= lUnit)
		{
			lUnit *= 10L;
			nDigit++;
		}

		if (nDigit > maxDigit)
		{
			long lMax = 0L;
			for (int i = 0; i < maxDigit; i++)
				lMax += 9L * (long)Mathf.Pow(10f, (float)i);

			return string.Format("{0}+", lMax);
		}

		return isComma ? string.Format("{0:#,###0.##}", wealth) : string.Format("{0}", wealth);
	}

	public static string AWAKE_WEAPON_RES_NAME(CHARACTER_CLASS chaClass)
	{
		return AWAKE_WEAPON_RES_NAMES[(int)chaClass - 1];
	}

	public static string AWAKE_ARMOR_RES_NAME(CHARACTER_CLASS chaClass)
	{
		return AWAKE_ARMOR_RES_NAMES[(int)chaClass - 1];
	}

	public static int GET_SPECIAL_MAP_DATA_ID(int pos)
	{
		return SPECIAL_MAP_DATA_RESOURCE_ID + pos * 10000;
	}

	public static int GET_TUTORIAL_MAP_DATA_ID()
	{
		return 700000000;
	}

	public static string GET_CLASS_ICON_NAME(int eClass)
	{
		return GET_CLASS_ICON_NAME((CHARACTER_CLASS)eClass);
	}

	public static string GET_CLASS_ICON_NAME(CHARACTER_CLASS eClass)
	{
		switch (eClass)
		{
			case CHARACTER_CLASS.WARRIOR:		return "CHA_BEN_POR_1_Info";
			case CHARACTER_CLASS.WOMAN_WARRIOR:	return "CHA_ELS_POR_1_Info";
			case CHARACTER_CLASS.WIZARD:		return "CHA_BOR_POR_1_Info";
			default:							return string.Empty;
		}
	}

	public static string GET_CLASS_NAME(int eClass)
	{
		return GET_CLASS_NAME((CHARACTER_CLASS)eClass);
	}

	public static string GET_CLASS_NAME(CHARACTER_CLASS eClass)
	{
		switch (eClass)
		{
			case CHARACTER_CLASS.WARRIOR:
				return FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.SowrdMaster_Name);
			case CHARACTER_CLASS.WOMAN_WARRIOR:
				return FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.ChainMaster_Name);
			case CHARACTER_CLASS.WIZARD:
				return FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.WandMaster_Name);
			default:
				return string.Empty;
		}
	}

	// 시간을 초.1/100초 로 나누어 표시
	public static void SET_TIME(float fTime, UILabel laFront, UILabel laBack)
	{
		laFront.text = string.Format("{0}.", (int)fTime);
		int nHundredths = (int)(fTime * 100f);
		laBack.text = string.Format("{0:D2}", nHundredths % 100);
	}

	public static int GetStoryMapID(int nSubType, int nTheme, int nMapNo)
	{
		return 100000000 + nSubType * 10000 + nTheme * 100 + nMapNo;
	}

	// 길드 심볼 이미지 정보를 하나의 값으로 묶는다.
	public static int GetGuildSymbolImageVersion(int SymbolType, int SymbolOutLine, int SymbolBack, int SymbolMark)
	{
		int nVersion = 0;
		nVersion |= (SymbolType & 127) << 24;
		nVersion |= (SymbolOutLine % 1000 & 127) << 16;
		nVersion |= (SymbolBack % 1000 & 127) << 8;
		nVersion |= SymbolMark % 1000 & 127;
		return nVersion;
	}

	// 묶인 값에서 길드 심볼 이미지 정보를 꺼낸다.
	public static void GetGuildSymbolImageID(int GuildImageVersion, out int SymbolType, out int SymbolOutLine, out int SymbolBack, out int SymbolMark)
	{
		SymbolType = GuildImageVersion >> 24 & 127;
		SymbolOutLine = 1000 + (GuildImageVersion >> 16 & 127);
		SymbolBack = 2000 + (GuildImageVersion >> 8 & 127);
		SymbolMark = 3000 + (GuildImageVersion & 127);
	}

	public static int GetGuildSymbolDBKey(DBGuildSymbol db)
	{
		if (db == null)
			return 0;

		return db.SymbolType * 1000 + db.SymbolID % 1000;
	}

	public static bool IS_PVP()
	{
		return ComNGCScenePvP.root != null;
	}

	public static bool IS_PVP_MAIN_PLAYER(ComBSCharacter bsCha)
	{
		return ComNGCScenePvP.root != null && ComBSMainPlayer.root.BSCharacter == bsCha;
	}

	public static bool IS_MAIN_PLAYER(ComBSCharacter bsCha)
	{
		return ComBSMainPlayer.root != null && ComBSMainPlayer.root.BSCharacter == bsCha;
	}

	// 인게임 버프 아이콘 이름
	public static string GetGameBuffIconName(InGameBuffType idx)
	{
		switch (idx)
		{
			case InGameBuffType.LEADER_PVP:
				return DefineUIImgName.OPTION_BUFF_ICON_NAME(DefineUIImgName.OPTION_BUFF_TYPE.RULER_BUFF_04_ATTACK, true);
			case InGameBuffType.LEADER_DEFENSE:
				return DefineUIImgName.OPTION_BUFF_ICON_NAME(DefineUIImgName.OPTION_BUFF_TYPE.RULER_BUFF_05_DEFENSE, true);
			case InGameBuffType.LEADER_TOWERBATTLE:
				return DefineUIImgName.OPTION_BUFF_ICON_NAME(DefineUIImgName.OPTION_BUFF_TYPE.RULER_BUFF_06_GET_GOLD, true);
			case InGameBuffType.GUILD:
				return DefineUIImgName.OPTION_BUFF_ICON_NAME(DefineUIImgName.OPTION_BUFF_TYPE.GUILD_BUFF_07, true);
			default:
				return string.Empty;
		}
	}

	public static string GET_FACE_INFO_NAME(string name)
	{
		return name + "_Info";
	}

	public static bool IS_BUFF_SKILL(ComBSAnimation bsAni)
	{
		return bsAni.CurAniClip.idx == (int)DefineGamePlay.ANIMATION_PLAYER_ID.BUFF;
	}

	public static bool IS_BUFF_SKILL(int aniID)
	{
		return aniID == (int)DefineGamePlay.ANIMATION_PLAYER_ID.BUFF;
	}

	// 현재 국가의 캐시샵 정보
	public static NGCDataCashShopCountryInfo GetCashShopCountryInfo()
	{
		if (!ComNGCApp.root.useWELVIVIK)
			return null;

		return NGCDataMgr.Instance.DataVar.cashShopInfo.distributeCountry.Find(
			distributeCountry => distributeCountry.countryCode == NPAccountMgr.Instance._country);
	}

	public static bool IsExistCashShopCountryInfo()
	{
		return GetCashShopCountryInfo() != null;
	}

	public static string GetCashShopCountryCode()
	{
		NGCDataCashShopCountryInfo countryInfo = GetCashShopCountryInfo();
		return (countryInfo != null) ? countryInfo.countryCode : NGCDataMgr.Instance.DataVar.cashShopInfo.defaultCountry.countryCode;
	}

	public static string GetCashShopCurrencyCode()
	{
		NGCDataCashShopCountryInfo countryInfo = GetCashShopCountryInfo();
		return (countryInfo != null) ? countryInfo.currencyCode : NGCDataMgr.Instance.DataVar.cashShopInfo.defaultCountry.currencyCode;
	}

	//====================================================================================
	//	웹 결과 코드 (서버의 ErrorCode 와 비교하거나 ErrorCodeMgr.Process 에 넘긴다; DefineError.ERROR_NO 참고)
	//====================================================================================
	public enum APIWCFEWB_ERROR_CODE
	{
		RESULTCODE__SUCCESS			= 0,	// 서버 ErrorCode 0 = 성공
		RESULT_JSON_PARSING_FAILURE	= (int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR,
	}

	public enum ERROR_CODE_DEFAULT
	{
		INVALID_WEB_REPLY	= (int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR,	// 응답을 읽지 못했을 때
	}

	public enum WEB_API_RESULT_ERROR_CODE
	{
		UNKNOWN	= (int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR,	// 응답 데이터가 없을 때; 값은 근거 없음 (JSON 파싱 실패 코드로 둠)
	}

	//====================================================================================
	//	몬스터 FSM 상태 (BS_MONSTER_GEN_FSM_STATE_TYPE_ID 참고)
	//====================================================================================
	public enum BS_MFSM_TYPE
	{
		TYPE_STATE_IDLE				= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.IDLE,
		TYPE_STATE_ATTACK			= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.ATTACK,
		TYPE_STATE_WAIT				= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.WAIT_GAMECLEAR_PROC,
		TYPE_STATE_AIR_DIE			= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.DIE_ANICURVE,	// 공중 사망 = 애니커브 사망 (추정)
		TYPE_STATE_GAMECLEAR_DIE	= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.DIE,			// (추정)
		// 아래 둘은 몬스터 FSM 에 없는 상태: 값은 근거 없음 (END 뒤의 미등록 ID)
		TYPE_STATE_GROGGY			= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.END + 1,
		TYPE_STATE_GROGGY_END		= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.END + 2,
	}

	// 경직 적용시 돌아갈 상태 ID (FSM TypeID 와 비교하고 NGCUnitStiff.Apply(int) 에 넘기므로 int 상수)
	public class NGC_CHA_STATE
	{
		public const int ATTACK			= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.ATTACK;	// 공격자(캐릭터)
		public const int BE_ATTACKED	= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.HIT;	// 피격된 몬스터
	}

	public enum KEEP_ANIMATION_TYPE
	{
		DIE_UNTIL_ANIMATION_END	= 1,	// DBSkill.Is_Keep_Animation 값; 값은 근거 없음
	}

	public enum SKILL_ACTIVE_ID
	{
		AWAKE_GEN_ATTACK01	= (int)DefineGamePlay.ANIMATION_PLAYER_ID.ATTACK_AWAKE_1,	// 각성공격1 (추정)
	}

	// DBSkillPoint 의 스킬 종류 (SKILL_TYPE 과 같은 값)
	public class SKILL_POINT_TYPE
	{
		public const int BUFF = (int)SKILL_TYPE.BUFF;
	}

	//====================================================================================
	//	옵션 / UI
	//====================================================================================
	public enum OPTION_QUALITY	// 배열 인덱스; Max 는 갯수 (DefineSystem.NGC_UNITY_QUALITY 의 순서)
	{
		High = 0,
		Low,
		Max,
	}

	public enum E_DIFFICULTY	// 난이도 아이콘 이름 배열 인덱스
	{
		NONE = 0,
		HALF,
		FULL,
	}

	public enum CASHSHOP_RANDOMBOX_TYPE
	{
		RELAY = (int)CASHSHOP_RANDOM_BOX_TYPE.BIG_BOX + 1,	// DBCashShop.RandomBoxType 값; 값은 근거 없음 (CASHSHOP_RANDOM_BOX_TYPE 다음)
	}

	public class ITEM_ICON_DEPTH
	{
		public const int ITEM = 10;	// 아이콘 depth; 값은 근거 없음
	}
}
