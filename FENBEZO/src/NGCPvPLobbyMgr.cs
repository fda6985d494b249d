/*
 * Keeps the lobby's lists of channel users and wait-room users for PvP, updated from incoming
 * changes. Both Change_ methods work by pid: an OUT status removes the first matching entry, an
 * existing pid is replaced in place, and an unknown pid is appended. The room master is the entry
 * in slot 0 whose name equals the local character's name.
 */
using System.Collections.Generic;
using elletra;

public class NGCPvPLobbyMgr
{
	/// <summary>
	/// Created on the first read of Instance.
	/// </summary>
	static volatile NGCPvPLobbyMgr instance;
	public static NGCPvPLobbyMgr Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new NGCPvPLobbyMgr();
			}

			return instance;
		}
	}
	
	List<ChannelUsers>	m_listUser		= new List<ChannelUsers>();
	int					m_nChannelIndex	= 0;
	int					m_nServerIndex	= 0;

	private NGCPvPLobbyMgr()
	{
	}
	
	public List<ChannelUsers> ListUser		{ get { return m_listUser;            } }
    /// <summary>
    /// Returns the live list, not a copy.
    /// </summary>
    public List<RoomUsers> ListRoomUser     { get { return m_listRoomUser;        } }
	public int ChannelIndex					{ get { return m_nChannelIndex;       } }
	public int ServerIndex					{ get { return m_nServerIndex;        } }	

	public bool IsIamRoomMaster()
	{
		for(int i = 0; i < m_listRoomUser.Count; ++i)
		{
			// Matches by name, not pid, and only slot 0 counts.
			if(m_listRoomUser[i].slotIndex == 0 && m_listRoomUser[i].name == NGCCharacterMgr.Instance.ChaInfo.Name)
				return true;
		}
		
		return false;
	}
	
	public RoomUsers FindRoomUser(int nSlotIndex)
	{
		for(int i =  0; i < m_listRoomUser.Count; ++i)
		{
			if(m_listRoomUser[i].slotIndex == nSlotIndex)
				return m_listRoomUser[i];
			
		}
		
		return null;
	}
	
	/// <summary>
	/// Both users are found before either slot changes, so the swap can't find a moved user again.
	/// E.g. from 1 to 3: the user in 1 moves to 3 and the user in 3 moves to 1; if 3 is empty, only
	/// the first user moves.
	/// </summary>
	public void ChangeSlot_WaitRoom(RoomSlot changeSlotInfo)
	{
		RoomUsers user = FindRoomUser((int)changeSlotInfo.fromIndex);
		RoomUsers user2 = FindRoomUser((int)changeSlotInfo.toIndex);
		if(null != user)
			user.slotIndex = changeSlotInfo.toIndex;
		
		if(null != user2)
			user2.slotIndex = changeSlotInfo.fromIndex;
	}


    List<RoomUsers> m_listRoomUser = new List<RoomUsers>();

    /// <summary>
    /// Removes only the first entry with that pid.
    /// </summary>
    public void Delete_WaitRoomUserList(uint deleteUserPid)
    {
        for (int j = 0; j < m_listRoomUser.Count; j++)
        {

            if (m_listRoomUser[j].pid == deleteUserPid)
            {
                m_listRoomUser.RemoveAt(j);
                break;
            }

        }

    }

	public void Change_ChannelUsersList_Status(uint targetPid, CHANNEL_USER_INVITE_STATUS eStatus)
	{
		for (int j = 0; j < m_listUser.Count; j++)
		{
			if (m_listUser[j].pid == targetPid)
			{
				m_listUser[j].CHANNEL_USER_INVITE_STATUS = eStatus;
				break;
			}
		}
	}
	
	public void Change_WaitRoomUserList(RoomUsers user)
	{
		if (user.ROOM_USER_STATUS == ROOM_USER_STATUS.ROOM_USER_STATUS_OUT)
		{
			for (int j = 0; j < m_listRoomUser.Count; j++)
			{
				
				if (m_listRoomUser[j].pid == user.pid)
				{
					m_listRoomUser.RemoveAt(j);
					break;
				}
				
			}
			
			return;
		}
		
		for (int i = 0; i < m_listRoomUser.Count; ++i)
		{
			if (m_listRoomUser[i].pid == user.pid)
			{
				m_listRoomUser[i] = user;
				return;
			}
		}
		
		m_listRoomUser.Add(user);		
	}

	public void Set_ChannelInfo(List<ChannelUsers> list, int nCServerIndex, int nChannelIndex)
	{
		// Keeps the caller's list object itself, so later changes here also affect the caller's
		// list.
		m_listUser = list;
		m_nChannelIndex = nChannelIndex;
		m_nServerIndex  = nCServerIndex;
	}

	public void Change_ChannelUsersList(ChannelUsers user)
	{
		if (user.CHANNEL_USER_STATUS == CHANNEL_USER_STATUS.CHANNEL_USER_STATUS_OUT)
		{
			for (int j = 0; j < m_listUser.Count; j++)
			{
				
				if (m_listUser[j].pid == user.pid)
				{
					m_listUser.RemoveAt(j);
					break;
				}
				
			}
			
			return;
		}
		
		for (int i = 0; i < m_listUser.Count; ++i)
		{
			if (m_listUser[i].pid == user.pid)
			{
				m_listUser[i] = user;
				return;
			}
		}
		
		m_listUser.Add(user);
	}
}
