//====================================================================================
//  캐릭터 FSM 상태 (값은 DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID)
//====================================================================================
public class BSFSMDungeon
{
	public enum STATE_TYPE
	{
		WAIT		= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.IDLE,
		RUN			= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.MOVE,
		HIT_UP_DOWN	= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.KONCKDOWN,	// (추정)
	}
}
