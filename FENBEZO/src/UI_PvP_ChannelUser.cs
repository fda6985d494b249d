/*
 * Draws one row of the channel user list from a ChannelUsers record: class icon, level, name, one
 * invite-status marker and a background sprite. Element 0 of m_objStatus is shown only to the room
 * master and only for other players' rows; it is driven by Show, Show_InviteBtn and Off_InviteBtn.
 * BN_Invite sends a room invite for the stored record's pid.
 */
using UnityEngine;
using elletra;
public class UI_PvP_ChannelUser : MonoBehaviour {

    public UISprite m_spCharacter;
    public UILabel    m_laLv;
    public UILabel    m_laName;
    public GameObject[]   m_objStatus;
    public GameObject   m_objMaster;
    public UISprite     m_spBG;

    /// <summary>
    /// Set by Show and cleared in OnDisable, so BN_Invite and Show_InviteBtn rely on an earlier
    /// Show while the row is active.
    /// </summary>
    private elletra.ChannelUsers m_Info;

    public void Show(ChannelUsers info)
    {
        m_Info = info;

        m_objMaster.SetActive(false);
        m_spCharacter.spriteName= DefineNGCGamePlay.GET_CLASS_ICON_NAME((DefineNGCGamePlay.CHARACTER_CLASS)m_Info.jobCode);
        m_laLv.text = string.Format("Lv.{0}", m_Info.level);
        m_laName.text = m_Info.name;

        // At most one status object is lit, the one whose index equals the invite status value;
        // index 0 additionally requires that this player is master and that the row is not the
        // local player.
        for (int i = 0; i < m_objStatus.Length; i++)
        {
            if (0 == i)
            {
                m_objStatus[i].SetActive(NGCPvPLobbyMgr.Instance.IsIamRoomMaster() && i == (int)m_Info.CHANNEL_USER_INVITE_STATUS &&
                    m_Info.pid != ComNGCNetIFLobbyChatRoot.root.Pid); // 만일 내가 방장이면 인비테이트만 보인다.
            }
            else
            {
                m_objStatus[i].SetActive(i == (int)m_Info.CHANNEL_USER_INVITE_STATUS);
            }
        }

        // Status value 1 picks the alternate background; any other value picks the default one.
        if (m_Info.CHANNEL_USER_STATUS == (CHANNEL_USER_STATUS)1)
            m_spBG.spriteName = "pvp_list02@button";
        else
            m_spBG.spriteName = "pvp_list01@button";

        gameObject.SetActive(true);

    }

    public void BN_Invite()
    {
        ComNGCNetIFLobbyChatRoot.root.Send_FMRoomInviteReq(m_Info.pid);
    }

    public void Show_InviteBtn()
    {
        if (false == NGCPvPLobbyMgr.Instance.IsIamRoomMaster())
            return;

        // Applies the same rule as index 0 in Show, for rows that were drawn before the wait room
        // opened.
        m_objStatus[0].SetActive(m_Info.CHANNEL_USER_INVITE_STATUS == (CHANNEL_USER_INVITE_STATUS)0
            && m_Info.pid != ComNGCNetIFLobbyChatRoot.root.Pid);
    }

    public void Off_InviteBtn()
    {
        m_objStatus[0].SetActive(false);
    }


    void OnDisable()
    {
        m_Info = null;
    }
}
