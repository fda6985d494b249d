/*
 * Shows the friend delegate-jinn picker. Show requests the list from the server and returns early
 * when it has not been loaded yet or its length differs from the friend count. Otherwise it sorts
 * the entries, reuses or adds row views, and shows how many are off cooldown out of the total.
 * Rows report the player's choice through SelectItem, and BN_Start equips that jinn before running
 * the stored callback.
 */
using UnityEngine;
using System.Collections;
using SolriRel;
using System;
using System.Collections.Generic;

public class UI_Card_Friend_Select : MonoBehaviour 
{
	private DefineNGCGamePlay.FUNC_DEFAULT m_funcEnd;
	private NGCFriendDelegateCardInfo m_selInfo;
	public NGCFriendDelegateCardInfo SelInfo { get{ return m_selInfo; } }
	public UILabel m_laFriendCnt;

	public UI_Card_Friend_Slot standardItem;
	public List<UI_Card_Friend_Slot> m_listItem = new List<UI_Card_Friend_Slot>();
	public GameObject m_objView;
	public Transform Select;
	public GameObject m_objEmpty;

	private void AddItem()
	{
		// Each new row is placed 105 units below the last row, or at the template's own position
		// when it is the first.
		UI_Card_Friend_Slot _temp = (UI_Card_Friend_Slot)Instantiate(standardItem);
		_temp.transform.parent = standardItem.transform.parent;
		_temp.transform.localScale = Vector3.one;
		float _positionY = 0;
		if(m_listItem.Count > 0)
		{
			_positionY = m_listItem[m_listItem.Count - 1].transform.localPosition.y - 105;
		}
		else
		{
			_positionY = standardItem.transform.localPosition.y;
		}
		_temp.transform.localPosition = new Vector3(standardItem.transform.localPosition.x, _positionY);
		m_listItem.Add(_temp);
	}

	public void Show(DefineNGCGamePlay.FUNC_DEFAULT funcEnd = null)
	{
		// A null funcEnd keeps the callback from an earlier call.
		if (funcEnd != null)
			m_funcEnd = funcEnd;

		Select.gameObject.SetActive(false);

		// Both branches request the list and return without drawing, so the screen stays as it was
		// until Show runs again.
		if (NGCCharacterMgr.Instance.ChaFriend.IsSetArrayDelegateCardInfo == false)
		{
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebFriendDelegateCardList(),
			                              DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_DELEGATE_CARD_LIST);
			return;
		}

		NGCFriendDelegateCardInfo[] infos = NGCCharacterMgr.Instance.ChaFriend.ArrayDelegateCardInfo;
		NGCFriend friend = NGCCharacterMgr.Instance.ChaFriend.GetFriend(DefineNGCGamePlay.FRIEND_TYPE.FRIEND);
		if (friend.IsSetting == true &&
		    friend.Count != infos.Length)
		{
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebFriendDelegateCardList(),
			                              DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_DELEGATE_CARD_LIST);
			return;
		}
		
		// All rows are hidden first, so rows left over from a longer earlier list do not stay
		// visible.
		for (int i = 0; i < m_listItem.Count; i++) 
		{
			m_listItem[i].gameObject.SetActive(false);
		}
		
		if (infos == null ||
		    infos.Length < 1)
		{
			m_laFriendCnt.text = "00";
			m_objEmpty.SetActive(true);
		}
		else
		{
			m_objEmpty.SetActive(false);
			Array.Sort(infos, new NGCCompare_Card_Friend()); 
			if (m_listItem.Count < infos.Length)
			{ 
				int addItemCount = infos.Length - m_listItem.Count;
				for (int i = 0; i < addItemCount; i++)
				{
					AddItem();
				}
			}
			
			int count = 0;
			for (int _i = 0; _i < infos.Length; _i++)
			{
				// An entry counts as available once less than one second of its cooldown remains.
				TimeSpan _time = infos[_i].UsePossibleTime - ComNGCApp.root.BaseTime.DateTime;
				if (_time.TotalSeconds < 1)
				{
					count++;
				}
			}
			m_laFriendCnt.text = count + "/" + infos.Length;
		}

		for(int _i = 0; _i < infos.Length; _i++)
		{
			m_listItem[_i].Show( infos[_i] );
		}

		base.gameObject.SetActive(true);
		m_objView.SetActive(true);
	}

	public void RenewItemSelection()
	{
		foreach(UI_Card_Friend_Slot info in m_listItem)
		{
			info.SetButtonType();
		}
	}

	public void BN_Close()
	{
		m_selInfo = null;
		// Closing undoes any delegate selection: the friend equip slot is emptied and the used
		// delegate is set to an empty string.
		NGCCharacterMgr.Instance.ChaEquip.UnEquipItem(DefineNGCGamePlay.EQUIP_TYPE.FRIEND);
		NGCCharacterMgr.Instance.ChaFriend.SetUseFriendDelegate(string.Empty);

		m_objView.SetActive(false);
		base.gameObject.SetActive(false);
	}

	public void BN_Start()
	{
		// With nothing selected, only the callback runs.
		if (m_selInfo != null)
		{
			NGCCharacterMgr.Instance.ChaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.FRIEND, m_selInfo.jinnDelegate, false, null);
			NGCCharacterMgr.Instance.ChaFriend.SetUseFriendDelegate(m_selInfo.FriendCharacterUID);
		}

		if (m_funcEnd != null)
			m_funcEnd();
	}

	public void SelectItem(NGCFriendDelegateCardInfo selectInfo)
	{
		m_selInfo = selectInfo;
	}
}

public class NGCCompare_Card_Friend : IComparer<NGCFriendDelegateCardInfo>
{
	#region IComparer implementation
	/// <summary>
	/// Remaining cooldown is clamped at zero, so every available jinn ties at 0 and sorts before
	/// those still waiting. Ties are then ordered by higher TotalPoint.
	/// </summary>
	public int Compare (NGCFriendDelegateCardInfo x, NGCFriendDelegateCardInfo y)
	{
		TimeSpan timeX = x.UsePossibleTime - ComNGCApp.root.BaseTime.DateTime;
		int idxX = timeX.TotalSeconds > 0 ? (int)timeX.TotalSeconds : 0; 

		TimeSpan timeY = y.UsePossibleTime - ComNGCApp.root.BaseTime.DateTime;
		int idxY = timeY.TotalSeconds > 0 ? (int)timeY.TotalSeconds : 0; 
		
		if (idxX > idxY)
		{
			return 1;
		}
		if (idxX < idxY)
		{
			return -1;
		}

		if (x.jinnDelegate.TotalPoint > y.jinnDelegate.TotalPoint)
		{
			return -1;
		}
		if (x.jinnDelegate.TotalPoint < y.jinnDelegate.TotalPoint)
		{
			return 1;
		}
		
		return 0;
	}
	#endregion
}
