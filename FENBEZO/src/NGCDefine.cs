//====================================================================================
//  NGC Define
//====================================================================================
public class NGCDefine
{
	public enum BOSS_CLEAR_CUT_SCENE
	{
		NONE = 0,	// 컷신 없음
	}

	// 리더 버프 종류 (NGCBuffInfo 에 넘긴다; 값은 DefineNGCGamePlay.InGameBuffType)
	public enum LEADER_BUFF_TYPE
	{
		PVP = (int)DefineNGCGamePlay.InGameBuffType.LEADER_PVP,
	}
}
