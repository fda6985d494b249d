using UnityEngine;

public class DefineError {

	public static int CLIENT_FATAL_ERROR_NO = -10000000;

    public enum ERROR_TYPE
    {
		SERVER_FATAL_ERROR = 10001,
        SERVER_ERROR = 10002,

		CLIENT = 20000,
		LOAD_RESOURCE_ARMOR_OR_WEAPON = 20001,

		// 그 외 에러는 번호로. 종류별 타입에 의한 에러를 파악하기 위해서는 로그에 의존해야 함
    }

    public enum ERROR_NO
    {
		NO_ERROR = 0,

		VERSION_MISMACH_CLIENT = 7, // [7] 클라이언트 버전 오류, 클라이언트 버번을 바꾸지 않고 서버와 통신한 경우.	
		VERSION_MISMACH_RESOURCE = 8, // [8] 에셋 리소스 버전 오류, 에셋 번들을 바꾸지 않고 서버와 통신한 경우	
		VERSION_MISMACH_SERVER = 9, // [9] 서버 버전 오류, 서버를 새버전 심기를 넣지 않고 접속한 경우	
		DETECTED_SPEED_HACK = 14, // [14] 속도핵 탐지	

		ERROR_USE_BANNED_WORD = 1007, // [1007] 금지어 사용
		CHECK_PASS_CODE = 1119, // [1119] 검증되지 않은 패스 코드 에러		
		NOT_ENOUGH_GOLD = 1005, // [1005] 골드 재화 부족		
		NOT_ENOUGH_JEWEL = 1006, // [1006] 캐쉬 재화 부족		
		NOT_ENOUGH_INVEN_SLOT = 1302, // [1302] 인벤토리에 추가 슬롯 없음		
		SCARCITY_SKILL_POINT = 2205, // [2205] 스킬 구매에 실패하였습니다.		
		BUY_SKILL_POINT_OVER = 2201, // [2201] 스킬 포인트 구입 한계 초과		
		DEFENSE_SEASON_RESTARTED = 1123, // [1123] 서버 이슈로 인한 방어전 시즌 재시작		
		ALREADY_BUYING_RECEIPT = 3111, // [3111] 이전 시리얼 데이터가 처리중입니다. 잠시 후 다시 시도해주시기 바랍니다. (중복 영수증 검증 오류.)		
		IN_GAME_LOAD_PROSET = 14010001, // [14010001] 인게임 데이터 로드 오류		
		TUTORIAL_FAIL_SET_SKILL = 12100000, // [12100000] 튜토리얼 스킬 셋 오류		
		UI_LOBBY_INFINITE_SCROLLVIEW_INIT = 20000001, // [20000001] 게임 로비 InfiniteScrollView 초기화 예외 발생		
		LOAD_RESOURCE_CHA_MESH = 80010001, // [80010001] 캐릭터 MESH 로딩 오류		
		LOAD_RESOURCE_TEXTURE_JINN = 80010002, // [80010002] JINN 이미지 로딩 오류		
		LOAD_RESOURCE_FONT = 80010003, // [80010003] 폰트 로딩 오류		
		LOAD_RESOURCE_SET_INTRO = 80020001, // [80020001] SILVER_SET_INTRO 리소스 로딩 오류		
		LOAD_RESOURCE_SET_DATA_LOAD = 80020002, // [80020002] SILVER_SET_DATA_LOAD 리소스 로딩 오류		
		LOAD_RESOURCE_SET_COMMON = 80020003, // [80020003] SET_COMMON 리소스 로딩 오류		
		LOAD_RESOURCE_SET_COMMON_BAN_TEXT = 80020004, // [80020004] SET_COMMON_BAN_TEXT(금지어 목록) 리소스 로딩 오류		
		LOAD_RESOURCE_SET_LOGIN = 80020005, // [80020005] SET_LOGIN 리소스 로딩 오류		
		LOAD_RESOURCE_SET_CHARACTER = 80020006, // [80020006] SET_CHARACTER 리소스 로딩 오류		
		LOAD_RESOURCE_SET_LOBBY = 80020007, // [80020007] SET_LOBBY 리소스 로딩 오류		
		LOAD_RESOURCE_SET_IN_GAME = 80020008, // [80020008] SET_IN_GAME 리소스 로딩 오류		
		LOAD_RESOURCE_SET_PVP = 80020009, // [80020009] SET_PVP 리소스 로딩 오류		
		LOAD_DATA_FROM_SERVER_IN_PVP = 80020010, // [80020010] LOAD_DATA_FROM_SERVER_IN_PVP 서버에 데이터 로딩 오류		
		SET_DATA_FROM_DOWNLOAD_IN_GAME = 81000001, // [81000001] 인게임 MainPlayer 셋팅 실패		
		ON_AWAKE_CHARACTER = 82000001, // [82000001] onAwake Player mesh instantiate 실패		
		ON_AWAKE_MONSTER = 82000002, // [82000002] onAwake Monster mesh instantiate 실패		
		ON_AWAKE_MAIN_PLAYER = 82000003, // [82000003] onAwake MainPlayer mesh instantiate 실패		
		ON_AWAKE_PVP_CHARACTER = 82000101, // [82000101] onAwake Character(PVP) mesh instantiate 실패		
		SERVER_INIT_CHAT = 70010001, // [70010001] 채팅 서버 초기화 실패		
		WEB_JSON_PARSING_ERROR = 99000001, // [99000001] WEB JSON 파싱 실패		
		SERVER_DATA_APPLY_ERROR = 99000002, // [99000002] SERVER_DATA_APPLY_ERROR
		PATCH_LIST_NOT_FOUND_ERROR = 80020000, //패치 리스트 에러
	}
}
