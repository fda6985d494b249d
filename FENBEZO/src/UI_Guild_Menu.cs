/*
 * Drives the guild menu popup, where members change the guild's name, notice, greeting and
 * personal comment, invite players, buy a guild buff, leave, or disband. Show must run first: it
 * copies the guild web data from the main guild UI into m_webData, which the handlers read. It
 * also fills the cost, buff and input-limit fields from lobby data. Most handlers check input
 * length, ban words or master status locally and show a modal dialog on failure. Otherwise they
 * send a web request, some only after an OK/Cancel dialog whose callback sends it. Close clears
 * m_webData.
 */
using UnityEngine;
using SolriRel;

//길드 메뉴
public class UI_Guild_Menu : UI_ActionControl_Popup
{
    /// <summary>
    /// Reference to the main guild UI's web data, taken in Show and cleared in Close. Handlers that
    /// read it expect Show to have run.
    /// </summary>
    private NGCWCFWebResultGuild_Info m_webData;
    public NGCWCFWebResultGuild_Info WebData { get { return m_webData; } }

    public GameObject m_objChangeInfo;
    public GameObject m_objInvite;

    public GameObject m_objBuyBuff;

    public GameObject m_objChangeComment;
    public GameObject m_objChangeSingleComment;    

    public UI_Guild_Symbol_Change UI_GuildSymbolChange;

    /// <summary>
    /// Name and notice inputs of the change-info popup. Show sets their character limits, and
    /// BN_ShowChangeInfo fills them with the current values.
    /// </summary>
    public UIInput m_inputName;
    public UIInput m_inputNoty;

    public UILabel m_laSymbolPath;
    public UILabel m_laNameChangeCost;

    public GameObject m_objMenu;

    /// <summary>
    /// Confirmation popup listing the current name, the new name and the cost before
    /// BN_Change_Name_Ok sends the rename.
    /// </summary>
    public GameObject m_objChangeNamePopup;
    public UILabel m_laNowName;
    public UILabel m_laChangeName;
    public UILabel m_laChangeNamePopupCost;

    // Menu
    public UIInput m_inputInvite;
    public UIInput m_inputGuildComment;
    public UIInput m_inputSingleComment;

    public UILabel m_laBuffTime;
    public UILabel m_laBuffCost;
    public UILabel m_laBuffPercent;

    public UISprite m_spBuffCostIcon;

    public UITexture m_viewTexture;

    private bool bSimbolChange;

    public void Show(bool bShowMenu = true)
    {
        // bShowMenu toggles only the inner menu object; the popup itself is always activated at
        // the end.
        m_objMenu.SetActive(bShowMenu);
        m_webData = LobbyMgr.root.UI_Guild.UI_Main.WebData;
        DefineNGCGamePlay.ShowWealth(m_laNameChangeCost, NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_NameChange_Cost.NeedCost);

        string fileFullPath = NGCPluginUtils.GetPictureFolderPathName() + NGCGuildSymbolMgr.Instance.SelectFileFolderName;
        if (m_laSymbolPath != null)
            m_laSymbolPath.text = string.Empty;

        // The guild level row supplies the buff percentage. Without it, the buff time uses the
        // text with no argument and the percent shows 0.
        DBGuildLevel dbGuildLevel = NGCDataMgr.Instance.DBNGuildLevelDic.Get(m_webData.GuildInfo.Level);
        if (dbGuildLevel == null)
            m_laBuffTime.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.GuildBuff_Time);
        else
            m_laBuffTime.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.GuildBuff_Time, NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_Buff_AddTime.ToString());
        DefineNGCGamePlay.ShowWealth(m_laBuffCost, NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_Buff_Cost.NeedCost);
        // Integer division by 100 drops any remainder; for example, a GuildBuffValue of 250
        // displays 2.
        int percent = dbGuildLevel != null ? dbGuildLevel.GuildBuffValue / 100 : 0;
        m_laBuffPercent.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.GuildBuff_Stat, percent.ToString());

        // Input limits come from lobby data each time the menu opens.
        m_inputNoty.characterLimit = NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_NoticeLength_Max;
        m_inputName.characterLimit = NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_NameLength_Max;

        // Closes any rename confirmation left open from an earlier visit.
        m_objChangeNamePopup.SetActive(false);

        this.gameObject.SetActive(true);
    }

    protected override void Close()
    {
        // After Close and before the next Show, handlers find m_webData null.
        m_webData = null;
        this.gameObject.SetActive(false);
    }

    public void BN_CloseChangeInfo()
    {
        m_objChangeInfo.SetActive(false);
    }

    public void ChangeViewTexutre(Texture tex)
    {
        // Does nothing when no texture widget is assigned.
        if (m_viewTexture != null)
            m_viewTexture.mainTexture = tex;
    }

    public void BN_Change_Name()
    {
        // Checks run in order, and the first failure shows its dialog and stops: same name, length
        // out of range, cost not met, banned word, banned Unicode range. Passing all of them only
        // opens the confirmation popup; nothing is sent yet.
        if (m_inputName.value == m_webData.GuildInfo.Name)
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.GuildName_ErrorSame, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }

        // Bounds are inclusive, so a name of exactly the minimum or maximum length passes.
        if ((NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_NameLength_Min > m_inputName.value.Length) ||
            (NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_NameLength_Max < m_inputName.value.Length))
        {
            string msg = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.GuildName_Error, NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_NameLength_Min.ToString(), NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_NameLength_Max.ToString());
            BSModalDlgMgr.root.ShowDlg(msg, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);

            return;
        }

        // The helper shows its own popup when the cost isn't met, so this only returns.
        if (DefineNGCGamePlay.CheckEnoughCostAndShowPopup(NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_NameChange_Cost) == false)
        {
            return;
        }

        // A true result ends the handler without showing a dialog here.
        if (DefineNGCGamePlay.ShowBanWord(1, m_inputName.value))
        {
            return;
        }

        // A non-empty result means the name holds a character in a banned Unicode range.
        if (!string.IsNullOrEmpty(ZENREROLanMgr.Instance.IsInRangeBanUnicode(m_inputName.value)))
        {
            BSModalDlgMgr.root.ShowDlg(FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.NickName_Error_Other), BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }

        m_laNowName.text = m_webData.GuildInfo.Name;
        m_laChangeName.text = m_inputName.value;
        DefineNGCGamePlay.ShowWealth(m_laChangeNamePopupCost, NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_NameChange_Cost.NeedCost);

        m_objChangeNamePopup.SetActive(true);
    }

    public void BN_Change_Name_Ok()
    {
        // Sends whatever the name input holds at this moment, and does not close the popup here.
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_ChangeName(m_inputName.value), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_CHANGE_NAME);
    }

    public void BN_Change_Name_Cancel()
    {
        m_objChangeNamePopup.SetActive(false);
    }

    public void BN_Change_Simbol()
    {
        // Master status is decided by comparing the character name with the guild's master name,
        // as in the other master-only handlers.
        if (NGCCharacterMgr.Instance.ChaInfo.Name != m_webData.GuildInfo.MasterName)
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.GuildMaster_Only, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }

        UI_GuildSymbolChange.Show();
    }

    public void BN_Change_GuildNoty()
    {
        // Only the maximum is checked, so an empty notice goes on to the ban-word check.
        if (NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_NoticeLength_Max < m_inputNoty.value.Length)
        {
            BSModalDlgMgr.root.ShowDlg(FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.GuildNotice_Error), BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }

        if (DefineNGCGamePlay.ShowBanWord(2, m_inputNoty.value))
        {
            return;
        }

        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_ChangeNoty(m_inputNoty.value), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_CHANGE_NOTY);
    }

    public void BN_Invite()
    {
        // The invite target's length must fit the character-name limits. The invite itself is sent
        // by Send_Invite from the dialog's OK.
        if ((NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterName_Min > m_inputInvite.value.Length) ||
            (NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterName_Max < m_inputInvite.value.Length))
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.NickName_Error, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }

        string inivteMsg = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_Invite_Request, m_inputInvite.value);
        BSModalDlgMgr.root.ShowDlg(inivteMsg, BSModalDlgMgr.TYPE.OKCANCEL, Send_Invite, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
    }

    /// <summary>
    /// Public so the dialog can call it. It reads the input at the moment OK is pressed.
    /// </summary>
    public void Send_Invite()
    {
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_Invite(m_inputInvite.value), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_INVITE);
    }

    public void BN_ChangeComment()
    {
        // Uses the same min–max rule as the personal comment below. Both send one request type,
        // told apart by the protocol ID passed to the constructor and to Process.
        if ((NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_CommentLength_Min > m_inputGuildComment.value.Length) ||
            (NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_CommentLength_Max < m_inputGuildComment.value.Length))
        {
            BSModalDlgMgr.root.ShowDlg(FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.GuildGreeting_Error), BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }

        if (DefineNGCGamePlay.ShowBanWord(2, m_inputGuildComment.value))
        {
            return;
        }

        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_ChangeComment(m_inputGuildComment.value, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_CHANGE_GUILD_COMMENT), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_CHANGE_GUILD_COMMENT);
    }

    public void BN_ChangeSingleComment()
    {
        if ((NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_CommentLength_Min > m_inputSingleComment.value.Length) ||
            (NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_CommentLength_Max < m_inputSingleComment.value.Length))
        {
            BSModalDlgMgr.root.ShowDlg(FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.GuildPersonalGreeting_Error), BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }

        if (DefineNGCGamePlay.ShowBanWord(2, m_inputSingleComment.value))
        {
            return;
        }

        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_ChangeComment(m_inputSingleComment.value, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_CHANGE_SINGLE_COMMENT), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_CHANGE_SINGLE_COMMENT);
    }

    public void BN_Disband()
    {
        // Disband and leave share one request type, distinguished by the protocol ID.
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_Leave(DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_DISBAND), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_DISBAND);
    }

    public void BN_Leave()
    {
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_Leave(DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_LEAVE), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_LEAVE);
    }

    public void BN_SendGuildSymbolChange()
    {
    }

    public void BN_ShowChangeInfo()
    {
        if (NGCCharacterMgr.Instance.ChaInfo.Name != m_webData.GuildInfo.MasterName)
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.GuildMaster_Only, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }

        m_inputName.value = m_webData.GuildInfo.Name;
        m_inputNoty.value = m_webData.DetailGuildInfo.GuildNoty;
        m_objChangeInfo.SetActive(true);
    }

    public void BN_Close_ChangeInfo()
    {
        // Closing goes through the popup's own BN_Close, reached by SendMessage on that object's
        // components; Unity logs an error if none has that method.
        m_objChangeInfo.SendMessage("BN_Close");
    }

    public void BN_ShowInvite()
    {
        if (NGCCharacterMgr.Instance.ChaInfo.Name != m_webData.GuildInfo.MasterName)
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.GuildMaster_Only, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }

        // The invite field is cleared each time the popup opens.
        m_inputInvite.value = string.Empty;
        m_objInvite.SetActive(true);
    }

    public void BN_Close_Invite()
    {
        m_objInvite.SendMessage("BN_Close");
    }

    public void BN_ShowBuyBuff()
    {
        if (NGCCharacterMgr.Instance.ChaInfo.Name != m_webData.GuildInfo.MasterName)
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.GuildMaster_Only, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }

        m_objBuyBuff.SetActive(true);
    }

    public void BN_BuyBuff()
    {
        // Sends the purchase directly; BN_ShowBuyBuff already limited access to the master.
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_BuyBuff(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_BUY_BUFF);
    }

    public void BN_Close_BuyBuff()
    {
        m_objBuyBuff.SendMessage("BN_Close");
    }

    public void BN_ShowDisband()
    {
        if (NGCCharacterMgr.Instance.ChaInfo.Name != m_webData.GuildInfo.MasterName)
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.GuildMaster_Only, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }

        // Disbanding is offered only when the guild's member count is 1 or less, that is, the
        // master alone.
        if (m_webData.GuildInfo.Member > 1)
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.GuildDissolutionError_People, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }

        // BN_Disband runs only if OK is pressed.
        BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.GuildDissolution_Request, BSModalDlgMgr.TYPE.OKCANCEL, BN_Disband, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
    }

    public void BN_ShowChangeComment()
    {
        if (NGCCharacterMgr.Instance.ChaInfo.Name != m_webData.GuildInfo.MasterName)
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.GuildMaster_Only, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }

        m_inputGuildComment.value = string.Empty;
        m_objChangeComment.SetActive(true);
    }

    public void BN_Close_ChangeComment()
    {
        m_objChangeComment.SendMessage("BN_Close");
    }

    public void BN_ShowLeave()
    {
        // The master cannot leave. Other members get a confirmation whose OK calls BN_Leave.
        if (NGCCharacterMgr.Instance.ChaInfo.Name == m_webData.GuildInfo.MasterName)
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.GuildQuit_ErrorGuildMaster, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }

        BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.GuildQuit_Request, BSModalDlgMgr.TYPE.OKCANCEL, BN_Leave, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
    }

    public void BN_ShowChangeSingleComment()
    {
        // Unlike the other show handlers, this has no master check, so any member can edit their
        // own comment.
        m_inputSingleComment.value = string.Empty;
        m_objChangeSingleComment.SetActive(true);
    }

    public void BN_Close_ChangeSingleComment()
    {
        m_objChangeSingleComment.SendMessage("BN_Close");
    }
}
