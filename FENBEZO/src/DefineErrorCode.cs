//====================================================================================
//  에러 코드 (ErrorCodeMgr.Process(int ...) 에 넘긴다; DefineError.ERROR_NO 의 번호)
//====================================================================================
public class DefineErrorCode
{
	public const int Server_Return_Data_Error			= (int)DefineError.ERROR_NO.SERVER_DATA_APPLY_ERROR;
	public const int Server_Defense_UserFloor_Not_Found	= (int)DefineError.ERROR_NO.SERVER_DATA_APPLY_ERROR;	// 값은 근거 없음
}
