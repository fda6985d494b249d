/*
 * Drives the card-battle popup. It shows a countdown to the end of a cached schedule entry, the
 * player's own rank and points, a paged ranker list in an infinite scroll view, and the chosen
 * defense deck. Show either asks for deck info, when the card-battle manager is not initialised,
 * or resets the list and asks for the player's rank. SetDataRank then requests page one, and
 * SetDataList appends each page, re-sorts it and resizes the scroll view. Reaching the end of the
 * scroll calls ShowNextRanker for the next page. A changed defense deck is sent to the server only
 * when the popup closes.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;

////////////////////////////////////////////////////////////////////////////////////////////////
//
// UI_Card_BT.cs
//
//
////////////////////////////////////////////////////////////////////////////////////////////////
public class UI_Card_BT : UI_ActionControl_Popup
{

    private int m_nRankerTotalCount = 0;      // 전체 랭커 인원
    private bool m_bChange = false;           // 덱이 변경 되었는지 여부(서버로 보내는 시점 차이 때문에 여기서 가지고 처리)

    /// <summary>
    /// Rankers from every page received since the last Show, kept sorted by Rank; the scroll view
    /// reads them by item index.
    /// </summary>
    private List<NGCWCFWebDataCardBTRankList> m_listRankerInfo = new List<NGCWCFWebDataCardBTRankList>();

    public UI_Card_BT_ChaSelect UI_ChaSelect;   // 캐릭터 선턱 창

    public UI_Card_BT_Log UI_Log = null;    // 리플레이 리스트
    public UI_Card_BT_MatchList UI_MatchList;   // 매칭 리스트
    public UI_Card_BT_SetDeck UI_SetDeck;       // 덱창      
    public UILabel m_laResetTime;               // 리셋 남은 시간
    public UILabel m_laMyRank;                  // 나의 랭킹
    public UILabel m_laMyPoint;                 // 나의 포인트

    public UI_Card_BT_ChaInfo preItem;

    public UI_InfiniteScrollView m_scView;

    /// <summary>
    /// Next ranker page to request. Show resets it to 1, and SetDataList advances it once per page
    /// reply.
    /// </summary>
    private int m_nPage = 1;

    public UI_Card_BT_CardDeck defenseCardDeck; // 방어덱

    //[방어덱] 슬롯 Toggle UI
    public UIToggle[] toggleDeckIdx;
    public GameObject m_objSelDeck;

    private bool m_bListEnd = false;            // 리스트가 마지막이면
    private bool m_bRankingSending = false;     // 스크롤 핸들에 의한 다음 리스트 요청중

    private DBSchedule m_dbSchedule;

    /// <summary>
    /// Refreshes the reset countdown every frame from the cached schedule's end time, measured
    /// against the app's base time.
    /// </summary>
    private void Update()
    {
        if (null != m_dbSchedule)
        {
            System.TimeSpan timeSpan = m_dbSchedule.DateEnd - ComNGCApp.root.BaseTime.DateTime;
            string strText = DefineNGCGamePlay.TO_TEXT_TIME(timeSpan);
            m_laResetTime.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Three_Mode_Ranking_RefreshTime, strText);      // "초기화 : {0}"        
        }
    }

    protected override void Close()
    {
        // The new defense deck choice is sent only here. The lobby return runs as that request's
        // callback, so it follows the server reply.
        if (true == m_bChange)
        {
            NGCWCFWebMgr.Instance.Process(new NGCWCFWebCardBTSetDeck(BN_BackTolobby), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CARD_BT_SET_DECK);
        }
        else
        {
            BN_BackTolobby();
        }

        m_objSelDeck.SetActive(false);

        m_bChange = false;
    }

    private void OnDisable()
    {
        if (null != m_scView)
        {
            m_scView.gameObject.SetActive(false);
        }
    }

    public void Show()
    {
        // The schedule is looked up once and reused by later Show calls.
        if (null == m_dbSchedule)
        {//스케줄 정보 가져오기
            DBSchedule dbS = new DBSchedule();
            dbS.Schedule_Type = 1;
            m_dbSchedule = NGCDataMgr.Instance.DBNScheduleListB.Get(dbS, new DBScheduleComparer());
        }

        // Until the card-battle manager is initialised, only the deck info request is sent and the
        // popup is not activated here.
        if (false == NGCCardBTMgr.Instance.IsInit)
        {
            NGCWCFWebMgr.Instance.Process(new NGCWCFWebCardBTDeckInfo(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CARD_BT_DEC_INFO);
        }
        else
        {
            m_listRankerInfo.Clear();

            gameObject.SetActive(true);

            m_scView.gameObject.SetActive(true);
            m_scView.ResetPosition();
            m_scView.Init(0, ChangeScrollViewItem, ShowNextRanker, true);

            // Reset before the first rank request so a pending flag or end marker left from an
            // earlier visit cannot block ShowNextRanker.
            m_bListEnd = false;
            m_bRankingSending = false;

            m_nPage = 1;
            NGCWCFWebMgr.Instance.Process(new NGCWCFWebCardBTRankInfo(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CARD_BT_RANK_INFO);
        }
    }

    public void SetDataList(NGCWCFWebResultCardBTRankList data)
    {
        m_bRankingSending = false;

        // The page advances on every reply, even an empty one: after page 1 arrives m_nPage is 2,
        // so the next request asks for page 2.
        ++m_nPage;

        NGCWCFWebDataCardBTRankList[] infos = data.RankList;

        // An empty or missing page marks the end, so ShowNextRanker stops asking even if fewer
        // rankers than the total arrived.
        if (null != infos && 0 < infos.Length)
        {
            for (int i = 0; i < infos.Length; ++i)
            {
                m_listRankerInfo.Add(infos[i]);
            }
        }
        else
        {
            // 리스트가 마지막까지 다 왔음
            m_bListEnd = true;
        }

        NGCCardBTMgr.Instance.UpdateDeck();
        UpdateDefenseDeck(NGCCardBTMgr.Instance.MatchDeckNum);

        // Pages are merged and then sorted ascending by Rank, so rank 1 sits at index 0 whatever
        // order the pages came in.
        m_listRankerInfo.Sort(new NGCSortCardBTRanker());

        m_scView.SetMaxCount(m_listRankerInfo.Count);
    }

    public void SetDataRank(NGCWCFWebResultCardBTRankInfo data)
    {
        NGCCardBTMgr.Instance.PvpPoint = data.Score;
        m_laMyPoint.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CardBattle_Mine_RankPoint, data.Score.ToString());

        m_objSelDeck.SetActive(true);

        m_nRankerTotalCount = data.TotalCount;

        // With no rankers the rank reads as a dash, which also avoids dividing by a zero total
        // below.
        if (0 == data.TotalCount) // 0명 이라면
        {
            m_laMyRank.text = "--";
        }
        else if (1 == data.Rank) // 1등 이면 
        {
            // First place shows a fixed 0.00% instead of a computed share.
            m_laMyRank.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CardBattle_Ranker_RankCount, data.Rank.ToString()) + " [FFB700]" + "(" + string.Format("0.00%)");
        }
        else
        {
            // The share is Rank / TotalCount as a percent with two decimals: rank 5 of 200 gives 5
            // / 200 * 100 = 2.50%.
            m_laMyRank.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CardBattle_Ranker_RankCount, data.Rank.ToString()) + " [FFB700]" + "(" + string.Format("{0:F2}%)", (float)data.Rank / data.TotalCount * 100.0f);    // 상위 1%
        }

        // The first ranker page is requested only after the own-rank reply. The pending flag
        // blocks ShowNextRanker until SetDataList clears it.
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebCardBTRankList(m_nPage), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CARD_BT_RANK_LIST);

        m_bRankingSending = true;
    }

    public void ChangeScrollViewItem(UI_InfiniteScrollItem item)
    {
        UI_Card_BT_ChaInfo ui_Info = item.GetComponent<UI_Card_BT_ChaInfo>();
        // item.Index stays below the count passed to SetMaxCount, which SetDataList keeps equal to
        // the list size.
        ui_Info.Show(m_listRankerInfo[item.Index]);
    }

    public void ShowNextRanker()
    {
        if (m_bRankingSending)
        {
            return;
        }

        // Another page is requested only while fewer rankers are held than the server's total and
        // no empty page has come back.
        if (m_listRankerInfo.Count < m_nRankerTotalCount && false == m_bListEnd)
        {
            NGCWCFWebMgr.Instance.Process(new NGCWCFWebCardBTRankList(m_nPage), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CARD_BT_RANK_LIST);

            m_bRankingSending = true;
        }
    }

    public void BN_Reward()
    {
        LobbyMgr.root.UI_Reward.Show(DBRanking.RANKING_MODE_TYPE.TOWER);
    }

    public void BN_SetDeck()
    {
        NGCCardBTMgr.Instance.SelEnemy = null;
        UI_SetDeck.Show(NGCCardBTMgr.Instance.MatchDeckNum);
    }

    public void BN_MatchList()
    {
        UI_MatchList.Show();
    }

    public void BN_Log()
    {
        UI_Log.Show();
    }

    public void BN_DefenceDeck(GameObject arg)
    {
        // The toggle object's name must be the deck number as digits, because Convert.ToInt32
        // throws on any other text.
        int idx = System.Convert.ToInt32(arg.name);

        BN_DefenceDeck(idx);
    }

    public void BN_DefenceDeck(int arg)
    {
        int idx = arg;

        // Reselecting the deck that is already current clears the change flag, so Close then sends
        // nothing.
        if (NGCCardBTMgr.Instance.MatchDeckNum == idx)
        {
            m_bChange = false;
            return;
        }

        ComLobbySound.root.Play_UI_Sound("UI_Page_Chage_01");
        m_bChange = true;

        // The manager's deck number changes right away; the server learns of it only in Close.
        NGCCardBTMgr.Instance.MatchDeckNum = idx;
        UpdateDefenseDeck(NGCCardBTMgr.Instance.MatchDeckNum);
    }

    public void UpdateUI_DefenceDeck()
    {
        UpdateDefenseDeck(NGCCardBTMgr.Instance.MatchDeckNum);
    }

    private void UpdateDefenseDeck(int idx)
    {
        // Deck numbers are 1-based while the toggle array is 0-based: deck 1 selects
        // toggleDeckIdx[0].
        toggleDeckIdx[idx - 1].value = true;      //~~ 선택 스위치 표시
        UI_SelectButton select_button = toggleDeckIdx[idx - 1].gameObject.GetComponent<UI_SelectButton>();
        if (null != select_button)
        {
            select_button.buttonSelection();
        }
        // Depth 55 gives the three slots depths 75, 76 and 77 through UI_Card_BT_CardDeck.update.
        defenseCardDeck.update(idx, 55);
    }

    private void BN_BackTolobby()
    {
        LobbyMgr.root.UI_BattleMode.BN_BackToLobby();
    }

    /// <summary>
    /// Closes the deck, match list and card-battle popups on the shared lobby instance, then
    /// reopens the battle-mode challenge screen.
    /// </summary>
    public static void NewSeason()
    {
        LobbyMgr.root.UI_BattleMode.UI_Card_BT.UI_SetDeck.BN_Close();
        LobbyMgr.root.UI_BattleMode.UI_Card_BT.UI_MatchList.BN_Close();
        LobbyMgr.root.UI_BattleMode.UI_Card_BT.BN_Close();

        LobbyMgr.root.BN_BattleModeChallenge();
    }
}
