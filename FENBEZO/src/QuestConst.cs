//====================================================================================
//  퀘스트 상수 (퀘스트 미션 텍스트 데이터의 Type 과 비교; 값은 근거 없음, 쓰는 곳의 순서대로 1부터)
//====================================================================================
public class QuestConst
{
	public enum E_QUEST_TYPE
	{
		LEVEL_UP = 1,
		LEVEL_RANGE_UP,
		BATTLE_WIN_LOSE_COUNT,
		DIE_COUNT,
		STAGE_CLEAR,
		ENCHANT_ACCESSORY,
		ENCHANT_ACCESSORY_LEVEL,
		FITTING_ACCESSORY,
	}
}
