/*
 * Adds a channel list to the base chat. The list is rebuilt from each master login reply and is
 * dropped along with the chat's own state on Clear.
 */
using SolriRel;
using JsonFx.Json;

public class NGCChatWithChannel : NGCChat
{
    NGCChatChannelList	m_ChannelList = null;

    public NGCChatWithChannel(int m_MaxSize):base(m_MaxSize)
    {
    }

    public NGCChatChannelList ChannelList
    {
        get { return m_ChannelList; }
    }

    public bool SetData(NGCPktCLoginMasterAck ack)
    {
        // Even if SetData below returns false, ChannelList still holds the newly created list.
        Clear();

        m_ChannelList = new NGCChatChannelList();

        return m_ChannelList.SetData(ack);
    }

    new public void Clear()
    {
        base.Clear();

        if (m_ChannelList != null)
        {
            m_ChannelList.Clear();
            m_ChannelList = null;
        }
    }
}
