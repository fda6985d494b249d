//====================================================================================
//  클라이언트 에러 코드 (ErrorCodeMgr.Process / ProcessClientFatalError 에 넘긴다; DefineError.ERROR_NO 의 번호)
//====================================================================================
public class ERROR_CODE
{
	public const int FILE_READ_ERROR			= (int)DefineError.ERROR_NO.LOAD_RESOURCE_FONT;		// 로그인 씬 폰트 로딩 실패
	public const int ALL_RES_DOWNLOAD_FAILED	= (int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_PVP;	// PVP 씬 리소스 실패
	public const int IN_GAME_SCENE_LOAD_ERROR	= (int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_IN_GAME;	// (추정)
}
