/*
 * Popup shown after a summon reward is obtained. Show stores the item and a count, picks the
 * explanation text by that count, and fills up to two reward entries from the item's fame and
 * social reward sets. BN_Close hides it and then closes and refreshes the cooperation board or the
 * trust popup, depending on the summon type.
 */
using UnityEngine;

public class UI_Summon_RewardPopup : MonoBehaviour
{
	NGCItemSummon	m_Item;
	/// <summary>
	/// Used only to choose between the two explanation texts.
	/// </summary>
	private int	m_nCount;

	public UILabel		m_laExplain;

	public GameObject[]	m_objAcceptReward;
	public UILabel[]	m_laAcceptReward_Name;
	public UILabel[]	m_laAcceptReward_Cnt;
	public UISprite[]	m_spAcceptReward_Icon;

	public UI_ItemInfo[] m_uiRewardItemInfo;			//보상 품목 수

	/// <summary>
	/// Name and count labels are cleared before filling, so fewer reward sets than labels leaves
	/// the extra labels empty.
	/// </summary>
	private void setRewardUI()
	{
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
				// Type 1 is shown as gold with ChangeWon formatting; other types use the item
				// icon, the item name and an "x" count.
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
				// Advances only for existing sets, which packs entries toward slot 0.
				++nIdx;
			}
		}
	}

	/// <summary>
	/// nCount defaults to 1. Exactly 1 picks the first text and every other value picks the second.
	/// </summary>
	public void Show(NGCItemSummon item, int nCount = 1)
	{
		m_Item = item;
		m_nCount = nCount;

		if (m_laExplain != null)
		{
			if( m_nCount == 1 )
			{
				m_laExplain.text = SolriRel.FLLocalizeMgr.Instance.Find(1247003);    //보상 입수 한 번 더 도전하는 거야!
			}
			else
			{
				m_laExplain.text = SolriRel.FLLocalizeMgr.Instance.Find(1247002);    //보상 입수 성공했어. 너도 도전하면 할 수 있을거야!
			}
		}

		setRewardUI();
		gameObject.SetActive(true);
	}

	public void BN_Close()
	{
		// Hidden first. Then cooperation summons close and refresh the cooperation board, and
		// every other type closes the trust popup and updates the request list for this item.
		gameObject.SetActive(false);
		if (m_Item != null)
		{
			if (m_Item.SUMMON_TYPE == DefineNGCGamePlay.ITEM_SUMMON_TYPE.COOPERTAION)
			{
				LobbyMgr.root.UI_Summon_Board.UI_CooperationBoard.BN_Close();
				UI_Summon_Board.UpdateCooperationBoard();
			}
			else
			{
				LobbyMgr.root.UI_Summon_Board.UI_Trust.BN_Close();
				LobbyMgr.root.UI_Summon_Board.UpdateRequestList(m_Item);
			}
		}
	}
}
