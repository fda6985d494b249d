using UnityEngine;

/// <summary>
/// 튜토리얼에 대한 enum 모두 이곳에서 하자.. 
/// </summary>

namespace DefineTutorial
{
	public enum ARROW_DIR
	{
		LEFT,
		RIGHT,
		TOP,
		BOTTOM
	}
		
	public enum DATA_LOCATION
	{				
		EveryWhere,
		Lobby_Enter,
		Lobby,
		InGame_Enter,
		InGame_Process,
		InGame_Result,
		Lobby_Exit,
		Lobby_Postbox,
		Lobby_Summon,
		Lobby_Summon_Single_Popup,
		Lobby_Summon_Single_Result,
		Lobby_Inven,
		Lobby_Inven_Card_Info,
		Lobby_Inven_EquipProcess,
		Lobby_StoryMode,
		Lobby_StoryMode_BattleReady,
		InGame_Die,
		Lobby_Quest,
		Lobby_Inven_UserInfo,
		Lobby_Inven_Skill,
		InGame_Clear,
		Lobby_Inven_Equip_Info,
		Lobby_Inven_Equip_Enchant,
		Lobby_Inven_Equip_Enchant_Result,
		Lobby_Friend,
		Lobby_Frined_Info,
		Lobby_Challenge,	//챌린지 메뉴
		Lobby_Challenge_WorldBoss,	//월드보스 메뉴
		Lobby_Challenge_WorldBoss_Make,	//월드보스 방 만들기
		Lobby_Challenge_WorldBoss_BattleReady,	//월드보스 배틀 준비
		Lobby_Challenge_Special,	//특별시련 월드보스
		Lobby_Challenge_Special_Popup, //특별시련 팝업
		Lobby_Challenge_Defense,	//방어전 메뉴
		Lobby_Challenge_Defense_BattleReady,	//방어전 배틀 준비
		Lobby_Challenge_CardBT,	//카드 배틀
		Lobby_Challenge_CardBT_SelChar,	//카드 배틀 대표 캐릭터 고르기.
		Lobby_Challenge_CardBT_MatchList,	//카드 배틀 매칭 리스트
		Lobby_Challenge_CardBT_Deck,	//카드 배틀 배틀 덱 선택
		Lobby_Guild,		//길드
		Lobby_Guild_List,	//길드 리스트
		Lobby_Guild_Info,	//길드 정보
		Lobby_Summon_Consignment_Popup,
		Lobby_Inven_Medal,
		Lobby_Inven_Medal_Result,
		Lobby_Postbox_Receive_Popup,
		Lobby_Inven_ChangeOption,
		Lobby_Inven_ChangeOption_Result,
		Lobby_Challenge_WorldBoss_JoinLog,
		Lobby_CollectionBook,
		Lobby_Shop,

		InGame_CutScene,
		InGame_Start_CutScene_End,

		End,
	}

	public enum DATA_TYPE
	{
		NULL = 0,
		Lobby,
		InGame,
		SAMPLE
	}

	public enum DATA_CATEGORY
	{
		Sample = 0,
		InGame = 1,
		Lobby_Start = 2,
		Lobby_Setup = 3,
	}

	//컨텐츠 목록
	public enum CONTENTS_LIST
	{
		CHALLENGE_WORLDBOSS = 0,
		CARDTOWER = 1,
		SPECIAL = 2,
		DEFENSE = 3,
		LEAGUE_SINGLE = 4,
		LEAGUE_GUILD = 5,
		END = 6,
	}

	//인게임에서의 이벤트 발생시 처리 사항
	public enum EVENT_PROCESS
	{
		SKIP = 0,  //흐름을 이어가고... 점프 하지 말자.
		NEXT,
	}

	public enum EVENT_TYPE {    
		NO_CONTROL = 0,  //진행 중에 건들수 없음, 자동 진행...
		SCREEN_TOUCH = 1,                                       //화면 어떤 버튼이던 터치임.. 
		BUTTON_CLICK = 2,                                               // 버튼 클릭 이벤트.. -_-; 
		TIMER = 3,                                              //시간에 의해서만..
		RECEIVE_MESSAGE = 4,              //인게임은 애니,이펙트 등의 완료..
		INGAME_RESPAWN = 5,
		INGAME_KILL_ALL_ENEMY = 6,  //몹 다죽이는.
		INGAME_ARRIVED_TARGET = 7,
		INGAME_GAME_CLEAR = 8,  
		INGAME_GAME_ENTER = 9,
		INGAME_CUTSCENE = 10,  
		INGAME_SHAPE_CHANGE = 11,
		MOVIE_COMPLETE = 12,
		INGAME_DESPAWN = 13,
		INGAME_ADD_BLOOD = 14,
		INGAME_FINISH_SHAPE_CHANGE = 15,
		END_DIALOGUE = 16,
		STORYBOOK_COMPLETE = 17,
	}
	
	//	강조 하는 것을 정의해 놓자.
	public enum HIGHLIGHT_TYPE
	{
		HIGHLIGHT_INGAME = 0,
		HIGHLIGHT_LOBBY_BUTTON = 1,	//로비에서 버튼
		HIGHLIGHT_LOBBY_BUTTON_2 = 2,	//로비에서 버튼	
	}

	
	public enum PROCESS_TYPE
	{
		DEFAULT = 0,
		ENTER = 1,
		PROCESS = 2,
		EXIT = 3,
	}

	
	//인게임에서 사용 스킬 타입, 버튼
	public enum SKILL_BTN_LIST
	{
		DODGE = 0,
		SKILL1 = 1,
		SKILL2 = 2,
		BUFF = 3,      
		ATTACK = 4,		//공격
		AWAKENING = 5,	//각성
		END = 6, //CARD스킬,
	}
	
	//	SKIP_BTN_TYPE
	public enum SKIP_BTN_TYPE
	{
		TUTORIAL_INGAME = 0,
		LOBBY = 1,
		INGAME = 2,
	};

	
	//텍스쳐 피봇
	public enum TEXTURE_PIVOT
	{
		CENTER = 0,
		TOP_LEFT = 1,
		BOTTOM_RIGHT = 2,
	};

	public enum TEXT_WINDOW_TYPE
	{
		SECNARIO_BASE_L = 0,	//LEFT
		SECNARIO_InGAME = 1,
		SECNARIO_BASE_R = 2,
		SECNARIO_BASE_C = 3,	//CENTER

	};
	
	public enum TUTORIAL_ID
	{		
		/// 테스트 튜토리얼
		//전체 튜토 초기진입
		TYPE1_ENTER_INGAME = 10001,
		TYPE1_SETTING_INGAME = 20001,
		TYPE1_PLAY_INGAME = 30001,		//인게임 키 진행 사항.

		//로비
		TYPE2_GET_POST = 11000200,

		TYPE2_TOUCH_SUMMON = 12000200,
		TYPE2_ACTIVE_SUMMON = 12000300,
		TYPE2_EXIT_SUMMON = 12000500,

		TYPE2_TOUCH_INVEN_JINN = 13000300,  //장비탭
		TYPE2_INVEN_EQUIP = 13000500,
		
		//스토리 맵 진입.
		TYPE2_OPEN_STORYMODE_MAP_1 = 21000200, //스토리모드에 진입.

		TYPE2_CLEAR_STORYMODE_MAP_1 = 21000700,

		TYPE2_BACKTO_LOBBY_1 = 21000900,

		TYPE2_WEAR_SKILL = 21000800,
		TYPE2_CLOSE_SKILL = 30,

		TYPE2_OPEN_STORYMODE_MAP_2 = 22000200,

		TYPE2_CLEAR_STORYMODE_MAP_2 = 22000700,
		
		TYPE2_FIND_FRIEND_INFO = 32000600,
		TYPE2_CLOSE_FRIEND_INFO = 32000800,

		//퀘스트 이번에 보상받고 끝. 이후로 튜토에서 삭제
		TYPE2_TOUCH_QUEST_CHALLENGE_TAB = 40,  //도전탭을 터치한다.
		TYPE2_GET_REWARD_QUEST = 41,  //퀘스트 도전 탭의 정보를 보여준다.

		TYPE2_GET_POST_2 = 44,  //연동 튜토리얼 으로 넘어갔다가 보상을 받는다. 여기서부터 무조건 다음 튜토로 넘어감

		TYPE2_TOUCH_INVEN_ETC_TAB = 47, //기타 탭을 터치
		TYPE2_INVEN_WEAPON_SLOT = 48,   //무기슬롯에 착용한다.

		TYPE2_ENCHANT_WEAPON = 51,    //인챈트 할 수 있는 무기에 대해 인챈트
		TYPE2_ENCHANT_WEAPON_2 = 53,	//인챈트 재료는 자기 무기로 한다.
		TYPE2_ENCHANT_WEAPON_3 = 55,	//결과창을 본다.

		TYPE2_OPEN_STORYMODE_MAP_3 = 33000200,

		TYPE2_CLEAR_STORYMODE_MAP_3 = 33000700, //클리어 했다팝업 확인을 누른다.

		TYPE2_OPEN_INVEN_EQUIPPED_FIRST_JINN = 41000400, //인벤의 1차전직된 진을 착용한다.
		TYPE2_OPEN_JINN_OPTION_CHANGE_WINDOW = 41000600, //개조 창을 연다.
		TYPE2_BTN_JINN_OPTION_CHANGE = 41000700, //진 옵션 개조 버튼을 누른다.
		TYPE2_BTN_JINN_OPTION_CHANGE_SUCCESS = 41000800, //개조성공 팝업이 뜬다. 확인을 누른다.

		TYPE2_OPEN_STORYMODE_MAP_4 = 42000200, // 스토리 맵 1-2에 진입하여 청소 제거

		//--월드보스
		TYPE3_BTN_MAKE_WORLDBOSS = 52000300, //방 만들기 버튼 : 스토리모드 2-3 클리어 보상
		TYPE3_MAKE_WORLDBOSS = 52000500, //방 만들기
		TYPE3_MAKE_WORLDBOSS_SUCCESS = 52000600, // 방 만들기 성공
		TYPE3_OPEN_WORLDBOSS_LIST = 52000800, //월드보스 리스트
		TYPE3_OPEN_WORLDBOSS_READY = 52000900, //월드보스 배틀
		TYPE3_OPEN_WORLDBOSS_JOINLOG = 52001200, //월드보스 글

		TYPE3_OPEN_INVEN_EQUIPPED_WEAPON = 31000500, //무기탭에서 무기 착용
		TYPE3_OPEN_INVEN_ENCHANT_WINDOW = 31000600, //무기 강화

		//--특별시련
		TYPE3_OPEN_SPECIAL = 82000400, //특별시련
		TYPE3_OPEN_SPECIAL_CONFIRM = 82000500, //특별시련 열림

		//--카드 배틀
		TYPE3_OPEN_CARDBT_SELECT_BATTLE = 72000500, //카드배틀 열림
		TYPE3_OPEN_CARDBT_FIRST_CARD = 72000700, //카드 배틀 1번째 카드
		TYPE3_OPEN_CARDBT_SECOND_CARD = 72001000, //카드 배틀 2번째 카드
		TYPE3_OPEN_CARDBT_THIRD_CARD = 72001300, //카드 배틀 3번째 카드

		//--길드
		TYPE3_OPEN_GUILD_INFO = 102000500, //길드 정보

		//--친구 소환 요청 리스트
		TYPE3_OPEN_RECEIVED_SUMMON_CONSIGNMENT = 111000300,

		//--출전권 관리
		TYPE3_OPEN_OWENED_SUMMON_CONSIGNMENT = 121000200,

		//-- 현상금 소환서 사용
		TYPE3_OPEN_OWENED_SUMMON_COOPERATION = 141000400,

		//-- 명예 훈장 사용
		TYPE3_OPEN_INVEN_MEDAL = 151000300,

		DIALOG_MSG_YES = 100001,	// 다이렉트 다이얼로그용
		DIALOG_MSG_NO = 100002,
		TYPE3_TAB_ETC_INVEN_FIRST_ITEM_MEDAL = 151000200, //기타탭에서 명예의 훈장 스탯 텍스트
		TYPE3_TAB_ETC_INVEN_FIRST_ITEM_ENCHANT_STONE = 61000200, //기타탭에서 인첸트 스톤 스탯 텍스트

		TYPE2_CLEAR_STORYMODE_MAP_11 = 31000200, //동적 1-1 진입.
		TYPE2_BACKTO_LOBBY_11 = 31000300, //로비로 나가기

		TYPE2_OPEN_STORYMODE_MAP_12 = 41000300, //동적 1-2 진입
		TYPE2_ENTER_STORYMODE_MAP_1 = 21000300, //==TYPE2_OPEN_STORYMODE_MAP_1
		TYPE2_ENTER_STORYMODE_MAP_12 = 41000400, //==TYPE2_OPEN_STORYMODE_MAP_12
		MAIL_LOOTING_ENABLE,			// 값은 근거 없음
		GUILD_FIRST_EVERYDAY_MAIL,		// 값은 근거 없음

		

	};

	public enum TUTORIAL_MSG
	{
		SPAWAN = 6000,
		DESPAWN = 7000,
		ON_ARRIVE = 3003,  //타일 도착 2000번대 
		GAME_CLEAR = 4001,  //3000번대는 카메라와 컷씬, 4000번대는 인게임에서사용.
		GAME_ENTER = 4002,
		GAME_CUTSCENE = 4003,
		SHAPE_CHANGE = 4004,
		ADD_BLOOD = 4005,
		FINISH_SHAPE_CHANGE = 4006,
		MOVIE_COMPLETE = 5001,
		GAME_CUTSCENE_3 = 4007,
		STORYBOOK_COMPLETE = 5002,
	}

	//	CONDITION_TYPE
	public enum CONDITION_TYPE
	{
		NONE = 0,
		TUTORIAL_CLEAR = 1,  //다른 튜토리얼 완료 조건
		CHARACTER_LEVEL = 2, //캐릭터 레벨 비교
		MAP_CLEAR = 3,	//맵 완크리어 조건
		QUEST_CLEAR = 4, //퀘스트 완료 조건
		REQUEST_ITEM = 5, //아이템 획득/사용 요청확인
		STAGE_CLEAR = 6, //스테이지 조건
		TUTORIAL_NO_CLEAR = 7, //다른 튜토리얼이 클리어 되지 않았는지 확인
		TUTORIAL_CURRENT_CLEAR = 8, ///현재 튜토리얼을 클리어 했는지 확인
		TUTORIAL_SET_CLEAR = 9, //튜토리얼set의 모든 ID가 수행 완료되었는지 확인
		ITEM_COUNT = 10, //해당 아이템이 특정 수 이상 있는지
		ENCHANT_WEAPON_LEVEL = 11, ///강화된 아이템이 특정 수치 이상 강화되어있는지 확인
		SPECIAL_KEY = 12,		//구버전에서는 있었으나 현재 적용이 필요없는...
		CARD_STARGRADE = 13, ///장비카드가 상급(슈퍼슈퍼리얼...)인 카드가 하나라도 있는지..
		SUMMON_ITEM_TYPE = 14, ////소환시 감지
		NEW_SUMMON_COOPERATION = 15, ///현상금 소환서 비교
		NEW_SUMMON_CONSIGNMENT = 16, ////항해계획서 비교
		WORLDBOSS_KEY = 17, ///월보 튜토리얼은 키를 기준으로 진행
		SELECTED_STORYMAP = 18, ////튜토리얼 파일의 맵 정보와 선택된 스토리맵의 번호를 비교
	};

	//	CONDITION_PROCESS
	public enum CONDITION_PROCESS{
		AND = 0,
		OR = 1};
	
	public enum ACTION_TYPE
	{
		SELECTIVE_ACTIVATION = 0,	//오브젝트 경로 부터 SetActive처리 (재귀적으로 쳐올라 가면서 Active true처리해줌)
		VISIBLE_OBJECT = 1,         //오브젝트 전체처리 원래 켜줬아
		ENABLE_OBJECT = 2,			//오브젝트중 enable처리만 해줌.
        ANIMATION = 3,
		POSITIONING = 4,			//설정된 위치로 오브젝트 이동..  Camera, P
		TEXT = 5,
		INGAME_PAUSE = 6,           //인게임 플레이중...
        INGAME_SETTING = 7,         //인게임 옵션
		INGAME_SPECIAL_GAUGE = 8,	//인게임 특수 잭 사용 여부..
		VIDEO = 9,
		SCREEN_LOCK = 10,			//무조건 잠금
        SPECIAL_OBJECT = 11,        //특별한 오브젝트 ex) OutGameUI.cs 
		SCREEN_MASK = 12,   //마스크
		TEST_TEXT = 13,
		TIME_LINE = 14,
		INGAME_START = 15,
		INGAME_END = 16,
		TEXTURE = 17,
		CONTENTS = 18,      //컨텐츠 보여줌
		BLACK = 19,
		InGAME_SKILL_BTN = 20, //인게임에서 스킬 버튼
		HIGHLIGHT = 21, //특정 대상 하이라이트... 인게임(3D, World Point),  2d_UI(Screen Point)
		SELECTIVE_COLLIDER = 22, //특별히 인게임에서 보일 오브젝트
		TEXT_SPEAKER = 23, //대화 - 화자 셋팅
		BUTTON_CLICK = 24,
		ENABLE_SCROLLVIEW = 25,
		SET_TUTORIAL_INFO = 26, //튜토리얼 진행 데이터의 정보 임시 출력
		ARRANGE_SUMMON_INVEN = 27,	//소환 사제
		SKIP_QUEST_POPUP = 28,
		INGAME_SCREEN_LOCK = 29,	//인게임 특수 화면 잠금
		COMPLETE_FORCE = 30,
		INGAME_OPTION_ENABLED = 31,	//인게임 설정 리스트 버튼 활성화
		BUTTON_LOCK = 32,
		STORYBOOK = 33,				//사건 수첩
		ARRANGE_INVEN = 34,
		ARRANGE_SUMMON_TYPE = 35,
		CENTERON_STORYMAP = 36, //튜토에서 사용하는 스토리맵 선택
	};

	public enum TUTORIAL_NO{
		//로비에 전반적으로 다루는 확인.
		//수치, 로비에 배치되는 곳. 번호.
		POSTBOX = 11, //포스트
		SUMMON_CARD = 12, //소환
		EQUIP_CARD = 13, //소환후 첫 카드.
		STORYMAP_1 = 14, //스토리맵 증가.
		
		SKILL = 21, //스킬 설정
		STORYMAP_2 = 22, //스토리맵 증가.
		
		ACTIVE_FRIEND_MENU = 31, //친구 메뉴
		FRIEND = 32, //첫 친구
		STORYMAP_3 = 33, //스토리맵 증가.

		ITEM_OPTION = 41, //진 옵션 창 열기
		STORYMAP_BOSS = 42,          //#####이부분은 튜토리얼 후에 level 채팅에서 추가 물건준다
		ACTIVE_RAID_MENU = 51, // 월보 메뉴
		RAID = 52, // 월보

		ENCHANT = 61, //강화

		ACTIVE_TOWER_BATTLE = 71, //카드 배틀 메뉴
		TOWER_BATTLE = 72, //카드 배틀
		END_TOWER_BATTLE = 73, //카드 배틀 보상


		ACTIVE_SPECIAL = 81, //특수

		SPECIAL = 82,

		ACTIVE_DEFENSE = 91, // 방어전 메뉴
		DEFENSE = 92, //방어전

		ACTIVE_GUILD = 101, // 길드 메뉴
		GUILD = 102, //길드

		REQ_FRIEND_SUMMON = 111, // 친구 소환
		SEND_FRIEND_SUMMON = 121, // 친구 소환 승락

		USE_FAME_MEDAL = 151, // 명예의 훈장 사용

	}
}
