/*
 * Coordinates the quest window. It routes quest-list data, refresh notices and completion counts
 * to the per-category tabs in m_TabList, tracks which tab is selected, and drives the bulk-reward
 * and achievement requests. Category numbers map to tabs by subtracting one, so data for category
 * N lands in m_TabList[N - 1]. Opening goes through EnablePanel. Close clears each tab's data
 * before hiding, so the next open rebuilds the lists from new requests. The countdown label is
 * recomputed every frame from the shared app clock.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIQuestPanel : UI_ActionControl_Popup
{
    /// <summary>
    /// Set in Awake, so it points at the most recently awakened panel; other code reaches the panel
    /// through it.
    /// </summary>
    public static UIQuestPanel root = null;

    private const int DEFAULT_SELECT_TAB_INDEX = 0;

    public List<UIQuestTab> m_TabList = new List<UIQuestTab>();

    public UILabel m_QuestNotice;

    public UIButton m_AllReceiveButton;

    public UILabel m_AllReceiveButtonTxt;

    /// <summary>
    /// -1 means no tab has been selected yet, which SelectTab checks before it tries to unselect a
    /// previous tab.
    /// </summary>
    private int m_CurSelTabIndex = -1;

    private void Update()
    {
        UpdateTime();
    }

    private void UpdateTime()
    {
        // Only the clock part of the base time is used: a refresh hour of 24 and a current time of
        // 18:30:00 give 05:30:00 left, which is formatted into the localized notice.
        TimeSpan curTime = new TimeSpan(ComNGCApp.root.BaseTime.DateTime.Hour, ComNGCApp.root.BaseTime.DateTime.Minute, ComNGCApp.root.BaseTime.DateTime.Second);
        TimeSpan maxTime = new TimeSpan(NGCDataMgr.Instance.DataVar.questInfo.questRefreshTime, 0, 0);

        m_QuestNotice.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Quest_RefreshTime_Hour, DefineNGCGamePlay.TO_TEXT_TIME(maxTime - curTime));
    }

    private void Awake()
    {
        root = this;
    }

    public void GatherQuestList(int categoryType, List<int> questIDs)
    {
        // The tab is looked up once. Quests are still filtered by category below, and a category
        // of 0 accepts every quest ID.
        UIQuestTab tab = GetTab((DefineNGCGamePlay.QUEST_CATEGORY_TYPE)categoryType);
        if (questIDs != null)
        {
            foreach (int questID in questIDs)
            {
                DBQuest questData = NGCDataMgr.Instance.DBNQuestDic.Get(questID);

                if (questData != null)
                {
                    if (questData.Category == categoryType || categoryType == 0)
                    {
                        if (tab != null)
                        {
                            // Searches the tab's data list for this quest ID; the ID is added only
                            // when that lookup yields zero or less, so an entry already present is
                            // not appended again.
                            int tmpIndex = tab.dataMgr.list.Find((int _questID) => { return _questID == questData.ID; });

                            if (tmpIndex <= 0)
                            {   // 중복 데이터 처리
                                tab.dataMgr.AddData(questData.ID);
                            }
                        }
                    }
                }
            }
        }

        if (tab != null)
        {
            // Runs even when questIDs is null, so the tab's infinite scroll view is always
            // (re)built or extended to the current data count.
            tab.CreateScrollView();
        }
    }

    public void ClearQuest()
    {
        foreach (UIQuestTab tab in m_TabList)
        {
            if (tab != null)
            {
                tab.ClearQuest();
            }
        }
    }

    /// <summary>
    /// Empties only each tab's ID list; element objects created through AddQuest are removed
    /// separately by ClearQuest.
    /// </summary>
    public void ClearData()
    {
        foreach (UIQuestTab tab in m_TabList)
        {
            if (tab != null)
            {
                tab.dataMgr.ClearData();
            }
        }
    }

    public void SelectDefaultTab()
    {
        // Passing true makes the tab's first list request carry the reward flag (see
        // UIQuestTab.GatherQuestList); the tab's select button is then triggered through
        // ForceButtonClick.
        UIQuestTab selTab = SelectTab(DEFAULT_SELECT_TAB_INDEX, true);
        if (selTab != null)
        {
            selTab.ForceButtonClick();
        }
    }

    public void NotifyTab()
    {
        foreach (UIQuestTab tab in m_TabList)
        {
            tab.NotifyTab();
        }
    }

    // 특정 퀘스트 정보 갱신
    public void NotifyQuest(int questID)
    {
        // The tab is found from the quest's own category in the data table, so callers pass only
        // the ID; IDs missing from the table are ignored.
        DBQuest questData = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
        if (questData != null)
        {
            UIQuestTab tab = GetTab((DefineNGCGamePlay.QUEST_CATEGORY_TYPE)questData.Category);
            if (tab != null)
            {
                tab.NotifyQuest(questID);
            }
        }
    }

    public void TabCompleteCheck(DefineNGCGamePlay.QUEST_CATEGORY_TYPE questCatecoryType)
    {
        UIQuestTab tab = GetTab(questCatecoryType);
        if (tab != null)
        {
            tab.TabCompleteCheck();
        }
    }

    public void SetCompleteCount(NGCWCFWebAPIQuestCountVo[] questCountList)
    {
        if (questCountList != null)
        {
            foreach (NGCWCFWebAPIQuestCountVo countData in questCountList)
            {
                if (countData != null)
                {
                    // Each entry carries a category and its rewardable count; null entries and
                    // categories without a tab are skipped.
                    UIQuestTab tab = GetTab((DefineNGCGamePlay.QUEST_CATEGORY_TYPE)countData.QuestCategoryType);
                    if (tab != null)
                    {
                        tab.SetCompleteCount(countData.QuestRewardAbleCount);
                    }
                }	
            }
        }
    }
 
    public void EnablePanel()
    {
        // Lobby character rotation is turned off while the panel is open and restored by
        // DiasblePanel, and the tutorial location pushed here is popped there, so the two calls
        // must stay paired.
        LobbyMgr.root.controlRotCharacterInLobby( false );
        this.gameObject.SetActive(true);

        TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Quest, false);

        // Quest Panel Open 상태에서 NEW 표시 끄기
        LobbyMgr.root.UI_Main.UpdateNewQuest(false);
    }

    public void DiasblePanel()
    {
        LobbyMgr.root.controlRotCharacterInLobby( true );
        this.gameObject.SetActive(false);

        TutorialMgr.Instance.PopLocation();
    }

    /// <summary>
    /// Reached from UIQuestTab.OnTabClick through SendMessage, carrying that tab's zero-based
    /// index.
    /// </summary>
    public void OnTabClick(int p_TabIndex)
    {
        SelectTab(p_TabIndex, false);
    }

    private UIQuestTab GetTab(DefineNGCGamePlay.QUEST_CATEGORY_TYPE questCatecoryType)
    {
        // ALL has no tab of its own, so callers receive null here and must check for it.
        if (questCatecoryType == DefineNGCGamePlay.QUEST_CATEGORY_TYPE.ALL)
        {
            return null;
        }

        // Categories are 1-based against the 0-based list: category 3 resolves to m_TabList[2]. A
        // value beyond the list size throws.
        return m_TabList[(int)questCatecoryType - 1];
    }

    private UIQuestTab SelectTab(int p_SelectIndex, bool isFirstSelect)
    {
        // Only the upper bound is checked. The previous tab is unselected first, which hides its
        // scroll and resets its paging before the new tab requests data.
        if (m_TabList.Count > p_SelectIndex)
        {
            if (m_CurSelTabIndex >= 0)
            {
                m_TabList[m_CurSelTabIndex].UnselectTab();
            }

            m_CurSelTabIndex = p_SelectIndex;

            m_TabList[m_CurSelTabIndex].SelectTab(isFirstSelect);

            return m_TabList[m_CurSelTabIndex];
        }

        return null;
    }

    public void AddQuest(DefineNGCGamePlay.QUEST_CATEGORY_TYPE questCatecoryType, int questID)
    {
        UIQuestTab tab = GetTab(questCatecoryType);
        if (tab != null)
        {
            tab.AddQuest(questID);
        }
    }

    public void RemoveQuest(DefineNGCGamePlay.QUEST_CATEGORY_TYPE questCatecoryType, int questID)
    {
        UIQuestTab tab = GetTab(questCatecoryType);
        if (tab != null)
        {
            tab.RemoveQuest(questID);
        }
    }

    public GameObject GetQuest(DefineNGCGamePlay.QUEST_CATEGORY_TYPE questCatecoryType, int questID)
    {
        GameObject obj = null;

        UIQuestTab tab = GetTab(questCatecoryType);
        if (tab != null)
        {
            obj = tab.GetQuest(questID);
        }

        return obj;
    }

    public void NextQuest(int questID)
    {
        DBQuest questData = NGCDataMgr.Instance.DBNQuestDic.Get(questID);
        if (questData != null)
        {
            UIQuestTab tab = GetTab((DefineNGCGamePlay.QUEST_CATEGORY_TYPE)questData.Category);
            if (tab != null)
            {
                tab.NextQuest(questID);
            }
        }
    }

    public void NextPage(DefineNGCGamePlay.QUEST_CATEGORY_TYPE questCatecoryType)
    {
        UIQuestTab tab = GetTab(questCatecoryType);
        if (tab != null)
        {
            tab.NextPage();
        }
    }

    /// <summary>
    /// Data is cleared before hiding so that reopening starts from empty lists.
    /// </summary>
    protected override void Close()
    {
        ClearData();
        DiasblePanel();
    }

    public void ApplyAllReceiveButton(int rewardableCount)
    {
        // With nothing to claim, the button is drawn at half opacity and its collider is disabled
        // so it cannot be pressed; UpdateColor is then called so the changed default color is
        // shown.
        float btnAlpha = (rewardableCount > 0) ? 1.0f : 0.5f;

        m_AllReceiveButtonTxt.alpha = btnAlpha;
        Color defaultColor = m_AllReceiveButton.defaultColor;
        m_AllReceiveButton.defaultColor = new Color(defaultColor.r, defaultColor.g, defaultColor.b, btnAlpha);
        m_AllReceiveButton.collider.enabled = (rewardableCount > 0) ? true : false;
        m_AllReceiveButton.UpdateColor(true, true);
    }

    private void OnAllReceiveReward()
    {
        // Asks for confirmation first; only the OK callback, AllReceiveRewardProcess, sends the
        // request.
        BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.QuestReward_Ask_AllItem, BSModalDlgMgr.TYPE.OKCANCEL, AllReceiveRewardProcess, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
    }

    private void AllReceiveRewardProcess()
    {
        NGCWCFWebQuestRewardAll questRewardAll = new NGCWCFWebQuestRewardAll();
        NGCWCFWebMgr.Instance.Process(questRewardAll, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.QUEST_REWARD_ALL);
    }

    private void OnAchievement()
    {
        // Achievements are handled only when useWELVIVIK is set. Guests are first offered an
        // account link through InterlockLogin. Other players run the account achievement step,
        // which calls back into BringAchievementList to request the list from the server.
        if (ComNGCApp.root.useWELVIVIK == true)
        {
            if (NPAccountMgr.Instance.IsGuest() == true)
            {
                BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.GooglePlayGame_GuestLogin, BSModalDlgMgr.TYPE.OKCANCEL, InterlockLogin, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            }
            else
            {
                NPAccountMgr.Instance.AchivementProcess(BringAchievementList);
            }
        }
    }

    private void BringAchievementList()
    {
        NGCWCFWebAchievementList process = new NGCWCFWebAchievementList();
        NGCWCFWebMgr.Instance.Process(process, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ACHIEVEMENT_LIST);
    }

    private void InterlockLogin()
    {
        // Checked again here because this runs later, from the dialog's OK callback.
        if (ComNGCApp.root.useWELVIVIK == true)
        {
            NPAccountMgr.Instance.InterlockLogin();
        }
    }
}
