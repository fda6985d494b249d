/*
 * Manages one quest-category tab. Quest IDs arrive page by page from the QUEST_LIST server request
 * into dataMgr. An infinite scroll view recycles a few element objects and binds each one to the
 * ID at its item index through ChangeScrollViewItem. Reaching the end of the scroll requests the
 * next page once NextPage has advanced the page number. Selecting a quest highlights its element
 * and fills m_QuestInfo. A separate dictionary path (AddQuest, RemoveQuest, GetQuest,
 * SortAndAdjustElementPosition) creates and lays out one object per quest.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIQuestTab : MonoBehaviour
{
    public GameObject m_LinkedPanel     = null;         // 연결된 패널
    public GameObject m_ElementPrefab   = null;         // 프리팹
    public GameObject m_TabScroll       = null;         // Quest Scroll - UIPanel
    public GameObject m_TabGrid         = null;         // Quest Scroll - UIGrid
    public Vector3    m_ElementScale    = Vector3.one;  // 프리팹 스케일
    public float      m_ElementYPosition = 0.0f;        // Y 위치
    public float      m_ElementHeight    = 0.0f;        // 높이
    public UIQuestInfo m_QuestInfo       = null;        // 퀘스트 정보

    public GameObject m_CompleteObject  = null;         // Complete Tab Object
    public UILabel    m_CompleteCount   = null;         

    public UI_SelectButton m_ButtonProcess = null;

    /// <summary>
    /// Zero-based position among the panel's tabs; the server category sent for this tab is this
    /// value plus one.
    /// </summary>
    public int m_TabIndex       = -1;                   // 탭 인덱스
    /// <summary>
    /// Maps each quest ID to its element object. Only AddQuest fills it, and it is kept apart from
    /// dataMgr.
    /// </summary>
    private Dictionary<int, GameObject> m_dicQuestList = new Dictionary<int, GameObject>(); // 퀘스트 리스트
    
    /// <summary>
    /// Holds the value last passed to SelectQuest, which is used as a quest ID; -1 when nothing is
    /// selected.
    /// </summary>
    private int m_CurSelectIndex = -1;                  // 현재 선택된 인덱스

    /// <summary>
    /// 1-based page to request. DisableTab resets it to 1 and resets m_OldPage to 0.
    /// </summary>
    private int m_Page = 1;                             // Infinite Scroll Page

    public UIDataMgr<int> dataMgr = new UIDataMgr<int>();

    public UI_InfiniteScrollView m_scView = null;

    /// <summary>
    /// Last page already requested through NextScrollView, so repeated end-of-scroll callbacks do
    /// not request the same page twice.
    /// </summary>
    private int m_OldPage = 0;

    public GameObject AddQuest(int questID)
    {
        // Returns null when the prefab is missing or the ID is already present, which keeps one
        // object per quest.
        if (m_ElementPrefab != null
          && !m_dicQuestList.ContainsKey(questID))
        {
            GameObject obj = UnityEngine.Object.Instantiate(m_ElementPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            // m_TabGrid and m_TabScroll must be assigned; only the prefab is null-checked.
            obj.transform.parent = m_TabGrid.transform;
            obj.transform.localScale = m_ElementScale;

            UIQuestElement element = obj.GetComponent<UIQuestElement>();
            if (element != null)
            {
                element.questID = questID;
                element.linkedTab = this.gameObject;
                element.Apply();
            }

            UIScrollView scView = m_TabScroll.GetComponent<UIScrollView>();
            UIDragScrollView drScView = obj.GetComponent<UIDragScrollView>();
            if (scView != null && drScView != null)
            {
                drScView.scrollView = scView;
            }

            m_dicQuestList.Add(questID, obj);

            return obj;
        }

        return null;
    }

    public void RemoveQuest(int questID)
    {
        GameObject obj = GetQuest(questID);
        if (obj != null)
        {
            m_dicQuestList.Remove(questID);
            UnityEngine.Object.Destroy(obj);
        }
    }

    public GameObject GetQuest(int questID)
    {
        if (m_dicQuestList.ContainsKey(questID) == true)
        {
            return m_dicQuestList[questID];
        }

        return null;
    }

    public void ClearQuest()
    {
        foreach(KeyValuePair<int, GameObject> kvp in m_dicQuestList)
        {
            UnityEngine.Object.Destroy(kvp.Value);
        }
        
        m_dicQuestList.Clear();
    }

    public void NextQuest(int questID)
    {
        int nextQuestID = QuestMgr.Instance.GetNextQuestID( questID );
        // A positive next ID replaces this quest in its existing slot; otherwise the quest's
        // element is just refreshed.
        if (nextQuestID > 0)
        {
            ChangeQuest(questID, nextQuestID);
        }
        else
        {
            NotifyQuest(questID);
        }
    }

    private void AdjustElementPosition(List<GameObject> objList)
    {
        int index = 0;

        foreach (GameObject obj in objList)
        {
            // Slot i sits at m_ElementYPosition - m_ElementHeight * i, and null objects take no
            // slot.
            if (obj != null)
            {
                obj.transform.localPosition = new Vector3(0.0f,
                                                          m_ElementYPosition - (m_ElementHeight * index),
                                                          0.0f);

                ++index;
            }
        }
    }

    public void SortAndAdjustElementPosition()
    {
        List<GameObject> questObjectList = new List<GameObject>();

        // Objects are copied out of the dictionary and sorted with UIQuestElementComparer, so the
        // layout does not depend on dictionary order.
        foreach(KeyValuePair<int, GameObject> kvp in m_dicQuestList)
        {
            questObjectList.Add(kvp.Value);
        }

        questObjectList.Sort(new UIQuestElementComparer(false));

        AdjustElementPosition(questObjectList);
    }

    public void ResetViewPosition()
    {
        if (m_TabScroll != null)
        {
            UIScrollView scroll = m_TabScroll.GetComponent<UIScrollView>();
            if (scroll != null)
            {
                scroll.ResetPosition();
            }
        }
    }

    private void EnableTab()
    {
        m_TabScroll.SetActive(true);
    }

    private void DisableTab()
    {
        m_TabScroll.SetActive(false);
        // Reset so that the next SelectTab starts at page 1 and CreateScrollView reinitializes the
        // scroll view instead of only extending it.
        m_CurSelectIndex = -1;
        m_Page = 1;
        m_OldPage = 0;
    }

    private void EnableCompleteObject()
    {
        m_CompleteObject.SetActive(true);
    }

    private void DisableCompleteObject()
    {
        m_CompleteObject.SetActive(false);
    }

    public void SelectTab(bool isFirstSelect)
    {
        // The request is sent before the scroll is shown; the data reaches this tab through
        // UIQuestPanel.GatherQuestList, which then calls CreateScrollView.
        GatherQuestList(isFirstSelect);

        EnableTab();
    }

    public void UnselectTab()
    {
        DisableTab();
    }

    public void GatherQuestList(bool isReward)
    {
        // The tab at index 2 requests category 3, which UIQuestPanel.GetTab maps back to this tab.
        NGCWCFWebQuestList process = new NGCWCFWebQuestList(m_TabIndex + 1,
                                                            m_Page,
                                                            isReward);
        NGCWCFWebMgr.Instance.Process(process, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.QUEST_LIST);
    }

    private void SelectQuest(int selectIndex)
    {
        //Quest 기본 정보 처리
        UIQuestElement element = FindQuestElement(m_CurSelectIndex);
        // The previous element can be null when its item has scrolled out of view, because
        // FindQuestElement returns only bound items.
        if (element != null)
        {
            element.UnselectElement();
        }
        
        element = FindQuestElement(selectIndex);
        if (element != null)
        {
            element.SelectElement();
        }

        ApplyInfo(selectIndex);

        m_CurSelectIndex = selectIndex;
    }

    private void ApplyInfo(int questID)
    {
        //Quest 상세 정보 처리
        m_QuestInfo.selQuestID = questID;

        // Adds one info entry per group ID of the quest, then lays out and shows the info and
        // resets all three scroll areas to their start.
        List<int> groupIDs = QuestMgr.Instance.GetGroupIDs( questID );
        foreach(int groupID in groupIDs)
        {
            m_QuestInfo.AddQuestInfo(groupID, questID);
        }

        m_QuestInfo.AdjustElementPosition();
        m_QuestInfo.SelectQuestInfo(questID);
        m_QuestInfo.EnableInfo();
        m_QuestInfo.ResetViewPosition();
        m_QuestInfo.descInfo.ResetViewPosition();
        m_QuestInfo.rewardInfo.ResetViewPosition();
    }

    private void ApplyCompleteCount(int count)
    {
        // The badge is shown only for positive counts, but the label is always set, "0" included.
        if (count > 0)
        {
            EnableCompleteObject();
        }
        else
        {
            DisableCompleteObject();
        }

        m_CompleteCount.text = count.ToString();
    }

    public void OnTabClick()
    {
        if (m_LinkedPanel != null)
        {
            // SendMessage hands this tab's index to the panel's OnTabClick; DontRequireReceiver
            // avoids an error if no receiver handles it.
            m_LinkedPanel.SendMessage("OnTabClick", m_TabIndex, SendMessageOptions.DontRequireReceiver);
        }
    }

    private void OnQuestClick(int selectIndex)
    {
        SelectQuest(selectIndex);
    }

    // 탭의 퀘스트 데이터 갱신
    public void NotifyTab()
    {
        // Only IDs whose elements are currently bound get re-applied; the others are refreshed
        // when ChangeScrollViewItem binds them.
        for (int i = 0; i < dataMgr.Count(); i++)
        {
            NotifyQuest(dataMgr.GetData(i));
        }
    }

    // 1개의 퀘스트를 찾아서 데이터 갱신
    public void NotifyQuest(int questID)
    {
        UIQuestElement element = FindQuestElement(questID);
        if (element != null)
        {
            element.Apply();
        }
    }
    
    public void ChangeQuest(int questID, int changeID)
    {
        // Only the first matching slot changes. The bound element, if there is one, is rebound
        // before the data entry is replaced.
        for (int i = 0; i < dataMgr.Count(); i++)
        {
            if (dataMgr.GetData(i) == questID)
            {
                UIQuestElement element = FindQuestElement(questID);
                if (element != null)
                {
                    element.questID = changeID;
                    element.Apply();
                }

                dataMgr.ChangeData(i, changeID);
                break;
            }
        }
    }

    public void TabCompleteCheck()
    {
        int completeCount = 0;

        // Counts REWARD_READY quests from local quest states, whereas SetCompleteCount takes a
        // count that arrives from the server.
        for (int i = 0; i < dataMgr.Count(); i++)
        {
            DefineNGCGamePlay.QUEST_COMPLETE_TYPE completeType = QuestMgr.Instance.GetCompleteType(dataMgr.GetData(i));
            if (completeType == DefineNGCGamePlay.QUEST_COMPLETE_TYPE.REWARD_READY)
            {
                ++completeCount;
            }
        }

        ApplyCompleteCount(completeCount);
    }

    public void SetCompleteCount(int count)
    {
        ApplyCompleteCount(count);
    }

    public void ForceButtonClick()
    {
        if (m_ButtonProcess != null)
        {
            m_ButtonProcess.buttonSelection();
        }
    }

    public void CreateScrollView()
    {
        // The first page (re)initializes the scroll view with the bind and end-of-list callbacks;
        // later pages only raise its item count.
        if(m_scView && m_Page <= 1)
        {
            m_scView.Init(dataMgr.Count(), ChangeScrollViewItem, NextScrollView, true);
        }
        else
        {
            m_scView.SetMaxCount(dataMgr.Count());
        }
    }

    public void ChangeScrollViewItem(UI_InfiniteScrollItem item)
    {
        UIQuestElement element = item.GetComponent<UIQuestElement>();
        // An item whose index lies outside the loaded data is left unbound.
        if (element != null && dataMgr.ValidIndex(item.Index))
        {
            element.questID = dataMgr.GetData(item.Index);
            element.linkedTab = this.gameObject;
            element.Apply();
        }
    }

    public void NextScrollView()
    {
        // With m_Page 2 and m_OldPage 1, page 2 is requested and recorded; further callbacks do
        // nothing until NextPage raises m_Page to 3.
        if(m_Page != m_OldPage)
        {
            SpringPanel sp = m_TabScroll.GetComponent<SpringPanel>();
            if(sp != null)
            {
                // Stops any spring motion on the scroll panel before the next page is requested.
                sp.enabled = false;
            }

            GatherQuestList(false);            
            m_OldPage = m_Page;            
        }
    }

    public void NextPage()
    {
        // Called through UIQuestPanel.NextPage. It only advances the counter; the request itself
        // waits for NextScrollView.
        ++m_Page;
    }

    public UIQuestElement FindQuestElement(int findID)
    {
        int findIndex = -1;

        for (int i = 0; i < dataMgr.Count(); i++)
        {
            // Maps the quest ID to its data index, then looks for the scroll item bound to that
            // index. Returns null when the ID is absent or no item currently shows it.
            if(dataMgr.GetData(i) == findID)
            {
                findIndex = i;
                break;
            }
        }

        if (findIndex >= 0)
        {
            foreach(UI_InfiniteScrollItem item in m_scView.ListItem)
            {
                if(item.Index == findIndex)
                {
                    return item.GetComponent<UIQuestElement>();
                }
            }
        }

        return null;
    }
}
