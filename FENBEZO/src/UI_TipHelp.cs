/*
 * Shows a paged help popup for one tip entry. Show loads the entry, clones page buttons, names and
 * numbers them, and opens page 0. BN_Page reads the clicked button's parent name back as the page
 * index, so the names Show assigns tie the two together. SetPage fills the title and body from
 * localized text IDs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UI_TipHelp : MonoBehaviour
{
    public UILabel m_laTitle;
    public UILabel m_laContent;

    DBTiphelp m_db;

    public List<GameObject> m_listBtn = new List<GameObject>();
    public List<GameObject> m_listBtnOn = new List<GameObject>();

    public void Show(int nID)
    {
        m_db = NGCDataMgr.Instance.DBNTipHelpDic.Get(nID);

        // An unknown ID leaves the popup exactly as it was.
        if (m_db == null)
        {
            return;
        }
        // Clones button 0 until there is one per HelpPageCnt entry. Each new button sits 70 to the
        // left of the previous one, so the second is at x 360 and the third at 290.
        while (m_listBtn.Count < m_db.HelpPageCnt.Count)
        {
            GameObject item = Instantiate(m_listBtn[0]) as GameObject;
            item.transform.parent = m_listBtn[0].transform.parent;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = new Vector3(430 - 70 * m_listBtn.Count, -230, 0);

            m_listBtnOn.Add(item.transform.FindChild("On").gameObject);
            m_listBtn.Add(item);
        }

        int lastShownIndex = -1;
        // Buttons beyond TitleTextID.Count are hidden. Each shown button is named with its page
        // index and labelled one higher, counting down. With 3 pages, button 0 is named "2" and
        // labelled "3", and button 2 is named "0" and labelled "1".
        for (int c = 0; c < m_listBtn.Count; c++)
        {
            if (c >= m_db.TitleTextID.Count)
            {
                m_listBtn[c].gameObject.SetActive(false);
            }
            else
            {
                lastShownIndex = c;
                m_listBtn[c].gameObject.SetActive(true);
                m_listBtn[c].gameObject.name = (m_db.TitleTextID.Count - c - 1).ToString();
                
                UILabel[] la = m_listBtn[c].GetComponentsInChildren<UILabel>(true);
                for (int k = 0; k < la.Length; k++)
                {
                    la[k].text = (m_db.TitleTextID.Count - c).ToString();
                }
            }
        }

        // Highlights only the button named "0", matching SetPage(0) below.
        for (int d = 0; d < m_listBtnOn.Count; d++)
        {
            m_listBtnOn[d].SetActive(("0" == m_listBtnOn[d].transform.parent.name));
        }

        SetPage(0);

        gameObject.SetActive(true);
    }

    public void BN_Close()
    {
        gameObject.SetActive(false);
    }

    void SetPage(int nIndex)
    {
        m_laTitle.text = SolriRel.FLLocalizeMgr.Instance.Find(m_db.TitleTextID[nIndex]);
        // The description is a '/'-separated list of text IDs. Empty parts are skipped and the
        // rest are joined by newlines, so "101//102" yields two lines. A non-numeric part makes
        // Convert.ToInt32 throw.
        string[] descTextIDs = m_db.DescTextID[nIndex].Split('/');

        string str = string.Empty;

        if (!string.IsNullOrEmpty(descTextIDs[0]))
        {
            str = SolriRel.FLLocalizeMgr.Instance.Find(Convert.ToInt32(descTextIDs[0]));
        }

        for (int c = 1; c < descTextIDs.Length; c++)
        {
            if (!string.IsNullOrEmpty(descTextIDs[c]))
            {
                if (string.IsNullOrEmpty(str))
                {
                    str = SolriRel.FLLocalizeMgr.Instance.Find(Convert.ToInt32(descTextIDs[c]));
                }
                else
                {
                    str = string.Format("{0}\n{1}", str, SolriRel.FLLocalizeMgr.Instance.Find(Convert.ToInt32(descTextIDs[c])));
                }
            }
        }

        m_laContent.text = str;
    }
    public void BN_Page(GameObject obj)
    {
        // The clicked object is a child of a numbered button, so its parent's name is the page
        // index, and only the matching "On" marker stays shown.
        int li = Convert.ToInt32(obj.transform.parent.name);
        for (int i = 0; i < m_listBtnOn.Count; i++)
        {
            m_listBtnOn[i].SetActive((obj.transform.parent.name == m_listBtnOn[i].transform.parent.name));
        }
        SetPage(li);
    }
}
