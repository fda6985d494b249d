/*
 * Guild notification popup driven by flags on NGCGameDocument. Show checks the ban, accept and
 * invite flags in that order, so only the first true one is shown. The invite path requests the
 * invite list, and ShowInviteList loads it into m_listInvite. The first entry of that queue is the
 * invite on screen and the one that BN_Invite_OK and BN_Invite_Cancel answer. ShowNextInviteList
 * advances the queue, and BN_Close clears the flag that was shown and closes both this popup and
 * the guild UI.
 */
using System.Collections.Generic;
using SolriRel;

public class UI_Guild_PopupNoty : UI_BaseEntity
{
    public UIButtonMessage m_bnMessageOk;
    public UIButtonMessage m_bnMessageCancel;
    public UILabel m_laExplain;

    public UILabel m_laOk;

    /// <summary>
    /// Invite queue; index 0 is the invite that is displayed and answered.
    /// </summary>
    public List<NGCWCFWebDataGuild_InviteList> m_listInvite = new List<NGCWCFWebDataGuild_InviteList>();

    public override void init()
    {
        base.init();
        Tag = typeof(UI_Guild_PopupNoty).Name;
    }

    /// <summary>
    /// Single-button layout, repeated in ShowJoinComplete: OK calls BN_Close, Cancel is hidden, and
    /// OK sits at x 5.
    /// </summary>
    void ShowBan()
    {
        m_bnMessageOk.functionName = string.Format("BN_Close");
        m_bnMessageCancel.gameObject.SetActive(false);
        m_laOk.text = FLLocalizeMgr.Instance.Find(DefineNGCGamePlay.TEXT_ID_OK);
        m_bnMessageOk.transform.localPosition = new UnityEngine.Vector3(5.0f, -108.5f);
        m_laExplain.text = FLLocalizeMgr.Instance.Find(2700087);    
    }

    void ShowJoinComplete()
    {
        m_bnMessageOk.functionName = string.Format("BN_Close");
        m_bnMessageCancel.gameObject.SetActive(false);
        m_laOk.text = FLLocalizeMgr.Instance.Find(DefineNGCGamePlay.TEXT_ID_OK);
        m_bnMessageOk.transform.localPosition = new UnityEngine.Vector3(5.0f, -108.5f);
        // The guild name comes from the document rather than m_listInvite, so no invite list is
        // needed here.
        m_laExplain.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_Join_Success, NGCGameDocument.Instance.GuildAcceptGuildName);    
    }

    void ShowInvite()
    {
        m_bnMessageOk.functionName = string.Format("BN_Invite_OK");
        m_laOk.text = FLLocalizeMgr.Instance.Find(1246006);
        // Two-button layout: OK moves to x 112 and Cancel is reactivated, routing the two buttons
        // to accept and decline.
        m_bnMessageOk.transform.localPosition = new UnityEngine.Vector3(112.0f, -108.5f);
        m_bnMessageCancel.functionName = string.Format("BN_Invite_Cancel");
        m_bnMessageCancel.gameObject.SetActive(true);
        if (LobbyMgr.root != null && LobbyMgr.root.UI_Guild != null)
        {
            LobbyMgr.root.UI_Guild.gameObject.SetActive(true);
        }
        gameObject.SetActive(true);

        // Show cleared the explanation and nothing here sets it, so the text stays empty until
        // ShowInviteList runs.
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_InviteList(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_INVITE_LIST);
    }

    public void ShowInviteList(NGCWCFWebDataGuild_InviteList[] List)
    {
        // Replaces the queue wholesale; a null array leaves the queue empty and changes no text.
        m_listInvite.Clear();
        if (List != null)
        {
            for (int i = 0; i < List.Length; i++)
            {
                m_listInvite.Add(List[i]);
            }

            m_laExplain.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_Join_ReQuest, m_listInvite[0].Name);
            gameObject.SetActive(true);
        }
    }

    public void ShowInviteComplete()
    {
        // Reads the head of the queue, so it must run before ShowNextInviteList removes that
        // entry; OK keeps the x position that ShowInvite gave it.
        m_bnMessageOk.functionName = string.Format("BN_Close");
        m_bnMessageCancel.gameObject.SetActive(false);
        m_laOk.text = FLLocalizeMgr.Instance.Find(DefineNGCGamePlay.TEXT_ID_OK);
        m_laExplain.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_Join_Success, m_listInvite[0].Name);
    }

    public void ShowNextInviteList()
    {
        // With fewer than two invites the queue empties and the popup closes; with three invites,
        // one call drops the head and shows the second.
        if (m_listInvite.Count < 2)
        {
            m_listInvite.Clear();
            BN_Close();
        }
        else
        {
            m_listInvite.RemoveAt(0);
            m_laExplain.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_Join_ReQuest, m_listInvite[0].Name);
        }
    }

    public void Show()
    {
        m_laExplain.text = string.Empty;
        if (NGCGameDocument.Instance.IsGuildBan)
        {
            ShowBan();
            gameObject.SetActive(true);
            if (LobbyMgr.root != null && LobbyMgr.root.UI_Guild != null)
            {
                LobbyMgr.root.UI_Guild.gameObject.SetActive(true);
            }
			
        }
        else if (NGCGameDocument.Instance.IsGuildAccept)
        {
            ShowJoinComplete();
            gameObject.SetActive(true);
            if (LobbyMgr.root != null && LobbyMgr.root.UI_Guild != null)
            {
                LobbyMgr.root.UI_Guild.gameObject.SetActive(true);
            }
        }
        else if (NGCGameDocument.Instance.IsGuildInvite)
        {
            ShowInvite();
        }
    }

    public void BN_Invite_OK()
    {
        // Answers the head invite without advancing the queue.
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_InviteAction(true, m_listInvite[0].GuildUID), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_INVITE_ACTION);
    }

    public void BN_Invite_Cancel()
    {
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_InviteAction(false, m_listInvite[0].GuildUID), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_INVITE_ACTION);
    }

    public void BN_Close()
    {
        // Clears only the flag of the mode Show chose, using the same priority order.
        if (NGCGameDocument.Instance.IsGuildBan)
        {
            NGCGameDocument.Instance.IsGuildBan = false;
        }
        else if (NGCGameDocument.Instance.IsGuildAccept)
        {
            NGCGameDocument.Instance.IsGuildAccept = false;
            NGCGameDocument.Instance.IsGuildInvite = false;
        }
        else if (NGCGameDocument.Instance.IsGuildInvite)
        {
            // If the character now has a guild UID, IsGuildAccept is also reset, so a later Show
            // won't report a join.
            if (!string.IsNullOrEmpty(NGCCharacterMgr.Instance.ChaInfo.GuildUID))
            {
                NGCGameDocument.Instance.IsGuildAccept = false;
            }
            NGCGameDocument.Instance.IsGuildInvite = false;
        }

        gameObject.SetActive(false);
        if (LobbyMgr.root != null && LobbyMgr.root.UI_Guild != null)
        {
            LobbyMgr.root.UI_Guild.BN_Close();
        }
    }
}
