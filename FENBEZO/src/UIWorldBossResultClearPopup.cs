/*
 * Result popup for an ended world boss room that met its clear count. A caller sets worldBossInfo,
 * then calls Apply and EnablePopup. Apply does nothing when the info is null or its map is
 * unknown, and otherwise shows the player's own success count and the map's clear reward.
 */
using UnityEngine;
using System;

public class UIWorldBossResultClearPopup : UI_ActionControl_Popup
{
	public UILabel m_MyAchievementCount;
	public UILabel m_ItemName;

	public UI_ItemInfo m_ItemInfo;
	
	public GameObject m_ClearMsg;
	public GameObject m_FailMsg;

	public GameObject m_Item;
	
	private NGCWCFWebAPIWorldBossInfoVo m_WorldBossInfo;
	
	public NGCWCFWebAPIWorldBossInfoVo worldBossInfo { get { return m_WorldBossInfo; } set { m_WorldBossInfo = value; } }
	
	//===============================================================================//

	public void EnablePopup()
	{
		gameObject.SetActive(true);
	}

	public void DisablePopup()
	{
		gameObject.SetActive(false);
	}

	public void Apply()
	{
		if(worldBossInfo != null)
		{
			NGCMap map = NGCMapMgr.Instance.GetMap(worldBossInfo.MapID);
			if(map != null)
			{
				ApplyMyAchievementCount(worldBossInfo.SuccessCount);
				ApplyRewardItemInfo(map.DBMap.ClearRewardSetID);
			}
		}
	}

	private void ApplyMyAchievementCount(int myAchievementCount)
	{
		m_MyAchievementCount.text = myAchievementCount.ToString();
		// With at least one success the clear message and reward item show; with zero the fail
		// message shows and the item is hidden.
		if(myAchievementCount > 0)
		{
			m_ClearMsg.SetActive(true);
			m_FailMsg.SetActive(false);

			m_Item.SetActive(true);
		}
		else
		{
			m_ClearMsg.SetActive(false);
			m_FailMsg.SetActive(true);

			m_Item.SetActive(false);
		}
	}
	
	private void ApplyRewardItemInfo(int rewardSetID)
	{
		DBRewardSet newItemSet = NGCDataMgr.Instance.DBNRewardSetDic.Get(rewardSetID);
		if(newItemSet != null)
		{
			// 클리어 보상은 아이템 하나만 존재한다
			if(newItemSet.Items.Count > 0)
			{
				if(m_ItemInfo != null)
				{
					// Only the first reward item is shown, with Min as its amount, and its name is
					// written to m_ItemName.
					m_ItemInfo.SetItemData(LobbyMgr.root.preUIICon, (DefineNGCGamePlay.E_REWARD_TYPE)newItemSet.Items[0].Type, newItemSet.Items[0].ItemID, newItemSet.Items[0].Min);
				}

				m_ItemName.text = DefineNGCGamePlay.GetItemName(newItemSet.Items[0].Type, newItemSet.Items[0].ItemID);
			}
		}
	}

	protected override void Close()
	{
		DisablePopup();
	}
}
