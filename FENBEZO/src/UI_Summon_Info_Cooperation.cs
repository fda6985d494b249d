/*
 * Popup for cooperation summons. Show assigns the item, runs the base setDefaultUI and then
 * setRewardUI, fills the join count and percentage, and switches the use, register, join and
 * registering objects. That switch depends on whether the summon's UID is in the player's summon
 * inventory (the player's own registration) or not (someone else's). The buttons send register,
 * reward and join requests through NGCWCFWebMgr after a gold or material check.
 */
using UnityEngine;

public class UI_Summon_Info_Cooperation : UI_Summon_Info
{
	public UILabel		m_laCount;
	public UILabel		m_laPercent;
	public UI_ItemInfo[]	m_uiRewardItemInfo;

	public GameObject m_objUse;
	public GameObject m_objRegister;
	public GameObject m_objRegistering;
	public GameObject m_objJoin;

	public GameObject m_objCollectBtn;
	public GameObject m_objRewardBtn;

	public UILabel m_laRegisterCost;		//등록금
	public UILabel m_laCollectCost;			//징수금

	private float m_fPervSliderValue = 0;

	/// <summary>
	/// Unity calls this derived method rather than the base one, so it forwards to the base to
	/// clear m_Item.
	/// </summary>
	void OnDisable()
	{
		base.OnDisable();
	}

	/// <summary>
	/// Fills up to two reward slots, fame set first and then social set. nIdx advances only for
	/// sets that exist, so if the fame set is missing the social reward lands in slot 0.
	/// </summary>
	private void setRewardUI()
	{
		DBRewardSet rewardSet;
		int nIdx = 0;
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
			if (null != rewardSet && m_uiRewardItemInfo.Length > nIdx)
			{
				m_uiRewardItemInfo[nIdx].gameObject.SetActive(true);
				m_uiRewardItemInfo[nIdx].SetItemData(LobbyMgr.root.preUIICon,
											(DefineNGCGamePlay.E_REWARD_TYPE)rewardSet.Items[0].Type,
											rewardSet.Items[0].ItemID, rewardSet.Items[0].Min);
				++nIdx;
			}
		}
	}

	public void Show(NGCItemSummon item)
	{
		m_Item = item;

		setDefaultUI();

		setRewardUI();

		if (m_laCount != null)
		{
			// Shown as joined over required, for example "3/4".
			m_laCount.text = m_Item.JoinCount + "/" + m_Item.InvolvedCnt;
		}

		if (m_laPercent != null)
		{
			// The ratio is taken in float and printed with two decimals, so 3 of 4 gives "75.00%".
			m_laPercent.text = string.Format("{0:F2}%", m_Item.JoinCount / (float)m_Item.InvolvedCnt * 100.0f);
		}
		

		// Not in the player's summon inventory means another player's registration, so only Join
		// is offered. The registering marker appears when the summon is processed and its
		// registrant name equals the player's name.
		if (NGCCharacterMgr.Instance.ChaInvenSummon.FindItem_UID(m_Item.ItemUID) == null)
		{
			if ( null != m_objUse)
			{
				m_objUse.SetActive(false);
			}
			if (null != m_objRegister)
			{
				m_objRegister.SetActive(false);
			}
			if (null != m_objJoin)
			{
				m_objJoin.SetActive(true);
			}
			m_objRegistering.SetActive(
				(m_Item.Status == NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_PROCESSED &&
				 m_Item.RegisterName == NGCCharacterMgr.Instance.ChaInfo.Name) ? true : false);
		}
		else
		{
			if (null != m_objUse)
			{
				// For the owner, Use is shown unless the summon is already processed or complete.
				m_objUse.SetActive((m_Item.Status != NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_PROCESSED &&
							m_Item.Status != NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_COMPLETE) ? true : false);
			}
			if (null != m_objRegister)
			{
				m_objRegister.SetActive(true);
			}
			if (null != m_objJoin)
			{
				m_objJoin.SetActive(false);
			}
			m_objRegistering.SetActive(m_Item.Status == NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_PROCESSED);
		}

		// The reward button appears only for completed summons. An expired status opens the
		// fail-money dialog every time Show runs.
		m_objRewardBtn.SetActive(m_Item.Status == NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_COMPLETE);
		if (m_Item.Status == NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_TIME_EXPIRED)
		{
			BSModalDlgMgr.root.ShowDlg_SummonReceiveFailMoney(m_Item);
		}

		DefineNGCGamePlay.ShowWealth(m_laRegisterCost, m_Item.SummonCost);
		// Both labels display the same SummonCost.
		DefineNGCGamePlay.ShowWealth(m_laCollectCost, m_Item.SummonCost);

		gameObject.SetActive(true);
	}

	public void BN_Registration()
	{
		// Nothing is sent if the gold cost check fails.
		if(!DefineNGCGamePlay.CheckEnoughCostAndShowPopup(new Cost { NeedCost = m_Item.SummonCost, CostType = DefineNGCGamePlay.CostType.GOLD }))
			return;
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebSummonCooperation_Send(m_Item),
									DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_COOPERATION_SEND);
	}

	public void BN_Reward()
	{
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebSummon_Reward(m_Item),
									DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_COOPERATION_RECEIVE_REWARD);
	}

	public void BN_Join()
	{
		// The registrant is refused first, and only then are materials checked.
		if (NGCCharacterMgr.Instance.ChaInvenSummon.IsExist_UID(m_Item.ItemUID))
		{
			BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Summon_MySummon, BSModalDlgMgr.TYPE.OK);											//'등록자 본인입니다. 참여할 수 없습니다.'
			return;
		}

		if (!isHaveMaterial())
		{
			BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Summon_Impossible_Material_World, BSModalDlgMgr.TYPE.OK);
			return;
		}

		NGCWCFWebMgr.Instance.Process(new NGCWCFWebSummonCooperation_Join(m_Item),
									DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_COOPERATION_JOIN);
	}
}
