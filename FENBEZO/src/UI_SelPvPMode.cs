/*
 * Controls the PvP mode-selection panel. Show marks PvP as the last battle mode and reopens the
 * channel lobby if a mode is still set. Update closes the channel lobby with a dialog when the
 * lobby chat connection is missing or not accessing. The private SetActive locks or unlocks lobby
 * character rotation opposite to the panel's visibility and, on hide, resets the mode to NONE.
 */
using UnityEngine;

using SolriRel;

public class UI_SelPvPMode : MonoBehaviour {

    public GameObject m_objProgress;
    public UI_PvP_ChannelLobby UI_ChannelLobby;
    public UI_PvP_RankPage UI_RankPage;
    public UI_PvP_T_Lobby UI_T_Lobby;
    public UI_PvP_Popup UI_Popup;

    public void ShowProgress()
    {
        m_objProgress.SetActive(true);
    }

    public void OffProgress()
    {
        m_objProgress.SetActive(false);
    }

    public void Show()
    {
        SetActive(true);
        NGCGameDocument.Instance.LastSelectBatleMode = DefineNGCGamePlay.BATTLE_MODE_TYPE.PVP;
        if (NGCPvPMgr.Instance.Pvp_Mode != DefineNGCNetPvP.PVP_MODE.NONE)
            UI_ChannelLobby.Show();
    }

    void Update()
    {
        // This is checked every frame, but the dialog appears only while the channel lobby is
        // visible.
        if (ComNGCNetIFLobbyChatRoot.root == null || ComNGCNetIFLobbyChatRoot.root.isAccessing == false)
        {
            if (UI_ChannelLobby.gameObject.activeInHierarchy)
            {
                BSModalDlgMgr.root.ShowDlg("OnTransportClosed", BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
                UI_ChannelLobby.Off_Mode();
            }
        }
    }


    void SetActive(bool isActive)
    {
        // Character rotation in the lobby is disabled while this panel is shown.
        if (LobbyMgr.root != null)
            LobbyMgr.root.controlRotCharacterInLobby(!isActive);

        gameObject.SetActive(isActive);

        if (!isActive)
        {
            Off_AllMode();
            m_objProgress.SetActive(false);
        }
    }

    public void BN_Close()
    {
        NGCPvPMgr.Instance.Pvp_Mode = DefineNGCNetPvP.PVP_MODE.NONE;
        SetActive(false);
    }
    
    public void Off_AllMode()
    {
        NGCPvPMgr.Instance.Pvp_Mode = DefineNGCNetPvP.PVP_MODE.NONE;
        UI_ChannelLobby.Off_Mode();
    }

    void BN_PvPModePrivate()
    {
        UI_RankPage.Show(UI_PvP_RankPage.Mode.Single);
    }

    void BN_PvPModeFriendship()
    {
        NGCPvPMgr.Instance.Pvp_Mode = DefineNGCNetPvP.PVP_MODE.FRIENDSHIP;

        // With a live chat connection the access request goes out directly. Otherwise the server
        // address is first requested over the web manager.
        if (ComNGCNetIFLobbyChatRoot.root != null && ComNGCNetIFLobbyChatRoot.root.isAccessing)
            ComNGCNetIFLobbyChatRoot.root.Send_EachModeAccessReq(elletra.ACCESS_TYPE.FRIENDLY_MATCH, true);
        else
            NGCWCFWebMgr.Instance.Process(new NGCWCFWebGetTcpIP(elletra.ACCESS_TYPE.FRIENDLY_MATCH, false), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GETTING_SERVER);
    }

    void BN_PvPModeGuild()
    {
        UI_RankPage.Show(UI_PvP_RankPage.Mode.Guild);
    }
    void BN_PvPModeTournament()
    {
        UI_T_Lobby.Show();
    }
}
