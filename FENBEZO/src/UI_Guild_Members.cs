/*
 * Lists guild members in a scrolling panel of reusable rows and lets the guild master remove
 * members. Show hides every row and parks the master mark. It shows the management control only
 * when the local character's name equals the guild's master name, then sends the member-list web
 * request. SetData sorts the supplied array with NGCGuildMemberComparer, grows the row pool to
 * fit, and fills each row from the member at the same index. Button handlers read a row's index
 * back from its GameObject name, so m_Members, the per-row widget lists and the row names must
 * stay index-aligned.
 */
using SolriRel;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Guild_Members : MonoBehaviour
{
    /// <summary>
    /// Template row. Clones are created beside it under the same parent, and Show keeps the
    /// template itself hidden.
    /// </summary>
    public GameObject prefabItem;

    public UIScrollView m_view;

    public GameObject m_objMasterMark;
    public GameObject m_objManagement;

    public UILabel m_laMemberCount;

    /// <summary>
    /// Pool of cloned rows. Rows are only added, never destroyed, so a later, shorter member list
    /// reuses the first rows and leaves the rest as Show left them.
    /// </summary>
    private List<GameObject> m_listItem = new List<GameObject>();

    /// <summary>
    /// Per-row widget lists filled by addItem. Their indices line up with m_listItem only while
    /// every clone has each named child, since a missing child adds no entry.
    /// </summary>
    private List<UISprite> m_listClassIcon = new List<UISprite>();
    private List<UILabel> m_listName = new List<UILabel>();
    private List<UILabel> m_listComment = new List<UILabel>();
    private List<UILabel> m_listTime = new List<UILabel>();
    private List<UILabel> m_listGP = new List<UILabel>();
    private List<UILabel> m_listLevel = new List<UILabel>();

    public UI_Guild_ChaInfo UI_ChaInfo;

    private List<GameObject> m_listBtnDel = new List<GameObject>();
    private List<GameObject> m_listBtnVisit = new List<GameObject>();

    private NGCWCFWebDataGuild_Member[] m_Members = null;
    public NGCWCFWebDataGuild_Member[] Members
    {
        get { return m_Members; }
    }

    /// <summary>
    /// Set by BN_Management and cleared by BN_Close. SetData reads it to choose, per row, between
    /// the delete and visit buttons.
    /// </summary>
    private bool isManagement = false;
    /// <summary>
    /// Row index chosen in BN_KickOut and kept for the KickOut callback, which runs when the
    /// confirmation dialog's OK is pressed.
    /// </summary>
    private int m_nSelectKickIndex = 0;

    void addItem()
    {
        GameObject obj = Instantiate(prefabItem) as GameObject;
        obj.transform.parent = prefabItem.transform.parent;
        obj.transform.localScale = Vector3.one;
        // Rows stack downward 80 units apart starting at y=196: row 0 at 196, row 1 at 116, row 2
        // at 36.
        obj.transform.localPosition = new Vector3(0f, 196f - (m_listItem.Count * 80));
        // The index becomes the row name. BN_Item, BN_KickOut and BN_UserInfo parse it back from a
        // button's parent.
        obj.name = m_listItem.Count.ToString();


        Transform child = null;
        child = obj.transform.FindChild("Sprite_CHA_BEN_POR_INFO");
        if (child != null)
        {
            m_listClassIcon.Add(child.gameObject.GetComponent<UISprite>());
        }
        child = obj.transform.FindChild("Label_Name");
        if (child != null)
        {
            m_listName.Add(child.gameObject.GetComponent<UILabel>());
        }
        child = obj.transform.FindChild("Label_Comment");
        if (child != null)
        {
            m_listComment.Add(child.gameObject.GetComponent<UILabel>());
        }
        child = obj.transform.FindChild("Label_Time");
        if (child != null)
        {
            m_listTime.Add(child.gameObject.GetComponent<UILabel>());
        }
        child = obj.transform.FindChild("Label_GP");
        if (child != null)
        {
            m_listGP.Add(child.gameObject.GetComponent<UILabel>());
        }
        child = obj.transform.FindChild("Label_Level");
        if (child != null)
        {
            m_listLevel.Add(child.gameObject.GetComponent<UILabel>());
        }
        child = obj.transform.FindChild("btn_del");
        if (child != null)
        {
            m_listBtnDel.Add(child.gameObject);
        }
        child = obj.transform.FindChild("btn_visit");
        if (child != null)
        {
            m_listBtnVisit.Add(child.gameObject);
        }


        // New rows start hidden, and SetData activates only those it fills.
        obj.SetActive(false);
        m_listItem.Add(obj);
    }

    public void Show()
    {
        prefabItem.SetActive(false);

        for (int i = 0; i < m_listItem.Count; ++i)
        {
            m_listItem[i].SetActive(false);
        }

        // Takes the mark back from whichever row SetData attached it to and hides it until SetData
        // finds the master again.
        m_objMasterMark.transform.parent = this.transform;
        m_objMasterMark.SetActive(false);

        // The management control appears only for the guild master, matched by character name
        // rather than UID.
        m_objManagement.SetActive(LobbyMgr.root.UI_Guild.UI_Main.WebData.GuildInfo.MasterName == NGCCharacterMgr.Instance.ChaInfo.Name);

        // Only issues the request here; rows stay hidden until SetData runs.
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_Member(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_MEMBER);
    }

    public void ChangeMyComment(string strComment)
    {
        // Before any SetData there is nothing to update.
        if (m_Members == null)
            return;
        for (int i = 0; i < m_Members.Length; ++i)
        {
            // The local character's entry is found by UID. Both the cached member and that row's
            // label are updated, so the cached data matches the screen.
            if (m_Members[i].CharacterUID == NGCCharacterMgr.Instance.ChaInfo.UID)
            {
                m_Members[i].GuildComment = strComment;
                m_listComment[i].text = strComment;
                break;
            }
        }
    }

    public void SetData(NGCWCFWebDataGuild_Member[] members)
    {
        m_Members = members;

        // Sorting in place also reorders the caller's array. Afterwards, index i in m_Members is
        // row i.
        if (m_Members != null)
            Array.Sort<NGCWCFWebDataGuild_Member>(m_Members, new NGCGuildMemberComparer());

        // With a null or empty array, no row is activated and the count label is left unchanged,
        // but the panel is still shown below.
        if (m_Members != null && m_Members.Length > 0)
        {
            // Grows the pool to one row per member. For example, 12 members with 8 existing rows
            // creates rows 8 to 11.
            while (m_listItem.Count < m_Members.Length)
            {
                addItem();
            }

            if (m_laMemberCount != null)
            {
                // Shows the current member count against the maximum for the guild's level.
                m_laMemberCount.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_Composed_NowMaxCount, members.Length, DefineNGCGamePlay.GUILD_MEMBER_MAX(LobbyMgr.root.UI_Guild.UI_Main.WebData.GuildInfo.Level));
            }

            LobbyMgr.root.UI_Main.UpdateNewGuild(false);
            for (int i = 0; i < m_Members.Length; ++i)
            {
                // Matched by name. If no member matches, the mark stays hidden from Show.
                if (LobbyMgr.root.UI_Guild.UI_Main.WebData.GuildInfo.MasterName == m_Members[i].Name)
                {
                    m_objMasterMark.transform.parent = m_listItem[i].transform;
                    m_objMasterMark.transform.localScale = Vector3.one;
                    m_objMasterMark.transform.localPosition = new Vector3(-203f, 22f);
                    m_objMasterMark.SetActive(true);

                }
                if (m_listComment.Count > i)
                    m_listComment[i].text = m_Members[i].GuildComment;

                if (m_listName.Count > i)
                    m_listName[i].text = m_Members[i].Name;

                if (m_listGP.Count > i)
                    m_listGP[i].text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_Ranker_RankPoint, m_Members[i].Point.ToString());

                if (m_listLevel.Count > i)
                    m_listLevel[i].text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.GuildMember_Lv, m_Members[i].Level.ToString());


                // LastLogOutTime is a Unix timestamp converted to ticks. Its gap to the app's base
                // time is formatted for the label.
                System.DateTime CrrTime = new System.DateTime(ComBSTimeConverter.DateTimeTickFromUnixTimeStamp(m_Members[i].LastLogOutTime));
                System.TimeSpan diff = ComNGCApp.root.BaseTime.DateTime - CrrTime;
                if (m_listTime.Count > i)
                    m_listTime[i].text = "[C69C6D]" + FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_Last_Connect_Time_Day, DefineNGCGamePlay.TO_TEXT_TIME(diff));

                if (m_listClassIcon.Count > i)
                    m_listClassIcon[i].spriteName = DefineNGCGamePlay.GET_CLASS_ICON_NAME(m_Members[i].Job);


                //kick
                if (isManagement == true && LobbyMgr.root.UI_Guild.UI_Main.WebData.GuildInfo.MasterName != m_Members[i].Name)
                {
                    if (m_listBtnDel.Count > i)
                        m_listBtnDel[i].SetActive(true);

                    if (m_listBtnVisit.Count > i)
                        m_listBtnVisit[i].SetActive(false);
                }
                else
                {
                    if (m_listBtnDel.Count > i)
                        m_listBtnDel[i].SetActive(false);

                    if (m_listBtnVisit.Count > i)
                        m_listBtnVisit[i].SetActive(true);
                }
                m_listItem[i].SetActive(true);
            }
        }

        this.gameObject.SetActive(true);
        m_view.gameObject.SetActive(true);

        m_view.ResetPosition();
    }

    public void BN_Item(GameObject obj)
    {
        // The clicked button's parent is a row whose name is its index into m_Members.
        int index = Convert.ToInt32(obj.transform.parent.name);
        UI_ChaInfo.Show(m_Members[index]);
    }

    public void BN_Close()
    {
        this.gameObject.SetActive(false);
        m_view.gameObject.SetActive(false);
        isManagement = false;
    }

    public void BN_KickOut(GameObject obj)
    {
        // Stored rather than passed, because the dialog's OK callback takes no arguments.
        m_nSelectKickIndex = Convert.ToInt32(obj.transform.parent.name);

        string Menu = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_Ban_Request, m_Members[m_nSelectKickIndex].Name);
        BSModalDlgMgr.root.ShowDlg(Menu, BSModalDlgMgr.TYPE.OKCANCEL, KickOut, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
    }

    private void KickOut()
    {
        // Sends both the UID and the name of the member at the stored index.
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_Ban (m_Members[m_nSelectKickIndex].CharacterUID,m_Members[m_nSelectKickIndex].Name ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_BAN);
    }

    public void BN_UserInfo(GameObject obj)
    {
        int nIndex = Convert.ToInt32(obj.transform.parent.name);

        // Requests the member's details by UID through the friend-detail protocol.
        NGCWCFWebMgr.Instance.Process(
        new NGCWCFWebFriendInfo(m_Members[nIndex].CharacterUID),
        DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_DETAIL
        );
    }

    public void BN_Management()
    {
        // Toggles buttons on rows already built, without re-running SetData.
        isManagement = !isManagement;
        if (isManagement == true)
        {
            // Starts at 1, so the first row's delete button stays off. The comparer sorts the
            // master's row first whenever the master is in the list.
            for (int i = 1; i < m_listBtnDel.Count; ++i)
            {
                if(m_listBtnDel[i] != null)
                    m_listBtnDel[i].SetActive(true);
            }
            foreach (GameObject obj in m_listBtnVisit)
            {
                if (obj != null)
                    obj.SetActive(false);
            }
        }
        else
        {
            foreach (GameObject obj in m_listBtnDel)
            {
                if (obj != null)
                    obj.SetActive(false);
            }
            foreach (GameObject obj in m_listBtnVisit)
            {
                if (obj != null)
                    obj.SetActive(true);
            }
        }
    }
}

/// <summary>
/// Orders members with the guild master first, then by Point from highest to lowest. Ties have no
/// defined order, since Array.Sort is not stable.
/// </summary>
public class NGCGuildMemberComparer : IComparer<NGCWCFWebDataGuild_Member>
{
    public int Compare(NGCWCFWebDataGuild_Member x, NGCWCFWebDataGuild_Member y)
    {
        // Without guild web data, every pair compares equal, so the sort gives no particular
        // order.
        if (null == LobbyMgr.root.UI_Guild.UI_Main.WebData)
            return 0;

        string MasterName = LobbyMgr.root.UI_Guild.UI_Main.WebData.GuildInfo.MasterName;

        if (x.Name == MasterName && y.Name != MasterName)
            return -1;

        if (x.Name != MasterName && y.Name == MasterName)
            return 1;

        if (x.Point > y.Point)
            return -1;

        if (x.Point < y.Point)
            return 1;

        return 0;
    }
}
