/*
 * Fills one guild ranking row from a full guild info record, skipping any label left unassigned.
 * Ranks 1 to 3 light a dedicated icon, and other ranks show a numbered label. The row shows
 * m_RequestObject when the player's character has no guild UID and m_GeneralObject otherwise.
 * BN_Item opens the guild info panel with the stored record, and BN_Join sends a join request for
 * its guild info.
 */
using SolriRel;
using UnityEngine;

public class UI_Guild_RankingSlot : MonoBehaviour
{
    /// <summary>
    /// Set by Show and cleared in OnDisable, so these fields hold a guild only while the row is
    /// active.
    /// </summary>
    NGCWCFWebDataGuild_FullInfo m_FullInfo;
    NGCWCFWebDataGuild_Info m_Info;

    public UILabel m_laRank;
    public UI_Guild_Symbol m_texImage;
    public UILabel m_laName;
    public UILabel m_laLevel;
    public UILabel m_laComment;
    public UILabel m_laMastName;
    public UILabel m_laMemberCount;
    public UILabel m_laPoint;
    public UISprite m_FirstIcon;
    public UISprite m_SecondIcon;
    public UISprite m_ThirdIcon;
    public GameObject m_RequestObject;
    public GameObject m_GeneralObject;

    public NGCWCFWebDataGuild_Info Info {
        get { return m_Info; }
    }

    void OnDisable()
    {
        m_Info = null;
        m_FullInfo = null;
    }

    public void Show(NGCWCFWebDataGuild_FullInfo fullInfo)
    {
        m_FullInfo = fullInfo;
        m_Info = m_FullInfo.GuildInfo;

        if (m_laName != null)
        {
            m_laName.text = m_Info.Name;
        }
        if (m_laLevel != null)
        {
            m_laLevel.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.GuildMember_Lv, m_Info.Level.ToString());
        }
        if (m_laComment != null)
        {
            m_laComment.text = m_Info.Comment;
        }
        if (m_laMastName != null)
        {
            m_laMastName.text = m_Info.MasterName;
        }
        if (m_laMemberCount != null)
        {
            // The cap shown after the member count is derived from the guild's level through
            // GUILD_MEMBER_MAX.
            m_laMemberCount.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_Composed_NowMaxCount, m_Info.Member.ToString(), DefineNGCGamePlay.GUILD_MEMBER_MAX(m_Info.Level).ToString());
        }
        if (m_laPoint != null)
        {
            m_laPoint.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_Ranker_RankPoint, m_Info.Point.ToString());
        }

        // Every rank visual is turned off first because a slot can be shown again for another
        // guild; otherwise an old icon could stay lit.
        if (m_FirstIcon)
            m_FirstIcon.enabled = false;

        if (m_SecondIcon)
            m_SecondIcon.enabled = false;

        if (m_ThirdIcon)
            m_ThirdIcon.enabled = false;

        if (m_laRank)
            m_laRank.enabled = false;

        // Example: Ranking 2 enables only m_SecondIcon; Ranking 4 leaves all icons off and shows
        // the localized rank text.
        switch (m_Info.Ranking)
        {
            case 1:
                if (m_FirstIcon)
                    m_FirstIcon.enabled = true;
                break;
            case 2:
                if (m_SecondIcon)
                    m_SecondIcon.enabled = true;
                break;
            case 3:
                if (m_ThirdIcon)
                    m_ThirdIcon.enabled = true;
                break;
            default:
                if (m_laRank != null)
                {
                    m_laRank.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_Ranker_RankCount, m_Info.Ranking.ToString());
                    m_laRank.enabled = true;
                }
                break;
        }

        if (string.IsNullOrEmpty(NGCCharacterMgr.Instance.ChaInfo.GuildUID))
        {
            if (m_RequestObject != null)
                m_RequestObject.SetActive(true);

            if (m_GeneralObject != null)
                m_GeneralObject.SetActive(false);
        }
        else
        {
            if (m_RequestObject != null)
                m_RequestObject.SetActive(false);

            if (m_GeneralObject != null)
                m_GeneralObject.SetActive(true);
        }
        
        // Unlike the labels, m_texImage has no null check, so it must be assigned on every slot.
        m_texImage.Show(m_Info.GuildImageVersion);
        gameObject.SetActive(true);
    }

    public void BN_Item()
    {
        LobbyMgr.root.UI_Guild.UI_Info.Show(m_FullInfo.GuildInfo, m_FullInfo.DetailGuildInfo);

        // Advances the guild-info tutorial step only while that tutorial is the one playing.
        if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_GUILD_INFO))
        {
            TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_GUILD_INFO, 0);
        }
    }

    public void BN_Join()
    {
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_Join(m_Info), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_JOIN);
    }
}
