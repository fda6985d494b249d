using SolriRel;

///=========================================================================================================
/// Quest를 관리하는 모든 UI에 대해서 공용으로 사용합니다.
/// 과제 창이 켜지면 과제의 정보를 과제창에 전달해 주는 역활입니다.
/// 과제 창은 전달된 데이터에 의해서 Setup을 하고 출력합니다.
///=========================================================================================================
public class UIQuestCompleteScrollView : UI_BaseEntity
{
	public override void init()
	{
		base.init();
		Tag = typeof(UIQuestCompleteScrollView).Name;
	}

	public override void reset()
	{
		base.reset();
	}
}
