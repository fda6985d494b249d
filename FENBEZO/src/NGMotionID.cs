//====================================================================================
//  몬스터 모션 ID (ComBSAnimation 의 클립 인덱스; 값은 DefineGamePlay.ANIMATION_MONSTER_GEN_ID)
//====================================================================================
public enum NGMotionID
{
	MON_IDLE1			= (int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.IDLE,
	MON_RUN1			= (int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.MOVE,
	MON_TAKEOUT1		= (int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.SPAWN,
	MON_Turn_L_Fast		= (int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.TURN_L,
	MON_Turn_R_Fast		= (int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.TURN_R,
	MON_DAMAGE1			= (int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.HIT,
	MON_DAMAGE_STAND1	= (int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.HIT_STAND,
	MON_DOWN1			= (int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.HIT_UP,
	MON_DOWN_FRONT		= (int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.BE_PUSHED_DOWN,	// (추정)
	MON_DOWN_IDLE1		= (int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.KNOCKDOWN,		// (추정)
}
