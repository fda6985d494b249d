/*
 * Holds one chat channel's messages in a fixed-count queue and counts how many arrived while that
 * channel's UI was not the one entered. AddChatMsg updates the count and always enqueues, and
 * Enter resets it. NGCChatBase only forwards the size.
 */
using MS.Core;

/// <summary>
/// UIへ渡す用
/// </summary>
public class NGCChat
{
    /// <summary>
    /// With NONE, AddChatMsg skips unread counting entirely.
    /// </summary>
    protected DefineNGCChat.CHAT_TYPE m_ChatType;
    protected QueueFixCnt<NGCChatMsg> m_MsgQueue;

    protected int m_MaxSize;

    /// <summary>
    /// Unread count for this channel, reset to 0 when its UI is entered or when a message arrives
    /// while it is open.
    /// </summary>
    protected int m_NewCnt;


    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="m_MaxSize">Chatの最大数</param>
    public NGCChat(int m_MaxSize)
    {
        m_MsgQueue = new QueueFixCnt<NGCChatMsg>(m_MaxSize);

        m_NewCnt = 0;
    }

    public QueueFixCnt<NGCChatMsg> MsgQueue { get { return m_MsgQueue; } }

    /// <summary>
	/// Chat情報追加
	/// </summary>
	/// <param name="msg">チャット情報</param>
	public void AddChatMsg(NGCChatMsg msg)
    {
        if (m_ChatType != DefineNGCChat.CHAT_TYPE.NONE) {
            if(NGCChatMgr.Instance.EnterChatUI != m_ChatType) {
                // The confirm task fires only on the first unread message, so three messages while
                // away call it once and leave the count at 3.
                if (m_NewCnt == 0) {
                    TaskUIConfirmMsg();
                }
                m_NewCnt++;
            }
            else {
                m_NewCnt = 0;
                TaskUIAddUnconfirmedMsg();
            }
        }

        m_MsgQueue.Enqueue(msg);

        TaskAddMsg(msg);
    }
    
    
    /// <summary>
	/// クリア
	/// </summary>
	virtual public void Clear()
    {
        if (m_MsgQueue != null) m_MsgQueue.Clear();
    }



    /// <summary>
    /// メッセージをクリア
    /// </summary>
    public void ClearMsg()
    {
        if(m_MsgQueue!= null)
            m_MsgQueue.Clear();
    }


    /// <summary>
    /// 対応するUIの処理
    /// </summary>
    public void Enter()
    {
        m_NewCnt = 0;

        TaskUIConfirmMsg();
    }

    /// <summary>
    /// 新しく来たメッセージを確認した
    /// </summary>
    private void TaskUIConfirmMsg()
    {
    }

    /// <summary>
    /// UI用の未確認件数
    /// </summary>
    private void TaskUIAddUnconfirmedMsg()
    {

    }

    /// <summary>
    /// UIプレハブを新しく作る
    /// </summary>
    private void TaskAddMsg(NGCChatMsg msg)
    {
    }


}


public class NGCChatBase : NGCChat
{
    public NGCChatBase(int m_MaxSize)
        : base(m_MaxSize)
    {
    }
}
