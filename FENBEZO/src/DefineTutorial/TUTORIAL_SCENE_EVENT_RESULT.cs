namespace DefineTutorial
{
	// 튜토리얼 씬 이벤트 결과
	public enum TUTORIAL_SCENE_EVENT_RESULT
	{
		NONE = 0,
	}
}
