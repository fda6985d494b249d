/*
 * Opponent list popup with a refresh cooldown. Show hides the pooled rows and requests the list.
 * SetData starts the cooldown from the reply and grows the row pool to fit. It then fills the
 * rows, hides leftovers and pushes a tutorial location, or shows a no-match dialog when the list
 * is empty. Update counts the cooldown down each frame and enables the refresh button only after
 * it ends. Close pops the tutorial location.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;

////////////////////////////////////////////////////////////////////////////////////////////////
//
// UI_Card_BT_MatchList.cs
//
//
////////////////////////////////////////////////////////////////////////////////////////////////
public class UI_Card_BT_MatchList : UI_ActionControl_Popup
{
    /// <summary>
    /// Y position of the first row; each further row sits 78 units lower.
    /// </summary>
    private static float ScrollView_Item_Default_Y = -11.52799f;
    private NGCWCFWebResultCardBTMatchList m_Info;
    private System.DateTime m_timeRefresh;
    private List<UI_Card_BT_MatchInfo> m_list = new List<UI_Card_BT_MatchInfo>();

	public UILabel m_laRefreshTime;
    public UI_Card_BT_MatchInfo preItem;
    public UIScrollView m_objView;
    public UIButton m_bnRefresh;

    void OnDisable()
    {
		if( m_objView != null )
			m_objView.gameObject.SetActive(false);
    }

    void Update()
    {
        // Before any reply, m_timeRefresh holds the default DateTime, so the span is negative and
        // refresh is enabled.
        System.TimeSpan timeSpan = m_timeRefresh - ComNGCApp.root.BaseTime.DateTime;
        if (timeSpan.TotalSeconds <= 0)
        {
            m_laRefreshTime.gameObject.SetActive(false);
        }
        else
        {
            m_laRefreshTime.gameObject.SetActive(true);
            string strText = DefineNGCGamePlay.TO_TEXT_TIME(timeSpan);
            m_laRefreshTime.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.LeftTime_CountDown_FriendJinn, strText);
        }
        m_bnRefresh.isEnabled = (timeSpan.TotalSeconds <= 0);
    }

    private void AddItem()
    {
        int nIndex = m_list.Count;

        // Row 0 reuses preItem itself; later rows are clones of it.
        if (0 == nIndex)
        {
            m_list.Add(preItem);
        }
        else
        {
            m_list.Add(GameObject.Instantiate(preItem) as UI_Card_BT_MatchInfo);
        }
        m_list[nIndex].transform.parent = preItem.transform.parent;
        m_list[nIndex].transform.localScale = Vector3.one;
        m_list[nIndex].transform.localPosition = new Vector3(0f, ScrollView_Item_Default_Y - (nIndex * 78));
        m_list[nIndex].name = nIndex.ToString();
        m_list[nIndex].gameObject.SetActive(false);
    }

    public void Show()
    {
        preItem.gameObject.SetActive(false);
        gameObject.SetActive(true);
        m_objView.gameObject.SetActive(true);

        for (int i = 0; i < m_list.Count; i++)
        {
            m_list[i].gameObject.SetActive(false);
        }

        NGCWCFWebMgr.Instance.Process(new NGCWCFWebCardBTMatchList(false), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CARD_BT_MATCH_LIST);
    }

    public void SetData(NGCWCFWebResultCardBTMatchList info)
    {
        m_Info = info;

        if (null != m_Info)
        {
            // The cooldown starts from the reply's CoolTime in seconds, even when no opponents are
            // listed.
            m_timeRefresh = ComNGCApp.root.BaseTime.DateTime.AddSeconds(m_Info.CoolTime);
        }

        // With no opponents a dialog is shown, the list is hidden and no tutorial location is
        // pushed.
        if (null == m_Info || null == m_Info.MatchList || m_Info.MatchList.Length < 1)
        {
            BSModalDlgMgr.root.ShowDlg(FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.CardBattle_Battle_NoMatch), BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            // 상대할 적이 없다면
            m_objView.gameObject.SetActive(false);
            return;
        }

        int nCount = m_Info.MatchList.Length - m_list.Count;
        if (nCount > 0)
        {
            for (int i = 0; i < nCount; i++)
            {
                AddItem();
            }
        }

        for (int i = 0; i < m_Info.MatchList.Length; i++)
        {
            m_list[i].Show(m_Info.MatchList[i]);
        }
        // Rows left over from a longer earlier list are hidden.
        for (int i = m_Info.MatchList.Length; i < m_list.Count; i++)
        {
            m_list[i].gameObject.SetActive(false);
        }
        m_objView.ResetPosition();

		// 튜토리얼 체크
		TutorialMgr.Instance.PushLocation( DefineTutorial.DATA_LOCATION.Lobby_Challenge_CardBT_MatchList, false );
    }

    // 다음 매칭 화면
    public void BN_Refresh()
    {
        ComLobbySound.root.Play_UI_Sound("UI_Page_Chage_01");
        // Sends the same request as Show but with the flag true; the reply arrives through
        // SetData.
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebCardBTMatchList(true), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CARD_BT_MATCH_LIST);
    }

    protected override void Close()
    {
        m_objView.gameObject.SetActive(false);
        gameObject.SetActive(false);
        // Pops the tutorial location that SetData pushes.
        TutorialMgr.Instance.PopLocation();
    }
}
