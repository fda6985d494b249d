//====================================================================================
//  몬스터 FSM 상태 (값은 DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID)
//====================================================================================
public class BSMonsterFsm
{
	public enum STATE_TYPE
	{
		Idle				= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.IDLE,
		MoveToCharacter		= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.CHASE,
		Attack				= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.ATTACK,
		Observe				= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.OBSERVE,
		Dead				= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.DIE,
		payPunishmentGuard	= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.GUARD,
		payPunishmentFall	= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.KONCKDOWN,		// 공중 피격 후 착지
		payPunishmentAfter	= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.KONCKDOWN_UP,	// 넉다운 후
		payPunishmentStand	= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.IDLE,			// 스폰/가드 후 서기 (추정)
		payPunishmentMove	= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.BACKDOWN_MOVE,	// 가드/관찰과 번갈아 쓰는 이동 (추정)
		Find				= (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.END + 1,		// 몬스터 FSM 에 없는 상태: 값은 근거 없음
	}
}
