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
        ZENREROGameDocument.Instance.LastSelectBatleMode = DefineZENREROGamePlay.BATTLE_MODE_TYPE.PVP;
        if (ZENREROPvPMgr.Instance.Pvp_Mode != DefineZENRERONetPvP.PVP_MODE.NONE)
            UI_ChannelLobby.Show();
    }

    void Update()
    {
        if (ComZENRERONetIFLobbyChatRoot.root == null || ComZENRERONetIFLobbyChatRoot.root.isAccessing == false)
        {
            if (UI_ChannelLobby.gameObject.activeInHierarchy)
            {
                BSModalDlgMgr.root.ShowDlg("OnTransportClosed", BSModalDlgMgr.TYPE.OK, null, null, 1005002, 1005001);
                UI_ChannelLobby.Off_Mode();
            }
        }
    }


    void SetActive(bool isActive)
    {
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
        ZENREROPvPMgr.Instance.Pvp_Mode = DefineZENRERONetPvP.PVP_MODE.NONE;
        SetActive(false);
    }
    
    public void Off_AllMode()
    {
        ZENREROPvPMgr.Instance.Pvp_Mode = DefineZENRERONetPvP.PVP_MODE.NONE;
        UI_ChannelLobby.Off_Mode();
    }

    void BN_PvPModePrivate()
    {
        UI_RankPage.Show(UI_PvP_RankPage.Mode.Single);
    }

    void BN_PvPModeFriendship()
    {
        ZENREROPvPMgr.Instance.Pvp_Mode = DefineZENRERONetPvP.PVP_MODE.FRIENDSHIP;

        if (ComZENRERONetIFLobbyChatRoot.root != null && ComZENRERONetIFLobbyChatRoot.root.isAccessing)
            ComZENRERONetIFLobbyChatRoot.root.Send_EachModeAccessReq(elletra.ACCESS_TYPE.FRIENDLY_MATCH, true);
        else
            NGCWCFWebMgr.Instance.Process(new NGCWCFWebGetTcpIP(elletra.ACCESS_TYPE.FRIENDLY_MATCH, false), DefineZENREROGamePlay.WCFWEB_PROTOCOL_ID.GETTING_SERVER);
    }

    void BN_PvPModeGuild()
    {
        UI_RankPage.Show(UI_PvP_RankPage.Mode.Guild);
    }
    void BN_PvPModeTournament()
    {
    }
}
