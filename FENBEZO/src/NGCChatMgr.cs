/*
 * Singleton that owns the client chat state: one chat buffer per chat type, a fixed-count queue
 * shared by every message, and the channel-aware general chat. Initialize sizes the buffers from
 * chat data and must run first; SetData then builds the channels from the master login
 * acknowledgement. Incoming chat, system JSON, error codes and local notices are each wrapped as
 * an NGCChatMsg, enqueued once in the shared queue and added to the matching chat buffers. The UI
 * is then updated at once through TaskUIAddMsg, or later through a locked reserved list that
 * UpdateRefresh flushes. A channel move records a pending channel and sends a request, and
 * MoveChannel commits the pending channel when it is called.
 */
using MS.Core;
using System.Collections.Generic;
using SolriRel;
using FENBEZO.Network;

public class NGCChatMgr
{
    /// <summary>
    /// Indexed by the CHAT_TYPE value and sized to CHAT_TYPE.END. Initialize fills four slots.
    /// </summary>
    private NGCChat[] m_ChatList;
    /// <summary>
    /// The same object as the general chat slot of m_ChatList. It carries the channel list.
    /// </summary>
    private NGCChatWithChannel m_ChatWithChannel;
    /// <summary>
    /// Set by SendMoveChannel and cleared when MoveChannel adopts it as the current channel.
    /// </summary>
    private NGCChatChannel m_MoveingChannel;
    private NGCChatChannel m_CurChannel;
    private NGCChatChannelGroup m_CurGroup;
    /// <summary>
    /// Its capacity is the sum of maxSize over every chatInfos entry. Every message is enqueued
    /// here, and the general view displays this queue.
    /// </summary>
    private QueueFixCnt<NGCChatMsg> m_MsgQueue;

    private bool m_IsInit = false;
    private bool m_IsCallSetData = false;
    /// <summary>
    /// Makes the next MoveChannel post a connect notice instead of a move notice. SetData sets it
    /// back to true.
    /// </summary>
    private bool m_IsFirstMoveChannel = true;
    private bool m_IsEnterMainUI = false;
    private bool m_IsExistMasterServer = false;

    private DefineNGCChat.CHAT_TYPE m_EnterChatUI = DefineNGCChat.CHAT_TYPE.NONE;

    public NGCChatWithChannel ChatWithChannel { get { return m_ChatWithChannel; } }
    public NGCChatChannel CurChannel { get { return m_CurChannel; } }
    public NGCChatChannelGroup CurGroup { get { return m_CurGroup; } }

    public NGCChat[] ChatList { get { return m_ChatList; } }
    public QueueFixCnt<NGCChatMsg> MsgQueue { get { return m_MsgQueue; } }
    public bool IsEnterMainUI { get { return m_IsEnterMainUI; } set { m_IsEnterMainUI = value; } }
    public bool IsExistMasterServer { get { return m_IsExistMasterServer; } set { m_IsExistMasterServer = value; } }
    public DefineNGCChat.CHAT_TYPE EnterChatUI { get { return m_EnterChatUI; } set { m_EnterChatUI = value; } }

    public bool IsCallSetData { get { return m_IsCallSetData; } }

    /// <summary>
    /// Always true, so the IsReady guards in the methods below never return early.
    /// </summary>
    public bool IsReady
    {
        get
        {
            return true;
        }
    }

    #region Singleton
    /// <summary>
    /// Created lazily on the first access to Instance.
    /// </summary>
    private static volatile NGCChatMgr instance;

    private NGCChatMgr() { }

    public static NGCChatMgr Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new NGCChatMgr();
            }
            return instance;
        }
    }
    #endregion

    #region reservedMsg
    /// <summary>
    /// Pairs a chat buffer with the message type whose UI refresh is deferred until UpdateRefresh
    /// runs.
    /// </summary>
    public class NGCChatReservedMsgInfo
    {
        public NGCChat m_Chat;
        public DefineNGCChat.MESSAGE_TYPE m_MsgType;

        public NGCChatReservedMsgInfo(NGCChat chat, DefineNGCChat.MESSAGE_TYPE msgType)
        {
            m_Chat = chat;
            m_MsgType = msgType;
        }
    }

    /// <summary>
    /// Both AddReservedMsg and UpdateRefresh touch this list only while holding a lock on it.
    /// </summary>
    private List<NGCChatReservedMsgInfo> reservedMsgList = new List<NGCChatReservedMsgInfo>();

    private void AddReservedMsg(NGCChat chat, DefineNGCChat.MESSAGE_TYPE msgType)
    {
        lock (reservedMsgList)
        {
            reservedMsgList.Add(new NGCChatReservedMsgInfo(chat, msgType));
        }
    }
    #endregion

    /// <summary>
    /// A second call does nothing until Clear resets m_IsInit. Each of the four chat types used
    /// below needs an entry in chatInfos, because GetChatData returns null otherwise.
    /// </summary>
    public void Initialize()
    {
        if (m_IsInit) return;

        NGCDataChat chatData = NGCDataMgr.Instance.DataVar.chat;

        m_ChatList = new NGCChat[(int)DefineNGCChat.CHAT_TYPE.END];

        // For example, maxSize values of 50, 30, 30 and 20 give a shared queue of 130 messages.
        int totalMsgCount = 0;
        foreach (NGCDataChatInfo info in chatData.chatInfos)
        {
            totalMsgCount += info.maxSize;
        }
        m_MsgQueue = new QueueFixCnt<NGCChatMsg>(totalMsgCount);

        NGCDataChatInfo chatInfo = GetChatData(DefineNGCChat.CHAT_TYPE.GENERAL_CHAT_OR_SYSTEM_MESSAGE);
        NGCChatWithChannel generalChat = new NGCChatWithChannel(chatInfo.maxSize);
        m_ChatList[(int)DefineNGCChat.CHAT_TYPE.GENERAL_CHAT_OR_SYSTEM_MESSAGE] = generalChat;
        m_ChatWithChannel = generalChat;

        chatInfo = GetChatData(DefineNGCChat.CHAT_TYPE.WHISPER_CHAT);
        NGCChatBase whisperChat = new NGCChatBase(chatInfo.maxSize);
        m_ChatList[(int)DefineNGCChat.CHAT_TYPE.WHISPER_CHAT] = whisperChat;

        chatInfo = GetChatData(DefineNGCChat.CHAT_TYPE.GUILD_CHAT);
        NGCChatBase guildChat = new NGCChatBase(chatInfo.maxSize);
        m_ChatList[(int)DefineNGCChat.CHAT_TYPE.GUILD_CHAT] = guildChat;

        chatInfo = GetChatData(DefineNGCChat.CHAT_TYPE.SYSTEM_MESSAGE);
        NGCChatBase systemMsg = new NGCChatBase(chatInfo.maxSize);
        m_ChatList[(int)DefineNGCChat.CHAT_TYPE.SYSTEM_MESSAGE] = systemMsg;

        m_IsInit = true;
    }

    /// <summary>
    /// Requires Initialize first, because m_ChatWithChannel is created there. After success,
    /// m_CurChannel is the channel whose number matched the acknowledgement, and the next
    /// MoveChannel posts the connect notice.
    /// </summary>
    public bool SetData(NGCPktCLoginMasterAck ack)
    {
        m_IsExistMasterServer = false;
        m_IsFirstMoveChannel = true;
        if (CreateChat(ack) == false)
            return false;

        m_CurChannel = m_ChatWithChannel.ChannelList.ConnectedChannel;
        m_IsCallSetData = true;

        UI_Chat.root.setChannelList(m_ChatWithChannel.ChannelList);

        return true;
    }

    private bool CreateChat(NGCPktCLoginMasterAck ack)
    {
        if (m_ChatWithChannel.SetData(ack) == false)
            return false;

        return true;
    }

    /// <summary>
    /// Returns the first chatInfos entry whose type matches, or null if there is none.
    /// </summary>
    private NGCDataChatInfo GetChatData(DefineNGCChat.CHAT_TYPE chatType)
    {
        NGCDataChat chatData = NGCDataMgr.Instance.DataVar.chat;
        foreach (NGCDataChatInfo info in chatData.chatInfos)
        {
            if (info.chatType == chatType)
                return info;
        }

        return null;
    }

    public void SendConfirmVersion()
    {

    }

    public void SendLogin()
    {

    }

    public bool Login(NGCPktCLoginMasterAck ack)
    {
        return false;
    }

    public bool Login(NGCPktCLoginSlaveAck ack)
    {
        return false;
    }

    public void SendChannelStatus(NGCChatChannelGroup group)
    {

    }

    public void ChannelStatus(NGCPktCChannelInfoAck ack)
    {
        if (false == IsReady)
            return;

        m_ChatWithChannel.ChannelList.SetChannelStatus(ack);
    }

    /// <summary>
    /// The request carries Num - 1, so channel 3 is sent as 2. If no network root exists, the
    /// pending channel is still recorded but no request goes out.
    /// </summary>
    public void SendMoveChannel(NGCChatChannel moveChannel)
    {
        if (false == IsReady)
            return;

        m_MoveingChannel = moveChannel;

        if (ComNGCNetIFLobbyChatRoot.root != null)
            ComNGCNetIFLobbyChatRoot.root.Send_ChatChannelChangeReq((uint)(moveChannel.Num - 1));
    }

    /// <summary>
    /// With no pending channel, this re-enters the current channel, for example the connected
    /// channel right after SetData. m_CurChannel is updated before the notice is built, because the
    /// notice text reads its number.
    /// </summary>
    public void MoveChannel()
    {
        if (false == IsReady)
            return;

        if (m_MoveingChannel != null)
        {
            m_CurChannel = m_MoveingChannel;
            m_MoveingChannel = null;
        }
        m_CurChannel.Enter();
        if (m_IsFirstMoveChannel)
            AddClientNoticeMsg(DefineNGCChat.CLIENT_NOTICE_TEXT_ID.CHANNEL_CONNECT);
        else
            AddClientNoticeMsg(DefineNGCChat.CLIENT_NOTICE_TEXT_ID.MOVE_TO_CHANNEL);
        m_IsFirstMoveChannel = false;

        UI_Chat.root.updateChannelInfo();

        SendChannelStatus(m_CurChannel.Group);
    }

    /// <summary>
    /// General chat maps to the shared general-or-system slot. Any other message type returns null.
    /// </summary>
    public NGCChat GetChat(DefineNGCChat.MESSAGE_TYPE msgType)
    {
        if (msgType == DefineNGCChat.MESSAGE_TYPE.GENERAL_CHAT)
        {
            return m_ChatList[(int)DefineNGCChat.CHAT_TYPE.GENERAL_CHAT_OR_SYSTEM_MESSAGE];
        }
        else if (msgType == DefineNGCChat.MESSAGE_TYPE.WHISPER_CHAT)
        {
            return m_ChatList[(int)DefineNGCChat.CHAT_TYPE.WHISPER_CHAT];
        }
        else if (msgType == DefineNGCChat.MESSAGE_TYPE.GUILD_CHAT)
        {
            return m_ChatList[(int)DefineNGCChat.CHAT_TYPE.GUILD_CHAT];
        }
        else if (msgType == DefineNGCChat.MESSAGE_TYPE.SYSTEM_MESSAGE)
        {
            return m_ChatList[(int)DefineNGCChat.CHAT_TYPE.SYSTEM_MESSAGE];
        }
        return null;
    }

    /// <summary>
    /// The message goes to the shared queue and to its type's buffer. GetChat returns null for
    /// types other than the four mapped ones.
    /// </summary>
    public void ReceiveChatMsg(DefineNGCChat.MESSAGE_TYPE msgType, string message, string nickName)
    {
        if (false == IsReady)
            return;

        NGCChatMsg chatMsg = NGCChatMsg.CreateMsg(msgType, message, nickName);
        m_MsgQueue.Enqueue(chatMsg);

        NGCChat chat = GetChat(msgType);
        chat.AddChatMsg(chatMsg);

        TaskUIAddMsg(chat, msgType);
    }

    /// <summary>
    /// Convert fills jsonParser through the ref argument. A message is added only when the parser
    /// was set and the converted text is not empty. Guild item messages go to the guild buffer and
    /// all others go to the system buffer; neither goes to the general buffer.
    /// </summary>
    public void ReceiveChatSystemMsg(string jsonMsg)
    {
        if (false == IsReady)
            return;

        NGCChatJsonParser jsonParser = null;
        string chatMsg = NGCChatSysMsgConvert.Convert(jsonMsg, ref jsonParser);
        if (jsonParser != null && string.IsNullOrEmpty(chatMsg) == false)
        {
            NGCChatMsg baseMsg = NGCChatMsg.CreateMsg(DefineNGCChat.MESSAGE_TYPE.SYSTEM_MESSAGE, chatMsg);
            m_MsgQueue.Enqueue(baseMsg);

            if (jsonParser.Type == (byte)bratevia_common.GameStrings.ChatMessageType.CHAT_MESSAGE_GUILD_ITEM)
            {
                NGCChat guildChat = GetChat(DefineNGCChat.MESSAGE_TYPE.GUILD_CHAT);
                guildChat.AddChatMsg(baseMsg);
                TaskUIAddMsg(guildChat, DefineNGCChat.MESSAGE_TYPE.GUILD_CHAT);
            }
            else
            {
                NGCChat systemMsg = GetChat(DefineNGCChat.MESSAGE_TYPE.SYSTEM_MESSAGE);
                systemMsg.AddChatMsg(baseMsg);
                TaskUIAddMsg(systemMsg, DefineNGCChat.MESSAGE_TYPE.SYSTEM_MESSAGE);
            }
        }
    }

    public void SendMsgGen(string msg)
    {
        if (false == IsReady)
            return;

        // A false return from Send_ChatReq posts a local standby notice. With no network root,
        // nothing is sent and nothing is posted.
        if (ComNGCNetIFLobbyChatRoot.root != null && ComNGCNetIFLobbyChatRoot.root.Send_ChatReq(elletra.CHAT_TYPE.ENTIRE_CHAT, msg, false) == false)
        {
            AddClientNoticeMsg(FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.ChatServerConnectingStandbyMessage));
        }
    }

    public void SendMsgWhisper(string nickName, string msgName)
    {
        if (false == IsReady)
            return;
    }

    public void SendMsgGuild(string msg)
    {
        if (false == IsReady)
            return;
    }

    // 캐릭터 선택
    public void SendChangeCharacter(string CharacterUID)
    {
        if (false == IsReady)
            return;

        NGCPktCChangeCharacterReq.Send(CharacterUID);
    }

    // 그룹을 선택했다.
    public void TaskUIClickGroup(NGCChatChannelGroup group)
    {
        // Status is requested only for a group other than m_CurGroup.
        if (m_CurGroup != group)
            SendChannelStatus(group);
    }

    // 채널을 선택했다.
    public void TaskUIClickChannel(NGCChatChannel channel)
    {
        // Clicking the current channel does nothing. Any other channel starts a move.
        if (m_CurChannel != channel)
            SendMoveChannel(channel);
    }

    public void TaskUIClickChatType(DefineNGCChat.CHAT_TYPE chatType)
    {
        // Calls Enter on the previously recorded chat type when a different type is clicked. NONE
        // is skipped because it is not a chat slot.
        if (m_EnterChatUI != chatType && m_EnterChatUI != DefineNGCChat.CHAT_TYPE.NONE)
        {
            m_ChatList[(int)m_EnterChatUI].Enter();
        }
    }

    public void TaskUIClickEnter()
    {
        m_IsEnterMainUI = true;

        // A connection attempt starts only when no chat type is recorded and the chat connection
        // is down. SuccessConnectMasterServer is passed as the callback.
        if (m_EnterChatUI == DefineNGCChat.CHAT_TYPE.NONE && ComNGCChat.root.ChatConn.IsConnection == false)
        {
            ComNGCChat.root.Connect(new MyNetClientTCPFH.DelegateFunc(ComNGCChat.root.SuccessConnectMasterServer));
        }
    }

    public void TaskUIClickLeave()
    {
        m_IsEnterMainUI = false;
    }

    /// <summary>
    /// The system, guild and whisper views get their own chat's queue, while the general view gets
    /// the shared queue of all messages. The chat's last message is then shown in the modal popup
    /// as nickname, tab, message. A system-style message has an empty nickname, so only its text is
    /// shown, while a nickname message always yields a bracketed, non-empty nickname.
    /// </summary>
    public void TaskUIAddMsg(NGCChat chat, DefineNGCChat.MESSAGE_TYPE msgType)
    {
        if (msgType == DefineNGCChat.MESSAGE_TYPE.SYSTEM_MESSAGE)
            UI_Chat.root.setMessageQueue_SystemMsg(chat.MsgQueue.MyQueue, NGCDataMgr.Instance.DataVar.chat.chatViewLineCount, true);
        else if (msgType == DefineNGCChat.MESSAGE_TYPE.GUILD_CHAT)
            UI_Chat.root.setMessageQueue_Guild(chat.MsgQueue.MyQueue, NGCDataMgr.Instance.DataVar.chat.chatViewLineCount, true);
        else if (msgType == DefineNGCChat.MESSAGE_TYPE.WHISPER_CHAT)
            UI_Chat.root.setMessageQueue_Whisper(chat.MsgQueue.MyQueue, NGCDataMgr.Instance.DataVar.chat.chatViewLineCount, true);
        else if (msgType == DefineNGCChat.MESSAGE_TYPE.GENERAL_CHAT)
            UI_Chat.root.setMessageQueue_All(m_MsgQueue.MyQueue, NGCDataMgr.Instance.DataVar.chat.chatViewLineCount, true);


        string message = null;
        NGCChatMsg lastMsg = chat.MsgQueue.LastValue;
        string lastNickName = lastMsg.GetNickName();
        if (string.IsNullOrEmpty(lastNickName))
            message = lastMsg.GetMessage();
        else
            message = lastNickName + "\t" + lastMsg.GetMessage();

        if (BSModalDlgMgr.root != null)
            BSModalDlgMgr.root.ShowChatMessage(message);
    }

    /// <summary>
    /// Drops the chat list and shared queue and resets m_IsInit so that Initialize rebuilds them.
    /// m_ChatWithChannel, m_CurGroup, the UI flags and reservedMsgList are left as they are.
    /// </summary>
    public void Clear()
    {
        m_ChatList = null;

        if (m_MsgQueue != null)
        {
            m_MsgQueue.Clear();
            m_MsgQueue = null;
        }

        m_IsCallSetData = false;
        m_IsInit = false;

        m_CurChannel = null;
        m_MoveingChannel = null;
    }

    public void AddErrCodeMsg(DefineNGCChat.ERR_CODE errCode)
    {
        // Does nothing before Initialize.
        if (m_IsInit == false) return;

        string chatMsg = FLLocalizeMgr.Instance.Find(DefineNGCChat.CONVERT_ERROR_CODE_TO_TEXT_ID(errCode));
        NGCChatMsg baseMsg = NGCChatMsg.CreateMsg(DefineNGCChat.MESSAGE_TYPE.SYSTEM_MESSAGE, chatMsg);
        m_MsgQueue.Enqueue(baseMsg);

        // NOT_FOUND_USER is routed to the whisper buffer, and every other error code to the
        // general buffer.
        if (errCode == DefineNGCChat.ERR_CODE.NOT_FOUND_USER)
        {
            NGCChat whisperChat = GetChat(DefineNGCChat.MESSAGE_TYPE.WHISPER_CHAT);
            whisperChat.AddChatMsg(baseMsg);
            TaskUIAddMsg(whisperChat, DefineNGCChat.MESSAGE_TYPE.WHISPER_CHAT);
        }
        else
        {
            NGCChat generalChat = GetChat(DefineNGCChat.MESSAGE_TYPE.GENERAL_CHAT);
            generalChat.AddChatMsg(baseMsg);
            TaskUIAddMsg(generalChat, DefineNGCChat.MESSAGE_TYPE.GENERAL_CHAT);
        }
    }

    // 운영 멘트
    public void AddClientNoticeMsg(DefineNGCChat.CLIENT_NOTICE_TEXT_ID textID, bool reservedMsg = false)
    {
        // Does nothing before Initialize.
        if (m_IsInit == false)
            return;

        string msg = null;

        // CHANNEL_CONNECT and MOVE_TO_CHANNEL format the current channel number and yield no text
        // when there is no current channel. Text IDs not listed here also yield no text, so
        // nothing is added.
        switch (textID)
        {
            case DefineNGCChat.CLIENT_NOTICE_TEXT_ID.CHANNEL_CONNECT:
                if (m_CurChannel != null)
                    msg = FLLocalizeMgr.Instance.Find((int)textID, m_CurChannel.Num);
                break;
            case DefineNGCChat.CLIENT_NOTICE_TEXT_ID.DISCONNECT:
                msg = FLLocalizeMgr.Instance.Find((int)textID);
                break;
            case DefineNGCChat.CLIENT_NOTICE_TEXT_ID.FAIL_TO_CONNECT:
                msg = FLLocalizeMgr.Instance.Find((int)textID);
                break;
            case DefineNGCChat.CLIENT_NOTICE_TEXT_ID.MOVE_TO_CHANNEL:
                if (m_CurChannel != null)
                    msg = FLLocalizeMgr.Instance.Find((int)textID, m_CurChannel.Num);
                break;
        }

        if (string.IsNullOrEmpty(msg) == false)
        {
            // The notice is enqueued once in the shared queue but added to both the general and
            // system buffers. With reservedMsg set, both UI updates wait for UpdateRefresh.
            NGCChatMsg chatMsg = NGCChatMsg.CreateMsg(DefineNGCChat.MESSAGE_TYPE.SYSTEM_MESSAGE, msg);
            m_MsgQueue.Enqueue(chatMsg);

            NGCChat generalChat = GetChat(DefineNGCChat.MESSAGE_TYPE.GENERAL_CHAT);
            generalChat.AddChatMsg(chatMsg);
            if (reservedMsg == false)
                TaskUIAddMsg(generalChat, DefineNGCChat.MESSAGE_TYPE.GENERAL_CHAT);
            else
                AddReservedMsg(generalChat, DefineNGCChat.MESSAGE_TYPE.GENERAL_CHAT);

            NGCChat systemMsg = GetChat(DefineNGCChat.MESSAGE_TYPE.SYSTEM_MESSAGE);
            systemMsg.AddChatMsg(chatMsg);
            if (reservedMsg == false)
                TaskUIAddMsg(systemMsg, DefineNGCChat.MESSAGE_TYPE.SYSTEM_MESSAGE);
            else
                AddReservedMsg(systemMsg, DefineNGCChat.MESSAGE_TYPE.SYSTEM_MESSAGE);
        }
    }

    /// <summary>
    /// Same routing as the text-ID overload, for text the caller has already localized. An empty or
    /// null text adds nothing.
    /// </summary>
    public void AddClientNoticeMsg(string msg, bool reservedMsg = false)
    {
        if (m_IsInit == false)
            return;

        if (string.IsNullOrEmpty(msg) == false)
        {
            NGCChatMsg chatMsg = NGCChatMsg.CreateMsg(DefineNGCChat.MESSAGE_TYPE.SYSTEM_MESSAGE, msg);
            m_MsgQueue.Enqueue(chatMsg);

            NGCChat generalChat = GetChat(DefineNGCChat.MESSAGE_TYPE.GENERAL_CHAT);
            generalChat.AddChatMsg(chatMsg);
            if (reservedMsg == false)
                TaskUIAddMsg(generalChat, DefineNGCChat.MESSAGE_TYPE.GENERAL_CHAT);
            else
                AddReservedMsg(generalChat, DefineNGCChat.MESSAGE_TYPE.GENERAL_CHAT);


            NGCChat systemMsg = GetChat(DefineNGCChat.MESSAGE_TYPE.SYSTEM_MESSAGE);
            systemMsg.AddChatMsg(chatMsg);
            if (reservedMsg == false)
                TaskUIAddMsg(systemMsg, DefineNGCChat.MESSAGE_TYPE.SYSTEM_MESSAGE);
            else
                AddReservedMsg(systemMsg, DefineNGCChat.MESSAGE_TYPE.SYSTEM_MESSAGE);
        }
    }

    /// <summary>
    /// Replays the deferred UI updates in the order they were added, and sets IsTryConnect on each
    /// entry. An empty list changes nothing.
    /// </summary>
    public void UpdateRefresh()
    {
        if (m_IsInit == false) return;

        lock (reservedMsgList)
        {
            foreach (NGCChatReservedMsgInfo info in reservedMsgList)
            {
                TaskUIAddMsg(info.m_Chat, info.m_MsgType);
                ComNGCChat.root.IsTryConnect = true;
            }
            reservedMsgList.Clear();
        }
    }

    /// <summary>
    /// Empties the shared queue and every chat buffer. Requires Initialize first, because both are
    /// null otherwise.
    /// </summary>
    public void ClearMsg()
    {
        m_MsgQueue.Clear();
        foreach (NGCChat chat in m_ChatList)
        {
            chat.ClearMsg();
        }
    }
}
