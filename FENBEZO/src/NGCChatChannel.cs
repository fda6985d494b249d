/*
 * Holds one chat channel's address, port, number, status and owning group, and orders channels by
 * number. A channel is flagged as master server once, at construction, by comparing its address
 * against a fixed one. Setting Status calls the UI hook. IsEnable treats both the default
 * not-in-server status and NORMAL as usable.
 */
using System.Collections;
using System.Collections.Generic;
using SolriRel;
using UnityEngine;

public class NGCChatChannel
{
    private string  m_IP;
    private int		m_Port;
    private int     m_Num;
    private bool    m_IsMasterServer;
    private NGCChatChannelGroup m_Group;

    private DefineNGCChat.CHANNEL_STATUS_TYPE m_Status;

    public NGCChatChannel( 
        string  ip, 
        int port, 
        int num,
        NGCChatChannelGroup group
    )
    {
        m_IP = ip;
        m_Port = port;
        m_Num = num;
        // Every channel starts as NOT_EXIST_IN_SERVER, which IsEnable still counts as enabled
        // until a status is assigned.
        m_Status = DefineNGCChat.CHANNEL_STATUS_TYPE.NOT_EXIST_IN_SERVER;
        m_Group = group;

        if (FLUtilMisc.CompareIP("203.0.113.10", m_IP))
        {
            m_IsMasterServer = true;
        }
        else
        {
            m_IsMasterServer = false;
        }
    }

    public string IP
    {
        get { return m_IP; }
    }

    public int Port
    {
        get { return m_Port; }
    }

    public bool IsEnable
    {
        get {
            if (m_Status == DefineNGCChat.CHANNEL_STATUS_TYPE.NOT_EXIST_IN_SERVER
                || m_Status == DefineNGCChat.CHANNEL_STATUS_TYPE.NORMAL)
            {
                return true;
            }

            return false;
        }
    }

    public DefineNGCChat.CHANNEL_STATUS_TYPE Status
    {
        get { return m_Status; }
        // Every assignment calls TaskUIChangeStatus, even when the value does not change.
        set
        {
            m_Status = value;
            TaskUIChangeStatus();
        }
    }

    public int Num
    {
        get { return m_Num; }
    }

    public bool IsMasterServer
    {
        get { return m_IsMasterServer; }
    }

    public NGCChatChannelGroup Group
    {
        get
        {
            return m_Group;
        }
    }


    public void Enter()
    {
        TaskUIEnter();
    }

    public void TaskUIEnter()
    {
    }

    public void TaskUIChangeStatus()
    {
    }
}

public class NGCChatChannelComparer : IComparer<NGCChatChannel>
{
    public NGCChatChannelComparer()
    {
    }

    /// <summary>
    /// Sorts by Num ascending, so 3 against 7 gives -1. Channels with the same Num compare equal.
    /// </summary>
    public int Compare(NGCChatChannel x, NGCChatChannel y)
    {
        if (x.Num > y.Num)
        {
            return 1;
        }
        else if(x.Num < y.Num)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }
}
