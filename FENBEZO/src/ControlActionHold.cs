//====================================================================================
//  컨트롤 행동 막기 (ControlActionBitMask 의 비트)
//====================================================================================
public class ControlActionHold
{
	public enum HOLD_TYPE
	{
		NOT_CONTROL = 1 << 1,	// 값은 근거 없음 (DefineGamePlay.CONTROL_ACTION_BITMASK 의 비트와 겹치지 않게 둠)
	}
}
