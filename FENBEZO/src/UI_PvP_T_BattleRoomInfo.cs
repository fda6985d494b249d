/*
 * Fills a tournament battle-room panel from a rank-info result, or shows an empty placeholder when
 * the result is null, then makes the panel visible; Close hides it.
 */
using UnityEngine;
using SolriRel;

public class UI_PvP_T_BattleRoomInfo : MonoBehaviour
{
    public UILabel       m_laRoomID;            //배틀방 서버ID    
    public GameObject[]  m_objWin;              //승리표시
    public UILabel[]     m_laRanking;           //랭킹
    public UILabel[]     m_laName;              //name
    public UI_Guild_Symbol[]  m_guildSymbol;    //Symbol
    public GameObject    m_objEmpty;            //정보없음
    public GameObject    m_objContent;          //정보 컨텐츠
    public GameObject    m_objGaming;           //게임중(준비버튼 비활성화 하기 위해서 구별필요함)

    public void Show(NGCWCFWebResultPvPTournamentRankInfo info)
    {
        if (info == null)
        {
            m_objEmpty.SetActive(true);
            m_objContent.SetActive(false);
            m_objGaming.SetActive(false);
        }
        else
        {
            m_objEmpty.SetActive(false);
            m_objContent.SetActive(true);

            // Always fills exactly two sides, so info.Player and each UI array need at least two
            // entries, with index 0 and 1 pairing the same guild across them.
            for (int i = 0; i < 2; i++)
            {
                var teamInfo = info.Player[i];

                // A side is marked as the winner only when its Result is positive.
                m_objWin[i].SetActive(teamInfo.Result > 0);
                m_laRanking[i].text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.PVP_Guild_Ranker_RankCount, new object[] { teamInfo.Rank.ToString() });
                m_laName[i].text = teamInfo.GuildName;
                m_guildSymbol[i].Show(teamInfo.GuildSymbol);
            }
        }

        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }
}
