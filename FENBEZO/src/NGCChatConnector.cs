/*
 * Chat network client whose disconnect hook posts a client notice: a failed connect shows the
 * connect-failure text, any other disconnect type shows the disconnect text, and warnings are
 * ignored.
 */
using FENBEZO.Network;
using UnityEngine;

/// <summary>
/// ネットワーククラス
/// </summary>
public class NGCChatConnector : MyNetClientTCPFH {
    public NGCChatConnector() : base() {

    }


    protected override void OnDisconnect(DISCONNECT_TYPE type) {
        if (type == DISCONNECT_TYPE.FAIL_TO_CONNECT) {
            NGCChatMgr.Instance.AddClientNoticeMsg(DefineNGCChat.CLIENT_NOTICE_TEXT_ID.FAIL_TO_CONNECT, true);
        }
        else {
            NGCChatMgr.Instance.AddClientNoticeMsg(DefineNGCChat.CLIENT_NOTICE_TEXT_ID.DISCONNECT, true);
        }
    }

    protected override void OnWarning(WARNING_TYPE type) {
    }
}
