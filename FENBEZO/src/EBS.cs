//====================================================================================
//  캐릭터 FSM 상태 (값은 DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID)
//====================================================================================
public enum EBS
{
	STATE_IDLE		= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.IDLE,
	STATE_MOVE		= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.MOVE,
	STATE_SKILL		= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.ATTACK,
	STATE_ON_COMBO	= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.END + 1,	// 캐릭터 FSM 에 없는 상태: 값은 근거 없음
}
