/*
 * Drives the PvP channel lobby panel. Show turns on the sub-panel whose index matches the current
 * PvP mode and fills the user scroll view from the lobby manager's channel user list through the
 * ChangeScrollViewItem callback. It then opens the wait room for guild modes, or for friendship
 * mode when room users already exist. Show_WaitRoom and Off_WaitRoom swap between the wait room
 * and the default lobby and turn the invite buttons on the user rows on or off. Button handlers
 * only send requests through the lobby-chat root, and Off_Mode tears the whole panel down.
 */
using UnityEngine;

public class UI_PvP_ChannelLobby : MonoBehaviour
{
    public UI_InfiniteScrollView m_scView;

    public Transform m_trInviteCheck;
    /// <summary>
    /// Holds the invite setting last passed to Set_InviteAgree; the two invite buttons read it so a
    /// request goes out only when the setting would flip.
    /// </summary>
    private bool          m_bInvite = true;

    public GameObject m_objLobbyDefault;
    public UI_PvP_WaitRoom UI_WaitRoom;
    public UI_PvP_ChannelChange UI_ChannelChange;
    public GameObject[] m_objMode;
    public UILabel m_laFriendChannel;

    // Guild 
    public UI_Guild_Symbol m_texGuild;
    public UILabel m_laGuild;

    // Guild 
    public UI_Guild_Symbol m_texGuild_T;
    public UILabel m_laGuild_T;
    /// <summary>
    /// The scroll view is hidden together with the panel, so Show has to reactivate it after Init.
    /// </summary>
    private void OnDisable()
    {
        if (m_scView != null)
        {
            m_scView.gameObject.SetActive(false);
        }
    }
    private void SetUI_FriendShip()
    {
        m_laFriendChannel.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.PVP_Amity_ChannelNumber_Now, NGCPvPLobbyMgr.Instance.ChannelIndex);
    }
    private void SetUI_Guild()
    {
        m_texGuild.Show(NGCCharacterMgr.Instance.ChaInfo.GuildSymbolVersion);
        // The count is the size of the channel user list, not of the room user list.
        m_laGuild.text = string.Format("Channel - [FFFFFF]({0})", NGCPvPLobbyMgr.Instance.ListUser.Count);
    }
    private void SetUI_Guild_Tournarment()
    {
        m_texGuild_T.Show(NGCCharacterMgr.Instance.ChaInfo.GuildSymbolVersion);
        m_laGuild_T.text = string.Format("Channel - [FFFFFF]({0})", NGCPvPLobbyMgr.Instance.ListUser.Count);
    }
    public void Set_InviteAgree(bool bInviteAgree)
    {
        m_bInvite = bInviteAgree;

        // The check mark moves between two fixed x offsets on the same row: -57 for agree and 42
        // for reject.
        if (m_bInvite)
        {
            m_trInviteCheck.localPosition = new Vector3(-57f, 6.5f, 0f);
        }
        else
        {
            m_trInviteCheck.localPosition = new Vector3(42f, 6.5f, 0f);
        }
    }
    public void Show()
    {
        // Only the element whose index equals the mode's int value stays active; for example, mode
        // value 1 leaves m_objMode[1] on and the rest off. A mode value beyond the array leaves
        // all of them off.
        for (int i = 0; i < m_objMode.Length; i++)
        {
            m_objMode[i].SetActive(i == (int)NGCPvPMgr.Instance.Pvp_Mode);
        }
        gameObject.SetActive(true);
        m_objLobbyDefault.SetActive(true);
        
        
        
        // The list is rebuilt before the mode branch, with true so the view scrolls back to its
        // start.
        UpdateSlot(true);

        if (NGCPvPMgr.Instance.Pvp_Mode == DefineNGCNetPvP.PVP_MODE.FRIENDSHIP)
        {
            SetUI_FriendShip();

            // In friendship mode a non-empty room user list means the player is already in a room;
            // both guild modes open the wait room unconditionally.
            if (NGCPvPLobbyMgr.Instance.ListRoomUser.Count > 0)
                UI_WaitRoom.Show();
        }
        else if (NGCPvPMgr.Instance.Pvp_Mode == DefineNGCNetPvP.PVP_MODE.GUILD)
        {
            SetUI_Guild();
            UI_WaitRoom.Show();
        }
        else if (NGCPvPMgr.Instance.Pvp_Mode == DefineNGCNetPvP.PVP_MODE.GUILD_TOURNARMENT)
        {
            SetUI_Guild_Tournarment();
            UI_WaitRoom.Show();
        }

        m_scView.gameObject.SetActive(true);
        m_scView.ResetPosition();
        
    }

    public void UpdateSlot(bool bIsResetposition)
    {

        // The scroll view gets the row count and calls ChangeScrollViewItem for each item index it
        // shows; null means no extra callback, so this list never pages.
        m_scView.Init(NGCPvPLobbyMgr.Instance.ListUser.Count,
                    new UI_InfiniteScrollView.CHANGE_INDEX_ITEM(this.ChangeScrollViewItem),
                    null,
                    bIsResetposition);
    }

    public void ChangeScrollViewItem(UI_InfiniteScrollItem item)
    {
        // A row whose Index is past the list end, for example after the list shrank since Init, is
        // hidden instead of being indexed out of range.
        if (NGCPvPLobbyMgr.Instance.ListUser.Count <= item.Index)
        {
            item.gameObject.SetActive(false);
            return;
        }

        UI_PvP_ChannelUser user = item.GetComponent<UI_PvP_ChannelUser>();
        user.Show(NGCPvPLobbyMgr.Instance.ListUser[item.Index]);
    }

    public void BN_CreateRoom()
    {
        ComNGCNetIFLobbyChatRoot.root.Send_FMMakeRoomReq();
    }

    public void Off_WaitRoom()
    {
        // Clearing the room user list keeps a later friendship-mode Show from reopening the wait
        // room.
        NGCPvPLobbyMgr.Instance.ListRoomUser.Clear();

        // Without includeInactive, GetComponentsInChildren returns only active rows, so hidden
        // rows keep their state until Show redraws them.
        UI_PvP_ChannelUser[] users = m_scView.GetComponentsInChildren<UI_PvP_ChannelUser>();
        if (users != null)
        {
            for (int i = 0; i < users.Length; ++i)
            {
                users[i].Off_InviteBtn();
            }
        }

        m_objLobbyDefault.SetActive(true);
        UI_WaitRoom.gameObject.SetActive(false);
    }


    public void Off_Mode()
    {
        // Order matters: room state and invite buttons are reset first, then the channel change
        // popup is closed, and finally the view and panel are hidden.
        Off_WaitRoom();
        UI_ChannelChange.BN_Close();
        m_scView.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    public void BN_Close()
    {
        ComNGCNetIFLobbyChatRoot.root.Send_PvPQuitReq(false);
    }

    public void BN_Invite_Agree()
    {
        // Agree sends only while the setting is reject, and it passes the flipped value, true
        // here. m_bInvite itself changes only when Set_InviteAgree is called.
        if (m_bInvite)
            return;

        ComNGCNetIFLobbyChatRoot.root.Send_FMInviteDeniedReq(!m_bInvite);
    }

    public void BN_Invite_Reject()
    {
        if (!m_bInvite)
            return;

        // Reject sends only while the setting is agree and passes false.
        ComNGCNetIFLobbyChatRoot.root.Send_FMInviteDeniedReq(!m_bInvite);
    }

    public void Show_WaitRoom(bool bMaster)
    {
        // Invite buttons are offered only when the caller says this player is master; each row
        // also checks IsIamRoomMaster itself.
        if (true == bMaster)
        {
            UI_PvP_ChannelUser[] users = m_scView.GetComponentsInChildren<UI_PvP_ChannelUser>();
            if (users != null)
            {
                for (int i = 0; i < users.Length; ++i)
                {
                    users[i].Show_InviteBtn();
                }
            }
        }


        UI_WaitRoom.Show();
        // The default lobby stays hidden while the wait room is open; Off_WaitRoom turns it back
        // on.
        m_objLobbyDefault.SetActive(false);
    }

    /// <summary>
    /// Places the check mark at an agree or reject offset without updating m_bInvite, so the invite
    /// button guards still see the previous value.
    /// </summary>
    private void setInvite(bool bAgree)
    {
        if (bAgree)
        {
            m_trInviteCheck.localPosition = new Vector2(-58f, 6.5f);
        }
        else
        {
            m_trInviteCheck.localPosition = new Vector2(42f, 6.5f);
        }
    }

   
}
