/*
 * One page of the reward window. InsertReward creates a reward element prefab under the grid,
 * configures it, hooks its drag handler to the tab's scroll view and keeps it in a list.
 * AdjustElementPosition then stacks the rows. Showing and hiding toggle m_TabScroll, and a click
 * sends m_TabIndex to m_Parent as OnTabClick.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDefenseRewardTab : MonoBehaviour {
    
    #region Define
    // TabType.
    public enum TAB_TYPE {
        /// <summary>
        /// GetTab returns null for NONE; the other values double as list indices.
        /// </summary>
        NONE = -1,      // None
        
        RANKING = 0,    // Ranking
        SECTION = 1,    // Section
    }
    #endregion
    
    #region Attributes
    // DefenseRankingMain.
    public GameObject m_Parent;

    // RankingBarController
    public GameObject m_ElementPrefab;
    public GameObject m_TabScroll;
    public GameObject m_TabGrid;
    public float m_ElementYPosition;            // 첫번째 Element 위치
    public float m_ElementHeight;               // Element의 Height

    /// <summary>
    /// Rows in insertion order, which AdjustElementPosition uses to stack them.
    /// </summary>
    private List<GameObject> m_RewardList = new List<GameObject>();
    #endregion
    
    #region Property
    /// <summary>
    /// Index sent in the OnTabClick message; it keeps the default of -1 unless set on the
    /// component.
    /// </summary>
    public int m_TabIndex = -1;
    public Vector3 m_ElementScale = Vector3.one;    // Element 스케일 정보
    #endregion
    
    #region public Unity API
    
    // Initialize.
    public void Initialize() {
        DisableTab();
    }
    
    // Insert Reward.
    public void InsertReward(int rankType, int rewardID, int sectionMin, int sectionMax) {
        // Without a prefab nothing is created.
        if(m_ElementPrefab != null)
        {
            // Element 생성
            GameObject element = Instantiate(m_ElementPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            
            // Grid의 child로 설정
            element.transform.parent = m_TabGrid.transform;
            // Reapplies the scale after parenting, since changing the parent keeps the world
            // scale.
            element.transform.localScale = m_ElementScale;
                
            // UIDefenseRewardElement 설정
            UIDefenseRewardElement rewardElement = element.GetComponent<UIDefenseRewardElement>();
            if(rewardElement != null) {
                rewardElement.rankType = rankType;
                rewardElement.rewardID = rewardID;
                rewardElement.sectionMin = sectionMin;
                rewardElement.sectionMax = sectionMax;
                rewardElement.Apply();
            }
            
            // UIScrollView와 UIDragScrollView 셋업
            UIScrollView scrollView = m_TabScroll.GetComponent<UIScrollView>();
            UIDragScrollView dragView = element.GetComponent<UIDragScrollView>();
            if(scrollView != null && dragView != null) {
                dragView.scrollView = scrollView;
            }

            // List에 추가
            m_RewardList.Add(element);
        }
    }
    
    // Adjust Element Position.
    public void AdjustElementPosition() {
        int i = 0;
        // 각각의 Element 위치 조정
        foreach(GameObject element in m_RewardList) {
            // Null entries are skipped without advancing i. For example, a first Y of 100 and a
            // height of 60 place the rows at 100, 40 and -20.
            if(element != null) {
                element.transform.localPosition = new Vector3(0f, m_ElementYPosition - m_ElementHeight * i, 0f);
                i++;
            }
        }
    }
    
    // Reset View Position.
    public void ResetViewPosition() {
        if(m_TabScroll != null) {
            UIScrollView scrollView = m_TabScroll.GetComponent<UIScrollView>();
            if(scrollView != null) {
                // 리셋 포지션.
                scrollView.ResetPosition();
            }
        }
    }
    
    // EnableTab.
    public void EnableTab() {
        m_TabScroll.SetActive(true);
    }
    
    // DisableTab.
    public void DisableTab() {
        m_TabScroll.SetActive(false);
    }
    
    // SelectTab.
    public void SelectTab() {
        EnableTab();
    }
    
    // Unselect Tab.
    public void UnselectTab() {
        DisableTab();
    }
    
    // OnTabClick.
    public void OnTabClick() {
        if(m_Parent != null) {
            // DontRequireReceiver avoids an error if the parent has no OnTabClick handler.
            m_Parent.SendMessage("OnTabClick", m_TabIndex, SendMessageOptions.DontRequireReceiver);
        }
    }
    
    #endregion
}
