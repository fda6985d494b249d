/*
 * Popup for consignment summons between friends. When the summon's UID is in the player's summon
 * inventory (the requester side), it shows the friend list and request panel and shifts the layout
 * left. Otherwise (the receiver side) it shows rewards, the requesting friend's name and a
 * centered layout. Friend rows come from a pool cloned from a template prefab that grows as needed
 * and only hides extras. Show saves the tutorial location and OnDisable restores it, so the two
 * must pair.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Summon_Info_Trust : UI_Summon_Info
{
	public GameObject[]	m_objAcceptReward;
	public UILabel[]	m_laAcceptReward_Name;
	public UILabel[]	m_laAcceptReward_Cnt;
	public UISprite[]	m_spAcceptReward_Icon;

	public UILabel		m_laFriendCnt;

	public UILabel		m_laReceiveFriend;				//!< 소환 의뢰인 - 의뢰한 친구의 닉네임

	public UI_ItemInfo[] m_uiRewardItemInfo;			//보상 품목 수

	public Transform	m_trSummon;						//소환의뢰의 원위치

	public GameObject	m_objFriend;					//UI_Summon_Friend_Slot의 리스트
	public GameObject	m_objReward;
	public GameObject	m_objRequest;

	public UIScrollView m_ViewFriend;
	public UI_Summon_Friend_Slot	prefabFriendSlot;
	/// <summary>
	/// Pool of cloned rows. It only grows, and rows past the current friend count are deactivated.
	/// </summary>
	public List<UI_Summon_Friend_Slot> m_listFriendSlot = new List<UI_Summon_Friend_Slot>();

	/// <summary>
	/// Captured in Show and put back in OnDisable.
	/// </summary>
	private DefineTutorial.DATA_LOCATION prevLocation;

	/// <summary>
	/// Clones the template under the same parent and stacks rows 95 units apart from y=190, so
	/// index 2 sits at y=0. Each row is named by its index.
	/// </summary>
	void AddItemFriend()
	{
		int index = m_listFriendSlot.Count;
		m_listFriendSlot.Add(Instantiate(prefabFriendSlot) as UI_Summon_Friend_Slot);
		m_listFriendSlot[index].transform.parent = prefabFriendSlot.transform.parent;
		m_listFriendSlot[index].transform.localScale = Vector3.one;
		m_listFriendSlot[index].transform.localPosition = new Vector3(0, 190 - (index * 95));
		m_listFriendSlot[index].name = index.ToString();
	}

	void OnDisable()
	{
		base.OnDisable();
		m_ViewFriend.gameObject.SetActive(false);
		// Restores the tutorial location that was active before Show changed it.
		TutorialMgr.Instance.Location = prevLocation;
	}

	/// <summary>
	/// Only the requester side gets a friend list. The friend count label is set even when it is 0,
	/// but in that case the scroll view stays hidden.
	/// </summary>
	private void setFriendUI()
	{
		if (NGCCharacterMgr.Instance.ChaInvenSummon.FindItem_UID(m_Item.ItemUID) == null)
		{
			m_objFriend.SetActive(false);
			m_ViewFriend.gameObject.SetActive(false);
			return;
		}
		m_objFriend.SetActive(true);
		NGCFriend friends = NGCCharacterMgr.Instance.ChaFriend.GetFriend(DefineNGCGamePlay.FRIEND_TYPE.FRIEND);
		m_laFriendCnt.text = friends.Count.ToString();
		if (friends.Count < 1)
		{
			m_ViewFriend.gameObject.SetActive(false);
			return;
		}
		// The pool grows to match the friend count; surplus rows from a larger earlier list are
		// hidden in the loop below.
		while (m_listFriendSlot.Count < friends.Count)
		{
			AddItemFriend();
		}

		for (int i = 0; i < m_listFriendSlot.Count; ++i)
		{
			if (i < friends.Count)
			{
				m_listFriendSlot[i].Show(m_Item, friends.Array[i]);
			}
			else
			{
				m_listFriendSlot[i].gameObject.SetActive(false);
			}
		}

		m_ViewFriend.gameObject.SetActive(true);
		// Reset after activation so the list opens scrolled to its start.
		m_ViewFriend.ResetPosition();
	}

	/// <summary>
	/// Receiver side only. All name and count labels are cleared first so a missing reward set
	/// leaves nothing stale behind, then up to two entries are filled from the fame and social
	/// sets.
	/// </summary>
	private void setRewardUI()
	{
		if (NGCCharacterMgr.Instance.ChaInvenSummon.FindItem_UID(m_Item.ItemUID) != null)
		{
			m_objReward.SetActive(false);
			m_objRequest.SetActive(true);
			return;
		}
		m_objReward.SetActive(true);
		m_objRequest.SetActive(false);

		DBRewardSet rewardSet;
		DefineNGCGamePlay.ITEM_TYPE itemType;
		string itemIconName;
		int nIdx = 0;
		for (int i = 0; i < m_laAcceptReward_Name.Length; ++i)
		{
			m_laAcceptReward_Name[i].text = string.Empty;
		}
		for (int i = 0; i < m_laAcceptReward_Cnt.Length; ++i)
		{
			m_laAcceptReward_Cnt[i].text = string.Empty;
		}
		for (int i = 0; i < 2; ++i)
		{
			if (i == 0)
			{
				rewardSet = NGCDataMgr.Instance.DBNRewardSetDic.Get(m_Item.FameRewardSetID);
			}
			else
			{
				rewardSet = NGCDataMgr.Instance.DBNRewardSetDic.Get(m_Item.SocialRewardSetID);
			}

			m_uiRewardItemInfo[i].gameObject.SetActive(false);
			if (null != rewardSet)
			{
				// Reward type 1 is drawn as gold with a fixed ETC icon and ChangeWon formatting.
				// Any other type uses the item's own icon and name with an "x" count.
				if (rewardSet.Items[0].Type == 1)
				{
					//보상이 돈일 경우.
					if (m_laAcceptReward_Name.Length > nIdx)
					{
						m_laAcceptReward_Name[nIdx].text = SolriRel.FLLocalizeMgr.Instance.Find(DefineUIImgName.GOLD_Name_Text_ID);
					}
					if (m_spAcceptReward_Icon.Length > nIdx)
					{
						m_spAcceptReward_Icon[nIdx].atlas = LobbyMgr.root.GetItemIconAtlas(DefineNGCGamePlay.ITEM_TYPE.ETC);
						m_spAcceptReward_Icon[nIdx].spriteName = "ETC_GOLD";
					}
					if (m_laAcceptReward_Cnt.Length > nIdx)
					{
						m_laAcceptReward_Cnt[nIdx].text = DefineNGCGamePlay.ChangeWon(rewardSet.Items[0].Min);
					}
				}
				else
				{
					//보상이 다른 아이템일 경우.
					LinkItemIDToDBData.GetIconString(rewardSet.Items[0].ItemID, out itemType, out itemIconName);
					if (m_spAcceptReward_Icon.Length > nIdx)
					{
						m_spAcceptReward_Icon[nIdx].atlas = LobbyMgr.root.GetItemIconAtlas(itemType);
						m_spAcceptReward_Icon[nIdx].spriteName = itemIconName;
					}
					if (m_laAcceptReward_Name.Length > nIdx)
					{
						m_laAcceptReward_Name[nIdx].text = LinkItemIDToDBData.GetItemName(rewardSet.Items[0].ItemID);
					}
					if (m_laAcceptReward_Cnt.Length > nIdx)
					{
						m_laAcceptReward_Cnt[nIdx].text = "x" + rewardSet.Items[0].Min;
					}
				}

				if (m_uiRewardItemInfo.Length > nIdx)
				{
					//상점 아이템 슬롯 보이기
					m_uiRewardItemInfo[nIdx].gameObject.SetActive(true);
					m_uiRewardItemInfo[nIdx].SetItemData(LobbyMgr.root.preUIICon,
															(DefineNGCGamePlay.E_REWARD_TYPE)rewardSet.Items[0].Type,
															rewardSet.Items[0].ItemID,
															rewardSet.Items[0].Min);
				}
				// Advances only for existing sets, so a missing fame set moves the social reward
				// into slot 0.
				++nIdx;
			}
		}
	}

	public void Show(NGCItemSummon item)
	{
		// Hides the template so that only its clones show in the list.
		prefabFriendSlot.gameObject.SetActive(false);
		m_Item = item;

		setDefaultUI();

		setRewardUI();

		setFriendUI();

		// The requester layout moves left to make room for the friend list; the receiver layout
		// stays centered.
		if (NGCCharacterMgr.Instance.ChaInvenSummon.FindItem_UID(m_Item.ItemUID) != null)
		{
			m_trSummon.localPosition = new Vector3(-262, 166.324f);
		}
		else
		{
			m_trSummon.localPosition = new Vector3(0, 166.324f);
			NGCFriend friends = NGCCharacterMgr.Instance.ChaFriend.GetFriend(DefineNGCGamePlay.FRIEND_TYPE.FRIEND);

			// The consigner is looked up among the player's friends; if not found, the label is
			// left blank.
			NGCFriendData Friend = friends.Get(m_Item.ConsignerUID);
			if (Friend != null)
			{
				m_laReceiveFriend.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Inventory_Summons_Requested_CharacterName, Friend.f_nic);
			}
			else
			{
				m_laReceiveFriend.text = string.Empty;
			}
		}

		if (m_Item.Status == NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_TIME_EXPIRED)
		{
			BSModalDlgMgr.root.ShowDlg_SummonReceiveFailMoney(m_Item);
		}

		gameObject.SetActive(true);
		// Saved after setDefaultUI, so any location it set for a private summon is what gets
		// restored later.
		prevLocation = TutorialMgr.Instance.Location;
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Summon_Consignment_Popup;
	}

	public void BN_Trust_Accpet()
	{
		// Accepting requires the materials; rejecting needs no check.
		if (isHaveMaterial())
		{
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebSummonTrust_Accept(m_Item),
										DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_TRUST_ACCEPT);
		}
		else
		{
			BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Summon_Impossible_Material_Friend, BSModalDlgMgr.TYPE.OK);
		}
	}

	public void BN_Trust_Reject()
	{
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebSummonTrust_Reject(m_Item),
									DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_TRUST_REJECT);
	}

}
