//====================================================================================
//  캐릭터 FSM 상태 ID (ChangeState(int) 에 넘기므로 int 상수; 값은 DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID)
//====================================================================================
public class BSSTATE_TYPE
{
	public const int IDLE			= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.IDLE;
	public const int KNOCKDOWN_UP	= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.KONCKDOWN_UP;
}
