//====================================================================================
//  캐릭터 FSM 상태 ID (FSM TypeID 와 그대로 비교하므로 int 상수; 값은 DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID)
//====================================================================================
public class BSFsmState
{
	public class TYPE
	{
		public const int DIE			= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.DIE;
		public const int DAMAGE_DOWN	= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.KONCKDOWN;
		public const int BRING_ON		= (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.END + 1;	// 캐릭터 FSM 에 없는 상태: 값은 근거 없음
	}
}
