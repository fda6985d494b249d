/*
 * Chat message model whose static CreateMsg overloads pick a subclass by whether a nickname is
 * passed. The abstract base stores the message type and text and prefixes the text with a colour
 * tag chosen by type from chat data. The nickname subclass adds a coloured, length-limited
 * nickname and flags messages sent by the current character. The system subclass returns its text
 * unchanged.
 */
using SolriRel;

public abstract class NGCChatMsg
{
    protected DefineNGCChat.MESSAGE_TYPE m_MsgType;

    protected string m_Message;

    public NGCChatMsg(DefineNGCChat.MESSAGE_TYPE msgType, string message)
    {
        m_MsgType = msgType;
        m_Message = message;
    }

    public DefineNGCChat.MESSAGE_TYPE MsgType { get { return m_MsgType; } }

    public virtual string GetNickName() { return string.Empty; }

    public virtual string GetMessage()
    {
        // The result is a bracketed hex colour followed by the text. Types with no colour entry,
        // such as system messages, give "[]" followed by the text.
        return "[" + GetColor(m_MsgType) + "]" + m_Message;
    }

    public static NGCChatMsg CreateMsg(DefineNGCChat.MESSAGE_TYPE msgType, string message, string nickName)
    {
        return new NGCChatMsgBase(msgType, message, nickName);
    }

    public static NGCChatMsg CreateMsg(DefineNGCChat.MESSAGE_TYPE msgType, string message)
    {
        return new NGCChatMsgSystemMsg(msgType, message);
    }

    protected string GetColor(DefineNGCChat.MESSAGE_TYPE msgType)
    {
        switch (msgType)
        {
            case DefineNGCChat.MESSAGE_TYPE.GENERAL_CHAT:
                return FLUtilMisc.GetRGBHexFromColor(NGCDataMgr.Instance.DataVar.chat.colorGen);
            case DefineNGCChat.MESSAGE_TYPE.GUILD_CHAT:
                return FLUtilMisc.GetRGBHexFromColor(NGCDataMgr.Instance.DataVar.chat.colorGuild);
            case DefineNGCChat.MESSAGE_TYPE.WHISPER_CHAT:
                return FLUtilMisc.GetRGBHexFromColor(NGCDataMgr.Instance.DataVar.chat.colorWhisper);

        }
        return string.Empty;
    }

    /// <summary>
    /// Names longer than nickNameSize are cut and get ".." appended. With a size of 6, "Adventurer"
    /// becomes "Advent..", while shorter names are returned unchanged.
    /// </summary>
    protected string GetFilteredNickName(string nickName)
    {
        if (nickName.Length > NGCDataMgr.Instance.DataVar.chat.nickNameSize)
        {
            nickName = nickName.Substring(0, NGCDataMgr.Instance.DataVar.chat.nickNameSize);
            return nickName + "..";
        }
        else
        {
            return nickName;
        }
    }
}

public class NGCChatMsgBase : NGCChatMsg
{
    private string m_NickName;
    private bool m_IsMine = false;

    public NGCChatMsgBase(DefineNGCChat.MESSAGE_TYPE msgType, string message, string nickName)
        : base(msgType, message)
    {
        m_NickName = nickName;

        // True only when character info exists and its name equals this nickname exactly.
        if (NGCCharacterMgr.Instance.ChaInfo != null && NGCCharacterMgr.Instance.ChaInfo.Name == m_NickName)
            m_IsMine = true;
    }

    public bool IsMine { get { return m_IsMine; } }

    /// <summary>
    /// For example, this gives "[hex][ Advent.. ]", so the result is never empty even for an empty
    /// nickname.
    /// </summary>
    public override string GetNickName()
    {
        return "["
            + GetColor(m_MsgType)
            + "][ "
            + GetFilteredNickName(m_NickName)
            + " ]";
    }
}

public class NGCChatMsgSystemMsg : NGCChatMsg
{
    public NGCChatMsgSystemMsg(DefineNGCChat.MESSAGE_TYPE msgType, string message)
        : base(msgType, message)
    {
    }

    /// <summary>
    /// No colour prefix is added, unlike the base GetMessage.
    /// </summary>
    public override string GetMessage()
    {
        return m_Message;
    }
}
