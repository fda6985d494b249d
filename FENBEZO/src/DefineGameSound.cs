using UnityEngine;

public class DefineGameSound
{
	// 게임 사운드 중복 타입
	public enum OverlapType
	{
		CHANGE = 0,			// 강제 교체 방식
		CONDITION,			// 조건 확인 방식

		// 아래 타입은 사용 안하므로 참조 하지 마세요
		IGNORE,				// 루핑 사운드 일 경우 재생 무시
		ALWAYS,				// 중복 실행
		COUNT,				// total overlap type count
	};
	
	// 게임 사운드 재생 타입
	public enum PlayType
	{
		PLAYONESHOT,		// AudioSource.PlueOneShot 함수를 이용해 사운드 재생
		PLAY,				// AudioSource.Play 함수를 이용해 사운드 재생
		BGM,					// AudioSource.Play 함수를 이용해 사운드 재생, AudioSource.volume 값 1 고정
	};
	
	// 게임 사운드 재생 방식
	public enum LoopType
	{
		NONE = -1,			// 재생 방식 없음
		ONCE = 0,			// 한번 재생
		LOOP,				// 루프 재생
		INFINITE,			// 무한 재생
	};
	
	// 게임 연결 사운드 재생 방식
	public enum LinkType
	{
		SEQUENCE = 0,		// 차례 방식 재생
		TIMELINE,			// 타임 라인 방식 재생
		LINK,				// 연결 방식 재생
	};
	
	// 게임 로비사운드 종류
	public enum LobbyBGSoundType
	{
		Intro	,		// Intro(Login) 사운드 인덱스
		Lobby	,		// 로비 사운드 인덱스
	}	
}
