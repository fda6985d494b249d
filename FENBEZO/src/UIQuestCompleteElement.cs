using SolriRel;

///=========================================================================================================
/// Quest Complete Element를 관리하는 UI 입니다.
/// UIQuestCompleteElement의 Apply() 메서드를 외부에서 호출해야 합니다.
///=========================================================================================================
public class UIQuestCompleteElement : UnityEngine.MonoBehaviour
{
	public UILabel m_QuestName;
	public UISprite m_QuestIcon;

	public int questID { get; set; }

	public void Apply()
	{
		DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
		if (dbQuest != null) {
			ApplyQuestIcon(dbQuest);
			ApplyQuestName(dbQuest);
		}
	}

	private void ApplyQuestIcon(DBQuest dbQuest)
	{
		// # IconName does not use Format.
		m_QuestIcon.spriteName = dbQuest.IconName;
	}

	private void ApplyQuestName(DBQuest dbQuest)
	{
		// # Quest의 Order가 1이하 인 경우는 처리하지 않는다.
		if (QuestMgr.Instance.GetQuestGroupCount(questID) <= 1) {
			m_QuestName.text = FLLocalizeMgr.Instance.Find(dbQuest.QuestTitleTextID);
		} else {
			int questOrder = QuestMgr.Instance.GetQuestOrderNo(questID);
			string questTitle = FLLocalizeMgr.Instance.Find(dbQuest.QuestTitleTextID);
			m_QuestName.text = string.Format("[{0}]{1}", questOrder, questTitle);
		}
	}
}
