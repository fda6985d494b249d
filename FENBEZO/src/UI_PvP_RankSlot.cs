/*
 * Fills one ranking row from a rank list entry: rank marker or rank text, name, comment, points
 * and guild symbol. The entry is kept in m_Info so BN_Info can request friend details for the
 * ranker's UID; it is cleared when the row is disabled.
 */
using UnityEngine;

public class UI_PvP_RankSlot : MonoBehaviour {

    public GameObject[] m_objRanking;
    public UILabel      m_laRanking;
    public UILabel      m_laName;
    public UILabel      m_laComment;
    public UILabel      m_laPoint;
    public UI_Guild_Symbol  m_texSymbol;

    private NGCWCFWebDataPvPRankList m_Info;

    public void OnDisable()
    {
        m_Info = null;
    }

    public void Show(NGCWCFWebDataPvPRankList info)
    {
        m_Info = info;

        // Ranks 1 to 3 light the matching marker, for example rank 2 lights index 1; lower ranks
        // light none.
        for (int i = 0; i < m_objRanking.Length; i++)
        {
            m_objRanking[i].SetActive(i + 1 == info.Rank);
        }

        m_laName.text = info.Name;
        m_laComment.text = info.Comment;
        m_laPoint.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.PVP_Guild_Memebers_RankPoint, info.Point.ToString());

        // Numeric rank text appears only above rank 3, so the top three show only their marker.
        if (info.Rank > 3)
            m_laRanking.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.PVP_Guild_Memebers_RankCount, info.Rank.ToString());
        else
            m_laRanking.text = string.Empty;
        m_texSymbol.Show(info.GuildImageVersion);

        gameObject.SetActive(true);
    }

    public void Show_Guild()
    {
       
        gameObject.SetActive(true);
    }

    public void BN_Info()
    {
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebFriendInfo(m_Info.RankerUID), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_DETAIL);
    }
}
