//====================================================================================
//  몬스터 FSM 상태 (값은 DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID)
//====================================================================================
public class NGCMonsterBase
{
	public enum ANI_TYPE
	{
		CHASE	= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.CHASE,
		OBSERVE	= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.OBSERVE,
	}
}
