/*
 * Shows the individual or guild PvP ranking page and loads the ranker list in pages. Show resets
 * paging and requests the player's own summary; SetData fills the summary, recent results and
 * winning guild, then calls ShowNextRanker for the first page. Each page arrives in AddRankList,
 * which appends it, advances m_nPage and re-initialises the scroll view with ShowNextRanker as its
 * extra callback, so further pages are requested from the view. m_bRankingSending allows one
 * request at a time, and m_bListEnd plus the total count stop requests.
 */
using UnityEngine;
using System.Collections.Generic;
public class UI_PvP_RankPage : MonoBehaviour {

    public enum Mode
    {
        Single,
        Guild,
    }

    public GameObject m_objSingle;
    public GameObject m_objGuild;

    public GameObject m_objWinnerGuild;
    public UI_Guild_Symbol m_texWinnerGuildSymbol;
    public UILabel          m_laWinnerName;
    public UILabel          m_laWinnerComment;

    public UI_RulerInfo     UI_Ruler;
    public UILabel          m_laRanking;
    public UILabel          m_laPoint;
    public UILabel          m_laRecord;

    public UISprite[]       m_spLastRecord;
    public UILabel[]        m_laLastPoint;

    public UI_InfiniteScrollView m_View;

    private Mode m_eMode;

    private int m_nTotalRankCount =0;

    private List<NGCWCFWebDataPvPRankList> m_list = new List<NGCWCFWebDataPvPRankList>();

    /// <summary>
    /// Number of the next page to request; it starts at 1 and advances on every response, empty
    /// ones included.
    /// </summary>
    private int m_nPage = 1;

    private bool m_bListEnd = false;
    /// <summary>
    /// True from sending a list request until AddRankList runs; it blocks repeat requests triggered
    /// by the scroll callback.
    /// </summary>
    private bool m_bRankingSending = false;
    public int nListCount = 0;
    /// <summary>
    /// Copies the list size into a public field every frame.
    /// </summary>
    void Update()
    {
        nListCount = m_list.Count;
    }

    public void BN_Close()
    {
        // Only the list is emptied here; page number and flags are reset by Show.
        m_list.Clear();
        m_View.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Show leaves m_list as it is; BN_Close is what clears it.
    /// </summary>
    public void Show(Mode eMode)
    {
        m_eMode = eMode;
        m_nPage = 1;

        m_objGuild.SetActive(m_eMode == Mode.Guild);
        m_objSingle.SetActive(m_eMode == Mode.Single);
        m_bListEnd = false;
        m_bRankingSending = false;
        
        if(m_eMode== Mode.Guild)
            NGCWCFWebMgr.Instance.Process(new NGCWCFWebPvPRank(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.PVP_GUILD_RANK);
        else
            NGCWCFWebMgr.Instance.Process(new NGCWCFWebPvPRank(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.PVP_INDIVIDUAL_RANK);

    }

    public void AddRankList(NGCWCFWebResultPvPRankList data)
    {
        m_nPage++;
        m_bRankingSending = false;

        // A null or empty page marks the list as finished, so ShowNextRanker sends nothing more.
        if (null== data.RankList|| data.RankList.Length<1)
        {
            m_bListEnd = true;
            return;
        }

        for (int i = 0; i < data.RankList.Length; i++)
        {
            
            m_list.Add(data.RankList[i]);
        }
        // The view is rebuilt over the whole accumulated list after each page, with true for
        // position reset, and ShowNextRanker is passed so the view can ask for the next page.
        m_View.Init(m_list.Count,
                    new UI_InfiniteScrollView.CHANGE_INDEX_ITEM(this.ChangeScrollViewItem),
                new DefineNGCGamePlay.FUNC_DEFAULT(this.ShowNextRanker),
                    true);
        if (false == m_View.gameObject.activeInHierarchy)
        {
            m_View.gameObject.SetActive(true);
        }
        
        
    }

    public void SetData(NGCWCFWebResultPvPRank data)
    {
        // The total serves both as the divisor of the rank percentage and as the point where
        // paging stops.
        m_nTotalRankCount = data.TotalCount;



        // Only the first entry of the guild array is displayed.
        if (  null== data.Guild||data.Guild.Length<1)
        {
            m_objWinnerGuild.SetActive(false);
        }
        else
        {
            m_objWinnerGuild.SetActive(true);
            m_laWinnerName.text = data.Guild[0].WinnerGuildName;
            m_laWinnerComment.text = data.Guild[0].WinnerGuildComment;
            m_texWinnerGuildSymbol.Show(data.Guild[0].WinnerGuildImageVersion);
        }


        // Each stamp and label pair shows one recent result; pairs beyond WinPoint.Length are
        // hidden, so three pairs with two values hide the third.
        for (int i = 0; i < m_spLastRecord.Length; i++)
        {
            if (data.WinPoint.Length < i + 1)
            {
                m_spLastRecord[i].gameObject.SetActive(false);
                m_laLastPoint[i].gameObject.SetActive(false);
            }
            else
            {
                m_spLastRecord[i].gameObject.SetActive(true);
                m_laLastPoint[i].gameObject.SetActive(true);
                // A positive value picks lose_stamp; zero or a negative value picks win_stamp.
                if (data.WinPoint[i] > 0)
                {
                    m_spLastRecord[i].spriteName= "lose_stamp";
                }
                else
                {
                    m_spLastRecord[i].spriteName = "win_stamp";
                }

                m_laLastPoint[i].text = string.Format("({0})", data.WinPoint[i]);
            }

        }

        m_laRanking.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.PVP_Personal_Mine_RankCount,
            data.Rank.ToString());
        // Percentage is rank divided by total times 100, formatted to two decimals; for example,
        // rank 25 of 200 gives "12.50".
        m_laRanking.text += SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.PVP_Personal_Mine_RankPercent,
            string.Format("{0:f2}",((float)data.Rank/ m_nTotalRankCount)*100));



        m_laPoint.text  = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.PVP_Personal_Mine_RankPoint,
            data.Score.ToString());

        m_laRecord.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.PVP_Personal_Mine_WinLoseCount,
            data.WinCount.ToString(),
            data.LoseCount.ToString());


        // The first page is requested only now, because ShowNextRanker compares the list count
        // with the total that was just set.
        ShowNextRanker(); 
        gameObject.SetActive(true);
    }

    public void BN_Reward()
    {
        if (m_eMode == Mode.Guild)
            LobbyMgr.root.UI_Reward.Show(DBRanking.RANKING_MODE_TYPE.PVP_GUILD);
        else    
            LobbyMgr.root.UI_Reward.Show(DBRanking.RANKING_MODE_TYPE.PVP_INDIVIDUAL);
    }

    public void BN_Guild_GoChannel()
    {
    }

    public void BN_Singel_GameStart()
    {
        // With an open lobby-chat connection this sends an individual-match access request;
        // otherwise GetTcpIP is called instead.
        if (ComNGCNetIFLobbyChatRoot.root.isAccessing)
            ComNGCNetIFLobbyChatRoot.root.Send_EachModeAccessReq(elletra.ACCESS_TYPE.INDIVIDUALLY_MATCH, true);
        else
            ComNGCNetIFLobbyChatRoot.root.GetTcpIP();
    }

    public void ChangeScrollViewItem(UI_InfiniteScrollItem item)
    {
        UI_PvP_RankSlot slot = item.GetComponent<UI_PvP_RankSlot>();

        // Rows past the loaded list are hidden.
        if (item.Index >= m_list.Count)
        {
            slot.gameObject.SetActive(false);
            return;
        }
        slot.Show(m_list[item.Index]);
        slot.gameObject.SetActive(true);
    }

    public void ShowNextRanker()
    {
        if (m_bRankingSending)
            return;

        // A page is fetched only while fewer rows are loaded than the total and no empty page has
        // arrived.
        if (m_list.Count< m_nTotalRankCount&&
            false== m_bListEnd)
        {
            if (m_eMode == Mode.Guild)
            {
                NGCWCFWebMgr.Instance.Process(new NGCWCFWebPvPRankList(m_nPage), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.PVP_GUILD_RANK_LIST);
            }
            else
            {
                NGCWCFWebMgr.Instance.Process(new NGCWCFWebPvPRankList(m_nPage), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.PVP_INDIVIDUAL_RANK_LIST);
            }

            m_bRankingSending = true;
        }

    }

    public void BN_WinnerGuildInfo()
    {

    }
}
