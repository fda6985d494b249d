//====================================================================================
//  오브젝트 조건 비트 (MyBitMask.ClearBit(int) 의 비트 번호이므로 int 상수)
//  값은 근거 없음: DefineGamePlay.UNIT_CONDITION_TYPE 와 CONDITION_BIT 다음 비트
//====================================================================================
public class OBJ_CONDITION_BIT
{
	public const int MOVE		= (int)DefineGamePlay.CONDITION_BIT.ANIM_KEEP_ATTACK_OR_DEATH + 1;
	public const int STOP_MOVE	= (int)DefineGamePlay.CONDITION_BIT.ANIM_KEEP_ATTACK_OR_DEATH + 2;
}
