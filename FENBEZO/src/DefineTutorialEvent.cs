//====================================================================================
//  튜토리얼 이벤트 (TutorialMgr.recvEvent 에 넘긴다)
//====================================================================================
public class DefineTutorialEvent
{
	public const int SKILL_QSLOT_STORE = (int)DefineTutorial.TUTORIAL_NO.SKILL;	// 스킬 설정 튜토리얼 (추정)
}
