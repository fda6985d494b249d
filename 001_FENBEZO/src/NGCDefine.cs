//====================================================================================
//  NGC Define
//====================================================================================
public class NGCDefine
{
	public enum BOSS_CLEAR_CUT_SCENE
	{
		NONE = 0,	// 컷신 없음
	}

	// 리더 버프 종류 (NGCBuffInfo 에 넘긴다; 값은 Bratevia.Chatting.GSToMain.E_SUB_TYPE_BUY_LEADER_BUFF 와 같게 둠)
	public enum LEADER_BUFF_TYPE
	{
		PVP = 1,
	}
}
