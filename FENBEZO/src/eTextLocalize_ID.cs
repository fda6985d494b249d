//====================================================================================
//  텍스트 ID (FLLocalizeMgr.Find / ShowDlg 에 넘긴다; DefineBuiltInTextID 참고)
//====================================================================================
public enum eTextLocalize_ID
{
	TEXTLOCALIZE_ID_OK							= 1005002,	// DefineNGCGamePlay.TEXT_ID_OK
	TEXTLOCALIZE_ID_CANCEL						= 1005001,	// DefineNGCGamePlay.TEXT_ID_Cancel
	TEXTLOCALIZE_ID_INGAME_CLEAR_TIME			= (int)DefineBuiltInTextID.Result_ClearTime,
	TEXTLOCALIZE_ID_INGAME_RESULT_TOTAL_GET_EXP	= (int)DefineBuiltInTextID.Result_Exp,
	TEXTLOCALIZE_ID_MSGBOX_EXIT_GAME			= 0,		// 값은 근거 없음: 게임 종료 확인 텍스트 ID 를 찾지 못함
}
