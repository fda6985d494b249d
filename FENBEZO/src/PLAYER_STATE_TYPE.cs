//====================================================================================
//  캐릭터 FSM 상태 (값은 DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID)
//====================================================================================
public enum PLAYER_STATE_TYPE
{
	MOVE					= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.MOVE,
	ATTACK					= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.ATTACK,
	CHANGER_PUT_LIFT_IDLE	= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.OBJECT_LIFT_IDLE,
	CHANGED_PUT_LIFT_MOVE	= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.OBJECT_LIFT_MOVE,
}
