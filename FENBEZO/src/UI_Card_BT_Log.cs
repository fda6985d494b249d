/*
 * Battle log popup. Show hides every row and requests the log. SetData grows a pool of row objects
 * cloned from a template until it matches the log count, then writes each entry's opponent text
 * and a win or loss stamp. Each row's label and stamp sprite are cached when the row is created,
 * so SetData only updates text and sprite names.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;

////////////////////////////////////////////////////////////////////////////////////////////////
//
// UI_Card_BT_Log.cs
//
//
////////////////////////////////////////////////////////////////////////////////////////////////
public class UI_Card_BT_Log : UI_ActionControl_Popup
{
    /// <summary>
    /// Row objects with their label and stamp sprite, kept at matching indices.
    /// </summary>
    private List<GameObject> m_list = new List<GameObject>();
    private List<UILabel> m_listLog = new List<UILabel>();
    private List<UISprite> m_listImg = new List<UISprite>();

    public GameObject m_objView;
    public GameObject m_objItem;

    private void AddItem()
    {
        // Row 0 reuses the template itself; later rows are clones of it.
        int nIndex = m_list.Count;
        if (0 == nIndex)
        {
            m_list.Add(m_objItem);
        }
        else
        {
            m_list.Add(GameObject.Instantiate(m_objItem) as GameObject);
        }
        // Activated before the lookups, because GetComponentsInChildren without includeInactive
        // skips inactive objects.
        m_list[nIndex].SetActive(true);

        UILabel[] labels = m_list[nIndex].GetComponentsInChildren<UILabel>();
        m_listLog.Add(labels[0]);

        //~~~ 승 패 도장을 구하자
        Transform stamp = m_list[nIndex].transform.Find("Sprite_stamp"); 
        UISprite sprite = stamp.GetComponent<UISprite>(); 
        m_listImg.Add(sprite);

        m_list[nIndex].transform.parent = m_objItem.transform.parent;
        m_list[nIndex].transform.localScale = Vector3.one;
        // Rows step 75 units down: row 0 sits at y 160 and row 2 at y 10.
        m_list[nIndex].transform.localPosition = new Vector3(-7.367568f, 160f - (nIndex * 75));
        m_list[nIndex].name = nIndex.ToString();
        m_list[nIndex].SetActive(false);
    }

    public void Show()
    {
        m_objItem.SetActive(false);

        for (int i=0; i<m_list.Count; i++)
        {
            m_list[i].SetActive(false);
        }

        m_objView.SetActive(true);
        gameObject.SetActive(true);
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebCardBTLog(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CARD_BT_LOG);
    }

    public void SetData(NGCWCFWebDataCardBTLog[] logs)
    {
        if (null == logs || logs.Length < 1)
        {
            return;
        }

        // The pool only grows; rows beyond logs.Length stay hidden from Show.
        int nCount = logs.Length - m_list.Count;
        if (nCount > 0)
        {
            for (int i = 0; i < nCount; i++ )
            {
                AddItem();
            }
        }

        for (int i = 0; i < logs.Length; i++)
        {
            m_list[i].SetActive(true);
            m_listLog[i].text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CardBattle_Battle_Record, logs[i].OpponentCharacterName, logs[i].WinPoint);
            // A positive WinPoint shows the win stamp; zero or negative shows the loss stamp.
            m_listImg[i].spriteName = (0 < logs[i].WinPoint)?("win_stamp") : ("lose_stamp") ;
        }
    }

    protected override void Close()
    {
        m_objView.SetActive(false);
        gameObject.SetActive(false);
    }
}
