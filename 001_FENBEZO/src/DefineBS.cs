//====================================================================================
//  BS 몬스터 FSM 에서 사용하는 Define 모음
//====================================================================================
public class DefineBS
{
	// 몬스터 FSM 상태 ID: BSFSMCheckStateMonster 의 등록 순서이며 DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID 와 같은 값
	public enum FSM_MON_STATE
	{
		IDLE					= 1,
		CHASE					,
		HIT						,
		DIE						,
		RETURN					,
		ATTACK					,
		DISAPPEAR				,
		STUN					,
		BEPUSHED				,
		BEPULLED				,
		OBJECT_LIFT				,
		OBJECT_THROW			,
		OBJECT_CHASE			,
		OBJECT_MOVE				,
		OBJECT_IDLE				,
		DELAY					,
		KNOCKDOWN				,
		SLEEP					,
		SLEEP_IDLE				,
		WAKE_UP					,
		RANDOM_BACKDOWN_MOVE	,
		RANDOM_PATROL			,
		HIT_DOWN				,
		ATTACK_ANI_PLAY			,
		HITSTAND				,
		STOP_ICE				,
		SPAWN					,
		GUARD					,
		OBSERVE					,
		KNOCKDOWN_UP			,
		END						,
		STIFF					, // 굳음
		DIE_ANICURVE			,
		WAIT_GAME_CLEAR_PROC	,
	}
}
