/*
 * Represents a contiguous range of channel numbers, with one array slot per number. Initialize
 * must run before AddChannel or IsContain, since it sets the range and allocates the slots.
 */
using SolriRel;
using UnityEngine;

public class NGCChatChannelGroup
{
    int m_Pos;
    bool m_IsEnable;

    int m_StartNum;
    int m_EndNum;
    NGCChatChannel[] m_ChannelList;

    public NGCChatChannelGroup()
    {
    }

    public bool IsEnable
    {
        get { return m_IsEnable; }
    }

    public int StartNum
    {
        get { return m_StartNum; }
    }

    public int EndNum
    {
        get { return m_EndNum; }
    }

    public NGCChatChannel[] ChannelList
    {
        get { return m_ChannelList; }
    }

    public void Initialize(int pos, int startNum, int size)
    {
        m_Pos = pos;

        m_StartNum = startNum;
        // The end is inclusive, so startNum 11 with size 10 gives EndNum 20.
        m_EndNum = startNum + size -1;

        m_IsEnable = false;

        m_ChannelList = new NGCChatChannel[size];
    }

    public bool AddChannel(NGCChatChannel channel)
    {
        // The group becomes enabled on any call, even when the channel is rejected below.
        m_IsEnable = true;

        // The slot is the offset from StartNum, so channel 13 in a group starting at 11 goes to
        // slot 2. Numbers outside the range and already filled slots return false.
        int pos = channel.Num - m_StartNum;

        if(pos >= 0 && pos < m_ChannelList.Length && m_ChannelList[pos] == null)
        {
            m_ChannelList[pos] = channel;
            return true;
        }

        return false;
    }

    public bool IsContain(int chaNum)
    {
        if (chaNum >= m_StartNum && chaNum <= m_EndNum)
        {
            return true;
        }

        return false;
    }

    public void Enter()
    {
        TaskUIVisible();
    }

    public void CompleteRefreshChannelStatus()
    {
        TaskUIRefreshChannelStatus();
    }

    public void TaskUIVisible()
    {
    }

    public void TaskUIRefreshChannelStatus()
    {
    }
}
