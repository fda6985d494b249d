//====================================================================================
//  GamePlay에서 사용하는 Define 모음
//====================================================================================
public class DefineGamePlay
{
	/// <summary>
	/// Unlike the consts below, this is a mutable static field. Its value is read at run time and
	/// any code may reassign it. For the same reason it cannot serve as a case label or as the
	/// initializer of another const.
	/// </summary>
	public static int BS_QUICK_SLOT_COUNT = 2; // 현재 2개의 슬롯을 사용

	/// <summary>
	/// Both event keys are const strings, so the compiler copies their text into every use site. A
	/// separately compiled assembly keeps the old text until it is rebuilt.
	/// </summary>
	public const string RMS_EVENT_DEAD					= "RMSEDead";
	public const string RMS_EVENT_HAPPEN_TRIGGER		= "RMSEHappenTri";
	
	/// <summary>
	/// The int literal 5 converts implicitly to float, so this equals 5f. Measured in
	/// UNIT_TICK_TIME steps of 0.1f, that span is 50 steps.
	/// </summary>
	public const float EFFECT_P_M_STUN_TIME = 5; // BS_Base_Mon_Fsm 참조후 설정
	
	/// <summary>
	/// The 10f lift-to distance is larger than the 6f throw distance below. Both are floats in one
	/// shared unit, so compare them only with distances of that same unit.
	/// </summary>
	public const float MONSTER_LIFT_TO_DISTANCE = 10f;
	public const float MONSTER_LIFT_THROW_DISTANCE = 6f;	// 몬스터가 들었다가 던지는 거리
	public const float MONSTER_CHECK_LIFT_TIME = 1f; // 몬스터가 들었을때 얼마 후에 걸을 것인가
	/// <summary>
	/// 0.1f has no exact binary float form, so adding it ten times lands slightly off 1.0f. Compare
	/// accumulated time with &gt;= or &lt;= rather than ==.
	/// </summary>
	public const float UNIT_TICK_TIME = 0.1f;
	
	public const int PROBABILITY_STANDARD_VALUE = 10001; // 확률 기준값
	public const int DEVIL_STONE_COUNT = 3; // 악마석 사용횟수
	
	public const int CHARACTER_MAX_LEVEL = 80;
	public const int AWAKE_MAX_LEVEL = 8;
	public const int REINFORCE_MAX_COUNT = 10; // 강화 가능한 최대갯수
	
	/// <summary>
	/// This is a plain int, not a BS_OBJECT_TYPE member. That enum only spans 0 (CHARCTER) to 10
	/// (PVP_TOWER), so 3001 never equals one of its values.
	/// </summary>
	public const int REWARD_OBJECT_TYPE = 3001;
	
	public const int GET_ITEM_UI_COUNT_FROM_MONSTER = 7;
	public const int GET_ITEM_UI_COUNT_FROM_STAGE_CLEAR = 8;
	
	public const int STAGE_LAST_LEVEL = 50;
	
	public const int ENDING_SCENE_CAMERA_IDX = 99;

	//====================================================================================
	//	global
	//====================================================================================
	public enum BS_GPOBJECT_STATE
	{
		ALIVE,
		DEAD,
	}

	public enum BS_DIE_CAUSED_BY
	{
		HIT_DAMAGE,
		DOT_DAMAGE,
	}

	/// <summary>
	/// Each member's implicit value is a bit number from 0 to 4. UNIT_CONDITION_MASK_TYPE below
	/// holds the matching masks, so mask = 1 &lt;&lt; (int)type; FLEE is 3 and its mask is 8.
	/// Reordering members here breaks that pairing.
	/// </summary>
	public enum UNIT_CONDITION_TYPE
	{
		IGNORE_ACTION_EFFECT	= 0	, // 행동 이펙트를 무시하는가 (UI, 꾸미기, 스턴, 공중에 뜸)
		INVINCIBLE					, // 무적
		REVIVAL_INVINCIBLE			, // 잠깐 무적
		FLEE						, // 도망중?
		SPAWN						, // 스폰중?
	}

	/// <summary>
	/// Combine these with | and test them with &amp;; for example, INVINCIBLE | SPAWN = 2 | 16 =
	/// 18. DEAD at 1 &lt;&lt; 5 = 32 has no counterpart in UNIT_CONDITION_TYPE.
	/// </summary>
	public enum UNIT_CONDITION_MASK_TYPE
	{
		IGNORE_ACTION_EFFECT		= 1 << 0,
		INVINCIBLE					= 1 << 1,
		REVIVAL_INVINCIBLE			= 1 << 2,
		FLEE						= 1 << 3,
		SPAWN						= 1 << 4,
		DEAD						= 1 << 5,
	}

	/// <summary>
	/// Bit 0 is left clear, so MOVE is 1 &lt;&lt; 1 = 2, the same bit as
	/// SKILL_ALLOW_KEY_BIT_MASK.MOVE. ALL = 0x0FFFFFFF sets the low 28 bits and leaves the top four
	/// clear, so the value stays a positive int.
	/// </summary>
	public enum KEY_RESTRICT_BIT_MASK_TYPE
	{
		NONE						= 0,
		MOVE						= 1 << 1,
		ALL							= 0x0FFFFFFF,
	}
	public enum UNIT_SIZE_TYPE
	{
		GENERAL						, // 일반
		HUGE						, // 크다
	}

	public enum UNIT_HIGH_TYPE
	{
		CHARACTER					, // 캐릭처가 HIT한 정보
		MONSTER						, // 몬스터가 HIT한 정보
	}

	/// <summary>
	/// Values are implicit, from INTRO = 0 to TOTO_BOSS = 11. MOI_1 to MOI_6 are the consecutive
	/// values 4 to 9, so MOI_1 + (n - 1) gives the nth; MOI_BOSS follows at 10. Inserting a member
	/// shifts every later scene number.
	/// </summary>
	public enum SCENE_ID
	{
		INTRO,
		DATALOAD,
		SELECT_CHARACTER,
		LOBBY,
		MOI_1,
		MOI_2,
		MOI_3,
		MOI_4,
		MOI_5,
		MOI_6,
		MOI_BOSS,
		TOTO_BOSS,
	}

	public enum RANDOM_MOTION_TYPE
	{
		BE_PUSHED = 0,
		KNOCK_DOWN,
		KNOCK_DOWN_INPLACE,
	}

	public enum ANICURVE_ID // 몬스터가 DIE 이고 ANICURVE이면 100601
	{
		BE_PUSHED	= 1,
		BE_PULLED	= 2,
		PLAYER_BE_PUSHED = 3,
		
		/// <summary>
		/// This 100601 is a different number from ANIMATION_MONSTER_GEN_ID.DIE_ANICURVE (1066), so
		/// the two cannot stand in for each other.
		/// </summary>
		MON_DIE_TO_USE_ANICURVE = 100601, // 이 둘과 AnimationList.CSV 을 비교해서 수정해서 사용한다.
	}

	//====================================================================================
	//	animation
	//====================================================================================
	public enum ANIMATION_TYPE
	{
		/// <summary>
		/// END = 3 follows the three real types, so it can size an array or bound a loop over them.
		/// </summary>
		MOVE,
		ATTACK,
		ETC,
		
		END,
	}

	/// <summary>
	/// Values are explicit and grouped by thousands. Skill attacks follow 10000 + skill number ×
	/// 1000 + step, so ATTACK_SKILL3_2 = 10000 + 3000 + 2 = 13002. General attacks sit at
	/// 10001–10004 and awake attacks at 18001–18004.
	/// </summary>
	public enum ANIMATION_PLAYER_ID
	{
		IDLE				= 1004,
		MOVE				= 1005,
		DIE					= 1006,
		FLEE				= 1007,
		/// <summary>
		/// MOVE_FRONT to MOVE_RIGHT run 1008–1011 in the same order as CONTROL_TPS_MOVE_DIR FRONT
		/// to RIGHT (1–4). So 1007 + direction gives the clip: RIGHT (4) gives 1011.
		/// </summary>
		MOVE_FRONT			= 1008,
		MOVE_BACK			= 1009,
		MOVE_LEFT			= 1010,
		MOVE_RIGHT			= 1011,
		
		LOBBY_IDLE			= 1101,
		SEL_CHAR			= 1102,
		MAIN_LOBBY_ANI1		= 1103,
		MAIN_LOBBY_ANI2		= 1104,
		
		HIT					= 2001,
		HIT_LONG			= 2002,
		STUN				= 2003,
		BE_PUSHED			= 2004,
		BE_PULLED			= 2005,		
		HIT_UP				= 2007,
		HIT_STAND			= 2008,
		BE_PUSHED_DOWN		= 2009,
		KNOCKDOWN			= 2010,
		KNOCKDOWN_UP		= 2011,
		
		OBJECT_LIFT			= 3001,
		OBJECT_LIFT_THROW	= 3002,
		OBJECT_LIFT_MOVE	= 3003,
		OBJECT_LIFT_IDLE	= 3004,
		OBJECT_LIFT_DOWN	= 3005,
		OBJECT_IDLE			= 4001,
		OBJECT_DRAGING		= 4002,
		OBJECT_DROPING		= 4003,
		/// <summary>
		/// The drag moves run LEFT, RIGHT, FRONT, BACK (4004–4007). That order differs from
		/// MOVE_FRONT to MOVE_RIGHT, so the 1007 + direction offset does not carry over to these.
		/// </summary>
		OBJECT_DRAG_MOVE_LEFT	= 4004,
		OBJECT_DRAG_MOVE_RIGHT	= 4005,
		OBJECT_DRAG_MOVE_FRONT	= 4006,
		OBJECT_DRAG_MOVE_BACK	= 4007,
		
		OBJECT_CHECK		= 5001	, // 조사하기
		
		SKILL_CON_START		= 8001	, // 차징스킬 시작	
		SKILL_CON_IDLE		= 8002	, // 차징스킬 대기
		SKILL_CON_MOVE		= 8003	, // 차징스킬 대기
		SKILL_CON_ATTACK	= 8004	, // 차징스킬 사용
		
		ATTACK_GEN_1		= 10001	, // 일반어텍1
		ATTACK_GEN_2		= 10002	, // 일반어텍2
		ATTACK_GEN_3		= 10003	, // 일반어텍3
		ATTACK_GEN_4		= 10004	, // 일반어텍4
		ATTACK_SKILL1_1		= 11001	, // 버림!
		ATTACK_SKILL1_2		= 11002	, // 버림
		ATTACK_SKILL1_3		= 11003	, // 스킬공격1_3
		ATTACK_SKILL1_4		= 11004	, // 스킬공격1_4
		ATTACK_SKILL2_1		= 12001	, // 스킬공격2_1
		ATTACK_SKILL2_2		= 12002	, // 스킬공격2_2
		ATTACK_SKILL2_3		= 12003	, // 스킬공격2_3
		ATTACK_SKILL2_4		= 12004	, // 스킬공격2_4
		ATTACK_SKILL3_1		= 13001	, // 스킬공격3_1
		ATTACK_SKILL3_2		= 13002	, // 스킬공격3_2
		ATTACK_SKILL3_3		= 13003	, // 스킬공격3_3
		ATTACK_SKILL3_4		= 13004	, // 스킬공격3_4
		ATTACK_SKILL4_1		= 14001	, // 스킬공격4_1
		ATTACK_SKILL4_2		= 14002	, // 스킬공격4_2
		ATTACK_SKILL4_3		= 14003	, // 스킬공격4_3
		ATTACK_SKILL4_4		= 14004	, // 스킬공격4_4
		ATTACK_SKILL5_1		= 15001	, // 스킬공격5_1
		ATTACK_SKILL5_2		= 15002	, // 스킬공격5_2
		ATTACK_SKILL5_3		= 15003	, // 스킬공격5_3
		ATTACK_SKILL5_4		= 15004	, // 스킬공격5_4
		ATTACK_SKILL6_1		= 16001	, // 스킬공격6_1
		ATTACK_SKILL6_2		= 16002	, // 스킬공격6_2
		ATTACK_SKILL6_3		= 16003	, // 스킬공격6_3
		ATTACK_SKILL6_4		= 16004	, // 스킬공격6_4
		ATTACK_AWAKE_1		= 18001	, // 각성공격1
		ATTACK_AWAKE_2		= 18002	, // 각성공격2
		ATTACK_AWAKE_3		= 18003	, // 각성공격3
		ATTACK_AWAKE_4		= 18004	, // 각성공격4
		
		BUFF				= 20001	, // 버프대기
		AWAKE				= 20101	, // 각성대기
		REVIVAL				= 20102	, // 부활중
	}

	/// <summary>
	/// Many values match ANIMATION_PLAYER_ID (IDLE 1004, HIT 2001, KNOCKDOWN_UP 2011, OBJECT_LIFT
	/// 3001). Only this table has 2006 (DELAY), and its 3002–3004 names differ from the player's.
	/// ATTACK1–ATTACK10 are 10000 + n, sharing 10001–10004 with the player's general attacks.
	/// </summary>
	public enum ANIMATION_MONSTER_GEN_ID
	{
		SLEEP_IDLE		= 1001,
		SLEEP			= 1002,
		WAKE_UP			= 1003,
		IDLE			= 1004,
		MOVE			= 1005,
		DIE				= 1006,
		SPAWN			= 1007,
		TURN_L			= 1008,
		TURN_R			= 1009,
		
		/// <summary>
		/// DIE_ANICURVE at 1066 sits well outside the consecutive 1001–1009 run above it.
		/// </summary>
		DIE_ANICURVE	= 1066,

		HIT				= 2001,
		HIT_LONG		= 2002,
		STUN			= 2003,
		BE_PUSHED		= 2004,
		BE_PULLED		= 2005,		
		DELAY			= 2006,
		HIT_UP			= 2007,
		HIT_STAND		= 2008,
		BE_PUSHED_DOWN	= 2009,
		KNOCKDOWN		= 2010,
		KNOCKDOWN_UP	= 2011,
		
		OBJECT_LIFT		= 3001,
		OBJECT_THROW	= 3002,
		OBJECT_MOVE		= 3003,
		OBJECT_IDLE		= 3004,
		
		ATTACK1			= 10001,
		ATTACK2			= 10002,
		ATTACK3			= 10003,
		ATTACK4			= 10004,
		ATTACK5			= 10005,
		ATTACK6			= 10006,
		ATTACK7			= 10007,
		ATTACK8			= 10008,
		ATTACK9			= 10009,
		ATTACK10		= 10010,
	}

	//====================================================================================
	//	attack
	//====================================================================================
	public enum ATTACK_TYPE
	{
		/// <summary>
		/// NONE = 0 is the default value of an unassigned field of this enum type.
		/// </summary>
		NONE			= 0,
		GENERAL			= 1,
		SKILL			= 2,
	}

	/// <summary>
	/// Weapon and hand each have LEFT, RIGHT and ALL members, while foot and shoulder have only
	/// LEFT and RIGHT.
	/// </summary>
	public enum ATTACK_PART_TYPE
	{
		WEAPON_LEFT		= 0,
		WEAPON_RIGHT	= 1,
		WEAPON_ALL		= 2,
		HAND_LEFT		= 3,
		HAND_RIGHT		= 4,
		HAND_ALL		= 5,
		FOOT_LEFT		= 6,
		FOOT_RIGHT		= 7,
		HEAD			= 8,
		BODY			= 9,
		SHOULDER_LEFT	= 10,
		SHOULDER_RIGHT	= 11,
	}

	/// <summary>
	/// This enum numbers melee as 1 and range as 2, while MONSTER_ATTK_PATTERN_TYPE numbers them 0
	/// and 1. Casting one to the other through int therefore changes the meaning.
	/// </summary>
	public enum ATTACK_FORM
	{
		NONE			= 0,
		MELEE_ATTACK	= 1,
		RANGE_ATTACK	= 2,
	}

	//====================================================================================
	//	effect
	//====================================================================================
	public enum EFFECT_ID
	{
		/// <summary>
		/// Values are explicit and not in numeric order (BOSS_DEAD 15 precedes BOSS_APPEAR 14), so
		/// the listing order carries no meaning. PLAYER_CON_GATHER = 20 also appears with the same
		/// number in EFFECT_PROMISE_ID.
		/// </summary>
		PLAYER_ATTK1_DAMAGE = 1,
		GEN_MONSTER_ATTK1_DAMAGE = 4,
		GEN_DEAD = 9,
		BOSS_DEAD = 15,
		BOSS_APPEAR = 14,
		ABSORB_DAMAGE = 17,
		PLAYER_CON_GATHER = 20,
		PLAYER_ATTK1_DAMAGE_FROM_BOSS = 24,
		BOX_EXPLOSION = 26,
		PLAYER_FOOT_ON_GROUND = 27,
	}

	public enum EFFECT_PROMISE_ID
	{
		PLAYER_CON_GATHER = 20,
		STUN = 21,
		PLAYER_ICE_EFFECT = 25,
		PLAYER_LAST_AWAKE = 43,
		PLAYER_LEVEL_UP = 49,
		PLAYER_AWAKE_DARK_BODY = 62,
		PLAYER_AWAKE_DARK_SWAORD = 65,
		
		FIX_SWORD_EFFECT_LEFT	= 100101,
		FIX_SWORD_EFFECT_RIGHT	= 100102,
		
		FIX_MOI_BOSS_EFFECT_ARM_FIRE_1	= 219101,
		FIX_MOI_BOSS_EFFECT_ARM_FIRE_2	= 219102,
		FIX_MOI_BOSS_EFFECT_BODY_FIRE_3	= 219103,
	}

	//====================================================================================
	//	camera
	//====================================================================================
	public enum CUT_SCENE_TYPE
	{
		BOSS_CUT_SCENE_ANI_PLAY	= 0,
	}

	//====================================================================================
	//	event
	//====================================================================================
	public enum EVENT_TYPE
	{
		ONE,
		PINGPONG,
		MULTI,
	}

	//====================================================================================
	//	item
	//====================================================================================
	public enum ITEM_ARMOR_OPTION_FIX_TYPE
	{
		COMMON, // 일반
		LEGEND, // 전설
	}


	//====================================================================================
	//	monster
	//====================================================================================
	public enum MONSTER_TYPE
	{
		/// <summary>
		/// TYPE_NONE = 0 is the default, so an unset monster type reads as TYPE_NONE. All other
		/// members carry explicit values, so reordering lines keeps their numbers, but editing a
		/// number changes it for every user.
		/// </summary>
		TYPE_NONE = 0,
		Mon_Moi_A_01	= 2101,
		Mon_Moi_D_01	= 2102,
		Mon_Moi_B_01	= 2111,
		Mon_Moi_C_01	= 2121,
		Mon_Moi_E_01	= 2181,
		Mon_Moi_G_01	= 2191,	

		Mon_Toto_A_01	= 2201,
		Mon_Toto_D_01	= 2202,
		Mon_Toto_B_01	= 2211,
		Mon_Toto_C_01	= 2221,
		Mon_Toto_E_01	= 2281,
		Mon_Toto_H_01	= 2291,
		
		Mon_Temp_A_01	= 2301,
		Mon_Temp_D_01	= 2302,
		Mon_Temp_B_01	= 2311,
		Mon_Temp_C_01	= 2321,
		Mon_Temp_E_01	= 2381,
		Mon_Temp_G_01	= 2391,	

		Mon_ice_A_01	= 2401,
		Mon_ice_D_01	= 2402,
		Mon_ice_B_01	= 2411,
		Mon_ice_C_01	= 2421,
		Mon_ice_E_01	= 2481,
		Mon_ice_G_01	= 2491,	
		
		Mon_Gargo_A_01	= 2501,
		Mon_Gargo_D_01	= 2502,
		Mon_Gargo_B_01	= 2511,
		Mon_Gargo_C_01	= 2521,
		Mon_Gargo_E_01	= 2581,
		Mon_Gargo_G_01	= 2591,	
		
		Mon_Vamp_A_01	= 2601,
		Mon_Vamp_D_01	= 2602,
		Mon_Vamp_B_01	= 2611,
		Mon_Vamp_C_01	= 2621,
		Mon_Vamp_E_01	= 2681,
		Mon_Vamp_G_01	= 2691,
		
		Mon_Etc_Devil_G_01 = 3101,	
		Mon_Ice_G_02	= 3102,
		Mon_Ice_G_03	= 3103,
		Mon_Etc_Devil_G_02 = 3104,
		Mon_Ice_G_04	= 3105,
		
		Mon_Rabbit_A_01	= 4101,
		Mon_Rabbit_A_02	= 4102,
		Mon_Rabbit_A_03	= 4103,

		Mon_Mole_A_01	= 4201,
		Mon_Mole_A_02	= 4202,
		Mon_Mole_A_03	= 4203,
		Mon_Mole_A_04	= 4204,
		Mon_Mole_A_05	= 4205,
		Mon_Mole_A_06	= 4206,
	}

	/// <summary>
	/// END = 2 here, and in MONSTER_AI_STATUS_TYPE below, counts the members before it.
	/// </summary>
	public enum MONSTER_WAKE_UP_TYPE
	{
		SENSOR = 0,
		FIRST_BE_ATTACKED,
		END,
	}

	public enum MONSTER_AI_STATUS_TYPE
	{
		HP = 0,
		HP_PERCENT, // 몬스터 원래 체력 대비 AI 상태 체력을 퍼센트로 표시
		END,
	}

	public enum BS_MONSTER_DIE_MOTION_TYPE
	{
		DIE_ONLY_ANIMATION	= 0,
		DIE_TO_USE_ANICURVE	,
	}

	/// <summary>
	/// Values count up from -1000: ATTACK_MOVE -999, SKILL_SLOW -998, TOTEM_FAST -997, END -996.
	/// Every member is negative, so none can equal a non-negative ID.
	/// </summary>
	public enum MOVE_SPEED_OVERLAP_PER_NO_BUFF_ID
	{
		BOX_MOVE = - 1000	, // 상자 잡고있음
		ATTACK_MOVE			, // 공격으로 인한 이동
		SKILL_SLOW			, // 스킬사용으로 인한 느림
		TOTEM_FAST			, // 토템에 들어가서 빨라짐
		
		END					,
		
	}

	public enum MONSTER_ATTK_BY_STATUS_USE_TYPE
	{
		ANIMATION_ID,
		SKILL_ID,
		STATUS_ID,
	}

	public enum MONSTER_ATTK_PATTERN_TYPE
	{
		MELEE_ATTACK, // 근거리
		RANGE_ATTACK, // 원거리
	}

	//====================================================================================
	//	operator
	//====================================================================================
	public enum OPERATOR_TYPE
	{
		/// <summary>
		/// Implicit values 0–5 follow the listed order, which is not grouped by kind. A range test
		/// such as op &lt;= LESSEQUAL therefore takes in EQUAL as well as the less-than operators.
		/// </summary>
		LESS,         // <
		EQUAL,        // =
		LESSEQUAL,    // <=
		GREATER,      // >
		NOTEQUAL,     // ~=
		GREATEREQUAL, // >=
	}

	//====================================================================================
	//	player
	//====================================================================================
	public enum BS_PLAYER_FSM_STATE_TYPE_ID
	{
		/// <summary>
		/// Numbering starts at 1, so 0 names no state. The rest are implicit, ending at ANI_PLAY =
		/// 33. Inserting a member renumbers every later state, along with the BS_STATE_TYPE,
		/// CHARACTER_FSM_STATE, CHARACTER_STATE and CHARACTER_STATE_TYPE values built from them.
		/// </summary>
		IDLE				= 1,
		MOVE				,
		ATTACK				,
		HIT					,
		DIE					,
		OBJECT_IDLE			,
		OBJECT_DRAGING		,
		OBJECT_DROPING		,
		OBJECT_DRAG_MOVE	,
		FLEE				,
		OBJECT_CHECK		,
		OBJECT_LIFT			,
		OBJECT_LIFT_DOWN	,
		OBJECT_LIFT_IDLE	,
		OBJECT_LIFT_MOVE	,
		OBJECT_LIFT_THROW	,
		STUN				,
		BE_PUSHED			,
		BE_PULLED			,
		
		SKILL_CON_START		,
		SKILL_CON_IDLE		,
		SKILL_CON_MOVE		,
		SKILL_CON_ATTACK	,
		KONCKDOWN			,
		REVIVAL				,
		KONCKDOWN_UP		,
		STOP_ICE			,
		CHASE				,
		STIFF				,
		AWAKE				,
		HIT_UP				,
		HIT_STAND			,
		ANI_PLAY			,
		
		/// <summary>
		/// END = 34. CHARACTER_FSM_STATE and CHARACTER_STATE_TYPE add 1 to 3 to it, so appending a
		/// state here raises those IDs too.
		/// </summary>
		END					,
	}

	public enum BS_PLAYER_OBJECT_ATTACH_STATE
	{
		NONE				,
		PUT					,
		LIFT				,
	}

	public enum UI_LOBBY_WND_ID
	{
		UI_11_SELECT_LEVEL = 0		,
		UI_12_SELECT_STAGE			,
		UI_21_STATUS				,
		UI_22_STATUS_DETAIL			,
		UI_31_SELECT_SKILL			,
		UI_41_INVENTORY				,
	}

	public enum UI_LOBBY_WND_ID_TEST
	{
		UI_11_SELECT_MODE = 0		,
		UI_12_SELECT_STAGE			,
	}

	public enum UI_LOBBY_WND_IDD
	{
		UI_MAIN_WND	= 0				,
		UI_MAP_WND						,
	}

	public enum UI_LOBBY_MAINWND_ID_TEST
	{
		UI_MAIN_WND = 0				,
		UI_REINFORCE_WND			,
		UI_SUBJECT1					,
		UI_SUBJECT2					,
		UI_SUBJECT3					,
		UI_SUBJECT4					,
	}

	public enum UI_LOBBY_MAIN_WND_ID
	{
		UI_MAIN_WND = 0				,
		UI_REINFORCE_WND			,
	}

	public enum UI_SHOP_WND_ID
	{
		UI_SHOP_EVENT = 0			,	
		UI_SHOP_ITEM				,	
		UI_SHOP_WEAPON				,	
		UI_SHOP_ARMOR				,	
	}

	public enum UI_INTRO_ID
	{
		UI_INTRO_TOUCH				,
		UI_INTRO_LOGIN				,
		UI_INTRO_ACCOUNT			,
		UI_INTRO_POPUPOK			,
	}

	public enum UI_Account_ID
	{
		UI_Account_CLOSE			,
		UI_Account_OK				,
		UI_Account_CHECK			,
	}

	/// <summary>
	/// Twenty-four members, from UI_SETUP_INFO = 0 to UI_SETUP_SOULSLOTINFO = 23. Only the first
	/// value is explicit, so inserting one shifts all that follow.
	/// </summary>
	public enum UI_SETUP_WND_ID
	{
		UI_SETUP_INFO = 0			,
		UI_SETUP_EQUIPMENT			,
		UI_SETUP_SKILL				,
		UI_SETUP_WEAPON				,
		UI_SETUP_ARMOR				,
		UI_SETUP_SETUPCLOSE			,
		UI_SETUP_SELECTCLOSE		,
		UI_SETUP_ITEMINFO			,
		
		UI_SETUP_SKILLSELECT		,	
		UI_SETUP_SKILLCLOSE			,	
		UI_SETUP_SKILLINFO			,
		
		UI_SETUP_DETAIL				,	
		UI_SETUP_BOOST				,	
		UI_SETUP_CHANGE				,	
		
		UI_SETUP_CARDINFO			,		
		UI_SETUP_CARDCHANGE			,
		UI_SETUP_CARDEVOLUTION		,
		UI_SETUP_CARDCOMBINATION	,	
		
		UI_SETUP_SOULSLOTONE		,		
		UI_SETUP_SOULSLOTTWO		,
		UI_SETUP_SOULSLOTTHREE		,
		UI_SETUP_SOULSLOTFOR		,
		UI_SETUP_SOULSLOTCLOSE		,	
		UI_SETUP_SOULSLOTINFO		,
	}

	/// <summary>
	/// Like the player table this starts at 1, but the numbers differ per state: monster HIT is 3
	/// and DIE is 4, while the player's HIT is 4. A value from one table should only be compared
	/// with a state machine using that same table. END = 35.
	/// </summary>
	public enum BS_MONSTER_GEN_FSM_STATE_TYPE_ID
	{
		IDLE				= 1,
		CHASE				,
		HIT					,
		DIE					,
		RETURN				,
		ATTACK				,
		DISAPPEAR			,
		STUN				,
		BE_PUSHED			,
		BE_PULLED			,
		OBJECT_LIFT			,
		OBJECT_LIFT_THROW	,
		OBJECT_LIFT_CHASE	,
		OBJECT_LIFT_TO		,
		OBJECT_LIFT_IDLE	,
		DELAY				,
		KONCKDOWN			,
		SLEEP				,
		SLEEP_IDLE			,
		WAKE_UP				,
		BACKDOWN_MOVE		,
		RANDOM_PATROL		,
		HIT_UP				,
		ANI_PLAY			,
		HIT_STAND			,
		STOP_ICE			,
		SPAWN				,
		GUARD				,
		OBSERVE				,
		KONCKDOWN_UP		,
		END_STATE			,
		STIFF				, // 굳음
		DIE_ANICURVE		,
		WAIT_GAMECLEAR_PROC	,
		
		END					,
	}

	//====================================================================================
	//	object
	//====================================================================================
	public enum BS_OBJECT_TYPE
	{
		/// <summary>
		/// CHARCTER = 0 is the default, so an unset object type reads as a character. Values run up
		/// to PVP_TOWER = 10.
		/// </summary>
		CHARCTER			= 0	,
		MONSTER					,
		TOWER					,
		STATIC_TRAP				,
		DYNAMIC_TRAP			,
		GPOBJECT_GENERAL		,
		GPOBJECT_LIFT			,
		GPOBJECT_PUT			,
		GPOBJECT_BREAKABLE		,
		DEFENSE_TOWER			,
		PVP_TOWER				,
	}

	/// <summary>
	/// END = 3 counts the three modes and sits outside them as a bound.
	/// </summary>
	public enum STAGE_MODE
	{
		NORMAL	= 0,
		HARD	,
		HELL	,
		
		END		,
	}

	public enum STAGE_TYPE
	{
		GENERAL	= 0,
		BOSS	,
		DEFENCE	,
		WAVE	,
	}

	public enum STATUS_UNIT_OVERLAP_PER_TYPE // 합치기
	{
		/// <summary>
		/// Implicit values 0–6, with END = 7 counting the seven combined stats.
		/// </summary>
		ATTK_SPEED	= 0,
		MOVE_SPEED	,
		INC_P_ATTACK,
		INC_M_ATTACK,
		INC_P_DEFENSE,
		INC_M_DEFENSE,
		SKILL_GLB_COOL,
		
		END			,
	}

	//====================================================================================
	//	cha
	//====================================================================================
	public enum STATUS_UNIT_TYPE
	{
		/// <summary>
		/// Implicit values 0–32, with END = 33. The REG_ and ATTK_ blocks follow ELEMENT_TYPE
		/// order, so REG_PHYSICS_PER (2) + element gives the resistance slot: FIRE (4) gives 6,
		/// REG_FIRE_PER. Likewise ATTK_PHYSICS_PER (8) + 4 = 12 = ATTK_FIRE_PER.
		/// </summary>
		ATTK_SPEED_NORMAL = 0	,
		MOVE_SPEED_NORMAL		,
		REG_PHYSICS_PER			,
		REG_WATER_PER			,
		REG_WIND_PER			,
		REG_LAND_PER			,
		REG_FIRE_PER			,
		REG_ALL_PER				,
		ATTK_PHYSICS_PER		,
		ATTK_WATER_PER			,
		ATTK_WIND_PER			,
		ATTK_LAND_PER			,
		ATTK_FIRE_PER			,
		ATTK_ALL_PER			,
		DESC_DEBUFF_TIME_RATE	,
		DESC_SKILL_COOL_TIME_RATE,
		CRITICAL_DAMAGE_PER		,
		CRITICAL_PROBABILITY	,
		AWKAE_MAINTAIN_TIME		,
		CREATE_EVENT_MONSTER_PROBABILITY,
		MAX_HIT_GAGE_RATE		,
		MIN_ATTK_POWER_PER		,
		MOVE_SPEED				,
		ATTK_POWER				,
		GUARD_POWER				,
		ABSORB_LIFE				,
		MAX_HP					,
		RESTORE_HP_PER_SEC		,
		AWAKE_NEED_VALUE		,
		STR						,
		DEX						,
		INT						,
		VITAL					,
		
		END						,			
	}

	/// <summary>
	/// Values 0–16 line up with STATUS_UNIT_TYPE by meaning, then the tables part. 17 is
	/// INC_AWKAE_MAINTAIN_TIME_RATE here but CRITICAL_PROBABILITY there, and STR is 23 here but 29
	/// there. Only CREATE_EVENT_MONSTER_PROBABILITY (19) matches again. END = 27.
	/// </summary>
	public enum ITEM_OPTION_TYPE
	{
		ATTK_SPEED_RATE					= 0	,
		MOVE_SPEED_RATE						,
		REG_PHYSICS_PER						,
		REG_WATER_PER						,
		REG_WIND_PER						,
		REG_LAND_PER						,
		REG_FIRE_PER						,
		REG_ALL_PER							,
		ATTK_PHYSICS_PER					,
		ATTK_WATER_PER						,
		ATTK_WIND_PER						,
		ATTK_LAND_PER						,
		ATTK_FIRE_PER						,
		ATTK_ALL_PER						,
		DESC_DEBUFF_TIME_RATE				,
		DESC_SKILL_COOL_TIME_RATE			,
		CRITICAL_DAMAGE_PER					,
		INC_AWKAE_MAINTAIN_TIME_RATE		,
		DESC_AWAKE_NEED_VALUE_RATE			,
		CREATE_EVENT_MONSTER_PROBABILITY	,
		ABSORB_LIFE							,
		INC_MAX_HP							,
		RESTORE_HP_PER_SEC					,
		STR									,
		DEX									,
		INT									,
		VITAL								,
		
		END									,
	}

	//====================================================================================
	//	skill
	//====================================================================================
	public enum SKILL_TYPE
	{
		PASSIVE				= 0,
		ACTIVE				,
	}

	/// <summary>
	/// NONE = -1 puts NORMAL_LINK_ATTACK at 0 and SKILL_LINK_1 to SKILL_LINK_6 at 2–7.
	/// SKILL_CHA_HAVE_TYPE shares these nine values and adds ROLL = 8 and ACTION_OBJECT = 9.
	/// Because NONE is -1, default(SKILL_LINK_TYPE) is NORMAL_LINK_ATTACK, not NONE.
	/// </summary>
	public enum SKILL_LINK_TYPE
	{
		NONE				= -1,
		NORMAL_LINK_ATTACK	,
		NORMAL_LINK_ATTACK_AWAKE,
		SKILL_LINK_1		,
		SKILL_LINK_2		,
		SKILL_LINK_3		,
		SKILL_LINK_4		,
		SKILL_LINK_5		,
		SKILL_LINK_6		,	
	}

	public enum SKILL_CHA_HAVE_TYPE
	{
		NONE = -1			,
		NORMAL_LINK_ATTACK	,
		NORMAL_LINK_ATTACK_AWAKE,
		SKILL_LINK_1		,
		SKILL_LINK_2		,
		SKILL_LINK_3		,
		SKILL_LINK_4		,
		SKILL_LINK_5		,
		SKILL_LINK_6		,
		ROLL				,
		ACTION_OBJECT		,
	}

	public enum BS_SKILL_KEEP_ANI_TYPE
	{
		DAMAGE_AND_BE_ATTACKED_MOTION = 0,
		DAMAGE_AND_NO_MOTION			,
		DAMAGE_AND_AFTER_MOTION			,
	}

	/// <summary>
	/// ROTATE_TARGET, MOVE and ROTATE are bits 0–2 (values 1, 2 and 4); test one with (mask &amp;
	/// MOVE) != 0. ALL sets bits 0–27, so it covers all three and stays below the sign bit.
	/// </summary>
	public enum SKILL_ALLOW_KEY_BIT_MASK
	{
		NONE				= 0,
		ROTATE_TARGET		= 1 << 0,
		MOVE				= 1 << 1,
		ROTATE				= 1 << 2,
		ALL					= 0x0FFFFFFF,
	}

	public enum SKILL_APPLY_TYPE
	{
		NOW				= 0,
		ANI_EVENT		,
		COLLIDER		,
	}

	public enum SKILL_BUFF_APPLY_TYPE
	{
		ONCE			= 0,
		REPEAT			,
	}

	/// <summary>
	/// This shares NOW = 0 and ANI_EVENT = 1 with SKILL_APPLY_TYPE but has no COLLIDER member.
	/// </summary>
	public enum SKILL_PROJECTILE_APPLY_TYPE
	{
		NOW				= 0,
		ANI_EVENT		,
	}

	/// <summary>
	/// Values run 0–20, then END = 21. INVINCIBLIITY is 15 here but 0 in
	/// SKILL_BUFF_FUNCTION_FOR_ONCE_TYPE, so the two tables cannot be cast into each other.
	/// </summary>
	public enum SKILL_FUNCTION_TYPE
	{
		BASE_ATTACK					= 0,
		PULL_MANY_ENEMY				,
		PULL_ENEMY_BY_USING_WEIGHT	,
		KNOCK_DOWN					,
		STUN						,
		BE_PUSHED					,
		CREATE_FLOOR				,
		ATTACK_DESCENT				, // 무려!! 내려찍기
		ATTACK_DASH					, // 무려!! 돌격
		HIT_UP						,
		SLOW						,
		STOP_ICE					,
		STOP_BLOOD					,
		STOP						,
		STOP_COLOR					,
		INVINCIBLIITY				,
		ATTACK_AREA					, // 무려!! 장판뜨고전기터너미네이트
		BE_PULLED					,
		INC_ATTACK					,
		INC_DEFENSE					,
		
		TOTEM_FAST_AND_SKILL_GLB_COOL,
		
		END
	}

	/// <summary>
	/// END = 9. FLOOR_COVERED_WITH_SOMETHING and CHANGE_STATUS are 5 and 6 here but 0 and 1 in
	/// SKILL_FUNCTION_FOR_PASSIVE_TYPE.
	/// </summary>
	public enum SKILL_BUFF_FUNCTION_FOR_ONCE_TYPE
	{
		INVINCIBLIITY				= 0,
		DARKNESS					,
		CONFUSION					, // 혼란
		SLOW_MOVE					,
		SLOW_ATTACK					,
		FLOOR_COVERED_WITH_SOMETHING,
		CHANGE_STATUS				,
		STOP_AWAKE_TIME				,
		REVIVAL						,
		
		END							,
	}

	public enum SKILL_BUFF_FUNCTION_FOR_REPEAT_TYPE
	{
		BLEEDING					= 0,
			
		END							,
	}

	public enum SKILL_BUFF_TYPE
	{
		BUFF						= 0,
		DEBUFF						,
	}

	/// <summary>
	/// The explicit SLOW2 = 1 equals the value it would get implicitly, so BLEEDING is 2.
	/// </summary>
	public enum SKILL_BUFF_EFFECT_TYPE
	{
		SLOW						= 0,
		SLOW2						= 1,
		BLEEDING					,
	}

	public enum SKILL_EFFECT_TYPE
	{
		ICE							= 0,
		STUN						,
		BE_PUSHED					,
		BE_PULLED					,
	}

	public enum SKILL_FUNCTION_FOR_PASSIVE_TYPE // 수동형스킬의 기능구분
	{
		FLOOR_COVERED_WITH_SOMETHING = 0,
		CHANGE_STATUS				,
		
		END							,
	}

	//====================================================================================
	//	attribute
	//====================================================================================
	public enum ELEMENT_TYPE
	{
		/// <summary>
		/// NONE = 0, then WATER 1 to FIRE 4, and END = 5. This order matches the REG_ and ATTK_
		/// blocks of STATUS_UNIT_TYPE and ITEM_OPTION_TYPE, with their PHYSICS slot standing where
		/// NONE is.
		/// </summary>
		NONE = 0		,	
		WATER			,
		WIND			,
		LAND			,
		FIRE			,
		
		END				,
	}

	//====================================================================================
	//	input
	//====================================================================================
	public enum CONTROL_TPS_MOVE_DIR
	{
		NONE			= 0	,
		FRONT				,
		BACK				,
		LEFT				,
		RIGHT				,
	}

	/// <summary>
	/// NONE = -1 makes CHANGE_PAGE 0 and NORMAL_ATTACK 1, so QUICK1–QUICK4 are 2–5, two above
	/// QUICK_SLOT_POS FIRST–FOURTH. END = 6. default(CTRL_BUTTON_TYPE) is CHANGE_PAGE, not NONE.
	/// </summary>
	public enum CTRL_BUTTON_TYPE
	{
		NONE = -1				,
		CHANGE_PAGE				,
		NORMAL_ATTACK			,
		QUICK1					,
		QUICK2					,
		QUICK3					,
		QUICK4					,
		END						,
	}

	public enum CTRL_LINK_ATTK_TYPE
	{
		NORMAL					= 0,
		SKILL_TREE_1			,
		SKILL_TREE_2			,
	}

	public enum QUICK_SLOT_PUT_ON_TYPE
	{
		ITEM					= 0,
		SKILL					,
	}

	/// <summary>
	/// This lists four positions, 0–3, while BS_QUICK_SLOT_COUNT is 2, which covers FIRST and
	/// SECOND.
	/// </summary>
	public enum QUICK_SLOT_POS
	{
		FIRST					= 0,
		SECOND					,
		THIRD					,
		FOURTH					,
	}

	//====================================================================================
	//	resource
	//====================================================================================
	public enum RESOURCE_CHA_BASE_TYPE
	{
		LOBBY			= 0	,
		IN_GAME				,
		
		END					,
	}

	/// <summary>
	/// Same layout as RESOURCE_CHA_BASE_TYPE: LOBBY 0, IN_GAME 1, END 2.
	/// </summary>
	public enum RESOURCE_UI_TYPE
	{
		LOBBY			= 0	,
		IN_GAME				,
		
		END					,
	}

	//====================================================================================
	//	test sound index
	//====================================================================================
	public enum BS_TEST_SOUND_IDX
	{
		/// <summary>
		/// Every value is explicit and the list is not in numeric order: the awake attacks,
		/// 100191–100194, come before 100101.
		/// </summary>
		CHA_AWAKE_ATTK_1		= 100191,
		CHA_AWAKE_ATTK_2		= 100192,
		CHA_AWAKE_ATTK_3		= 100193,
		CHA_AWAKE_ATTK_4		= 100194,
		CHA_ATTK_1				= 100101,
		CHA_ATTK_2				= 100102,
		CHA_ATTK_3				= 100103,
		CHA_SKILL_1_1			= 100111,
		CHA_SKILL_1_2			= 100112,
		CHA_SKILL_1_3			= 100113,
		CHA_SKILL_1_4			= 100114,
		CHA_SKILL_2_1			= 100121,
		CHA_SKILL_2_2			= 100122,
		CHA_SKILL_2_3			= 100123,
		CHA_SKILL_2_4			= 100124,	
		CHA_DIE	    			= 100195,		
		MON_MOI_A_ATTK_1		= 210101,
		MON_MOI_A_SKILL_1		= 210111,
		MON_MOI_A_DIE			= 210190,
		MON_MOI_A_OBJECT_THROW	= 210191,	
		MON_MOI_B_ATTK_1		= 210201,
		MON_MOI_B_SKILL_1		= 210211,
		MON_MOI_B_DIE			= 210290,
		MON_MOI_B_OBJECT_THROW	= 210291,	
		MON_MOI_D_ATTK_1		= 210301,
		MON_MOI_D_DIE			= 210390,
		MON_MOI_RANGE_A_ATTK_1	= 211101,
		MON_MOI_RANGE_A_DIE		= 211190,	
		MON_MOI_BOSS_ATTK_1		= 219101,
		MON_MOI_BOSS_SKILL_1	= 219111,
		MON_MOI_BOSS_SKILL_2	= 219121,
		MON_MOI_BOSS_SKILL_3	= 219131,
		MON_MOI_BOSS_SKILL_4	= 219141,
		MON_MOI_BOSS_DIE		= 219190,
		MON_MOI_BOSS_CRY		= 219191,	
		MON_TOTO_A_ATTK_1		= 220101,
		MON_TOTO_A_SKILL_1		= 220111,
		MON_TOTO_A_DIE			= 220190,	
		MON_TOTO_A_OBJECT_THROW	= 220191,	
		MON_TOTO_BOSS_ATTK_1	= 229101,
		MON_TOTO_BOSS_SKILL_1	= 229111,
		MON_TOTO_BOSS_SKILL_2	= 229121,	
		MON_TOTO_BOSS_SKILL_3	= 229131,
		MON_TOTO_BOSS_DIE		= 229190,
		STONE_BREAK				= 400001,
		HIT_CHA					= 411001, // 캐릭터가 HIT
		HIT_MON_MOI				= 412101, // 몬스터가 HIT
		HIT_MON_TOTO			= 412201, // 몬스터가 HIT
	}

	//====================================================================================
	//	FSM 상태 ID (FSM 의 TypeID 와 비교하거나 ChangeState(int) 에 그대로 넘기므로 int 상수)
	//	값은 BS_PLAYER_FSM_STATE_TYPE_ID (캐릭터) / BS_MONSTER_GEN_FSM_STATE_TYPE_ID (몬스터) 를 따른다.
	//====================================================================================
	public class BS_STATE_TYPE
	{
		/// <summary>
		/// These are player-table IDs: HIT 4, STUN 17, STOP_ICE 27, PVP_REPELED 18, PVP_ATTRACT 19,
		/// PVP_BUMP_BACK 31, PVP_DOWN 24. HIT and PVP_HIT are both 4, so C# rejects them as two
		/// case labels in one switch.
		/// </summary>
		public const int HIT			= (int)BS_PLAYER_FSM_STATE_TYPE_ID.HIT;
		public const int STUN			= (int)BS_PLAYER_FSM_STATE_TYPE_ID.STUN;
		public const int STOP_ICE		= (int)BS_PLAYER_FSM_STATE_TYPE_ID.STOP_ICE;
		public const int PVP_HIT		= (int)BS_PLAYER_FSM_STATE_TYPE_ID.HIT;
		public const int PVP_REPELED	= (int)BS_PLAYER_FSM_STATE_TYPE_ID.BE_PUSHED;
		public const int PVP_ATTRACT	= (int)BS_PLAYER_FSM_STATE_TYPE_ID.BE_PULLED;
		public const int PVP_BUMP_BACK	= (int)BS_PLAYER_FSM_STATE_TYPE_ID.HIT_UP;		// 몬스터 쪽 MON_AIRHIT 와 같은 자리에서 쓰임
		public const int PVP_DOWN		= (int)BS_PLAYER_FSM_STATE_TYPE_ID.KONCKDOWN;

		/// <summary>
		/// These are monster-table IDs: ATTACK 6, BERSERK 3, MON_STUN 8, MON_REPELED 9, MON_ATTRACT
		/// 10, MON_AIRHIT 23, MON_DOWN 17, MON_STOP 26. MON_DOWN (17) equals the player STUN above,
		/// so a value's table is known only from the state machine it is compared with.
		/// </summary>
		public const int ATTACK			= (int)BS_MONSTER_GEN_FSM_STATE_TYPE_ID.ATTACK;	// 몬스터의 현재 상태와 비교
		public const int BERSERK		= (int)BS_MONSTER_GEN_FSM_STATE_TYPE_ID.HIT;		// 값은 근거 없음: 캐릭터 HIT 자리의 몬스터 쪽이라 몬스터 HIT 로 둠
		public const int MON_STUN		= (int)BS_MONSTER_GEN_FSM_STATE_TYPE_ID.STUN;
		public const int MON_REPELED	= (int)BS_MONSTER_GEN_FSM_STATE_TYPE_ID.BE_PUSHED;
		public const int MON_ATTRACT	= (int)BS_MONSTER_GEN_FSM_STATE_TYPE_ID.BE_PULLED;
		public const int MON_AIRHIT		= (int)BS_MONSTER_GEN_FSM_STATE_TYPE_ID.HIT_UP;
		public const int MON_DOWN		= (int)BS_MONSTER_GEN_FSM_STATE_TYPE_ID.KONCKDOWN;
		public const int MON_STOP		= (int)BS_MONSTER_GEN_FSM_STATE_TYPE_ID.STOP_ICE;
	}

	public class CHARACTER_FSM_STATE
	{
		/// <summary>
		/// These resolve to 1, 2, 5, 25, 30 and 27 in the player FSM numbering.
		/// </summary>
		public const int IDLE			= (int)BS_PLAYER_FSM_STATE_TYPE_ID.IDLE;
		public const int MOVE			= (int)BS_PLAYER_FSM_STATE_TYPE_ID.MOVE;
		public const int DEAD			= (int)BS_PLAYER_FSM_STATE_TYPE_ID.DIE;
		public const int REVIVAL		= (int)BS_PLAYER_FSM_STATE_TYPE_ID.REVIVAL;
		public const int AWAKE			= (int)BS_PLAYER_FSM_STATE_TYPE_ID.AWAKE;
		public const int STOP			= (int)BS_PLAYER_FSM_STATE_TYPE_ID.STOP_ICE;
		// 아래는 캐릭터 FSM 에 같은 이름의 상태가 없다: 값은 근거 없음 (END 뒤의 미등록 ID)
		public const int MOVE_UP		= (int)BS_PLAYER_FSM_STATE_TYPE_ID.END + 1;
		/// <summary>
		/// With END at 34, MOVE_UP, A_MOVE_UP and A_RUN_BWD resolve to 35, 36 and 37.
		/// </summary>
		public const int A_MOVE_UP		= (int)BS_PLAYER_FSM_STATE_TYPE_ID.END + 2;
		public const int A_RUN_BWD		= (int)BS_PLAYER_FSM_STATE_TYPE_ID.END + 3;
	}

	/// <summary>
	/// Each member copies a player FSM ID, so casting to int gives the FSM number: LIFT is 12,
	/// LIFT_THROW 16, PUT_THROW 8.
	/// </summary>
	public enum CHARACTER_STATE
	{
		IDLE		= (int)BS_PLAYER_FSM_STATE_TYPE_ID.IDLE,
		MOVE		= (int)BS_PLAYER_FSM_STATE_TYPE_ID.MOVE,
		SKILL_FLEE	= (int)BS_PLAYER_FSM_STATE_TYPE_ID.FLEE,
		PUT_IDLE	= (int)BS_PLAYER_FSM_STATE_TYPE_ID.OBJECT_IDLE,
		PUT_THROW	= (int)BS_PLAYER_FSM_STATE_TYPE_ID.OBJECT_DROPING,
		LIFT		= (int)BS_PLAYER_FSM_STATE_TYPE_ID.OBJECT_LIFT,
		LIFT_PUT	= (int)BS_PLAYER_FSM_STATE_TYPE_ID.OBJECT_LIFT_DOWN,
		LIFT_IDLE	= (int)BS_PLAYER_FSM_STATE_TYPE_ID.OBJECT_LIFT_IDLE,
		LIFT_MOVE	= (int)BS_PLAYER_FSM_STATE_TYPE_ID.OBJECT_LIFT_MOVE,
		LIFT_THROW	= (int)BS_PLAYER_FSM_STATE_TYPE_ID.OBJECT_LIFT_THROW,
	}

	public enum CHARACTER_STATE_TYPE
	{
		IDLE				= (int)BS_PLAYER_FSM_STATE_TYPE_ID.IDLE,
		MOVE				= (int)BS_PLAYER_FSM_STATE_TYPE_ID.MOVE,
		SKILL_FLEE			= (int)BS_PLAYER_FSM_STATE_TYPE_ID.FLEE,
		// 아래 둘은 캐릭터 FSM 에 없는 상태: 값은 근거 없음 (END 뒤의 미등록 ID)
		SKILL_GENARAL_FLEE	= (int)BS_PLAYER_FSM_STATE_TYPE_ID.END + 1,
		/// <summary>
		/// SKILL_GENARAL_FLEE is 35 and SKILL_ACTIVE_FLEE is 36, the same numbers as
		/// CHARACTER_FSM_STATE.MOVE_UP and A_MOVE_UP.
		/// </summary>
		SKILL_ACTIVE_FLEE	= (int)BS_PLAYER_FSM_STATE_TYPE_ID.END + 2,
	}

	/// <summary>
	/// These resolve to 1, 33 and 34 in the monster FSM numbering.
	/// </summary>
	public enum BS_MFSM_TYPE
	{
		TYPE_STATE_IDLE					= (int)BS_MONSTER_GEN_FSM_STATE_TYPE_ID.IDLE,
		TYPE_STATE_DIE_TO_USE_ANICURVE	= (int)BS_MONSTER_GEN_FSM_STATE_TYPE_ID.DIE_ANICURVE,
		TYPE_STATE_WAIT					= (int)BS_MONSTER_GEN_FSM_STATE_TYPE_ID.WAIT_GAMECLEAR_PROC,
	}

	// 조건 비트 (MyBitMask.SetBit/ClearBit 의 비트 번호)
	public class CONDITION_MASK
	{
		/// <summary>
		/// Resolves to bit number 3. As a mask that bit is 1 &lt;&lt; 3 = 8, equal to
		/// UNIT_CONDITION_MASK_TYPE.FLEE.
		/// </summary>
		public const int FLEE = (int)UNIT_CONDITION_TYPE.FLEE;
	}

	public enum CONDITION_BIT
	{
		/// <summary>
		/// SPAWN is 4, so this is bit 5. As a mask, 1 &lt;&lt; 5 = 32, the same value as
		/// UNIT_CONDITION_MASK_TYPE.DEAD.
		/// </summary>
		ANIM_KEEP_ATTACK_OR_DEATH = (int)UNIT_CONDITION_TYPE.SPAWN + 1,	// 값은 근거 없음: UNIT_CONDITION_TYPE 다음 비트
	}

	public enum CONTROL_ACTION_BITMASK
	{
		CLEAR_AUTO_HUNT_MOVE_FLAG = 1 << 0,	// 값은 근거 없음: 쓰는 곳은 이 비트 하나뿐
	}

	public enum CONTROL_TPS_ACTION_ID
	{
		/// <summary>
		/// Resolves to 2, so (allowKey &amp; MOVE) != 0 tests the same bit as
		/// KEY_RESTRICT_BIT_MASK_TYPE.MOVE.
		/// </summary>
		MOVE = (int)SKILL_ALLOW_KEY_BIT_MASK.MOVE,	// DBSkill.Allow_Key 와 & 하므로 SKILL_ALLOW_KEY_BIT_MASK 의 비트
	}

	// 유니티 레이어 번호 (DefineSystem.LAYER_TYPE 참고)
	public enum LAYER_TYPE
	{
		/// <summary>
		/// LAYER_WALL and WALL share one value, so Enum.ToString on it may print either name, and
		/// the two cannot be separate case labels. Unity layer numbers span 0–31, and a LayerMask
		/// for one layer is 1 &lt;&lt; value.
		/// </summary>
		LAYER_PLAYER			= (int)DefineSystem.LAYER_TYPE.PLAYER,
		LAYER_MONSTER			= (int)DefineSystem.LAYER_TYPE.MONSTER,
		LAYER_COLLIDER_OBJECT	= (int)DefineSystem.LAYER_TYPE.OBJECT,
		LAYER_WALL				= (int)DefineSystem.LAYER_TYPE.WALL,
		WALL					= (int)DefineSystem.LAYER_TYPE.WALL,
		LAYER_LANDING_COLLIDER	= (int)DefineSystem.LAYER_TYPE.GROUND,
		LAYER_DOWN_COLLIDER		= (int)DefineSystem.LAYER_TYPE.MON_HIT_UP,		// 쓰러진 몬스터용 레이어 (추정)
		TILE_WALL				= (int)DefineSystem.LAYER_TYPE.TRANSPARENT_WALL,	// 값은 근거 없음
	}

	/// <summary>
	/// PLAYER, WALL and TRAP_WALL repeat the values of LAYER_TYPE.LAYER_PLAYER, LAYER_TYPE.WALL and
	/// LAYER_TYPE.TILE_WALL, so casts between the two enums keep their meaning for these three.
	/// </summary>
	public enum BS_LAYER
	{
		PLAYER		= (int)DefineSystem.LAYER_TYPE.PLAYER,
		IMMORTAL	= (int)DefineSystem.LAYER_TYPE.IGNORE_UNIT,		// 몬스터 및 케릭터를 무시하는 레이어
		WALL		= (int)DefineSystem.LAYER_TYPE.WALL,
		TRAP_WALL	= (int)DefineSystem.LAYER_TYPE.TRANSPARENT_WALL,	// 값은 근거 없음
	}
}
