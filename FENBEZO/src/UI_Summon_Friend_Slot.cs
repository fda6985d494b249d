/*
 * Shows one friend as a candidate for a trust summon request: level, name, how many of the
 * player's summons this friend is processing against the configured maximum, the cost, and which
 * request hint applies. The request button opens the trust popup with this item and friend.
 */
using UnityEngine;

public class UI_Summon_Friend_Slot : MonoBehaviour {

	NGCItemSummon	m_Item;
	NGCFriendData	m_FriendInfo;
	int				m_nRequestCnt;
	public UISprite 	m_spIcon;
	public UILabel 		m_laName;
	public UILabel 		m_laLv;
	public UILabel 		m_laRequestCnt;
	public UILabel 		m_laCost;
	public UIButton 	m_bnRequest;
	public GameObject 	m_objRequestCost;
	public GameObject 	m_objReRequestText;
	public GameObject 	m_objChangeRequestText;

	/// <summary>
	/// Counts summon-inventory items in PROCESSED status whose ConsignerUID equals this friend's
	/// UID. m_FriendInfo must already be set by Show.
	/// </summary>
	public int GetRequestCnt()
	{
		int cnt = 0;
		NGCItemSummon[] items = NGCCharacterMgr.Instance.ChaInvenSummon.GetAllItems();

		
		for(int i = 0; i < items.Length; i++)
		{
			if(items[i].Status == NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_PROCESSED && items[i].ConsignerUID == m_FriendInfo.UID)
				cnt++;
		}
		return cnt;
	}

	public void Show(NGCItemSummon item, NGCFriendData friend)
	{
		m_Item = item;
		m_FriendInfo = friend;

		m_laLv.text = string.Format("Lv.{0}", m_FriendInfo.f_level);
		m_laName.text = m_FriendInfo.f_nic;
		int nCnt = GetRequestCnt();
		m_laRequestCnt.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineLocal.STR_ID_212210012, nCnt.ToString(), NGCDataMgr.Instance.DataVar.lobbyInfo.Summon_TrustMaxCnt.ToString());

		m_bnRequest.gameObject.SetActive(true);
		// Example: with Summon_TrustMaxCnt set to 3, the button is disabled once this friend is
		// processing 3 summons.
		m_bnRequest.isEnabled = nCnt < NGCDataMgr.Instance.DataVar.lobbyInfo.Summon_TrustMaxCnt;
		m_objReRequestText.SetActive(false);
		m_objChangeRequestText.SetActive(false);
		// WAIT shows the cost. Otherwise, if this friend is the consigner, PROCESSED hides the
		// button and any other status shows the re-request hint. For a different friend, the
		// change-request hint is shown.
		if(m_Item.Status == NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_WAIT)
		{
			m_objRequestCost.SetActive(true);
		}
		else
		{
			m_objRequestCost.SetActive(false);
			if(m_FriendInfo.UID == m_Item.ConsignerUID)
			{
				if(m_Item.Status == NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_PROCESSED)
					m_bnRequest.gameObject.SetActive(false);
				else
					m_objReRequestText.SetActive(true);
			}
			else
			{
				m_objChangeRequestText.SetActive(true);
			}
		}

		DefineNGCGamePlay.ShowWealth(m_laCost, m_Item.SummonCost);

		gameObject.SetActive(true);
	}

	public void BN_Request()
	{
		LobbyMgr.root.UI_Summon_Board.UI_TrustPopup.Show(m_Item, m_FriendInfo);
	}
}
