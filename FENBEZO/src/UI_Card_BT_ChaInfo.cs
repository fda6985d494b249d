/*
 * Fills one ranker row in the card-battle ranking scroll view with rank, name, comment, points and
 * guild symbol. The row can also request that ranker's friend detail.
 */
using UnityEngine;
using SolriRel;

////////////////////////////////////////////////////////////////////////////////////////////////
//
// UI_Card_BT_ChaInfo.cs
//
//
////////////////////////////////////////////////////////////////////////////////////////////////
public class UI_Card_BT_ChaInfo : MonoBehaviour
{
    private NGCWCFWebDataCardBTRankList m_Info;  

    public UILabel m_laRank;
    public UILabel m_laName;
    public UILabel m_laComment;
    public UILabel m_laPoint;
    public UISprite m_SpriteRank;       // 순위만 부여 할 경우..
    public UI_Guild_Symbol m_scGuildSymbol;

    public void Show(NGCWCFWebDataCardBTRankList info)
    {
        m_Info = info;

        m_laRank.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CardBattle_RankReward_Count_Only, m_Info.Rank.ToString());
        m_laName.text = m_Info.Name;
        m_laComment.text = m_Info.Comment;
        m_laPoint.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CardBattle_Mine_RankPoint, m_Info.Point.ToString());

        string szRankImg = DefineUIImgName.RANK_IMG_NAME(m_Info.Rank);
        // Ranks with a dedicated image blank the text label and show the sprite; other ranks keep
        // the text and hide the sprite.
        if (string.IsNullOrEmpty(szRankImg))
        {
            m_SpriteRank.gameObject.SetActive(false);
        }
        else
        {
            m_laRank.text = string.Empty;
            m_SpriteRank.spriteName = szRankImg;
            m_SpriteRank.gameObject.SetActive(true);
        }

        m_scGuildSymbol.Show( m_Info.GuildImageVersion );

        gameObject.SetActive(true);
    }

    public void BN_Info()
    {
        // Requests the friend detail for this ranker by character UID, so Show must have set
        // m_Info first.
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebFriendInfo(m_Info.CharacterUID), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_DETAIL);
    }
}
