//====================================================================================
//  컷신 이벤트에서 쓰는 FSM 상태 (값은 DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID)
//====================================================================================
public enum STATE_PRIORITY_INDEX
{
	INPUT		= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.IDLE,		// 입력 가능 상태로 복귀
	CUTSCENE	= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.ANI_PLAY,	// 애니 ID 를 인자로 받는 애니 재생 상태 (보스에게도 쓰이지만 몬스터 ANI_PLAY 는 다른 번호)
}
