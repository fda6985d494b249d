public class DefineNGCNetPkt
{
	public enum PVP_LOBBY_PKT_ID
	{
		REQ_CONFIRM_VERSION		= 0, /// 클라이언트 버전 체크 요청
		ACK_CONFIRM_VERSION		= (REQ_CONFIRM_VERSION + 1), /// 클라이언트 버전 체크 응답

		REQ_LOGIN				= 2, /// 로그인 요청
		ACK_LOGIN				= (REQ_LOGIN + 1), /// 로그인 응답

		REQ_ADMISSION_LOBBY		= 4, /// 대기실 입장 요청
		ACK_ADMISSION_LOBBY		= (REQ_ADMISSION_LOBBY + 1), /// 대기실 입장 응답
		ACK_ADMISSION_LOBBY_NOTICE	= (REQ_ADMISSION_LOBBY + 2), /// 대기실 입장 알림

		REQ_LOGOUT				= 7, /// 로비 로그아웃 요청
		ACK_LOGOUT				= (REQ_LOGOUT + 1), /// 로비 로그아웃 응답
		ACK_LOGOUT_NOTICE		= (REQ_LOGOUT + 2),

		REQ_CREATE_WAIT_ROOM	= 10, /// 대기방 생성 요청
		ACK_CREATE_WAIT_ROOM	= (REQ_CREATE_WAIT_ROOM + 1), /// 대기방 생성 응답
		ACK_CREATE_WAIT_ROOM_NOTICE	= (REQ_CREATE_WAIT_ROOM + 2), /// 대기방 생성 알림

		REQ_INVITE_FRIEND		= 13, /// 친구 초대 요청
		ACK_INVITE_FRIEND		= (REQ_INVITE_FRIEND + 1), /// 친구 초대 응답
		ACK_INVITE_FRIEND_NOTICE	= (REQ_INVITE_FRIEND + 2), /// 친구 초대 알림
		
		REQ_INVITE_AGREE		= 16, /// 친구 초대 승낙 요청
		ACK_INVITE_AGREE		= (REQ_INVITE_AGREE + 1), /// 친구 초대 승낙 응답

		REQ_INVITE_REJECT		= 19, /// 친구 초대 거절 요청
		ACK_INVITE_REJECT		= (REQ_INVITE_REJECT + 1), /// 친구 초대 거절 응답
		ACK_INVITE_REJECT_NOTICE	= (REQ_INVITE_REJECT + 2), /// 친구 초대 거절 알림

		// 대기실 멤버 입장 알림
		REQ_ADMISSION_ROOM_NOTICE	= 24,

		REQ_ROOM_READY			= 25, /// 방 레디 요청.
		ACK_ROOM_READY			= (REQ_ROOM_READY + 1), /// 방 레디 응답.
		ACK_ROOM_READY_NOTICE	= (REQ_ROOM_READY + 2),

		REQ_ROOM_OUT			= 28, /// 방 나가기 요청.
		ACK_ROOM_OUT			= (REQ_ROOM_OUT + 1), /// 방 나가기 응답.
		ACK_ROOM_OUT_NOTICE		= (REQ_ROOM_OUT + 2),

		REQ_ROOM_BAN			= 31, /// 방 추방 요청.
		ACK_ROOM_BAN			= (REQ_ROOM_BAN + 1), /// 방 추방 응답.
		ACK_ROOM_BAN_NOTICE		= (REQ_ROOM_BAN + 2),

		REQ_ROOM_CHANGE_SLOT	= 34, /// 슬롯 변경 요청.
		ACK_ROOM_CHANGE_SLOT	= (REQ_ROOM_CHANGE_SLOT + 1), /// 슬롯 변경 응답.
		ACK_ROOM_CHANGE_SLOT_NOTICE	= (REQ_ROOM_CHANGE_SLOT + 2),

		REQ_ROOM_START			= 37, /// 방 게임 시작 요청.
		ACK_ROOM_START			= (REQ_ROOM_START + 1), /// 방 게임 시작 응답.
		ACK_ROOM_START_NOTICE	= (REQ_ROOM_START + 2), /// 방 게임 시작 알림.

		REQ_LOBBY_USER_LIST		= 40, /// 게임로비 유저 리스트 요청.
		ACK_LOBBY_USER_LIST		= (REQ_LOBBY_USER_LIST + 1), /// 게임로비 유저 리스트 응답.

		NOTICE = 200,
	}

	public enum PVP_IN_GAME_PKT_ID
	{
		REQ_USE_SKILL		= 1, /// 스킬 사용
		ACK_USE_SKILL		= (REQ_USE_SKILL + 1), /// 스킬 사용 

		REQ_USE_SKILL_FRAME	= 3,
		ACK_USE_SKILL_FRAME	= (REQ_USE_SKILL_FRAME + 1),

		REQ_DAMAGE			= 5, /// 대미지 정보
		ACK_DAMAGE			= (REQ_DAMAGE + 1), /// 대미지 정보

		REQ_MOVE			= 7,
		ACK_MOVE			= (REQ_MOVE + 1),
	}

	public enum CHAT_PKT_ID
	{
		REQ_LOGIN_MASTER		= 0,	// 마스터 서버 로그인 요청
		ACK_LOGIN_MASTER		= 1,	// 마스터 서버 로그인 응답

		REQ_CHANNEL_IFNO		= 2,	// 체널 링크 정보 요청
		ACK_CHANNEL_IFNO		= 3,	// 체널 링크 정보 응답

		REQ_CONFIRM_VERSION		= 4,	// 리소스 버전 체크 요청
		ACK_CONFIRM_VERSION		= (REQ_CONFIRM_VERSION + 1),	// 리소스 버전 체크 응답

		REQ_CHANGE_CHARACTER	= 6,	// 캐릭터 변경 요청
		ACK_CHANGE_CHARACTER	= (REQ_CHANGE_CHARACTER + 1),	// 캐릭터 변경 응답

		REQ_LOGIN_SLAVE			= 10,	// 슬레이브 서버 로그인 요청
		ACK_LOGIN_SLAVE			= 11,	// 슬레이브 서버 로그인 응답

		REQ_CHANNEL_MOVE		= 12,	// 체널 간 이동 요청
		ACK_CHANNEL_MOVE		= 13,	// 체널 간 이동 응답

		REQ_GEN_CHAT			= 14,	// General 채팅 요청
		ACK_GEN_CHAT			= 15,	// General 채팅 응답

		REQ_GUILD_CHAT			= 16,	// Guild 채팅 요청
		ACK_GUILD_CHAT			= 17,	// Guild 채팅 응답

		REQ_WHISPER_CHAT		= 18,	// 귓속말 채팅 요청
		ACK_WHISPER_CHAT		= 19,	// 귓속말 채팅 응답

		ACK_NOTICE				= 20,	// 공지사항 응답

		NOTICE					= 200,
	}

}
