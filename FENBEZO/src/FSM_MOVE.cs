//====================================================================================
//  자동 사냥 캐릭터 FSM 상태 (값은 DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID)
//====================================================================================
public enum FSM_MOVE
{
	ON_IDLE		= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.IDLE,
	ON_CHASE	= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.CHASE,
	ON_ATTACK	= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.ATTACK,
}
