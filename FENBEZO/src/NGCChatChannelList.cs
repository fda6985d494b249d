/*
 * Builds the chat channel list from a master login acknowledgement. It first counts the channels
 * across every range in the packet and splits that total into numbered groups of a fixed size
 * taken from chat data. It then creates one channel per number and stores it in its group and in a
 * dictionary keyed by channel number. SetData has to run before SetChannelStatus or Connect,
 * because those two look channels up in that dictionary. The connected channel is the one whose
 * number equals the packet's channel number, and Clear resets all three pieces of state.
 */
using System.Collections.Generic;
using UnityEngine;

public class NGCChatChannelList
{
    private NGCChatChannel m_ConnectedChannel;
    private List<NGCChatChannelGroup> m_GroupList = new List<NGCChatChannelGroup>();
    private Dictionary<int, NGCChatChannel> m_ServerChannelList = new Dictionary<int, NGCChatChannel>();

    public List<NGCChatChannelGroup> GroupList { get { return m_GroupList; } }
    public NGCChatChannel ConnectedChannel { get { return m_ConnectedChannel; } }

    /// <summary>
    /// Returns false if a channel number fits no group, if a group rejects a channel, or if no
    /// created channel matches the connected number. Groups and channels built before the failure
    /// stay in the lists.
    /// </summary>
    public bool SetData(NGCPktCLoginMasterAck ack)
    {
        Clear();

        return CreateChannel(ack);
    }

    public void SetChannelStatus(NGCPktCChannelInfoAck ack)
    {
        // Only the group of the first known channel in the packet is refreshed. Status entries
        // whose number is not in the dictionary are skipped.
        NGCChatChannelGroup group = null;
        foreach (NGCChatChannelStatusInfo info in ack.m_Infos)
        {
            if (m_ServerChannelList.ContainsKey((int)info.m_Num))
            {
                m_ServerChannelList[(int)info.m_Num].Status = (DefineNGCChat.CHANNEL_STATUS_TYPE)info.m_State;

                if (group == null) group = m_ServerChannelList[(int)info.m_Num].Group;
            }
        }

        if (group != null)
        {
            group.CompleteRefreshChannelStatus();
        }
    }

    private bool CreateChannel(NGCPktCLoginMasterAck ack)
    {
        NGCDataChat chatData = NGCDataMgr.Instance.DataVar.chat;

        int totalChannelNum = 0;
        // Each range adds Abs(end - start) + 1 to the total, so the range 5..14 counts 10
        // channels.
        foreach (NGCChatChannelInfo info in ack.m_ChannelInfo)
            totalChannelNum += Mathf.Abs(info.m_EndNum - info.m_StartNum) + 1;

        // This is ceiling division: 25 channels with a group size of 10 give 2 groups plus 1 for
        // the remainder, so 3 groups.
        int groupNum = totalChannelNum / chatData.distributeSizeOnGroup;
        if (totalChannelNum % chatData.distributeSizeOnGroup != 0)
            groupNum += 1;

        int startNumOnGroup = 1;
        // This counts down the channels not yet assigned, and each group takes the smaller of that
        // count and the group size. With 25 channels and size 10, the groups hold 10, 10 and 5
        // channels and start at numbers 1, 11 and 21.
        int curGroupNum = totalChannelNum;
        for (int idxGroup = 0; idxGroup < groupNum; idxGroup++)
        {
            NGCChatChannelGroup group = new NGCChatChannelGroup();
            int size = (curGroupNum > chatData.distributeSizeOnGroup) ? chatData.distributeSizeOnGroup : curGroupNum;
            curGroupNum -= chatData.distributeSizeOnGroup;

            group.Initialize(idxGroup + 1, startNumOnGroup, size);
            startNumOnGroup += size;

            m_GroupList.Add(group);
        }

        foreach (NGCChatChannelInfo info in ack.m_ChannelInfo)
        {
            for (int num = info.m_StartNum; num <= info.m_EndNum; num++)
            {
                // Channel numbers outside every group's range make GetGroup return null, which
                // aborts the whole build with false.
                NGCChatChannelGroup g = GetGroup(num);
                if (g != null)
                {
                    NGCChatChannel channel = new NGCChatChannel("0", 0, num, g);
                    if (ack.m_ChannelNum == num) m_ConnectedChannel = channel;

                    if (g.AddChannel(channel) == false)
                        return false;

                    // Dictionary.Add throws if the same number reaches this line twice.
                    m_ServerChannelList.Add(channel.Num, channel);
                }
                else
                    return false;
            }
        }

        if (m_ConnectedChannel == null)
            return false;

        return true;
    }

    public void Connect(int chaNum)
    {
        // An unknown channel number leaves the connected channel unchanged.
        if (m_ServerChannelList.ContainsKey(chaNum))
        {
            m_ConnectedChannel = m_ServerChannelList[chaNum];
        }
    }

    private NGCChatChannelGroup GetGroup(int chaNum)
    {
        // The first group whose IsContain accepts the number wins. The order is creation order, so
        // it is group 1 first.
        foreach (NGCChatChannelGroup group in m_GroupList)
        {
            if (group.IsContain(chaNum))
                return group;
        }

        return null;
    }

    public void Clear()
    {
        m_GroupList.Clear();
        m_ServerChannelList.Clear();
        m_ConnectedChannel = null;
    }
}
