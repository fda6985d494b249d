/*
 * Gathers shared client definitions: result codes, PvP constants and effect lookups, scene and
 * video ids, Unity layer masks and tags, resource paths, quality and language enums, server
 * addresses and version strings. Most of it is enums and static fields read elsewhere. The methods
 * are stateless mappings from ids to localized text or effect types, except that
 * GET_NATION_FROM_TOY consults the account manager and the app root, and PLATFORM reads
 * Application.platform. Several enums number the same concepts in different orders, so their
 * values must not be cast into one another without checking.
 */
using UnityEngine;

/// <summary>
/// Groups three delegate fields under the names enter, update and exit; nothing here assigns them,
/// so each may be null until set.
/// </summary>
public class NGCDelegateFsmInfo
{
    public DelegateObjectFunc dfEnter;
    public DelegateFSMUpdateFunc dfUpdate;
    public DelegateBaseFunc dfExit;
}

public class DefineNGCResult
{

    /// <summary>
    /// 서버에서 쓰는 결과값
    /// </summary>
    public enum NGC_RESUILT
    {
        /// <summary>
        /// ERROR is negative and outside the 0 to 5 range of the other codes, so it cannot collide
        /// with any of them.
        /// </summary>
        ERROR = -100,

        /// <summary>
        /// [(0)성공(갱신됨)][성공]
        /// </summary>
        SUCCESS = 0,


        /// <summary>
        /// [(1)실패][실패]
        /// </summary>
        FALSE = 1,

        /// <summary>
        /// [(2)실패(인벤토리 공간 부족)]
        /// [실패(인벤토리 공간 부족).]
        /// </summary>
        FALSE_NOT_ENOUGH_INVENTORY_SPACE = 2,

        /// <summary>
        /// [(3)실패(레벨 레벨 부족)]
        /// [실패(레벨 레벨 부족)]
        /// </summary>
        FALSE_RES_LEVEL = 3,

        /// <summary>
        /// [(4)실패(영예 레벨 부족)]
        /// [실패(영예 레벨 부족)]
        /// </summary>
        FALSE_RES_FAME = 4,

        /// <summary>
        /// [(5)실패(직급 부족)]
        /// [실패(직급 부족)]
        /// </summary>
       FALSE_RES_CLASS = 5,
    }
}


/// <summary>
/// Each nested enum reports one operation's outcome, with SUCCESS as 0 and failure reasons numbered
/// from 1. The same number therefore means different things in different enums: 2 is
/// FAIL_NOT_EQUIP_ITEM in BR_EQUIP but FAIL_EQUIPING in BR_ITEM_CHANGE_BLOOD_STONE_FRAGMENT.
/// </summary>
public class DefineResult
{
    public enum BR_ADD_ITEM_BY_REWARD
    {
        SUCCESS = 0,
        FAIL_NOT_ENOUGH_INVEN_SLOT = 1,
    }

    public enum BR_EQUIP
    {
        SUCCESS = 0,
        FAIL_NOT_CONTAIN_ITEM = 1,
        FAIL_NOT_EQUIP_ITEM = 2,
        FAIL_SLOT_IS_LOCK = 3,
    }

    public enum BR_INVEN_DELETE
    {
        SUCCESS = 0,
        FAIL_EQUIPING = 1,
        FAIL_NOT_CONTAIN_POS = 2,
    }

    public enum BR_ITEM_CHANGE_BLOOD_STONE_FRAGMENT
    {
        SUCCESS = 0,
        FAIL_NOT_CONTAIN_ITEM = 1,
        FAIL_EQUIPING = 2,
        FAIL_CAN_NOT_CHANGE = 3,
        FAIL_NOT_CONTAIN_POS = 4,
    }

    public enum BR_REINFORCE
    {
        SUCCESS = 0,
        FAIL_NOT_IDENTIFY = 1,
        FAIL_EQUIPING = 2,
        FAIL_MAX_REINFOCE = 3,
        FAIL_INSUFFICIENCE_BLOOD_STONE = 4,
        FAIL_REINFORCE = 5,
        ERR_NOT_FOUND_NEXT_REINFORCE_VALUE = 6,
    }
}


/// <summary>
/// PVP 계열  enum들
/// </summary>
public class DefineNGCPvP
{
    /// <summary>
    /// Timing and gauge constants for PvP. The three 0.7 intervals share one value but are separate
    /// fields, so each can be changed alone.
    /// </summary>
    public const float UPDATE_TIME = 0.01f;
    public const float HP_UP_TIME = 0.7f;
    public const float SKILL_GAUGE_DOWN_TIME = 0.7f;
    public const float ATTACK_GAUGE_DOWN_TIME = 0.7f;
    public const float UPDATE_GAUGE_MAX = 100f;
    public const int UPDATE_COUNT_MAX = 3000;

    public class Jinn
    {
        // 진 속성 (진의 Attribute 값과 비교; DefineNGCGamePlay.JINN_ATTRIBUTE 처럼 1부터; 순서는 쓰는 곳의 순서이며 값의 근거는 없음)
        public enum Attribute
        {
            WIND = 1,
            FLAME,
            EARTH,
            WATER_FLAME,
            WATER,
            LUV,
        }
    }

    /// <summary>
    /// BATTLELOG_EVENT, BATTLELOG_PLAYER and BATTLELOG_TYPE each start at 0 with no gaps. Player
    /// numbering is zero-based, so BATTLELOG_PLAYER_2 is 1.
    /// </summary>
    public enum BATTLELOG_EVENT
    {
        BATTLELOG_EVENT_NONE = 0,
        BATTLELOG_EVENT_CARD_DIE = 1,
        BATTLELOG_EVENT_PLAYER_DIE = 2,
        BATTLELOG_EVENT_WIN = 3,
        BATTLELOG_EVENT_LOSE = 4,
    }

    public enum BATTLELOG_PLAYER
    {
        BATTLELOG_PLAYER_1 = 0,
        BATTLELOG_PLAYER_2 = 1,
    }

    public enum BATTLELOG_TYPE
    {
        BATTLELOG_TYPE_INITIALIZE = 0,
        BATTLELOG_TYPE_EVENT = 1,
        BATTLELOG_TYPE_SKILL_ATTACK = 2,
        BATTLELOG_TYPE_NORMAL_ATTACK = 3,
    }

    public enum BT_SKILL_PK	{
        BATTLE_INIT = 1,    // 2부터 시작하는 목록의 빈 1 (추정)
		RECOVERY		= 2,    
		STRONG_ATTACK	= 3,
		BLOODSUCKING	= 4,
		REVENGE			= 5,
        SPEED_ATTACK = 6,   // 값은 근거 없음
	}

    /// <summary>
    /// Casts any int to BT_SKILL_PK without a range check. A value with no named member matches
    /// none of the branches in the overload below and yields string.Empty.
    /// </summary>
    public static string BT_SKILL_NAME (int nBTSkill_pk )
    {
         return BT_SKILL_NAME( (BT_SKILL_PK)nBTSkill_pk);
    }
    /// <summary>
    /// Only RECOVERY, STRONG_ATTACK, BLOODSUCKING and REVENGE map to localized text through
    /// FLLocalizeMgr. BATTLE_INIT, SPEED_ATTACK and unnamed values return string.Empty.
    /// </summary>
    public static string BT_SKILL_NAME(BT_SKILL_PK ePK)
    {
        if (BT_SKILL_PK.RECOVERY == ePK ) {
             return SolriRel.FLLocalizeMgr.Instance.Find (DefineBuiltInTextID.FirstAttack_Type);
        }    
        else if (BT_SKILL_PK.STRONG_ATTACK == ePK) {
             return SolriRel.FLLocalizeMgr.Instance.Find (DefineBuiltInTextID.FastAttack_Type);
        }
        else if (BT_SKILL_PK.BLOODSUCKING == ePK) {
             return SolriRel.FLLocalizeMgr.Instance.Find (DefineBuiltInTextID.Sucking_Type);
        }
        else if (BT_SKILL_PK.REVENGE == ePK) {
             return SolriRel.FLLocalizeMgr.Instance.Find (DefineBuiltInTextID.Revenge_Type);
        }
        return string.Empty;            
	}

    /// <summary>
    /// Maps an attribute number to a normal-attack effect: 1 fire, 2 ice, 3 lightning, 4 wind and 5
    /// light. Every other value, including 6, 0 and negatives, gives dark. The order of the checks
    /// does not matter, because each compares one exact value.
    /// </summary>
    public static PVP_Production_List_Type GetAttackType (int nAttribute)
    {
        if (            4 == nAttribute)  return PVP_Production_List_Type.NOR_ATTACK_WIND_EFF_ANI_CARD00;             
        else if (       5 == nAttribute)  return PVP_Production_List_Type.NOR_ATTACK_LIGHT_EFF_ANI_CARD00;             
        else if (       2 == nAttribute)  return PVP_Production_List_Type.NOR_ATTACK_ICE_EFF_ANI_CARD00;
        else if (       1 == nAttribute)  return PVP_Production_List_Type.NOR_ATTACK_FIRE_EFF_ANI_CARD00;    
        else if (       3 == nAttribute)  return PVP_Production_List_Type.NOR_ATTACK_LIGHTNING_EFF_ANI_CARD00;
        else  return PVP_Production_List_Type.NOR_ATTACK_DARK_EFF_ANI_CARD00;
    }

    /// <summary>
    /// Skill numbers 3, 4 and 5 coincide with STRONG_ATTACK, BLOODSUCKING and REVENGE in
    /// BT_SKILL_PK. Skill 4 returns the blood-sucking effect whatever the attribute, and skills 3
    /// and 5 pick a per-attribute effect for attributes 1 to 6. Example: skill 3 with attribute 2
    /// gives MIGHTY_ATTACK_ICE. Skill 3 with attribute 0 falls through to an ambush, although
    /// GetAttackType maps attribute 0 to dark.
    /// </summary>
    public static PVP_Production_List_Type GetSKillType ( int nSkill , int nAttribute , bool bIsMyTurn)
    {
        if( 4 == nSkill ) {
            return PVP_Production_List_Type.BLOOD_SUCKING_EFF_CARD00;
        }
        else if (4 == nAttribute) {
            if (3 == nSkill) {
                return PVP_Production_List_Type.MIGHTY_ATTACK_WIND_EFF_ANI_CARD00;
            }
            else if (5 == nSkill) {
                return PVP_Production_List_Type.REVENGE_WIND_EFF_ANI_CARD00;
            }
        }
        else if (5 == nAttribute) {
            if (3 == nSkill) {
                return PVP_Production_List_Type.MIGHTY_ATTACK_LIGHT_EFF_ANI_CARD00;
            }
            else if (5 == nSkill) {
                return PVP_Production_List_Type.REVENGE_LIGHT_EFF_ANI_CARD00;
            }
        }
        else if (2 == nAttribute) {
            if (3 == nSkill) {
                return PVP_Production_List_Type.MIGHTY_ATTACK_ICE_EFF_ANI_CARD00;
            }
            else if (5 == nSkill) {
                return PVP_Production_List_Type.REVENGE_ICE_EFF_ANI_CARD00;
            }
        }
        else if (1 == nAttribute) {
            if (3 == nSkill) {
                return PVP_Production_List_Type.MIGHTY_ATTACK_FIRE_EFF_ANI_CARD00;
            }
            else if (5 == nSkill) {
                return PVP_Production_List_Type.REVENGE_FIRE_EFF_ANI_CARD00;
            }
        }
        else if (3 == nAttribute) {
            if (3 == nSkill) {
                return PVP_Production_List_Type.MIGHTY_ATTACK_LIGHTNING_EFF_ANI_CARD00;
            }
            else if (5 == nSkill) {
                return PVP_Production_List_Type.REVENGE_LIGHTNING_EFF_ANI_CARD00;
            }
        }
        else if (6 == nAttribute) {
            if (3 == nSkill) {
                return PVP_Production_List_Type.MIGHTY_ATTACK_DARK_EFF_ANI_CARD00;
            }
            else if (5 == nSkill) {
                return PVP_Production_List_Type.REVENGE_DARK_EFF_ANI_CARD00;
            }
        }

        // Reached for skills other than 3, 4 and 5, and for skills 3 and 5 with attributes outside
        // 1 to 6. It returns the left-side ambush when bIsMyTurn is true and the right-side one
        // otherwise.
        if ( bIsMyTurn) {
            return PVP_Production_List_Type.AMBUSH_L_ATTACK1;
        }
        return PVP_Production_List_Type.AMBUSH_R_ATTACK1;
    }

    /// <summary>
    /// These option keys are sparse, non-contiguous ids, so they cannot be iterated or
    /// range-checked by arithmetic.
    /// </summary>
    public enum JINN_ADD_OPTION_PK
    {
        ATTACK_SPEED = 210009,
        MOVE_SPEED = 210013,
        SKILL_COOLTIME_DECREASE = 210014,
        AROUSAL_ABSORB = 210011,
    }

    /// <summary>
    /// Looks the jinn record up by ID in NGCDataMgr and appends "_L" to its ICON_TEXT_ID, so an
    /// icon text id of X becomes "X_L".
    /// </summary>
    public static string GET_NAME_JIIN_IMAGE_NAME(int ID)
    {
        return NGCDataMgr.Instance.DBJinnDic.Get(ID).ICON_TEXT_ID + "_L";
    }

    /// <summary>
    /// Maps option numbers 1 to 12 to localized names. The text ids are not in step with the option
    /// numbers (the pairs 4 and 5, and 11 and 12, run in reverse order), so the switch cannot be
    /// replaced by an offset. Any other number returns string.Empty.
    /// </summary>
    public static string GET_NAME_JIIN_ATTRIBUTE_NAME(int nJinnSkillOption)
    {
        switch ( nJinnSkillOption)
        {
            case 1:
                return SolriRel.FLLocalizeMgr.Instance.Find(2201001);
            case 2:
                return SolriRel.FLLocalizeMgr.Instance.Find(2201002);
            case 3:
                return SolriRel.FLLocalizeMgr.Instance.Find(2201003);
            case 4:
                return SolriRel.FLLocalizeMgr.Instance.Find(2201019);
            case 5:
                return SolriRel.FLLocalizeMgr.Instance.Find(2201018);
            case 6:
                return SolriRel.FLLocalizeMgr.Instance.Find(2201004);
            case 7:
                return SolriRel.FLLocalizeMgr.Instance.Find(2201027);
            case 8:
                return SolriRel.FLLocalizeMgr.Instance.Find(2201028);
            case 9:
                return SolriRel.FLLocalizeMgr.Instance.Find(2201029);
            case 10:
                return SolriRel.FLLocalizeMgr.Instance.Find(2201030);
            case 11:
                return SolriRel.FLLocalizeMgr.Instance.Find(2201032);
            case 12:
                return SolriRel.FLLocalizeMgr.Instance.Find(2201031);
        }

        return string.Empty;
    }
}


/// <summary>
///  엔비디아 계열 enum들 
/// </summary>
public class DefineNvidia
{

    /// <summary>
    /// SCENE_n has the value n + 3 because LOGO, DATALOAD, START and ENDING take 0 to 3, so SCENE_1
    /// is 4 and SCENE_30 is 33. END, 34, equals the number of members from LOGO onward. NONE, -1,
    /// lies outside that range.
    /// </summary>
    public enum SCENE_ID
    {
        NONE = -1,

        /// <summary>
        /// 로고
        /// </summary>
        LOGO = 0,

        /// <summary>
        /// 초기 데이터 로딩
        /// </summary>
        DATALOAD = 1,
        /// <summary>
        /// 게임 시작 비디오
        /// </summary>
        START = 2,

        /// <summary>
        /// 게임 엔딩 동영상
        /// </summary>
        ENDING = 3,

        /// <summary>
        /// 스테이지1 비디오
        /// </summary>
        SCENE_1 = 4,
        /// <summary>
        /// 스테이지2 비디오
        /// </summary>
        SCENE_2 = 5,
        /// <summary>
        /// 스테이지3 비디오
        /// </summary>
        SCENE_3 = 6,
        /// <summary>
        /// 스테이지4 비디오
        /// </summary>
        SCENE_4 = 7,
        /// <summary>
        /// 스테이지5 비디오
        /// </summary>
        SCENE_5 = 8,
        /// <summary>
        /// 스테이지6 비디오
        /// </summary>
        SCENE_6 = 9,
        /// <summary>
        /// 스테이지7 비디오
        /// </summary>
        SCENE_7 = 10,
        /// <summary>
        /// 스테이지8 비디오
        /// </summary>
        SCENE_8 = 11,
        /// <summary>
        /// 스테이지9 비디오
        /// </summary>
        SCENE_9 = 12,
        /// <summary>
        /// 스테이지10 비디오
        /// </summary>
        SCENE_10 = 13,
        /// <summary>
        /// 스테이지11 비디오
        /// </summary>
        SCENE_11 = 14,
        /// <summary>
        /// 스테이지12 비디오
        /// </summary>
        SCENE_12 = 15,
        /// <summary>
        /// 스테이지13 비디오
        /// </summary>
        SCENE_13 = 16,
        /// <summary>
        /// 스테이지14 비디오
        /// </summary>
        SCENE_14 = 17,
        /// <summary>
        /// 스테이지15 비디오
        /// </summary>
        SCENE_15 = 18,
        /// <summary>
        /// 스테이지16 비디오
        /// </summary>
        SCENE_16 = 19,
        /// <summary>
        /// 스테이지17 비디오
        /// </summary>
        SCENE_17 = 20,
        /// <summary>
        /// 스테이지18 비디오
        /// </summary>
        SCENE_18 = 21,
        /// <summary>
        /// 스테이지19 비디오
        /// </summary>
        SCENE_19 = 22,
        /// <summary>
        /// 스테이지20 비디오
        /// </summary>
        SCENE_20 = 23,
        /// <summary>
        /// 스테이지21 비디오
        /// </summary>
        SCENE_21 = 24,
        /// <summary>
        /// 스테이지22 비디오
        /// </summary>
        SCENE_22 = 25,
        /// <summary>
        /// 스테이지23 비디오
        /// </summary>
        SCENE_23 = 26,
        /// <summary>
        /// 스테이지24 비디오
        /// </summary>
        SCENE_24 = 27,
        /// <summary>
        /// 스테이지25 비디오
        /// </summary>
        SCENE_25 = 28,
        /// <summary>
        /// 스테이지26 비디오
        /// </summary>
        SCENE_26 = 29,
        /// <summary>
        /// 스테이지27 비디오
        /// </summary>
        SCENE_27 = 30,
        /// <summary>
        /// 스테이지28 비디오
        /// </summary>
        SCENE_28 = 31,
        /// <summary>
        /// 스테이지29 비디오
        /// </summary>
        SCENE_29 = 32,
        /// <summary>
        /// 스테이지30 비디오
        /// </summary>
        SCENE_30 = 33,
        /// <summary>
        /// Scene Total Count
        /// </summary>
        END = 34,
    }

    /// <summary>
    /// Video file names; each already includes its .mp4 extension.
    /// </summary>
    public const string MOV_NAME_NVIDIA_LOGO = "NVIDIA_Made_For_Tegra_low.mp4";
    public const string MOV_NAME_TALTADEX_LOGO = "TaltaDexLogo_ios.mp4";
    public const string MOV_NAME_GAME_INTRO = "Intro_BloodSword_N.mp4";
    public const string MOV_NAME_NGC_GAME_INTRO = "cyletix_login_FinalA.mp4";

    /// <summary>
    /// All three controller names hold the same string, so a comparison against any of them matches
    /// the same input.
    /// </summary>
    public const string JOY_NAME_XBOX = "XBOX";
    public const string JOY_NAME_PS3 = "XBOX";
    public const string JOY_NAME_PROJECT_SHIELD = "XBOX";
}

/// <summary>
/// 시스템 관련 enum과 상수들 
/// </summary>
public class DefineSystem
{
    /// <summary>
    /// Bit masks in uint form, each 1 shifted by a layer index from LAYER_TYPE, and combinable with
    /// |: PLAYER | MONSTER is 1024 + 2048 = 3072. Some bits are named differently from the matching
    /// layer. Bit 9 is ACTION here but ATTACK in LAYER_TYPE, and bit 22 is PLAYER_ABSORB_SRC here
    /// but MON_HIT_UP there.
    /// </summary>
    public enum LAYER_MASK_TYPE : uint
    {
        NOTTHING = 0,
        DEFAULT = 1 << 0,                                              // 디폴트; 0레이어
        TRANSPARENT_FX = 1 << 1,                                       // 투명처리 
        GUI = 1 << 8,                                                   // GUI 레이어; 
        ACTION = 1 << 9,                                             // 공격 와이어 프레임 게임오브젝트 용; Y축이 있어서 NGUI의 UI 클릭체크에서 비활성화되게 별도 지정; 
        PLAYER = 1 << 10,                                             // 플레이어
        MONSTER = 1 << 11,                                            // 몬스터
        OBJECT_ALPHA = 1 << 12,                                         // 3D 객체
        OBJECT = 1 << 13,                                             // 3D 객체
        OBJECT_BREAKABLE = 1 << 14,                                   // 3D 객체 (부서질 수 있는 오브젝트)
        WALL = 1 << 19,                                                // 벽 ; 524288;
        GROUND = 1 << 21,                                        // 땅 ; 2097152
        UNIT_HIT_COLLIDER = 1 << 18,                                   // 카드와 몬스터의 타격감 콜라이더
        PLAYER_ABSORB_SRC = 1 << 22,  // 가운데 있는 빨아 드리는 것의 콜라이더; 밖에서 안으로 당기는 콜라이더 
        PLAYER_ABSORB_DEST = 1 << 23,//플레이어의 타격중심에 있는 흡수 치는 타겟(블러드 석)
        IGNORE_UNIT = 1 << 30,//각성기 등에서 몬스터 및 케릭터를 무시하기 위해 ...
        /// <summary>
        /// 2^28 − 1 sets bits 0 to 27 only, so EVERYTHING excludes IGNORE_UNIT (bit 30) and any
        /// other layer above 27.
        /// </summary>
        EVERYTHING = 268435456 - 1,
    }
    //2^28는 ... 268435456
    //1073741824 : 2^30
    public enum LAYER_TYPE
    {
        /// <summary>
        /// Unity layer indices, which must lie between 0 and 31; each index n corresponds to the
        /// mask 1 &lt;&lt; n in LAYER_MASK_TYPE.
        /// </summary>
        DEFAULT = 0,                                              // 디폴트; 0레이어
        TRANSPARENT_FX = 1,                                       // 투명처리
        GUI = 8,                                                   // GUI 레이어; 
        ATTACK = 9,
        PLAYER = 10,                                             // 플레이어
        MONSTER = 11,                                            // 몬스터
        OBJECT_ALPHA = 12,                                         // 3D 객체
        OBJECT = 13,                                             // 3D 객체
        OBJECT_BREAKABLE = 14,                                   // 3D 객체 (부서질 수 있는 오브젝트)
        UNIT_HIT_COLLIDER = 18,                                   // 카드와 몬스터의 타격감 콜라이더
        WALL = 19,                                                // 벽
        CAMERA = 20,
        GROUND = 21,                                        // 땅
        MON_HIT_UP = 22,
        CHA_HIT_UP = 23,
        /// <summary>
        /// CHA_HIT_UP and PLAYER_ABSORB_DEST share 23, so converting 23 back to a name can give
        /// either one.
        /// </summary>
        PLAYER_ABSORB_DEST = 23,                           //플레이어의 타격감 중심에 있는 흡수 타겟
        IGNORE_UNIT = 30,
        TRANSPARENT_WALL = 31,
    }
    public enum DEFAULT_MATERIAL_TYPE
    {
        DISAPPEAR = 0,
        RIM_DISAPPEAR = 1,
    }

    /// <summary>
    /// Tag strings must match the project's tags exactly, including case; "ground" and "wall" are
    /// lower case, unlike most of the others.
    /// </summary>
    public static string TAG_MAIN_CAMERA = "MainCamera";
    public static string TAG_GROUND = "ground";
    public static string TAG_OBJECT_LIFT = "ObjectLift";
    public static string TAG_WALL = "wall";
    public static string TAG_GAME_MANAGER = "GameManager";

    public static string TAG_MOTHER_CHILD = "MotherChild";
    public static string TAG_WAY_POINT_LIST = "WayPointList";

	public static string TAG_PLAYER = "Player";
	public static string TAG_MAIN_PLAYER = "MainPlayer";
	public static string TAG_MONSTER = "Monster";
	public static string TAG_MOTHER = "Mother";
	
    public static string TAG_EFFECTPAUSE = "EffectPause";
    public static string TAG_POOLMGR = "PoolMgr";
	public static string TAG_POOLMonster = "PoolMonster";
	public static string TAG_POOLPlayer = "PoolPlayer";
	
	public static string TAG_UI_Play = "UI_Play";								// GUI Layer Name
    
    public static string TAG_UI_Move_Center = "UI_Move_Center";
	public static string TAG_UI_Move_LeftTop = "UI_Move_LeftTop";
	public static string TAG_UI_Move_RightBottom = "UI_Move_RightBottom";
	public static string TAG_UI_Zoom_LeftBottom = "UI_Zoom_LeftBottom";
	public static string TAG_UI_Zoom_RightTop = "UI_Zoom_RightTop";	
	public static string TAG_UI_Camera = "UI_Camera";	
	public static string TAG_PROJECTILE = "Projectile";
	
    public static string TAG_CUT_SCENE_MGR = "CutSceneMgr";
    public static string TAG_CUT_SCENE_BACKGROUND = "CutSceneBackground";
    public static string TAG_CUT_SCENE = "CutScene";
    public static string TAG_RespwanPoint = "RespwanPoint";
	public static string TAG_SCENE_MAIN = "SceneMain";
	public static string TAG_TEST_SETTING = "TestSetting";
	public static string TAG_ET_Env = "ET_Env";
	
	public static string TAG_UI_CTRL_MANAGER = "UI_Ctrl_Manager";
	public static string TAG_UI_CTRL_MOVE = "UI_Ctrl_Move";
	
	public static string TAG_TRIGGER_MGR = "TriggerMgr";

    public static string TAG_UI_SelectSkill_Camera = "UI_SelectSkill_Camera";
    public static string TAG_UI_Cha_HitText_Pos = "Cha_HitText_Pos";
    public static string TAG_UI_Destroy_Wall = "Destroy_Wall";
    public static string TAG_Camera_Character_ChaRoot = "Camera_Character_ChaRoot";
    
    public static string TAG_PvPHUDNameRoot = "PvPHUDNameRoot";
    public static string TAG_PvP_Tower_Blue = "PvP_Tower_Blue";
    public static string TAG_PvP_Tower_Red = "PvP_Tower_Red";

    public static string TAG_UI_Camera_PvP_Result = "UI_Camera_PvP_Result";

    /// <summary>
    /// Folder prefixes end in a slash so that a file name can be appended directly; the ASSET
    /// variants repeat the same folders.
    /// </summary>
    public static string RESOURCE_MONSTER = "Monster/";
    public static string RESOURCE_CHABASE = "Character/";
    public static string RESOURCE_MAP = "MAP/";
    public static string RESOURCE_UI = "UI/";

	public static string RESOURCE_ASSET_MONSTER = "Monster/";
	public static string RESOURCE_ASSET_CHABASE = "Character/";
	public static string RESOURCE_ASSET_MAP = "MAP/";
	public static string RESOURCE_ASSET_UI = "UI/";
    
	/// <summary>
	/// Both the in-game and the lobby character roots point at the map folder.
	/// </summary>
	public static string RESOURCE_CHABASE_INGAME = "MAP/";
    public static string RESOURCE_CHABASE_LOBBY = "MAP/";

    /// <summary>
    /// Extension for exported asset bundles, kept apart from the .unity scene extension below.
    /// </summary>
    public static string EXPORT_EXT_FILE_NAME = ".unity3d";
	
	public static string EXT_NAME_SCENE = ".unity";
	public static string EXT_NAME_PREFAB = ".prefab";
	public static string EXT_NAME_WAV = ".wav";
	public static string EXT_NAME_OGG = ".ogg";

	public static string ASSET_DOWNLOAD_URL = "http://203.0.113.161/bloodsword/static-root/unity/";

    public static string LOCAL_VERSION_FILE = "version.txt";
    	
	public static string CDN_URL_ROOT_KOR = "http://cdn-kr.example/root";
	public static string CDN_URL_ROOT_USA = "http://cdn-us.example/root";

	/// <summary>
	/// Format strings for string.Format with two arguments: CDN_RESOURCE_LIST_LOW formatted with a
	/// and b gives "resourceList_a_b_Low.txt". The three suffixes follow the
	/// CDN_RESOURCE_LIST_QUALITY names.
	/// </summary>
	public static string CDN_RESOURCE_LIST_LOW = "resourceList_{0}_{1}_Low.txt";
	public static string CDN_RESOURCE_LIST_MIDDLE = "resourceList_{0}_{1}_Middle.txt";
	public static string CDN_RESOURCE_LIST_HIGH = "resourceList_{0}_{1}_High.txt";
	
	/// <summary>
	/// Starts from ENG. If the account manager is initialized and reports KO_KR, the method returns
	/// KR at once, before the editor override is checked; any other locale is ignored. Otherwise,
	/// if the app root enables useEditorLanNationType, its lanNationType wins; failing both, ENG is
	/// returned.
	/// </summary>
	public static DefineSystem.NGC_LANGUAGE_NATION_TYPE GET_NATION_FROM_TOY()
	{
		DefineSystem.NGC_LANGUAGE_NATION_TYPE eLanNationType = DefineSystem.NGC_LANGUAGE_NATION_TYPE.ENG;

		if (NPAccountMgr.Instance.IsInitialized)
		{
			switch ((WELVIVIK.NPLocale)NPAccountMgr.Instance.GetLocale())
			{
				case WELVIVIK.NPLocale.KO_KR :
					return DefineSystem.NGC_LANGUAGE_NATION_TYPE.KR;
			}
		}
		
		if (ComNGCApp.root.useEditorLanNationType)
		{
			eLanNationType = ComNGCApp.root.lanNationType;
		}

		return eLanNationType;
	}
		
	/// <summary>
	/// Joins three version constants with dots, giving "01.01.01" with the current values.
	/// PVP_HIGH_VERSION and SERVER_VERSION are not part of the result.
	/// </summary>
	public static string GAME_VERSION()
	{				
        return string.Format("{0}.{1}.{2}", DefineSystem.CLIENT_VERSION, DefineSystem.CHAT_HIGH_VERSION, DefineSystem.PVP_LOBBY_HIGH_VERSION);
	}

	/// <summary>
	/// Android and iPhone get fixed names, with "IPhone" rather than the member name IPhonePlayer.
	/// Every other platform returns its RuntimePlatform member name, such as WindowsEditor.
	/// </summary>
	public static string PLATFORM()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			return "Android";
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return "IPhone";
		}
		
		return Application.platform.ToString();
	}
	
	//===================================================================================
	// enum
	//===================================================================================
	
	public const string CLIENT_VERSION = "01"; // cc
	public const string CHAT_HIGH_VERSION = "01"; // v1
	public const string PVP_LOBBY_HIGH_VERSION = "01"; // v2
	public const string PVP_HIGH_VERSION = "01"; // v3	
	public const string SERVER_VERSION = "01"; // 00

    /// <summary>
    /// Scene ID 정의.
    /// </summary>
    public enum NGC_SCENE_ID
    {
        /// <summary>
        /// INTRO is 1 here but SCENE_INTRO is 0 in NGC_RESOURCE_LOAD_ID, and PATCH is 11 here but 1
        /// there. LOAD_DATA through WORLD_BOSS (2 to 10) and PVP and PVP_LOADING (12 and 13) share
        /// numbers with their counterparts. A cast between the two enums is right only for those
        /// members.
        /// </summary>
        NONE = 0,
        INTRO,
        LOAD_DATA,
        LOGIN,
        CHARACTER,
        LOBBY,
        JINN_PVP,
        IN_GAME_LOADING,
        IN_GAME,
        DEFENSE,
        WORLD_BOSS,
		PATCH,
        PVP,
        PVP_LOADING,
        SCENE_COMMON,
    }

    public const int NGC_RESOURCE_LOAD_SCENE_COUNT = 5;

    /// <summary>
    /// Scene의 리소스 로드 구분을 위해 셋팅된 값임.
    /// 리소스 추가하면 알아 나서 셋팅해줌.
    /// </summary>
    public enum NGC_RESOURCE_LOAD_ID
    {
        /// <summary>
        /// END, 14, equals the number of members before it. COMMON_DATA takes 11, the slot that
        /// PATCH holds in NGC_SCENE_ID.
        /// </summary>
        SCENE_INTRO = 0,
		SCENE_PATCH,
        SCENE_LOAD_DATA,
        SCENE_LOGIN,
        SCENE_CHARACTER,
        SCENE_LOBBY,
        SCENE_JINN_PVP,
        SCENE_IN_GAME_LOADING,
        SCENE_IN_GAME,
        SCENE_DEFENSE,
        SCENE_WORLD_BOSS,
        COMMON_DATA,
        SCENE_PVP,
        SCENE_PVP_LOADING,

        END,
    }

    /// <summary>
    /// HIGH is 0 and LOW is 2 here, the reverse of CDN_RESOURCE_LIST_QUALITY, where Low is 0. A
    /// plain cast between the two swaps high and low.
    /// </summary>
    public enum NGC_HW_QUALITY
    {
        HIGH = 0,
        MIDDLE,
        LOW,
        END,
    }

    /// <summary>
    /// Unlike NGC_HW_QUALITY, this starts with NONE at 0, so HIGH is 1; END is 3 in both.
    /// </summary>
    public enum NGC_UNITY_QUALITY
    {
        NONE = 0,
        HIGH,
        LOW,
        END,
    }

    /// <summary>
    /// 리소스 네트워크 Path 정보.
    /// </summary>
    public const string NGC_RESOURCE_SCENE_PATH = "SCENE/";
    /// <summary>
    /// Network folder prefixes. Several categories share one folder, such as text and scenario
    /// text, which both use DATA/, so only the constant names tell them apart.
    /// </summary>
    public const string NGC_RESOURCE_CHARACTER_PATH = "CHARACTER/";
    public const string NGC_RESOURCE_WEAPON_PATH = "WEAPON/";
    public const string NGC_RESOURCE_MONSTER_PATH = "MONSTER/";
    public const string NGC_RESOURCE_FX_PATH = "FX/";
    public const string NGC_RESOURCE_SOUND_PATH = "SOUND/";
    public const string NGC_RESOURCE_PROJECTILE_PATH = "PROJECTILE/";
    public const string NGC_RESOURCE_UI_PATH = "UI/";
    public const string NGC_RESOURCE_TEXT_PATH = "DATA/";
    public const string NGC_RESOURCE_SCENARIO_TEXT_PATH = "DATA/";
    public const string NGC_RESOURCE_FONT = "FONT/";

    public const string NGC_RESOURCE_MAP_SCENARIO_PATH = "MAP/";
    public const string NGC_RESOURCE_MAP_DEFENSE_PATH = "MAP/";
    public const string NGC_RESOURCE_MAP_WORLD_BOSS_PATH = "MAP/";

    public const string NGC_RESOURCE_IMG_JINN_PATH = "IMAGE/";
    public const string NGC_RESOURCE_IMG_ICON_PATH = "IMAGE/";
    public const string NGC_RESOURCE_IMG_ETC_PATH = "IMAGE/";

    public const string NGC_RESOURCE_DATA_MAP_SCENARIO_PATH = "DATA/";
    public const string NGC_RESOURCE_DATA_SYSTEM_PATH = "DATA/";
    public const string NGC_RESOURCE_DATA_MONSTER_PATH = "DATA/";
    public const string NGC_RESOURCE_DATA_SCENARIO_PATH = "DATA/";
    public const string NGC_RESOURCE_DATA_TUTORIAL_PATH = "DATA/";
    public const string NGC_RESOURCE_DATA_DEFENSE_PATH = "DATA/";
    public const string NGC_RESOURCE_DATA_WORLD_BOSS_PATH = "DATA/";
    
	public const string NGC_LANGUAGE_DEFAULT_STRING = "SystemData_Text_";

	public enum NGC_LANGUAGE_SCENE_TYPE
	{
		LOGIN = 0,
		LOBBY,
		INGAME,
	}
	
	public enum NGC_LANGUAGE_NATION_TYPE
	{
		KR = 0,
		ENG,
		FRA,
		GER,
		CHA1,
		CHA2,
		JAP,
		POR,
		ESP,
	}
		
	public enum NETWORK_TYPE
	{
		EDITOR_PC = 0,
		WIFI,
		MOBILE,
		NOT_AVAILABLE,
		OTHER,
	}

	/// <summary>
	/// Store ids are explicit large numbers, not ordinals, so they cannot be derived from a
	/// member's position.
	/// </summary>
	public enum MARKET_TYPE
	{
		Google_Play = 1001002,
		IPhone = 1001003,
	}
	
	public enum CDN_RESOURCE_LIST_QUALITY
	{
		Low = 0,
		Middle,
		High,
	}
	
	/// <summary>
	/// Low, Middle and High are 3, 4 and 5 here but 0, 1 and 2 in CDN_RESOURCE_LIST_QUALITY, an
	/// offset of 3 between matching names.
	/// </summary>
	public enum CDN_FILE_CATEGORY
	{
		None = 0,
		Video,
		Common,
		Low,
		Middle,
		High,
	}
	
	public enum RESOURCE_LOAD_TYPE : int
	{
		EDITOR = 0,
		ASSET_BUNDLE,
		RESOURCE,
	}

    /// <summary>
    /// 클라 시작 시 서버 체크하는 방식 정의.
    /// </summary>
    public enum SERVER_TYPE : int
    {
        /// <summary>
        /// Each member has a matching SERVER_URL_ field below; the enum values themselves are
        /// ordinals from 0 to 6.
        /// </summary>
        DEVELOP = 0,
		PHONE_STAGE, 
        YH,
        KD,
        YSK,
		PHONE_USA,
		PHONE_SERVICE,
    }

    /// <summary>
    /// 클라가 시작 시 server url.
    /// </summary>
    public static string SERVER_URL_YSK = "http://203.0.113.76:20011/v1/";
    public static string SERVER_URL_KD = "http://203.0.113.149:20011/v1/";
    public static string SERVER_URL_YH = "http://203.0.113.133:20011/v1/";
    public static string SERVER_URL_DEVELOP = "http://203.0.113.77:20011/v1/";
    public static string SERVER_URL_PHONE_STAGE = "http://stage-lb.example:20000/v1/"; // tag_phone 스테이지.
	public static string SERVER_URL_PHONE_USA = "http://203.0.113.147:20011/v1/"; // tag_phone 미국.
	public static string SERVER_URL_PHONE_SERVICE = "http://game.example:20000/v1/"; // tag_phone 서비스.

    public static string SERVER_ERROR_URL_DEVELOP = "http://203.0.113.36:1219/"; //상용
    public static string SERVER_ERROR_URL_IFUN_PHONE = "http://203.0.113.117:20011/v1/";

    /// <summary>
    /// Initialized from SERVER_URL_DEVELOP. Because it is a static field that is not readonly, it
    /// can be reassigned to another SERVER_URL_ value.
    /// </summary>
    public static string SERVER_URL = (SERVER_URL_DEVELOP);
    public static string SERVER_ERROR_URL = SERVER_ERROR_URL_IFUN_PHONE;

    public enum BUILT_IN_SYSTEM_TEXT_TYPE
    {
        /// <summary>
        /// Ordinals 0 to 8 with no explicit values, so inserting a member shifts every later one.
        /// </summary>
        UPDATE_CLIENT_NOTICE = 0,
        LACK_OF_STORAGE,
        WIFI_PATCH_NOTICE,
        NETWORK_FAILURE,
        RETRY_WIFI_PATCH_NOTICE,
        EXIT_GAME,
        CDN_NETWORK_FAILURE,
        MAINTENANCE,
        CRC_MISMATCH,
    }

    // 클라이언트 치명적 오류 (ErrorCodeMgr.Process / ProcessClientFatalError 에 넘긴다; DefineError.ERROR_NO 의 번호)
    public enum CLIENT_FATAL_ERROR
    {
        LOAD_LOGIN_COMMON_DATA_FAIL = (int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_DATA_LOAD,
        LOAD_LOGIN_COMMON_TEXTURE_DATA_FAIL = (int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_COMMON,
        LOAD_COMMON_BAN_TEXT_FAIL = (int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_COMMON_BAN_TEXT,
        LOAD_INGAME_DATA_FAIL = (int)DefineError.ERROR_NO.IN_GAME_LOAD_PROSET,
        IN_GAME_RES_DOWNLOAD_FAIL = (int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_IN_GAME,
    }

    // 로비 사운드 (ComLobbySound 의 클립 리스트 인덱스; 리스트는 인스펙터에서 채워지므로 값의 근거는 없음)
    public enum LOBBY_SOUND
    {
        LOBBY_SOUND_IN_GAME_LOADING = 2,
    }

    /// <summary>
    /// PlayerPrefs key names; the key version and the key itself are stored under separate entries.
    /// </summary>
    public static string GOOGLE_PUBLIC_KEY_VERSION_PLAYERPREFS_KEY = "public_key_version";
    public static string GOOGLE_PUBLIC_KEY_PLAYERPREFS_KEY = "public_key";

    public static string DYNAMIC_SCRIPT_NGCENCRPYT_KEY = "REPLACE_WITH_32_CHAR_SECRET_KEY_";           // allow 128bit (16 byte / 32 ascii)
    public static string DYNAMIC_SCRIPT_NGCENCRPYT_IV = "REPLACE_IV_16CH_";                           // allow 64bit (8 byte / 16 ascii)
}
