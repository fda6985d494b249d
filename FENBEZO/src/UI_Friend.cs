/*
 * Drives the friend popup, where three tabs (friends, incoming requests, recommendations) share
 * one scrolling list of pooled row widgets. Show is the central entry point. If the shared
 * NGCChaFriend store has no data for the current tab, it sends that tab's web request with Show as
 * the callback and returns. Otherwise it sets up the tab's widgets, sorts the entries with
 * Friend_Fame, grows the row pool and fills it. Rows call back into UpdateFriend and
 * UpdateItemPosition after server replies, and Close resets the tab to friends so the next opening
 * starts there.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

#region FriendSort

/// <summary>
/// Orders friend entries for Array.Sort: non-null before null, new before old, then higher f_fam
/// first, then larger f_acc_dt first. For example, fame 500 against fame 300 returns -1, so the 500
/// entry comes earlier.
/// </summary>
public class Friend_Fame : IComparer<NGCFriendData>
{
    #region Logic functions
    public Friend_Fame()
    {
    }

    public int Compare(NGCFriendData x, NGCFriendData y)
    {
        if (x == null && y != null)
            return 1;
        else if (y == null && x != null)
            return -1;

        // A negative return puts x first, so entries flagged isNew rise to the top whatever their
        // fame.
        if (x.isNew && !y.isNew)
            return -1;
        else if (!x.isNew && y.isNew)
            return 1;

        if (x.f_fam < y.f_fam)
            return 1;
        else if (x.f_fam > y.f_fam)
            return -1;

        // Ties on fame fall back to f_acc_dt, larger value first; entries equal on every key
        // return 0.
        if (x.f_acc_dt > y.f_acc_dt)
            return -1;
        else if (x.f_acc_dt < y.f_acc_dt)
            return 1;

        return 0;
    }
    #endregion
}

#endregion

/// <summary>
/// Friend UI
/// </summary>
public class UI_Friend : UI_ActionControl_Popup
{
    #region Private variables
    /// <summary>
    /// Set in Awake, so it holds the most recently awakened instance.
    /// </summary>
    public static UI_Friend root;

    // friend pool
    public UI_ListItem_Friend Item;
    /// <summary>
    /// Row reserved for a search result. A non-null Info shifts the pooled rows down in
    /// UpdateItemPosition and decides whether this row shows on the recommend tab.
    /// </summary>
    public UI_ListItem_Friend FindItem;
    /// <summary>
    /// Row pool reused across tabs. Show puts the Item template itself at index 0 and clones more
    /// as needed; rows are hidden rather than destroyed when a list shrinks.
    /// </summary>
    private List<UI_ListItem_Friend> m_listItem = new List<UI_ListItem_Friend>();
    
    /// <summary>
    /// Passed as the maximum in the friend-count text, and used as the number of entries
    /// Test_SetListNewVo generates.
    /// </summary>
    const int m_MaxFriendCnt = 30;
    private NGCChaFriend m_chaFriend = null;

    private SortType m_eSortType = SortType.FAME;
    #endregion

    #region Serialize variables
    private enum SortType
    {
        FAME,
        POINT,
        END,
    }

    public NGCChaFriend ChaFriend
    {
        get
        {
            return m_chaFriend;
        }
    }

    /// <summary>
    /// Current tab. Its integer value also indexes m_bnFriendType and m_imgNew, so the enum order
    /// must match the order of those arrays.
    /// </summary>
    private DefineNGCGamePlay.FRIEND_TYPE m_eType = DefineNGCGamePlay.FRIEND_TYPE.FRIEND;

    // Image
    public GameObject m_objView;

    public UILabel m_laFriendCnt;
    public UI_SelectButton[] m_bnFriendType = new UI_SelectButton[3];
    public GameObject[] m_imgNew = new GameObject[3];
    public UILabel m_laEmpty;

    public UIInput m_Input;
    #endregion

    #region logic functions

    private void Awake()
    {
        root = this;
    }

    private void AddItem()
    {
        // Parents the clone beside the template so it lands in the same scroll grid. Scale is
        // reset to one because reparenting keeps world scale and can change the local scale.
        UI_ListItem_Friend item = (UI_ListItem_Friend)Instantiate(Item);
        item.transform.parent = Item.transform.parent;
        item.transform.localScale = Vector3.one;
        m_listItem.Add(item);
    }

    private void Update()
    {
    }

    /// <summary>
    /// Hides the list view whenever the popup is disabled; Show turns it back on.
    /// </summary>
    void OnDisable()
    {
        if (m_objView != null)
            m_objView.SetActive(false);
    }

    /// <summary>
    /// Lays rows out top to bottom, 76 units apart. Without a search result the first row sits at y
    /// 23; with one it starts at -53, one row lower, leaving room for FindItem. For example, the
    /// third row (i 2) with a search result goes to -53 - 152 = -205.
    /// </summary>
    public void UpdateItemPosition()
    {
        float btnTrans = FindItem.Info == null ? 23 : -53;
        for (int i = 0; i < m_listItem.Count; i++)
        {
            m_listItem[i].transform.localPosition = new Vector3(0,btnTrans - (i * 76));
            m_listItem[i].SetSlotNum(i+1);
        }
    }
    #endregion

    #region Button
    /// <summary>
    /// Tab handlers only switch m_eType and rebuild through Show, which may first fetch that tab's
    /// data.
    /// </summary>
    public void BN_Tap_Friend()
    {
        m_eType = DefineNGCGamePlay.FRIEND_TYPE.FRIEND;
        Show();
    }

    public void BN_Tap_Recommend()
    {
        m_eType = DefineNGCGamePlay.FRIEND_TYPE.RECOMMEND;
        Show();
    }

    public void BN_Tap_Request()
    {
        m_eType = DefineNGCGamePlay.FRIEND_TYPE.REQUEST;
        Show();
    }
    #endregion

    #region API functions
    public void Show()
    {
        if (m_chaFriend == null)
            m_chaFriend = NGCCharacterMgr.Instance.ChaFriend;

        // If this tab's data is not loaded yet, a request is sent with Show as its completion
        // callback and this call ends; the list is built when Show runs again.
        if (!m_chaFriend.IsSetting(m_eType))
        {
            if(m_eType == DefineNGCGamePlay.FRIEND_TYPE.FRIEND)
                NGCWCFWebMgr.Instance.Process(new NGCWCFWebFriendList(new DefineNGCGamePlay.FUNC_DEFAULT(Show)), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_LIST);
            else if(m_eType == DefineNGCGamePlay.FRIEND_TYPE.REQUEST)
                NGCWCFWebMgr.Instance.Process(new NGCWCFWebFriendWaitingAcceptList(new DefineNGCGamePlay.FUNC_DEFAULT(Show)), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_WAITING_ACCEPT_LIST);
            else if (m_eType == DefineNGCGamePlay.FRIEND_TYPE.RECOMMEND)
                NGCWCFWebMgr.Instance.Process(new NGCWCFWebFriendRecommendList(new DefineNGCGamePlay.FUNC_DEFAULT(Show)), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_RECOM);
            return;
        }

        if (m_eType == DefineNGCGamePlay.FRIEND_TYPE.RECOMMEND)
        {
            FindItem.gameObject.SetActive(FindItem.Info != null);
            m_laFriendCnt.gameObject.SetActive(false);
            m_Input.gameObject.SetActive(true);
        }
        else if (m_eType == DefineNGCGamePlay.FRIEND_TYPE.REQUEST)
        {
            FindItem.gameObject.SetActive(false);
            // Leaving the recommend tab drops its cached entries, so returning to it fetches a
            // fresh list through the branch above.
            m_chaFriend.Clear(DefineNGCGamePlay.FRIEND_TYPE.RECOMMEND);
            m_laFriendCnt.gameObject.SetActive(false);
            m_Input.gameObject.SetActive(false);
        }
        else
        {
            FindItem.gameObject.SetActive(false);
            m_chaFriend.Clear(DefineNGCGamePlay.FRIEND_TYPE.RECOMMEND);
            m_laFriendCnt.gameObject.SetActive(true);
            m_Input.gameObject.SetActive(false);
        }

        m_objView.SetActive(true);

        // Highlights the button whose array index equals the tab's enum value.
        for (int i = 0; i < 3; i++)
            m_bnFriendType[i].setSelectedState(i == (int)m_eType);
        for (int i = 0; i < 3; i++)
            m_bnFriendType[i].gameObject.SetActive(true);

        NGCFriendData[] list = m_chaFriend.GetList(m_eType);


        m_laEmpty.gameObject.SetActive(false);
        m_laEmpty.text = string.Empty;
        // 친구 리스트
        if (list == null || list.Length < 1)
        {
            // Empty lists show a localized placeholder for requests and friends; recommendations
            // leave the text blank.
            if (m_eType == DefineNGCGamePlay.FRIEND_TYPE.REQUEST)
            {
                m_laEmpty.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Friend_request_None);
                m_laEmpty.gameObject.SetActive(true);
            }
            else if (m_eType == DefineNGCGamePlay.FRIEND_TYPE.FRIEND)
            {
                m_laEmpty.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Friend_None);
                m_laEmpty.gameObject.SetActive(true);
            }
            else
            {
                m_laEmpty.text = string.Empty;
            }
        }
        else
        {
            m_laEmpty.text = string.Empty;
        }
        // A null list hides every pooled row and reports a count of 0. The empty label is
        // activated here on every tab, with blank text on the recommend tab.
        if (list == null)
        {
            for (int i = 0; i < m_listItem.Count; i++)
                m_listItem[i].gameObject.SetActive(false);

            m_laFriendCnt.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Friend_HaveCount, "0", m_MaxFriendCnt.ToString());

            this.gameObject.SetActive(true);
            m_laEmpty.gameObject.SetActive(true);
            return;
        }

        // Sorts in place: new entries first, then by fame, then by f_acc_dt.
        Array.Sort(list, new Friend_Fame());

        m_laFriendCnt.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Friend_HaveCount, list.Length.ToString(), m_MaxFriendCnt.ToString());

        // The template itself becomes the first pooled row.
        if (m_listItem.Count == 0)
            m_listItem.Add(Item);
        // Grows the pool to the list length. For example, 5 rows and 7 entries adds 2 clones; the
        // pool never shrinks.
        if (m_listItem.Count < list.Length)
        {
            int AddItemCount = list.Length - m_listItem.Count;
            for (int i = 0; i < AddItemCount; i++)
                AddItem();
        }

        for (int i = 0; i < m_listItem.Count; i++)
        {
            // Surplus rows are hidden. Their OnDisable clears Info, which lets UpdateFriend reuse
            // them.
            if (list.Length <= i)
            {
                m_listItem[i].gameObject.SetActive(false);
                continue;
            }

            m_listItem[i].Show(list[i], m_eType);
        }

        LobbyMgr.root.UI_Main.UpdateNewFriend(false);
        
        // Badges are set from the current IsNew flags, and then the open tab's flag is cleared, so
        // that badge disappears on the next refresh rather than now.
        UpdateImgNew(DefineNGCGamePlay.FRIEND_TYPE.REQUEST, m_eType == DefineNGCGamePlay.FRIEND_TYPE.REQUEST);
        UpdateImgNew(DefineNGCGamePlay.FRIEND_TYPE.FRIEND, m_eType == DefineNGCGamePlay.FRIEND_TYPE.FRIEND);

        this.gameObject.SetActive(true);

        // After the contents change, rows are laid out again and the scroll view is snapped back
        // to its start.
        UpdateItemPosition();
        m_objView.GetComponent<UIScrollView>().ResetPosition();
        
        // Paired with the PopLocation call in Close.
        TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Friend, false);
    }

    /// <summary>
    /// Refreshes the single row for UID Idx after a server reply changed that entry in the current
    /// tab's collection.
    /// </summary>
    public void UpdateFriend(string Idx)
    {
        NGCFriend friendData = m_chaFriend.GetFriend(m_eType);
        if(friendData == null) return;
        NGCFriendData Data = friendData.Get(Idx);
        UI_ListItem_Friend item = null;
        for (int i = 0; i < m_listItem.Count; i++)
        {
            if (m_listItem[i].Info != null && m_listItem[i].Info.UID == Idx)
            {
                item = m_listItem[i];
                break;
            }
        }

        // With neither a row nor data for Idx there is nothing to update.
        if (item == null && Data == null)
            return;

        if (item == null && Data != null)
        {
            // Reuses a row whose Info is null; because the loop does not break, the last such row
            // wins. A new clone is appended only when no free row exists.
            for (int i = 0; i < m_listItem.Count; i++)
            {
                if (m_listItem[i].Info == null) item = m_listItem[i];
            }
            if (item == null)
            {
                AddItem();
                item = m_listItem[m_listItem.Count - 1];
            }
        }

        // If Data is null because the entry was removed, Show hides the row. Rows are shown in the
        // friend layout here whatever the current tab is.
        item.Show(Data, DefineNGCGamePlay.FRIEND_TYPE.FRIEND);
        // The count text comes from the current tab's collection.
        m_laFriendCnt.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Friend_HaveCount, friendData.Count.ToString(), m_MaxFriendCnt.ToString());
    }

    /// <summary>
    /// Shows the badge for eType_ from its IsNew flag. When isOpened_ is true the flag is cleared
    /// after the badge is set, so the change shows on the next call.
    /// </summary>
    public void UpdateImgNew(DefineNGCGamePlay.FRIEND_TYPE eType_, bool isOpened_ = false)
    {
        NGCFriend friend = m_chaFriend.GetFriend(eType_);
        m_imgNew[(int)eType_].SetActive(friend.IsNew);

        if (isOpened_)
            friend.IsNew = false;
    }

    /// <summary>
    /// Resets to the friends tab for the next opening, resets the lobby character rotation, hides
    /// the popup and pops the tutorial location pushed by Show.
    /// </summary>
    protected override void Close()
    {
        m_eType = DefineNGCGamePlay.FRIEND_TYPE.FRIEND;
        ComNGCSceneLobbyChaRoot.root.chaRootWithUIGO.resetCharModelRotate();
        gameObject.SetActive(false);
        TutorialMgr.Instance.PopLocation();
    }

    /// <summary>
    /// Search text whose length falls outside the lobby's character-name bounds gets an OK error
    /// dialog; otherwise the search request is sent. For example, with bounds 2 to 8, a
    /// one-character entry shows the error.
    /// </summary>
    public void BN_Search()
    {
        if (NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterName_Min > m_Input.value.Length
            || NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterName_Max < m_Input.value.Length)
        {
            BSModalDlgMgr.root.ShowDlg(SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.NickName_Error), BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
        }
        else
        {
            NGCWCFWebMgr.Instance.Process(new NGCWCFWebFriendSearch(m_Input.value), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_SEARCH);
        }
    }

    /// <summary>
    /// Clears the input only after a successful search.
    /// </summary>
    public void SearchEnd(bool bSearch)
    {
        if (bSearch)
        {
            m_Input.value = string.Empty;
        }
    }
    #endregion

    #region BN




    /// <summary>
    /// Closes this popup before opening the inventory or the shop through LobbyMgr.
    /// </summary>
    public void BN_Inven()
    {
        BN_Close();
        LobbyMgr.root.BN_Inven();
    }

    public void BN_Shop()
    {
        BN_Close();
        LobbyMgr.root.BN_Shop();
    }
    #endregion

    #region WCF Functions ===============================================


    void WCFBN_Search()
    {
    }

    void WCFTab_ReqRecommendList()
    {
    }

    void WCFBN_Invite()
    {
    }

    void WCFBN_Accept()
    {
    }

    void WCFBN_Reject()
    {
    }

    void WCFBN_Remove()
    {
    }
    #endregion

    #region WCF Response =============================================
    public void ResultRecommendList()
    {
    }


    public void ResultFriendList()
    {
    }


    public void ResultWaitingAcceptList()
    {
    }
    #endregion

    #region Test code
    /// <summary>
    /// Builds m_MaxFriendCnt entries with UID and name taken from the index and level 2*i. Fame is
    /// i times a random 0..999, so entry 0 always has fame 0, and every entry is flagged new.
    /// </summary>
    public NGCWCFWebAPIFriendVo[] Test_SetListNewVo()
    {
        List<NGCWCFWebAPIFriendVo> voList = new List<NGCWCFWebAPIFriendVo>();
        for (int i = 0; i < m_MaxFriendCnt; i++)
        {
            NGCWCFWebAPIFriendVo vo = new NGCWCFWebAPIFriendVo();

            vo.CharacterUID = i.ToString();
            vo.Name = string.Format("friend_{0}", i);
            vo.Level = i * 2;
            vo.Fame = i * UnityEngine.Random.Range(0, 1000);
            vo.LastLogoutTime = Convert.ToInt64(string.Format("2014082817{0}00", i + 10));
            vo.IsNew = true;
            voList.Add(vo);
        }
        return voList.ToArray();
    }
    #endregion
}
