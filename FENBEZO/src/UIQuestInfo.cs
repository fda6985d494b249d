/*
 * Manages a scrollable list of quest detail rows keyed by quest ID, together with a description
 * panel and a reward panel. AddQuestInfo spawns a row from the prefab under the grid, hands it the
 * quest IDs and this object as its message target, and hooks it to the scroll view. Clicks come
 * back through OnQuestInfoClick into SelectQuestInfo, which moves the highlight and refills both
 * panels. AdjustElementPosition stacks the rows, and OnExit clears the panels and rows, then hides
 * the window.
 */
using UnityEngine;
using System.Collections.Generic;
using static DefineNGCGamePlay;
using SolriRel;

public class UIQuestInfo : MonoBehaviour
{
    public GameObject   m_ElementPrefab = null;
    public Vector3 m_ElementScale = Vector3.one;
    public GameObject m_Scroll = null;
    public GameObject m_Grid = null;
    public float m_ElementYPosition = 0.0f;
    public float m_ElementHeight;
    public UIQuestDescInfo m_QuestDescInfo = null;
    public UIQuestRewardInfo m_QuestRewardInfo = null;

    /// <summary>
    /// Rows by quest ID; this key is also the value SelectQuestInfo and OnQuestInfoClick receive.
    /// </summary>
    Dictionary<int, GameObject> m_dicQuestInfoList = new Dictionary<int, GameObject>();
    /// <summary>
    /// Quest ID of the highlighted row, or -1 for none; DisableInfo resets it.
    /// </summary>
    int m_CurSelectIndex = -1;
    int m_SelQuestID = 0;

    public UIQuestDescInfo descInfo
    {
        get { return m_QuestDescInfo; }
    }

    public UIQuestRewardInfo rewardInfo
    {
        get { return m_QuestRewardInfo; }
    }

    public int selQuestID
    {
        get { return m_SelQuestID; }
        set { m_SelQuestID = value; }
    }

    /// <summary>
    /// 퀘스트 정보 추가.
    /// </summary>
    public void AddQuestInfo(int questID, int selQuestID)
    {
        // A quest ID that already has a row is ignored, so each quest gets at most one row.
        // selQuestID goes to the row for its progress display.
        if(m_ElementPrefab != null && m_dicQuestInfoList.ContainsKey(questID) == false)
        {
            GameObject element = Instantiate(m_ElementPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            element.transform.parent = this.m_Grid.transform;
            element.transform.localScale = m_ElementScale;
            UIQuestInfoElement iqie = element.GetComponent<UIQuestInfoElement>();
            if (iqie != null)
            {
                iqie.questID = questID;
                iqie.selQuestID = selQuestID;
                iqie.msgObject = this.gameObject;
                iqie.Apply();
            }


            UIScrollView scrollView = m_Scroll.GetComponent<UIScrollView>();
            UIDragScrollView dragScrollView = element.GetComponent<UIDragScrollView>();
            if (scrollView != null && dragScrollView != null)
            {
                dragScrollView.scrollView = scrollView;
            }

            m_dicQuestInfoList.Add(questID, element);
        }
    }

    /// <summary>
    /// 퀘스트 정보 삭제.
    /// </summary>
    public void RemoveQuestInfo(int questID)
    {
        GameObject elementObj = GetQuestInfo(questID);
        if (elementObj != null)
        {
            m_dicQuestInfoList.Remove(questID);
            Destroy(elementObj);
        }
    }

    /// <summary>
    /// 퀘스트 인덱스로 퀘스트 정보 가져오기.
    /// </summary>
    public GameObject GetQuestInfo(int questID)
    {
        if(m_dicQuestInfoList.ContainsKey(questID) == true)
        {
            return m_dicQuestInfoList[questID];
        }

        return null;
    }

    public void ClearQuestInfo()
    {
        foreach(KeyValuePair<int, GameObject> element in m_dicQuestInfoList)
        {
            Destroy(element.Value);
        }
        
        m_dicQuestInfoList.Clear();
    }

    /// <summary>
    /// 퀘스트 정보 배치.
    /// </summary>
    public void AdjustElementPosition()
    {
        int i = 0;
        // Rows are stacked downward in dictionary enumeration order, which Dictionary does not
        // promise to match insertion order. Entries whose object is gone are skipped without
        // taking a slot. With m_ElementYPosition 0 and height 60, rows land at 0, -60 and -120.
        foreach(KeyValuePair<int, GameObject> element in m_dicQuestInfoList)
        {
            if (element.Value != null)
            {
                element.Value.transform.localPosition = new Vector3(0, m_ElementYPosition - (m_ElementHeight * i), 0);
                i++;
            }
        }
    }

    public void ResetViewPosition()
    {
        if (m_Scroll != null)
        {
            UIScrollView sv = m_Scroll.GetComponent<UIScrollView>();
            if (sv != null)
            {
                sv.ResetPosition();
            }
        }
    }

    public void EnableInfo()
    {
        this.gameObject.SetActive(true);
        m_Scroll.gameObject.SetActive(true);
        m_QuestDescInfo.EnableDescInfo();
        m_QuestRewardInfo.EnableRewardInfo();
    }

    public void DisableInfo()
    {
        this.gameObject.SetActive(false);
        m_Scroll.gameObject.SetActive(false);
        m_QuestDescInfo.DisableDescInfo();
        m_QuestRewardInfo.DisableRewardInfo();
        m_CurSelectIndex = -1;
    }

    /// <summary>
    /// 외부에서 퀘스트 정보열을 선택할 때.
    /// </summary>
    public void SelectQuestInfo(int selectIndex)
    {
        if(m_dicQuestInfoList.ContainsKey(selectIndex) == true)
        {
            // The old highlight is removed only if that row still exists. An unknown selectIndex
            // changes nothing at all.
            if(m_CurSelectIndex >= 0 && m_dicQuestInfoList.ContainsKey(m_CurSelectIndex) == true)
            {
                m_dicQuestInfoList[m_CurSelectIndex].GetComponent<UIQuestInfoElement>().UnselectElement();
            }

            m_dicQuestInfoList[selectIndex].GetComponent<UIQuestInfoElement>().SelectElement();
            ApplyDescInfo(selectIndex);
            ApplyRewardInfo(selectIndex);

            m_CurSelectIndex = selectIndex;
        }
    }

    void ApplyDescInfo(int questID)
    {
        // The description panel also gets selQuestID alongside the quest being shown.
        m_QuestDescInfo.GatherQuestDescInfo(questID, selQuestID);
    }


    void ApplyRewardInfo(int questID)
    {
        m_QuestRewardInfo.GatherQuestRewardInfo(questID);
    }

    // 퀘스트 정보열을 직접 눌렀을 때.
    void OnQuestInfoClick(int selectIndex)
    {
        SelectQuestInfo(selectIndex);
    }

    void OnExit()
    {
        // 퀘스트 설명/보상 정보 지우기
        m_QuestDescInfo.ClearQuestDescInfo();
        m_QuestRewardInfo.ClearQuestRewardInfo();

        // 퀘스트 정보 지우기
        ClearQuestInfo();

        // UI 창 비활성화 시킴.
        DisableInfo();
    }
}
