namespace DefineTutorial
{
	// 튜토리얼 ID (int 로 넘기므로 int 상수; 값은 TUTORIAL_ID 의 번호)
	public class ID
	{
		public const int _12000200	= (int)TUTORIAL_ID.TYPE2_TOUCH_SUMMON;
		public const int _111000300	= (int)TUTORIAL_ID.TYPE3_OPEN_RECEIVED_SUMMON_CONSIGNMENT;
		public const int _121000200	= (int)TUTORIAL_ID.TYPE3_OPEN_OWENED_SUMMON_CONSIGNMENT;
		public const int _141000400	= (int)TUTORIAL_ID.TYPE3_OPEN_OWENED_SUMMON_COOPERATION;
	}
}
