/*
 * Runs the PvP wait room. Show rebuilds the slot widgets from NGCPvPLobbyMgr's room user list and
 * closes any kick or slot-change overlay. It then lays out the friendship or guild variant
 * according to NGCPvPMgr.Pvp_Mode. Kicking (m_bCuting) and slot changing (m_bChangeSlot) are
 * overlay states that share m_objMask, and BN_Complete closes whichever is active. Buttons mostly
 * send requests through ComNGCNetIFLobbyChatRoot.root and do not edit the user list. The slot
 * arrays are all indexed by the same slot number, and slot 0 is never offered as a kick or swap
 * target.
 */
using UnityEngine;
using System.Collections.Generic;
using elletra;
public class UI_PvP_WaitRoom : MonoBehaviour {

    /// <summary>
    /// UpdateSlot indexes this array directly by RoomUsers.slotIndex, so it needs an entry for
    /// every slot index in use. The loops over its Length also index m_objCut, m_objSelect and
    /// m_objSelectTarget, so those arrays must be at least as long.
    /// </summary>
    public UI_PvP_RoomUser[] m_scUsers;

    public GameObject[] m_objCut;
    public GameObject[] m_objSelect;
    public GameObject[] m_objSelectTarget;
    public GameObject m_objMasterMask;

    public GameObject m_objRoom_Master;
    public GameObject m_objRoom_Guest;

    public UIButton m_bnStart;
    public UIButton m_bnReady;
    public UIButton m_bnUnReady;
    public UIButton m_bnSetPosition;
    public UIButton m_bnCut;

   

    public GameObject m_objExplainCut;
    public GameObject m_objExplainChangeSlot;
    public GameObject m_objMask;



    public UISprite[] m_spSlotBG;


    public UIScrollView m_scView;
    public GameObject m_objFriendShip;
    public UIButton m_bnAutoSlot;
    public GameObject m_objGuild;
    public GameObject m_objGuild_T_StartTime;

    public UILabel[] m_laGuildRound;
    public UILabel[] m_laGuild_RoomSlotCount;
    /// <summary>
    /// Set by BN_ChangePosition and cleared by Close_ChangePosition. BN_Complete and
    /// BN_Show_UserInfo read it.
    /// </summary>
    bool m_bChangeSlot;
    /// <summary>
    /// Set by BN_Cutting and cleared by BN_Close_Cutting. BN_Cut does nothing unless it is true.
    /// </summary>
    bool m_bCuting;

    void OnDisable()
    {
        // Show turns the scroll view back on, so hiding it here keeps it from staying visible
        // while the panel is closed.
        if (m_scView != null)
            m_scView.gameObject.SetActive(false);
    }

	void SetUI_FriendShip()
	{
        m_objFriendShip.SetActive(true);
        m_objGuild.SetActive(false);


        for (int i = 0; i < m_laGuildRound.Length; i++)
            m_laGuildRound[i].gameObject.SetActive(false);

        // Friendship layout uses 285 for both backgrounds, and SetUI_Guild sets 353.
        m_spSlotBG[0].height = 285;
        m_spSlotBG[1].height = 285;
        

        if (NGCPvPLobbyMgr.Instance.IsIamRoomMaster()) {
            m_objRoom_Master.SetActive(true);
            m_objRoom_Guest.SetActive(false);
            	
            m_bnReady.gameObject.SetActive(false);
            UpdateFriendShipStartBtn();
        }
        else {

		    m_objRoom_Master.SetActive(false);
		    m_objRoom_Guest.SetActive(true);

            // A guest always starts in the not-ready display; Set_ReadyBtn flips it later.
            m_bnReady.gameObject.SetActive(true);
            m_bnUnReady.gameObject.SetActive(false);
        }

        // Dragging is switched off in this layout, and SetUI_Guild switches it back on.
        UIDragScrollView[] scs = m_scView.GetComponentsInChildren<UIDragScrollView>();
        for (int i = 0; i < scs.Length; ++i)
            scs[i].enabled = false;
	}
    
    void SetUI_Guild()
    {
        m_objFriendShip.SetActive(false);
        m_objGuild.SetActive(true);

        for (int i = 0; i < m_laGuildRound.Length; i++)
        {
            m_laGuildRound[i].gameObject.SetActive(true);
            m_laGuildRound[i].text = (i+1).ToString();
        }

        m_spSlotBG[0].height = 353;
        m_spSlotBG[1].height = 353;



        // Show only calls this in GUILD or GUILD_TOURNARMENT mode, so the else branch is the
        // tournament case, which shows the start-time object instead of a Start button.
        if (NGCPvPMgr.Instance.Pvp_Mode == DefineNGCNetPvP.PVP_MODE.GUILD)
        {
            m_objGuild_T_StartTime.gameObject.SetActive(false);
            m_bnStart.gameObject.SetActive(true);
            m_bnStart.isEnabled = true;
        }
        else
        {
            m_objGuild_T_StartTime.gameObject.SetActive(true);
            m_bnStart.gameObject.SetActive(false);
        }
        //Master
        m_bnAutoSlot.gameObject.SetActive(NGCPvPLobbyMgr.Instance.IsIamRoomMaster());


        // The position is reset before the drag handlers are enabled.
        m_scView.ResetPosition();
        UIDragScrollView[] scs = m_scView.GetComponentsInChildren<UIDragScrollView>();
        for (int i = 0; i < scs.Length; ++i)
            scs[i].enabled = true;
    }
    /// <summary>
    /// Enables Start only for the room master when every user outside slot 0 is ready and at least
    /// one sits in a slot above 2. For example, ready users in slots 0, 1 and 3 give newUserCount
    /// 1, so Start is enabled; ready users in slots 0, 1 and 2 give 0, so it stays disabled. For a
    /// guest the loop is skipped, newUserCount stays 0, and the button is disabled.
    /// </summary>
    void UpdateFriendShipStartBtn()
    {
        if (NGCPvPMgr.Instance.Pvp_Mode != DefineNGCNetPvP.PVP_MODE.FRIENDSHIP)
            return;

        List<RoomUsers> listUsers = NGCPvPLobbyMgr.Instance.ListRoomUser;

        int newUserCount = 0;
        bool ready = true;
        if (NGCPvPLobbyMgr.Instance.IsIamRoomMaster())
        {
            for (int i = 0; i < listUsers.Count; i++)
            {
                if (listUsers[i].slotIndex == 0)
                    continue;

                if (!listUsers[i].isReady)
                {
                    ready = false;
                    break;
                }

                if (listUsers[i].slotIndex > 2)
                    newUserCount++;
            }
        }

        m_bnStart.isEnabled = ready && newUserCount > 0;
    }

    public void UpdateSlot()
    {
        List<RoomUsers> listUsers = NGCPvPLobbyMgr.Instance.ListRoomUser;
        // With no list the widgets keep whatever they showed before.
        if (listUsers == null)
            return;

        // Every widget is hidden first, so slots vacated since the last refresh end up empty.
        for (int i = 0; i < m_scUsers.Length; ++i)
        {
            m_scUsers[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < listUsers.Count; i++)
        {
            m_scUsers[listUsers[i].slotIndex].Show(listUsers[i]);
        }

        if (NGCPvPMgr.Instance.Pvp_Mode == DefineNGCNetPvP.PVP_MODE.GUILD || NGCPvPMgr.Instance.Pvp_Mode == DefineNGCNetPvP.PVP_MODE.GUILD_TOURNARMENT)
        {
            // Counts users per group of three slots using slotIndex / 3. Slots 0 to 2 land in
            // bucket 0, and slot 7 lands in bucket 2 (7 / 3 = 2). The five buckets cover slots 0
            // to 14, and each label reads like "2/3".
            int[] userCounts = new int[5];
            for (int i = 0; i < listUsers.Count; ++i)
            {
                if (listUsers[i].slotIndex == 0)
                    userCounts[0]++;
                else
                    userCounts[listUsers[i].slotIndex / 3]++;
            }

            for (int i = 0; i < userCounts.Length; i++)
            {
                m_laGuild_RoomSlotCount[i].text = string.Format("{0}/3", userCounts[i] );
            }
        }

        // Kick and reposition need someone besides the local user in the room.
        m_bnSetPosition.isEnabled = listUsers.Count > 1;
        m_bnCut.isEnabled = listUsers.Count > 1;

        UpdateFriendShipStartBtn();
    }

    public void Show()
    {
        
        UpdateSlot();
        // Both overlays are closed before the layout is chosen, so the panel always opens in its
        // normal state.
        BN_Close_Cutting();
        Close_ChangePosition();

        if (NGCPvPMgr.Instance.Pvp_Mode == DefineNGCNetPvP.PVP_MODE.FRIENDSHIP)
        {
            SetUI_FriendShip();
        }
        else if (NGCPvPMgr.Instance.Pvp_Mode == DefineNGCNetPvP.PVP_MODE.GUILD || NGCPvPMgr.Instance.Pvp_Mode == DefineNGCNetPvP.PVP_MODE.GUILD_TOURNARMENT)
        {
            SetUI_Guild();
        }

        m_objMask.SetActive(false);
        m_scView.gameObject.SetActive(true);

        gameObject.SetActive(true);
    }
    public void BN_Show_UserInfo(GameObject obj)
    {

        // Taps on a user are ignored while kicking or changing slots.
        if (m_bCuting || m_bChangeSlot)
            return;
        int index = System.Convert.ToInt32(obj.name);
    }

    public void BN_ShowGuildSlot(GameObject obj)
    {
        // The parent object's name must parse as an integer, or Convert.ToInt32 throws. The drag
        // amount is round × 0.335: a parent named "2" scrolls to 0.67 horizontally and keeps the
        // current clip y.
        int round = System.Convert.ToInt32(obj.transform.parent.name);
        m_scView.SetDragAmount(round * 0.335f, m_scView.panel.clipRange.y, false);
    }

    public void BN_Cutting()
    {

        for (int i = 0; i < m_scUsers.Length; i++)
        {
            // A kick marker shows only on occupied slots other than 0. activeInHierarchy is false
            // for every slot while the panel itself is inactive.
            m_objCut[i].SetActive(m_scUsers[i].gameObject.activeInHierarchy && i != 0);
        }

        m_bCuting = true;
        m_objExplainCut.SetActive(true);
        m_objExplainChangeSlot.SetActive(false);

        m_objMask.SetActive(true);
    }
    public void BN_Close_Cutting()
    {
        for (int i = 0; i < m_objCut.Length; ++i)
        {
            m_objCut[i].SetActive(false);
        }

        m_bCuting = false;

        m_objMask.SetActive(false);
    }

    public void BN_Cut(GameObject obj)
    {
        if (!m_bCuting)
            return;

        // The button sits two levels below the slot object, whose name is the slot index.
        int index = System.Convert.ToInt32(obj.transform.parent.parent.name);
        
        uint pid = 0;

        foreach (RoomUsers r in NGCPvPLobbyMgr.Instance.ListRoomUser)
        {
            if(r.slotIndex == index)
                pid = r.pid;
        }

        // A pid of 0 means no user holds that slot, so no kick request is sent.
        if (pid == 0)
            return;

        ComNGCNetIFLobbyChatRoot.root.Send_FMRoomKickReq(pid);
    }
    #region Change Position
    /// <summary>
    /// Resets to the first step of a slot change: arrows on occupied slots other than 0, with all
    /// targets hidden.
    /// </summary>
    public void SetUI_ChangePosition()
    {
        for (int i = 0; i < m_scUsers.Length; ++i)
        {
            m_objSelectTarget[i].SetActive(false);

            if (m_scUsers[i].gameObject.activeInHierarchy && i != 0)
                m_objSelect[i].SetActive(true);
            else
                m_objSelect[i].SetActive(false);
        }

        m_objExplainCut.SetActive(false);
        m_objExplainChangeSlot.SetActive(true);

        m_objMasterMask.SetActive(true);
        m_objMask.SetActive(true);
    }

    public void BN_ChangePosition()
    {
        m_listChangeRoomSlot.Clear();
        m_bChangeSlot = true;

        SetUI_ChangePosition();
    }


    /// <summary>
    /// Written by BN_ChangeArrow and read by BN_ChangeTarget, so an arrow must be picked before a
    /// target.
    /// </summary>
    int m_nChangeSourceIndex;
    public void BN_ChangeArrow(GameObject obj)
    {
        m_nChangeSourceIndex = System.Convert.ToInt32(obj.transform.parent.name);

        for (int i = 0; i < m_objSelect.Length; ++i)
        {
            m_objSelect[i].SetActive(false);
            // Targets include empty slots but never slot 0 or the source slot.
            m_objSelectTarget[i].SetActive(i != 0 && i != m_nChangeSourceIndex);
        }
    }
    /// <summary>
    /// Holds pending moves. BN_ChangeTarget sends the whole list each time, and ChangePosition,
    /// Cancel_ChangePosition, Close_ChangePosition and BN_ChangePosition clear it.
    /// </summary>
    List<RoomSlot> m_listChangeRoomSlot = new List<RoomSlot>();
    public void BN_ChangeTarget(GameObject obj)
    {
        int nTargetIndex = System.Convert.ToInt32(obj.transform.parent.name);
        RoomSlot changeRoomSlot = new RoomSlot();
        changeRoomSlot.fromIndex = (uint)m_nChangeSourceIndex;
        changeRoomSlot.toIndex = (uint)nTargetIndex;
        m_listChangeRoomSlot.Add(changeRoomSlot);

        ComNGCNetIFLobbyChatRoot.root.Send_FMSetRoomSlotReq(m_listChangeRoomSlot);
       
    }

    /// <summary>
    /// Applies only the first pending move locally through the lobby manager, redraws the slots and
    /// returns to source picking. With an empty list it does nothing.
    /// </summary>
    public void ChangePosition()
    {
        if (m_listChangeRoomSlot.Count < 1)
            return;

        NGCPvPLobbyMgr.Instance.ChangeSlot_WaitRoom(m_listChangeRoomSlot[0]);

        UpdateSlot();
        SetUI_ChangePosition();
        m_listChangeRoomSlot.Clear();
    }

    public void Cancel_ChangePosition()
    {
        SetUI_ChangePosition();
        m_listChangeRoomSlot.Clear();
    }

    public void Close_ChangePosition()
    {
        m_listChangeRoomSlot.Clear();

        for (int i = 0; i < m_scUsers.Length; ++i)
        {
            m_objSelect[i].gameObject.SetActive(false);
            m_objSelectTarget[i].SetActive(false);
        }

        m_bChangeSlot = false;

        m_objMasterMask.SetActive(false);
        m_objMask.SetActive(false);
    }

    public void BN_Auto_ChangePosition()
    {
    }


    #endregion

    public void BN_Close()
    {
        // The flag is true only in friendship mode.
        ComNGCNetIFLobbyChatRoot.root.Send_PvPQuitReq(NGCPvPMgr.Instance.Pvp_Mode == DefineNGCNetPvP.PVP_MODE.FRIENDSHIP);
    }

    public void BN_Start()
    {
        ComNGCNetIFLobbyChatRoot.root.Send_FMBeginReq();
    }

    public void BN_Ready()
    {
        ComNGCNetIFLobbyChatRoot.root.Send_FMReadyReq(true);
    }

    public void BN_UnReady()
    {
        ComNGCNetIFLobbyChatRoot.root.Send_FMReadyReq(false);
    }

    public void Set_ReadyBtn(bool bReady)
    {
        // Shows the button for the opposite action: a ready user sees UnReady.
        m_bnReady.gameObject.SetActive(!bReady);
        m_bnUnReady.gameObject.SetActive(bReady);
    }
    
    public void BN_Complete()
    {
        // Slot changing is checked first, so if both flags were set only that overlay would close.
        if (m_bChangeSlot)
        {
            Close_ChangePosition();
        }
        else if (m_bCuting)
        {
            BN_Close_Cutting();
        }
    }
}
