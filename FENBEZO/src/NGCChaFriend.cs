/*
 * Holds the player's friend state: three NGCFriend lists indexed by FRIEND_TYPE, plus the friend
 * jinn delegate cards loaded from the server and the card chosen for use. NGCFriendData wraps one
 * friend record from the web API. Accept, Reject and Request move or drop entries between the
 * lists by character UID. SetUseFriendDelegate picks a card, and UseEndFriendDelegate then puts
 * that card on cool-down.
 */
using System;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;

public class NGCFriendData
{
	/// <summary>
	/// f_use_dt is not set here and stays null.
	/// </summary>
	public NGCFriendData(NGCWCFWebAPIFriendVo vo_)
	{
		isNew = vo_.IsNew;
		UID = vo_.CharacterUID;
		f_acc_dt = vo_.LastLogoutTime;
		f_fam = vo_.Fame;
		f_level = vo_.Level;
		f_nic = vo_.Name;
		f_guildUID = vo_.GuildUID;
		f_guildImageVersion = vo_.GuildImageVersion;
	}

	public bool isNew { get; set; }

	public string UID { get; set; }

	public long f_acc_dt { get; set; }

	public long f_fam { get; set; }

	public int f_level { get; set; }

	public string f_nic { get; set; }

	public string f_guildUID { get; set; }

	public int f_guildImageVersion { get; set; }

	public string f_use_dt { get; set; }
}

public class NGCChaFriend
{
	/// <summary>
	/// Indexed by casting a FRIEND_TYPE value, so the values used must be 0 to 2.
	/// </summary>
	private NGCFriend[] m_Friend = new NGCFriend[3];

	public NGCChaFriend()
	{
		for (int i = 0; i < m_Friend.Length; i++)
		{
			m_Friend[i] = new NGCFriend();
		}
	}

	//------------------------------------------------------------------------------
	public NGCFriendDelegateCardInfo UseDelegateCardInfo
	{
		get
		{
			return m_useDelegateCardInfo;
		}
	}
	private NGCFriendDelegateCardInfo m_useDelegateCardInfo;

	//------------------------------------------------------------------------------
	public NGCFriendDelegateCardInfo[] ArrayDelegateCardInfo
	{
		get
		{
			// Null until SetDelegateCardInfos runs; after that, each call returns a new array.
			if (m_listDelegateCardInfo == null)
				return null;
			else
				return m_listDelegateCardInfo.ToArray();
		}
	}
	private List<NGCFriendDelegateCardInfo> m_listDelegateCardInfo;

	//------------------------------------------------------------------------------
	public bool IsSetArrayDelegateCardInfo
	{
		get
		{
			return m_isSetArrayDelegateCardInfo;
		}
	}
	/// <summary>
	/// Set to true once the server list has been received, even if it was empty. This separates
	/// "loaded but empty" from "not loaded".
	/// </summary>
	private bool m_isSetArrayDelegateCardInfo;

	//------------------------------------------------------------------------------
	public void Clear()
	{
		m_Friend = new NGCFriend[3];
		for (int i = 0; i < m_Friend.Length; i++)
		{
			m_Friend[i] = new NGCFriend();
		}

		m_listDelegateCardInfo = null;
		m_useDelegateCardInfo = null;
		m_isSetArrayDelegateCardInfo = false;
	}

	//------------------------------------------------------------------------------
	public void Clear(DefineNGCGamePlay.FRIEND_TYPE friendType_)
	{
		// Only clearing the FRIEND list also drops the delegate cards and the card in use.
		m_Friend[(int)friendType_] = new NGCFriend();

		if (friendType_ == DefineNGCGamePlay.FRIEND_TYPE.FRIEND)
		{
			m_listDelegateCardInfo = null;
			m_useDelegateCardInfo = null;
			m_isSetArrayDelegateCardInfo = false;
		}
	}

	//------------------------------------------------------------------------------
	public void SetUseFriendDelegate(string friendCharacterUID)
	{
		// The selection is cleared first, so an unknown UID or a list not yet loaded leaves no
		// card selected. The first matching card wins.
		m_useDelegateCardInfo = null;

		if ( m_isSetArrayDelegateCardInfo == false )
			return;

		for (int i = 0; i < m_listDelegateCardInfo.Count; i++)
		{
			if (m_listDelegateCardInfo[i].FriendCharacterUID == friendCharacterUID)
			{
				m_useDelegateCardInfo = m_listDelegateCardInfo[i];
				break;
			}
		}
	}

	//------------------------------------------------------------------------------
	public void UseEndFriendDelegate()
	{
		if (m_useDelegateCardInfo != null)
		{
			// Puts the card on cool-down from the base time; with a cool time of 3600 it becomes
			// usable one hour later. The selection is then cleared.
			m_useDelegateCardInfo.UsePossibleTime = ComNGCApp.root.BaseTime.DateTime.AddSeconds(NGCDataMgr.Instance.DataVar.lobbyInfo.FriendJinnUseCoolTime);
			m_useDelegateCardInfo = null;
		}
	}

	//------------------------------------------------------------------------------
	public void SetDelegateCardInfos(NGCWCFWebAPIFriendDelegateCardVo[] array)
	{
		// The flag is set and the list replaced even for a null or empty array.
		m_isSetArrayDelegateCardInfo = true;
		m_listDelegateCardInfo = new List<NGCFriendDelegateCardInfo>();

		if (array == null || array.Length < 1)
		{
			return;
		}

		for (int i = 0; i < array.Length; i++)
		{
			// Cards without an item are reported to Bugsnag and skipped.
			if (array[i].Item == null)
			{
				Bugsnag.Notify(new Exception("SetDelegateCardInfos -"+array[i].Name));
				continue;
			}

			NGCFriendDelegateCardInfo ngcFriendDelegateCardInfo = new NGCFriendDelegateCardInfo();
			ngcFriendDelegateCardInfo.FriendCharacterUID = array[i].FriendCharacterUID;
			// The cast gives null if the created item is not a jinn.
			ngcFriendDelegateCardInfo.jinnDelegate = NGCItem.CreateItem(array[i].Item) as NGCItemJinn;
			ngcFriendDelegateCardInfo.Name = array[i].Name;
			// The server cool time is a Unix timestamp, converted here to a DateTime.
			ngcFriendDelegateCardInfo.UsePossibleTime = ComBSTimeConverter.DateTimeFromUnixTimeStamp(array[i].CardCoolTime);

			m_listDelegateCardInfo.Add(ngcFriendDelegateCardInfo);
		}
	}

	//------------------------------------------------------------------------------
	public NGCFriend GetFriend(DefineNGCGamePlay.FRIEND_TYPE eType)
	{
		return m_Friend[(int)eType];
	}

	//------------------------------------------------------------------------------
	public NGCFriendData[] GetList(DefineNGCGamePlay.FRIEND_TYPE eType)
	{
		return m_Friend[(int)eType].Array;
	}

	//------------------------------------------------------------------------------
	public bool IsSetting(DefineNGCGamePlay.FRIEND_TYPE eType)
	{
		return m_Friend[(int)eType].IsSetting;
	}

	//------------------------------------------------------------------------------
	public void SetList(DefineNGCGamePlay.FRIEND_TYPE eType, NGCWCFWebAPIFriendVo[] fl)
	{
		m_Friend[(int)eType].setList(fl);
	}

	//---------------------------------------------
	public void DeleteFriend(string UID)
	{
		m_Friend[(int)DefineNGCGamePlay.FRIEND_TYPE.FRIEND].Delete(UID);
	}

	//---------------------------------------------
	public void Accept(string UID)
	{
		// Moves the record from the request list to the friend list and marks it new. An unknown
		// UID changes nothing.
		NGCFriendData fl = m_Friend[(int)DefineNGCGamePlay.FRIEND_TYPE.REQUEST].Get(UID);

		if (fl != null)
			m_Friend[(int)DefineNGCGamePlay.FRIEND_TYPE.REQUEST].Delete(UID);

		if (fl == null)
			return;

		fl.isNew = true;

		m_Friend[(int)DefineNGCGamePlay.FRIEND_TYPE.FRIEND].Add(fl);
	}

	//---------------------------------------------
	//거절
	public void Reject(string UID)
	{
		// Only drops the record from the request list; nothing is added elsewhere.
		NGCFriendData fl = m_Friend[(int)DefineNGCGamePlay.FRIEND_TYPE.REQUEST].Get(UID);

		if (fl != null)
			m_Friend[(int)DefineNGCGamePlay.FRIEND_TYPE.REQUEST].Delete(UID);
	}

	//------------------------------------------------------------------------------
	public void Request(string UID)
	{
		// Only removes the UID from the RESPONSE list.
		m_Friend[(int)DefineNGCGamePlay.FRIEND_TYPE.RESPONSE].Delete(UID);
	}
}

public class NGCFriendDelegateCardInfo
{
	public string FriendCharacterUID { get; set; }

	public NGCItemJinn jinnDelegate;

	public string Name;

	/// <summary>
	/// Time from which the card can be used again. It is set from the server cool time and again
	/// after each use.
	/// </summary>
	public DateTime UsePossibleTime;
}
