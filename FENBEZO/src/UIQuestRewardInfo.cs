/*
 * Builds the scrollable reward list for one quest. Each reward set ID from QuestMgr becomes an
 * instance of m_ElementPrefab under m_Grid, is wired to the scroll view for dragging, and is
 * stacked downward at a fixed spacing. Every gather destroys the previous elements first, so the
 * list shows a single quest at a time.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIQuestRewardInfo : MonoBehaviour
{
    public GameObject m_ElementPrefab = null;
    public GameObject m_Scroll = null;
    public GameObject m_Grid = null;
    public Vector3 m_ElementScale = Vector3.one;
    public float m_ElementYPosition = 0.0f;
    public float m_ElementHeight = 0.0f;

    /// <summary>
    /// Owns the created elements; ClearQuestRewardInfo destroys them and empties the list.
    /// </summary>
    private List<GameObject> m_RewardItemList = new List<GameObject>();

    public void GatherQuestRewardInfo(int questID)
    {
        // Clearing first keeps elements from a previously shown quest from remaining.
        ClearQuestRewardInfo();

        List<int> rewardSetIDs = QuestMgr.Instance.GetRewradSetIDs( questID );
        foreach (int rewardSetID in rewardSetIDs)
        {
            InsertQuestDescInfo(rewardSetID);
        }

        AdjustElementPosition();
    }

    public void InsertQuestDescInfo(int rewardSetID)
    {
        if (m_ElementPrefab != null)
        {
            GameObject obj = UnityEngine.Object.Instantiate(m_ElementPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            // m_Grid and m_Scroll must be assigned; only the prefab is null-checked.
            obj.transform.parent = m_Grid.transform;
            obj.transform.localScale = m_ElementScale;

            UIQuestRewardInfoElement element = obj.GetComponent<UIQuestRewardInfoElement>();
            if (element != null)
            {
                element.rewardSetID = rewardSetID;
                element.Apply();
            }

            UIScrollView scView = m_Scroll.GetComponent<UIScrollView>();
            UIDragScrollView drScView = obj.GetComponent<UIDragScrollView>();
            if (scView != null && drScView != null)
            {
                // Lets drags that start on the element move the reward scroll view.
                drScView.scrollView = scView;
            }

            m_RewardItemList.Add(obj);
        }
    }

    public void ClearQuestRewardInfo()
    {
        foreach (GameObject obj in m_RewardItemList)
        {
            UnityEngine.Object.Destroy(obj);
        }

        // Unity's Destroy takes effect at the end of the frame, but the list is emptied at once,
        // so later positioning ignores the old objects.
        m_RewardItemList.Clear();
    }

    public void AdjustElementPosition()
    {
        int index = 0;

        foreach (GameObject obj in m_RewardItemList)
        {
            // Null entries are skipped without using up a slot: with m_ElementYPosition 0 and
            // m_ElementHeight 80, the third element sits at y = -160.
            if (obj != null)
            {
                obj.transform.localPosition = new Vector3(0.0f,
                                                          m_ElementYPosition - (m_ElementHeight * index),
                                                          0.0f);

                ++index;
            }
        }
    }

    public void ResetViewPosition()
    {
        if (m_Scroll != null)
        {
            UIScrollView scroll = m_Scroll.GetComponent<UIScrollView>();
            if (scroll != null)
            {
                scroll.ResetPosition();
            }
        }
    }

    public void EnableRewardInfo()
    {
        gameObject.SetActive(true);
        m_Scroll.gameObject.SetActive(true);
    }

    public void DisableRewardInfo()
    {
        gameObject.SetActive(false);
        m_Scroll.gameObject.SetActive(false);
    }
}
