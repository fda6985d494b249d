namespace SolriRel
{
	/// <summary>
	/// ani curve type.
	/// </summary>
	public enum ANICURVE_TYPE
	{
		VELOCITY,
		ACCELERATION
	}

	public delegate void DelegateCompleteFunc(FLComEffectProcess effectProcess, object args);

	public enum TRIGGER_COLLIDER_TYPE
	{
		NONE = -1,
		ENTER,
		EXIT
	}

	public enum TRIGGER_ANI_TYPE
	{
		PLAY,
		REVERSE,
		LOOP,
		PLAY_PING_PONG,
		PLAY_WITH_ANI_EVENT,
		STOP = 101,
		STOP_PLAY_FINISH,
		STOP_REVERSE_FINISH,
	}

	public enum TRIGGER_ANI_PLAY_TYPE
	{
		PLAY,
		REVERSE,
		LOOP,
		PLAY_PING_PONG,
		PLAY_WITH_ANI_EVENT,
	}

	public enum TRIGGER_ANI_STOP_TYPE
	{
		NONE,
		STOP = 101,
		STOP_PLAY_FINISH,
		STOP_REVERSE_FINISH,
	}

	public enum FLLocalNation
	{
		ENG,
		EUC_KR,
		END
	}

	/// <summary>
	/// FL localize I d.
	/// 
	/// 	SERVER ERROR의 경우 서버에서 팝업을 띄우므로
	/// 클라잉언트에서는 멘트 ID만 수신하여 설정한다.
	/// </summary>
	public enum FLLocalizeID
	{
		SERVER_ERROR = 9999999,
		INPUT_IDPW = 1126001,
		CONFIRM_PASSWORD = 1116010,
		ACCOUNT_AERGG_CHECK = 1116011,

		ERROR_ID_LENGTH = 1116005,
		ERROR_PW_LENGTH = 1116006,
	}

	public interface FLIChangeRevertProcFade
	{
		void Start();
		
		void StartFadeInOut();
		void FadInOut(float progress);

		void StartFadeOutIn();
		void FadOutIn(float progress);

		void StartStay();
		void Stay(float progress);

		void End();
	}

	

	public enum FL_ERROR_PROCESS_TYPE
	{
		EXIT = 0,		// 게임종료
		RESTART,		// 게임재시작
		RETRY,			// 요청재시도
		NOTICE,			// 단순 경고창
		SYNC,			// 서버와 데이터 동기화 후 팝업 없이 진행
	}

	
	public enum FL_RESOURCE_LOAD_TYPE
	{
		EDITOR,			// 에디터에서 열람
		ASSET_BUNDLE,	// 에셋번들
		RESOURCE,		// 리소스화
	}

	

	public enum FL_ASSET_TYPE
	{
		SHADER,        
	    TEXTURE,       
	    MATERIAL,      
	    ANIMATION_CLIP,
	    AUDIO_CLIP,    
	    FBX,           
	    PREFAB,        
	    SCENE,
		SCENE_ASYNC,
		END
	}

	public enum FLWebEncodeType
	{
		DEFAULT		= 0,
		UTF8		= 1,
	}
}
