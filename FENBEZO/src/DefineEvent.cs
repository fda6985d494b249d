//====================================================================================
//  튜토리얼에 보내는 이벤트 (값은 DefineTutorial.EVENT_TYPE)
//====================================================================================
public class DefineEvent
{
	public enum EVENT
	{
		IN_GAME_CLEAR	= (int)DefineTutorial.EVENT_TYPE.INGAME_GAME_CLEAR,
		IN_GAME_ENTER	= (int)DefineTutorial.EVENT_TYPE.INGAME_GAME_ENTER,
	}
}
