/*
 * Defense reward window built from tabs. Initialize hides each tab and fills the RANKING tab from
 * the ranking set with key 2, then lays out every tab's rows. Selecting a tab shows its scroll
 * area and hides the previous one; OnExit hides the window and all tabs.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDefenseReward : MonoBehaviour {
    /// <summary>
    /// Index of the tab shown by SelectDefaultTab.
    /// </summary>
    private const int DEFAULT_SELECT_TAB_INDEX = 0;
    
    public UILabel m_Notice;
    
    public List<UIDefenseRewardTab> m_TabList = new List<UIDefenseRewardTab>();
    
    // 현재 Select 되어 있는 Tab
    private int m_CurSelTabIndex = 0;
    
    #region public Unity API
    
    // Initialize.
    public void Initialize() {
        foreach(UIDefenseRewardTab tab in m_TabList) {
            tab.Initialize();
        }
        
        // Ranking.
        DBRankingSet rsDB = NGCDataMgr.Instance.DBNRankingSetDic.Get(2);
        // Every non-null ranking entry becomes a row in the RANKING tab, with its reward ID and
        // its section bounds.
        foreach(DBRanking rank in rsDB.list) {
            if(rank != null) {
                InsertReward(UIDefenseRewardTab.TAB_TYPE.RANKING, rank.RankType, rank.RewardID1, rank.SectionMin, rank.SectionMax);
            }
        }
        
        foreach(UIDefenseRewardTab tab in m_TabList) {
            if(tab != null) {
                tab.AdjustElementPosition();
            }
        }
    }
    
    // SelectDefaultTab.
    public void SelectDefaultTab() {
        SelectTab(DEFAULT_SELECT_TAB_INDEX);
    }
    
    // SelectTab.
    public void SelectTab() {
        SelectTab(m_CurSelTabIndex);
    }
    
    // OnTabClick.
    public void OnTabClick(int p_TabIndex) {
        SelectTab(p_TabIndex);
    }
    
    // OnExit.
    public void OnExit() {
        // Hides the window and then every tab's scroll area.
        DisableReward();
        
        // Reward 탭 비활성화
        foreach(UIDefenseRewardTab tab in m_TabList) {
            if(tab != null) {
                tab.DisableTab();
            }
        }
    }
    
    // GetTab.
    private UIDefenseRewardTab GetTab(UIDefenseRewardTab.TAB_TYPE tabType) {
        if(tabType == UIDefenseRewardTab.TAB_TYPE.NONE) {
            return null;
        }
        
        // The enum value is used directly as the list index (RANKING is 0, SECTION is 1), so
        // m_TabList must be ordered to match.
        return m_TabList[(int)tabType];
    }
    
    private void SelectTab(int p_SelectIndex) {
        // 탭 바뀌었을 시 리셋 작업
        if(m_TabList.Count > p_SelectIndex) {
            if(m_CurSelTabIndex >= 0) {
                // The previous tab is hidden before the new one is shown, so only one is visible
                // at a time.
                m_TabList[m_CurSelTabIndex].UnselectTab();
            }
            
            m_TabList[p_SelectIndex].SelectTab();
            
            m_CurSelTabIndex = p_SelectIndex;
        }
    }
    
    // Enable Reward.
    public void EnableReward() {
        this.gameObject.SetActive(true);
    }
    // Disable Reward.
    public void DisableReward() {
        this.gameObject.SetActive(false);
    }
    
    // InsertReward.
    public void InsertReward(UIDefenseRewardTab.TAB_TYPE type, int rankType, int rewardID, int sctionMin, int sectionMax) {
        UIDefenseRewardTab tab = GetTab(type);
        if(tab != null) {
            tab.InsertReward(rankType, rewardID, sctionMin, sectionMax);
        }
    }
    
    // Adjust Element Position.
    public void AdjustElementPosition(UIDefenseRewardTab.TAB_TYPE type) {
        UIDefenseRewardTab tab = GetTab(type);
        if(tab != null) {
            tab.AdjustElementPosition();
        }
    }
    
    #endregion
}
