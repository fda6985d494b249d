//====================================================================================
//  게임 enum 모음
//====================================================================================
public class DefineEnumGame
{
	public enum EnChaState
	{
		ACT = (int)DefineGamePlay.BS_PLAYER_FSM_STATE_TYPE_ID.ANI_PLAY,	// 스킬 애니 ID 를 인자로 받는 애니 재생 상태
	}
}
