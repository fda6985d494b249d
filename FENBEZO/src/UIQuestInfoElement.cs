/*
 * Shows one row of the quest detail list. Apply reads the quest by questID and sets its icon,
 * title and progress, then hides the selection bar. Progress is judged against selQuestID, and
 * clicks are sent with this row's quest ID to msgObject, which UIQuestInfo sets to itself.
 */
using SolriRel;
using UnityEngine;
using System;
using static DefineNGCGamePlay;

public class UIQuestInfoElement : MonoBehaviour
{
    public UILabel m_QuestName = null;
    public UILabel m_QuestTime = null;
    public UILabel m_QuestPercent = null;
    public UISprite m_QuestProgress = null;
    public UISprite m_SelectBar = null;
    public UISprite m_QuestIcon = null;

    int m_QuestID = 0;
    int m_SelQuestID = 0;

    GameObject m_MsgObject = null;

    public int questID
    {
        get { return m_QuestID; }
        set { m_QuestID = value; }
    }

    public int selQuestID
    {
        get { return m_SelQuestID; }
        set { m_SelQuestID = value; }
    }

    public GameObject msgObject
    {
        get { return m_MsgObject; }
        set { m_MsgObject = value;}
    }

    /// <summary>
    /// The countdown is close ticks minus now ticks, shown as hours:minutes:seconds with hours not
    /// wrapped at a day. It prints 00:00:00 once the deadline has passed and makes no change when
    /// the close value is zero or less.
    /// </summary>
    void UpdateTime()
    {
        DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
        if (dbQuest == null)
            return;

        long lTicks = Convert.ToInt64(dbQuest.QuestCloseTicks);
        if (lTicks <= 0)
            return;

        long localTicks = lTicks - DateTime.Now.Ticks;
        TimeSpan localTimeSpan = new TimeSpan(localTicks);

        int hour = 0;
        int minute = 0;
        int second = 0;

        // 마감이 지난경우 00:00:00으로 출력
        if (localTicks >= 0)
        {
            hour = (int)localTimeSpan.TotalHours;
            minute = localTimeSpan.Minutes;
            second = localTimeSpan.Seconds;
        }

        ApplyQuestTime(hour, minute, second);
    }

    public void Apply()
    {
        DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
        if (dbQuest != null)
        {
            ApplyQuestIcon(dbQuest);
            ApplyQuestName(dbQuest);
            ApplyQuestPercent();
        }
        DisableSelectBar();
    }

    void ApplyQuestIcon(DBQuest dbQuest)
    {
        m_QuestIcon.spriteName = dbQuest.IconName;
    }
    
    void ApplyQuestName(DBQuest dbQuest)
    {
        // A quest in a group of more than one gets its order number in brackets before the title.
        if (QuestMgr.Instance.GetQuestGroupCount(questID) <= 1)
        {
            m_QuestName.text = FLLocalizeMgr.Instance.Find(dbQuest.QuestTitleTextID);
        }
        else
        {
            int questOrder = QuestMgr.Instance.GetQuestOrderNo(questID);
            string questTitle = FLLocalizeMgr.Instance.Find(dbQuest.QuestTitleTextID);
            m_QuestName.text = string.Format("[{0}]{1}", questOrder, questTitle);
        }
    }

    void ApplyQuestTime(int hour, int minute, int second)
    {
        m_QuestTime.text = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
    }

    void ApplyQuestPercent()
    {
        // Both quests must be in the table. A row whose SortIndex is below the selected quest's
        // counts as done, and one above counts as not started. Only the row with the same
        // SortIndex reads live progress, falling back to 0 if QuestMgr has no such quest. With
        // selected SortIndex 3, a row at 2 shows 100.00% and a row at 4 shows 0.00%.
        DBQuest selQuest = NGCDataMgr.Instance.DBNQuestDic.Get(selQuestID);
        DBQuest orgQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
        float percent = 0.0f;
        if (selQuest.SortIndex > orgQuest.SortIndex)
        {
            percent = 1.0f;
        }
        else if(selQuest.SortIndex < orgQuest.SortIndex)
        {
            percent = 0.0f;
        }
        else
        {
            QuestElement quest = QuestMgr.Instance.GetQuest(questID);
            if (quest != null)
            {
                percent = quest.GetCompletePercent();
            }
        }

        m_QuestPercent.text = string.Format("{0:F2}%", percent * 100.0f);
        m_QuestProgress.fillAmount = percent;
    }

    void EnableSelectBar()
    {
        m_SelectBar.enabled = true;
    }

    void DisableSelectBar()
    {
        m_SelectBar.enabled = false;
    }

    void EnableTime()
    {
        m_QuestTime.enabled = true;
    }

    void DisableTime()
    {
        m_QuestTime.enabled = false;
    }

    /// <summary>
    /// 선택 표시시.
    /// </summary>
    public void SelectElement()
    {
        EnableSelectBar();
    }

    /// <summary>
    /// 선택 표시 끔.
    /// </summary>
    public void UnselectElement()
    {
        DisableSelectBar();
    }

    // 퀘스트 정보열을 눌렀을 때.
    public void OnQuestInfoClick()
    {
        // Without a target the click is dropped, and a target lacking OnQuestInfoClick ignores it.
        if(msgObject != null)
        {
            msgObject.SendMessage("OnQuestInfoClick", questID, SendMessageOptions.DontRequireReceiver);
        }
    }
}
