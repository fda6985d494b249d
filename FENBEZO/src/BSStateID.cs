//====================================================================================
//  FSM 상태 ID (FSM TypeID 와 그대로 비교하므로 int 상수; 값은 DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID)
//====================================================================================
public class BSStateID
{
	public const int ATTACK		= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.ATTACK;
	public const int PLAY_VIDEO	= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.ANI_PLAY;	// 애니 재생 상태 (추정)
}
