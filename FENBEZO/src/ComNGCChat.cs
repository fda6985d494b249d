/*
 * Owns the scene's chat connection: Awake publishes it through root, Start creates and initializes
 * the connector and sets the default address, and Update pumps it each frame. A master-server
 * connect confirms the version and a slave-server connect logs in, and both end retries, while
 * UpdateTryConnect reconnects in the lobby whenever the retry interval elapses.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComNGCChat : MonoBehaviour
{
    public static ComNGCChat root = null;

    private NGCChatConnector        m_ChatConn;
    /// <summary>
    /// チャットサーバに接続を試みるか
    /// </summary>
    private bool                    m_IsTryConnect;
    private string m_IP;
    private int m_Port;

    private float                   m_TryTime;

    private byte[] m_DefaultSendData = new byte[1024];
    public byte[] DefaultSendData { get { return m_DefaultSendData;} }
    public bool IsTryConnect { set { m_IsTryConnect = value;
                if (m_IsTryConnect) {
                    // Setting true schedules the first retry one interval from now rather than at
                    // once; setting false only stops retries and leaves m_TryTime as it is.
                    m_TryTime = Time.time + NGCDataMgr.Instance.DataVar.chat.tryConnectTime;
                }                
                } }

    public NGCChatConnector ChatConn {
        get { return m_ChatConn; }
    }

    void Awake() {
        root = this;
    }

    private void Start() {
        m_ChatConn = new NGCChatConnector();
        if (!m_ChatConn.Initialize(new NGCChatRecvProc(), new FENBEZO.Network.MyNetTCRecvProcGenImpl(), true, true)) {
            // On initialization failure the code goes to the error manager, and Start still goes
            // on to set the address.
            NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.SERVER_INIT_CHAT, null, null);
        }

        m_IP = "203.0.113.10";
        m_Port = 12001;
    }

    public void Connect(FENBEZO.Network.MyNetClientTCPFH.DelegateFunc successFunc = null) {
        if (successFunc == null) {
            m_ChatConn.Connect(m_IP, m_Port, SuccessConnectMasterServer);
        }
        else {
            m_ChatConn.Connect(m_IP, m_Port, successFunc);
        }
    }

    public void Connect(string ip, int port, FENBEZO.Network.MyNetClientTCPFH.DelegateFunc successFunc) {
        m_ChatConn.Connect(ip, port, successFunc);
    }

    void OnDestroy() {
        root = null;
    }

    private void Update() {
        m_ChatConn.Update();
    }

    /// <summary>
    /// Updateで回すトライコネクト
    /// </summary>
    public void UpdateTryConnect() {
        // Only the retry is limited to the lobby; the chat refresh below runs on every call
        // whatever the scene.
        if (ComNGCApp.root != null && ComNGCApp.root.CurScene != null &&
            ComNGCApp.root.CurScene.SceneID == DefineSystem.NGC_SCENE_ID.LOBBY) {

            if ( m_IsTryConnect && m_TryTime <= Time.time ) {
                //失敗しました再度取得を試みます。
                m_TryTime = Time.time + NGCDataMgr.Instance.DataVar.chat.tryConnectTime;
                m_ChatConn.Connect(m_IP, m_Port, SuccessConnectMasterServer);
            }
        }
        NGCChatMgr.Instance.UpdateRefresh();
    }

    public void SuccessConnectMasterServer() {
        //成功しました。
        m_IsTryConnect = false;
        NGCChatMgr.Instance.SendConfirmVersion();
    }

    public void SuccessConnectSlaveServer() {
        //成功しました。
        m_IsTryConnect = false;
        NGCChatMgr.Instance.SendLogin();
    }

    /// <summary>
    /// アプリケーション終了時、チャット接続を切ります。
    /// </summary>
    private void OnApplicationQuit()
    {
        if (m_ChatConn != null && m_ChatConn.IsConnection)
        {
            m_ChatConn.Disconnect();
        }
    }
}
