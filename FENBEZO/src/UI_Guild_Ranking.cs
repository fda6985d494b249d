/*
 * Paged guild ranking list in an infinite scroll view. Show resets to page 1 and requests it.
 * SetData appends each page to m_listInfo, advances m_nPage and raises the scroll count, and
 * ChangeScrollViewItem binds a reused slot to its index. ShowNextRanker, passed to the scroll view
 * in Init, requests m_nPage unless a request is pending or the list has ended.
 */
using System.Collections.Generic;
using SolriRel;
using UnityEngine;

public class UI_Guild_Ranking : UI_ActionControl_Popup
{
    public UI_InfiniteScrollView m_scView;
    public UIScrollBar m_barView;
    public UIInput m_input;

    /// <summary>
    /// m_bRequest blocks repeat requests until SetData runs; m_bListEnd stops paging after a null
    /// or empty page.
    /// </summary>
    private bool m_bRequest;
    private bool m_bListEnd;

    private List<UI_Guild_RankingSlot> m_listSlot = new List<UI_Guild_RankingSlot>();
    private List<NGCWCFWebDataGuild_FullInfo> m_listInfo = new List<NGCWCFWebDataGuild_FullInfo>();
    private int m_nPage = 1;

    public void Show()
    {
        m_nPage = 1;
        m_listInfo.Clear();
		m_scView.Init(0, ChangeScrollViewItem, ShowNextRanker, true);
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_List(m_nPage), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_LIST);
        m_bListEnd = false;
        m_scView.gameObject.SetActive(true);
        gameObject.SetActive(true);
        m_scView.ResetPosition();

        TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Guild_List);
    }

    public void SetData(NGCWCFWebDataGuild_FullInfo[] GuildList)
    {
        m_bRequest = false;
        if (GuildList == null || GuildList.Length < 1)
        {
            m_bListEnd = true;
            return;
        }

        // Advances only on a non-empty page: after pages 1 and 2 arrive, m_nPage is 3, which is
        // the next page requested.
        m_nPage++;
        for (int i = 0; i < GuildList.Length; i++)
        {
            m_listInfo.Add(GuildList[i]);
        }
        m_scView.SetMaxCount(m_listInfo.Count);
    }

    public void ChangeScrollViewItem(UI_InfiniteScrollItem item)
    {
        UI_Guild_RankingSlot slot = item.GetComponent<UI_Guild_RankingSlot>();
        slot.Show(m_listInfo[item.Index]);
    }

    public void ShowNextRanker()
    {
        if (m_bRequest || m_bListEnd)
        {
            return;
        }

        m_bRequest = true;
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_List(m_nPage), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_LIST);
    }

    public void BN_Find()
    {
        // The bounds come from lobby data; out-of-range input shows an error dialog and sends
        // nothing.
        if (m_input.value.Length < NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_NameLength_Min ||
            m_input.value.Length > NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_NameLength_Max)
        {
            string msg = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.GuildName_Error, NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_NameLength_Min, NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_NameLength_Max);
            BSModalDlgMgr.root.ShowDlg(msg, BSModalDlgMgr.TYPE.OK);
            return;
        }

        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_Find(m_input.value), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_FIND);
    }

    protected override void Close()
    {
        m_scView.gameObject.SetActive(false);
        gameObject.SetActive(false);

        // Pops the location that Show pushed, so Show and Close must stay paired.
        TutorialMgr.Instance.PopLocation();
    }
}
