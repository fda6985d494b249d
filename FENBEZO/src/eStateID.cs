//====================================================================================
//  캐릭터 FSM 상태 (값은 DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID)
//====================================================================================
public enum eStateID
{
	IDLE	= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.IDLE,
	RUN		= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.MOVE,
}
