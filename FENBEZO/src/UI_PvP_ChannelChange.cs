/*
 * Builds three stacked button columns, for servers, sections and channels, by cloning a prefab per
 * entry into the prefab's own parent. Each clone sits 70 units below the previous one. Each column
 * keeps a button list and a label list that are filled together, so index i in one matches index i
 * in the other; channel entries carry a second label. ReSetPosition re-stacks every column from
 * list indexes, and BN_Close hides the view and the panel.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 채널 변경 UI
/// </summary>
public class UI_PvP_ChannelChange : MonoBehaviour
{
    #region Member variables
    public GameObject prefabServer;
    public GameObject prefabSection;
    public GameObject prefabChannel;

    public GameObject m_objView;

    public Transform m_trSelectServer;
    public Transform m_trSelectSection;
    public Transform m_trSelectChannel;

    public UILabel m_laSelectChannel;
    #endregion

    #region Privater variables
    /// <summary>
    /// Parallel to the matching button list: the same index refers to the same entry.
    /// </summary>
    private List<UILabel> m_listLabel_Server = new List<UILabel>();
    private List<UILabel> m_listLabel_Section = new List<UILabel>();
    private List<UILabel> m_listLabel_Channel = new List<UILabel>();
    private List<UILabel> m_listLabel_ChannelCnt = new List<UILabel>();

    private List<UIButton> m_listBN_Server = new List<UIButton>();
    private List<UIButton> m_listBN_Section = new List<UIButton>();
    private List<UIButton> m_listBN_Channel = new List<UIButton>();
    #endregion

    #region logic funcions
    private void AddItem_Server()
    {
        // The position comes from the count before adding, so the third server (count 2) sits 140
        // units below the prefab. The clone is named with that index, for example "2".
        GameObject item = Instantiate(prefabServer) as GameObject;
        item.transform.parent = prefabServer.transform.parent;
        item.transform.localScale = prefabServer.transform.localScale;
        item.transform.localPosition = new Vector3(prefabServer.transform.localPosition.x, prefabServer.transform.localPosition.y + (-70 * m_listBN_Server.Count));
        item.name = m_listBN_Server.Count.ToString();
        UILabel label = item.GetComponentInChildren<UILabel>();

        m_listBN_Server.Add(item.GetComponent<UIButton>());
        m_listLabel_Server.Add(label);
    }

    private void AddItem_Section()
    {
        // Same layout rule as servers: y is the prefab's y minus 70 times the section's index.
        GameObject item = Instantiate(prefabSection) as GameObject;
        item.transform.parent = prefabSection.transform.parent;
        item.transform.localScale = prefabSection.transform.localScale;
        item.transform.localPosition = new Vector3(prefabSection.transform.localPosition.x, prefabSection.transform.localPosition.y + (-70 * m_listBN_Section.Count));
        item.name = m_listBN_Section.Count.ToString();
        UILabel label = item.GetComponentInChildren<UILabel>();

        m_listBN_Section.Add(item.GetComponent<UIButton>());
        m_listLabel_Section.Add(label);
    }

    private void AddItem_Channel()
    {
        // Same 70-unit stacking rule, applied to the channel column.
        GameObject item = Instantiate(prefabChannel) as GameObject;
        item.transform.parent = prefabChannel.transform.parent;
        item.transform.localScale = prefabChannel.transform.localScale;
        item.transform.localPosition = new Vector3(prefabChannel.transform.localPosition.x, prefabChannel.transform.localPosition.y + (-70 * m_listBN_Channel.Count));
        item.name = m_listBN_Channel.Count.ToString();
        // Requires children named Label_01 and Label_02; the second label goes to
        // m_listLabel_ChannelCnt at the same index.
        UILabel label1 = item.transform.FindChild("Label_01").GetComponent<UILabel>();
        UILabel label2 = item.transform.FindChild("Label_02").GetComponent<UILabel>();

        m_listBN_Channel.Add(item.GetComponent<UIButton>());
        m_listLabel_Channel.Add(label1);
        m_listLabel_ChannelCnt.Add(label2);
    }

    /// <summary>
    /// Recomputes every y from the list index instead of the current position, so each column forms
    /// a gap-free stack in list order.
    /// </summary>
    private void ReSetPosition()
    {
        for (int i = 0; i < m_listBN_Server.Count; i++)
        {
            m_listBN_Server[i].transform.localPosition = new Vector3(prefabServer.transform.localPosition.x, prefabServer.transform.localPosition.y + (-70 * i));
        }
        for (int i = 0; i < m_listBN_Section.Count; i++)
        {
            m_listBN_Section[i].transform.localPosition = new Vector3(prefabSection.transform.localPosition.x, prefabSection.transform.localPosition.y + (-70 * i));
        }
        for (int i = 0; i < m_listBN_Channel.Count; i++)
        {
            m_listBN_Channel[i].transform.localPosition = new Vector3(prefabChannel.transform.localPosition.x, prefabChannel.transform.localPosition.y + (-70 * i));
        }
    }
    #endregion


    public void Show()
    {
    }


    #region Event
    public void BN_Server(GameObject obj)
    {
    }

    public void BN_Channel(GameObject obj)
    {
    }

    public void BN_Section(GameObject obj)
    {
    }

    /// <summary>
    /// Hides the view first and then deactivates the panel itself.
    /// </summary>
    public void BN_Close()
    {
        m_objView.SetActive(false);
        this.gameObject.SetActive(false);
    }

    #endregion
}
