/*
 * Renders one friend-list row and handles its buttons. Show copies nickname, level, fame and
 * last-access state from an NGCFriendData into the labels, and picks one of three button groups
 * for the friend, request or recommend layout. Each button handler opens a confirm dialog whose OK
 * callback sends the matching web request. RequestEnd, AcceptEnd and RejectEnd apply the reply to
 * the shared NGCChaFriend store and ask the popup to refresh that UID. The bound entry is dropped
 * on disable, so a hidden row reports null Info, which the popup uses to find reusable rows.
 */
using UnityEngine;
using System;

/// <summary>
/// UI_ListItem_Friend
/// </summary>
public class UI_ListItem_Friend : MonoBehaviour
{
    #region Static variables
    private static string ONLINE_IMG_NAME = "online";
    private static string OFFLINE_IMG_NAME = "offline";
    #endregion

    #region Private variables

    /// <summary>
    /// Entry currently shown; it becomes null once the row is disabled.
    /// </summary>
    private NGCFriendData m_Friend;
    private DefineNGCGamePlay.FRIEND_TYPE m_eFriendType = DefineNGCGamePlay.FRIEND_TYPE.FRIEND;
    #endregion

    #region Serialize variable

    public UISprite m_spLastPlay;
    public GameObject m_imgNew;

    public UILabel m_laUserName;
    public UILabel m_laCharacterLv;
    public UILabel m_laFame;
    public UILabel m_laLastPlayTime;

    public GameObject rootMyFriend;
    public GameObject rootRequest;
    public GameObject rootRecommend;

    public UI_Guild_Symbol m_texGuildSymbol;
    #endregion

    public NGCFriendData Info
    {
        get
        {
            return m_Friend;
        }
        set
        {
            m_Friend = value;
        }
    }

    /// <summary>
    /// Clearing the entry here marks a hidden row as free for UpdateFriend to reuse.
    /// </summary>
    private void OnDisable()
    {
        m_Friend = null;
    }

    /// <summary>
    /// Converts the Unix timestamp accessDate to a DateTime and subtracts it from the app's base
    /// time. A positive gap, for example 90 minutes, shows the offline sprite with the elapsed
    /// text. A gap of zero or less, meaning access at or after the base time, shows the online
    /// sprite and replaces the text with the online label.
    /// </summary>
    private void SetLastPlay(long accessDate)
    {
        TimeSpan interval = ComNGCApp.root.BaseTime.DateTime - new DateTime(ComBSTimeConverter.DateTimeTickFromUnixTimeStamp(accessDate));

        m_laLastPlayTime.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Friend_Last_Connect_Time_Day, DefineNGCGamePlay.TO_TEXT_TIME(interval));

        if (interval.TotalMinutes > 0)
        {
            m_spLastPlay.spriteName = String.Format(OFFLINE_IMG_NAME);
        }
        else
        { 
            m_spLastPlay.spriteName = String.Format(ONLINE_IMG_NAME);

            m_laLastPlayTime.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Friend_Online);
        }
        // Resizes the sprite to the chosen image's native size.
        m_spLastPlay.MakePixelPerfect();
    }

    public void Show(NGCFriendData voFriend, DefineNGCGamePlay.FRIEND_TYPE eType = DefineNGCGamePlay.FRIEND_TYPE.FRIEND)
    {
        // The entry is bound before the null check, so Show(null) both clears the entry and hides
        // the row.
        m_Friend = voFriend;

        if (voFriend == null)
        {
            this.gameObject.SetActive(false);
            return;
        }

        m_eFriendType = eType;
        m_laUserName.text = m_Friend.f_nic;
        m_laCharacterLv.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Character_Level_Now, m_Friend.f_level);
        m_laFame.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Character_Fame_Now, m_Friend.f_fam);

        SetLastPlay(m_Friend.f_acc_dt);
        
        // Friend and request rows show the new badge from isNew; recommended rows never show it.
        if (m_eFriendType == DefineNGCGamePlay.FRIEND_TYPE.FRIEND)
        {
            m_imgNew.SetActive(m_Friend.isNew);
            rootMyFriend.SetActive(true);
            rootRequest.SetActive(false);
            rootRecommend.SetActive(false);
        }
        else if (m_eFriendType == DefineNGCGamePlay.FRIEND_TYPE.REQUEST)
        {
            m_imgNew.SetActive(m_Friend.isNew);
            rootMyFriend.SetActive(false);
            rootRequest.SetActive(true);
            rootRecommend.SetActive(false);
        }
        else if (m_eFriendType == DefineNGCGamePlay.FRIEND_TYPE.RECOMMEND)
        {
            m_imgNew.SetActive(false);
            rootMyFriend.SetActive(false);
            rootRequest.SetActive(false);
            rootRecommend.SetActive(true);
        }


        // The guild symbol is hidden for every entry type.
        m_texGuildSymbol.gameObject.SetActive(false);

        this.gameObject.SetActive(true);
    }

    #region Event

    public void BN_InvitePvP()
    {

    }
    
    public void BN_ShowCard()
    {

    }

    
    public void BN_Detail()
    {
        // 친구 상세 정보 요청
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebFriendInfo(m_Friend.UID), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_DETAIL);
    }

    /// <summary>
    /// OK callback of the delete confirmation opened by BN_Delete.
    /// </summary>
    public void Delete()
    {
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebFriendRemove(m_Friend.UID), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_REMOVE);
    }

    public void BN_Delete()
    {
        string text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Friend_DeleteAsk, m_Friend.f_nic);
        BSModalDlgMgr.root.ShowDlg(text, BSModalDlgMgr.TYPE.OKCANCEL, Delete, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
    }

    /// <summary>
    /// Checks the local friend collection first. Someone already listed gets an informational
    /// dialog, and no request is sent.
    /// </summary>
    public void BN_Request()
    {
        NGCFriend FriendList = NGCCharacterMgr.Instance.ChaFriend.GetFriend(DefineNGCGamePlay.FRIEND_TYPE.FRIEND);
        NGCFriendData Data = FriendList.Get(m_Friend.UID);

        if (Data != null)
        {
            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Friend_YourFriend, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
            return;
        }
        
        BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Friend_Request, BSModalDlgMgr.TYPE.OKCANCEL, Request, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
    }

    public void Request()
    {
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebFriendInvite(m_Friend.UID), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_REQUEST);
    }

    /// <summary>
    /// Runs after the invite reply. If this row is the search-result row, hiding it triggers
    /// OnDisable, which clears its Info, so the re-layout moves the pooled rows back up to start at
    /// 23. Otherwise the store records the request and the popup refreshes this UID.
    /// </summary>
    public void RequestEnd()
    {
        string text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Friend_RequestEnd, m_Friend.f_nic);
        BSModalDlgMgr.root.ShowDlg(text, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);

        if (LobbyMgr.root.UI_Friend.FindItem.Info != null && m_Friend.UID == LobbyMgr.root.UI_Friend.FindItem.Info.UID)
        {
            LobbyMgr.root.UI_Friend.FindItem.gameObject.SetActive(false);
            LobbyMgr.root.UI_Friend.UpdateItemPosition();
        }
        else
        { 
            NGCCharacterMgr.Instance.ChaFriend.Request(m_Friend.UID);
            LobbyMgr.root.UI_Friend.UpdateFriend(m_Friend.UID);
        }
    }

    public void BN_Accept()
    {
        BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Friend_Confirm, BSModalDlgMgr.TYPE.OKCANCEL, Accept, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
    }

    public void Accept()
    {
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebFriendAccept(m_Friend.UID), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_ACCEPT);
    }

    /// <summary>
    /// Moves the entry in the local store, then refreshes this UID in the popup.
    /// </summary>
    public void AcceptEnd()
    {
        string text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Friend_RegisterEnd, m_Friend.f_nic);
        BSModalDlgMgr.root.ShowDlg(text, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);

        NGCCharacterMgr.Instance.ChaFriend.Accept(m_Friend.UID);
        LobbyMgr.root.UI_Friend.UpdateFriend(m_Friend.UID);
    }

    public void BN_Reject()
    {
        BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Friend_Refusal, BSModalDlgMgr.TYPE.OKCANCEL, Reject, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
    }

    public void Reject()
    {
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebFriendReject(m_Friend.UID), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_REJECT);
    }

    /// <summary>
    /// Removes the request in the local store, then refreshes the UID, which hides the row once its
    /// data is gone.
    /// </summary>
    public void RejectEnd()
    {
        BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Friend_DeleteEnd, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
        NGCCharacterMgr.Instance.ChaFriend.Reject(m_Friend.UID);
        LobbyMgr.root.UI_Friend.UpdateFriend(m_Friend.UID);
    }
    #endregion


    public void SetSlotNum(int nNum)
    {
    }
}
