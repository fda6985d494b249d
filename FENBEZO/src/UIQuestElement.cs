/*
 * Fills one quest row from the quest table and QuestMgr. Apply looks the quest up by questID and,
 * if it is found, sets the icon, title, reward icons, button, completion mark and progress bar in
 * that order. Reward icons come from each reward set's first item, matched against the inspector
 * icon name list, and are centered over a background sized to the reward count. The button and the
 * completion mark both follow the quest's complete type. Clicks are forwarded to the linked tab,
 * and reward requests go to the web manager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SolriRel;
using static DefineNGCGamePlay;

public class UIQuestElement : MonoBehaviour
{
    /// <summary>
    /// Fixed pool of reward slots; its length caps how many reward sets are shown.
    /// </summary>
    public UISprite[]       m_RewardIcon = null;
    public UILabel          m_RewardAmount = null;
    public UISprite         m_RewardBg = null;
    public UILabel          m_QuestName = null;
    public UILabel          m_QuestTime = null;
    public UILabel          m_QuestPercent = null;
    public UISprite         m_QuestProgress = null;
    public UISprite         m_QuestIcon = null;
    public UIButton         m_Button = null;
    public UILabel          m_ButtonTxt = null;
    public GameObject       m_CompleteObject = null;
    /// <summary>
    /// Maps an icon type to a sprite name. The first non-null entry with a matching type wins, and
    /// a type with no entry leaves its slot disabled.
    /// </summary>
    public List<UIQuestRewardIconName> m_RewardIconNameList = new List<UIQuestRewardIconName>();
    public Color            m_RewardGoldColor;
    public Color            m_RewardJewelColor;
    public int              m_IconSize;

    int                     m_QuestID = 0;

    /// <summary>
    /// Receives OnQuestClick with this row's quest ID; when null, clicks are dropped.
    /// </summary>
    GameObject              m_LinkedTab = null;
    
    public int questID
    {
        get { return m_QuestID; }
        set { m_QuestID = value; }
    }

    public GameObject linkedTab
    {
        get { return m_LinkedTab; }
        set { m_LinkedTab = value; }
    }

    /// <summary>
    /// Shows the time left as close ticks minus DateTime.Now ticks. A close value of zero or less
    /// leaves the label as it is, and a passed deadline prints 00:00:00. Hours use TotalHours, so
    /// they do not wrap at a day: 1 day 2 h 3 m 4 s left prints 26:03:04.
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

    /// <summary>
    /// UI 요소들 세팅.
    /// </summary>
    public void Apply()
    {
        DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
        if (dbQuest != null)
        {
            float percent = QuestMgr.Instance.GetCompletePercent(questID);

            ApplyQuestIcon(dbQuest);
            ApplyQuestName(dbQuest);
            ApplyRewardObject(dbQuest);
            ApplyButtonObject();
            ApplyCompleteObject();
            ApplyQuestPercent(percent);            
        }
    }

    void ApplyQuestIcon(DBQuest dbQuest)
    {
        m_QuestIcon.spriteName = dbQuest.IconName;
    }

    void ApplyQuestName(DBQuest dbQuest)
    {
        // A quest alone in its group shows just its localized title. In a larger group its order
        // number is prefixed, so order 2 gives [2] before the title.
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

    void ApplyQuestPercent(float questPercent)
    {
        // The text scales the fraction, so 0.4567 prints 45.67%, while the bar takes the raw
        // fraction as its fill amount.
        m_QuestPercent.text = string.Format("{0:F2}%", questPercent * 100.0f);
        m_QuestProgress.fillAmount = questPercent;
    }

    /// <summary>
    /// 보상 오브젝트.
    /// </summary>
    /// <param name="dbQuest"></param>
    void ApplyRewardObject(DBQuest dbQuest)
    {
        // 보상 아이콘 전부를 비활성화한다.
        foreach(UISprite rewardIcon in (m_RewardIcon))
        {
            rewardIcon.enabled = false;
        }

        // All slots and the amount label are hidden first, so rewards from an earlier Apply do not
        // remain.
        m_RewardAmount.enabled = false;

        int order = 0;
        // The layout count is the number of reward set IDs capped at the slot count, so 5 IDs and
        // 3 slots give 3. It counts IDs, not the sets that actually yield an icon.
        int nRewardCount = (m_RewardIcon.Length >= dbQuest.RewardSetIDs.Count) ? dbQuest.RewardSetIDs.Count : m_RewardIcon.Length;

        foreach(int rewardSetID in (dbQuest.RewardSetIDs))
        {
            // order advances only for sets that produce an icon, so a missing or empty set leaves
            // no gap between slots.
            if (order >= m_RewardIcon.Length)
                break;

            DBRewardSet dbRewardSet = NGCDataMgr.Instance.DBNRewardSetDic.Get(rewardSetID);
            if (dbRewardSet != null && dbRewardSet.Items.Count > 0)
            {
                UIQuestRewardIconName.QUEST_REWARD_ICON_TYPE eIconType;
                // Only the first item of a set decides its icon and, for gold or jewel, the amount
                // shown.
                eIconType = UIQuestRewardIconName.GetIconType((E_REWARD_TYPE)dbRewardSet.Items[0].Type,
                                                               dbRewardSet.Items[0].ItemID);

                SwitchingEnableRewardIcon(m_RewardIcon[order], eIconType);
                Vector3 vLocalPos = m_RewardIcon[order].transform.localPosition;

                // 보상아이템이 1개 이고 탭에 적은 위치에 표시해야 할 경우
                if (nRewardCount <= 1 && (eIconType == UIQuestRewardIconName.QUEST_REWARD_ICON_TYPE.GOLD || eIconType == UIQuestRewardIconName.QUEST_REWARD_ICON_TYPE.JEWEL))
                {
                    // Reward Icon과 배경박스의 중앙에 위치하기 위해 Local Position 조정.
                    vLocalPos.x = -((m_RewardIcon.Length-1) * (m_IconSize/2));
                    // A single gold or jewel reward keeps the first-slot position, and the
                    // background spans every slot to make room for the amount. With 3 slots of
                    // size 40 the icon sits at x = -40 and the background is 120 wide.
                    m_RewardBg.width = m_IconSize * m_RewardIcon.Length;
                    // The amount is the item's Min value, colored with the jewel or gold color
                    // from the inspector.
                    DefineNGCGamePlay.ShowWealth(m_RewardAmount, dbRewardSet.Items[0].Min);
                    switch (eIconType)
                    {
                        case UIQuestRewardIconName.QUEST_REWARD_ICON_TYPE.JEWEL: m_RewardAmount.color = m_RewardJewelColor; break;
                        case UIQuestRewardIconName.QUEST_REWARD_ICON_TYPE.GOLD: m_RewardAmount.color = m_RewardGoldColor; break;
                    }
                }
                else
                {
                    // 보상 아이템이 여러개 일 경우 Reward Icon과 배경박스의 중앙에 위치하기 위해 Local Position 조정.
                    vLocalPos.x = -((nRewardCount - 1) * (m_IconSize / 2)) + (m_IconSize * order);
                    // Several rewards are spaced one slot apart around the center: 3 rewards of
                    // size 40 land at x = -40, 0 and 40 on a 120-wide background. m_IconSize / 2
                    // is integer division, so an odd size rounds down.
                    m_RewardBg.width = m_IconSize * nRewardCount;
                }

                m_RewardIcon[order].transform.localPosition = new Vector3(vLocalPos.x, vLocalPos.y, vLocalPos.z);

                order++;
            }
        }
    }

    void ApplyButtonObject()
    {
        // Progress dims the button and disables its collider, reward ready brightens and enables
        // it, and reward complete dims and disables it again. Any other complete type leaves the
        // button unchanged.
        QUEST_COMPLETE_TYPE eQuestCompleteType = QuestMgr.Instance.GetCompleteType(questID);
        switch (eQuestCompleteType)
        {
            case QUEST_COMPLETE_TYPE.QUEST_PROGRESS: ProgressButton(); break;
            case QUEST_COMPLETE_TYPE.REWARD_READY: RewardButton(); break;
            case QUEST_COMPLETE_TYPE.REWARD_COMPLETE: CompleteButton(); break;
        }
    }

    void ApplyCompleteObject()
    {
        QUEST_COMPLETE_TYPE eQuestCompleteType = QuestMgr.Instance.GetCompleteType(questID);
        switch(eQuestCompleteType)
        {
            case QUEST_COMPLETE_TYPE.QUEST_PROGRESS: DisableCompleteObject(); break;
            case QUEST_COMPLETE_TYPE.REWARD_READY: DisableCompleteObject(); break;
            case QUEST_COMPLETE_TYPE.REWARD_COMPLETE: EnableCompleteObject(); break;
        }
    }

    /// <summary>
    /// 보상에 해당하는 Sprite 활성/비활성화.
    /// </summary>
    void SwitchingEnableRewardIcon(UISprite sprite, UIQuestRewardIconName.QUEST_REWARD_ICON_TYPE iconType)
    {
        foreach (UIQuestRewardIconName rewardIconName in (m_RewardIconNameList))
        {
            if(rewardIconName != null && iconType == rewardIconName.m_IconType)
            {
                sprite.spriteName = rewardIconName.m_IconName;
                sprite.enabled = true;
                break;
            }
        }
    }

    /// <summary>
    /// Each button helper sets the label text and alpha, the default color's alpha and the
    /// collider, then calls UpdateColor so the button shows the new default color.
    /// </summary>
    void ProgressButton()
    {
        if (m_ButtonTxt != null)
        {
            m_ButtonTxt.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Quest_OnProgress);
            m_ButtonTxt.alpha = 0.5f;
        }

        if (m_Button != null)
        {
            Color tmpColor = m_Button.defaultColor;
            m_Button.defaultColor = new Color(tmpColor.r, tmpColor.g, tmpColor.b, 0.5f);
            m_Button.collider.enabled = false;
            m_Button.UpdateColor(true, true);
        }
    }

    void RewardButton()
    {
        if (m_ButtonTxt != null)
        {
            m_ButtonTxt.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Quest_RewardWait);
            m_ButtonTxt.alpha = 1.0f;
        }

        if (m_Button != null)
        {
            Color tmpColor = m_Button.defaultColor;
            m_Button.defaultColor = new Color(tmpColor.r, tmpColor.g, tmpColor.b, 1.0f);
            m_Button.collider.enabled = true;
            m_Button.UpdateColor(true, true);
        }
    }

    void CompleteButton()
    {
        if (m_ButtonTxt != null)
        {
            m_ButtonTxt.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Quest_End);
            m_ButtonTxt.alpha = 0.5f;
        }

        if (m_Button != null)
        {
            Color tmpColor = m_Button.defaultColor;
            m_Button.defaultColor = new Color(tmpColor.r, tmpColor.g, tmpColor.b, 0.5f);
            m_Button.collider.enabled = false;
            m_Button.UpdateColor(true, true);
        }
    }

    void EnableTime()
    {
        m_QuestTime.enabled = true;
    }

    void DisableTime()
    {
        m_QuestTime.enabled = false;
    }

    void EnableCompleteObject()
    {
        if (m_CompleteObject != null)
        {
            m_CompleteObject.SetActive(true);
        }
    }

    void DisableCompleteObject()
    {
        if (m_CompleteObject != null)
        {
            m_CompleteObject.SetActive(false);
        }
    }

    /// <summary>
    /// 선택시.
    /// </summary>
    public void SelectElement()
    {
    }

    /// <summary>
    /// 비선택시.
    /// </summary>
    public void UnselectElement()
    {
    }

    // 퀘스트 정보를 눌러서 퀘스트의 더 상세한 정보를 확인하는 메시지
    void OnQuestClick()
    {
        // A tab without an OnQuestClick receiver ignores the message.
        if (linkedTab != null)
        {
            linkedTab.SendMessage("OnQuestClick", questID, SendMessageOptions.DontRequireReceiver);
        }
    }

    // 보상 받기
    void OnReward()
    {
        // The request is sent only while the app's useQuest flag is on and the quest is still in
        // the table. It carries the quest's category, ID and chain quest ID.
        if (ComNGCApp.root.useQuest == true)
        {
            DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
            if(dbQuest != null)
            {
                NGCWCFWebMgr.Instance.Process(new NGCWCFWebQuestReward(dbQuest.Category, dbQuest.ID, dbQuest.ChainQuestID), WCFWEB_PROTOCOL_ID.QUEST_REWARD);
            }
        }
    }
}
