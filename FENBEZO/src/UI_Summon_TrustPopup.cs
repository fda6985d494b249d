/*
 * Confirms consigning a summon item to a friend. Show stores the item and the friend, and shows a
 * gold cost only when the item has no consigner yet. BN_OK follows the same split: it checks the
 * cost and sends a new trust request in that case, or sends a change request otherwise.
 */
using UnityEngine;

public class UI_Summon_TrustPopup : MonoBehaviour
{
	public UILabel m_laExplain;
	public UILabel m_laCost;

	NGCItemSummon	m_Item;
	NGCFriendData	m_Friend;

	public void Show( NGCItemSummon item, NGCFriendData friend )
	{
		m_Item = item;
		m_Friend = friend;

		// The friend's nickname is placed into the explanation text.
		m_laExplain.text = SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.Inventory_Summons_Request_CharacterName, friend.f_nic );

		// The cost label stays hidden for an item that already has a consigner.
		if( string.IsNullOrEmpty( item.ConsignerUID ) )
		{
			m_laCost.gameObject.SetActive( true );
			DefineNGCGamePlay.ShowWealth( m_laCost, m_Item.SummonCost );
		}
		else
		{
			m_laCost.gameObject.SetActive( false );
		}
		gameObject.SetActive( true );
	}

	public void BN_OK()
	{
		if( string.IsNullOrEmpty( m_Item.ConsignerUID ) )
		{
			// 추가 위탁. 현재 비용 체크 해야 함.
			if( !DefineNGCGamePlay.CheckEnoughCostAndShowPopup( new Cost() { NeedCost = m_Item.SummonCost, CostType = DefineNGCGamePlay.CostType.GOLD } ) )
			{
				return;
			}

			NGCWCFWebMgr.Instance.Process( new NGCWCFWebSummonTrust_Request( m_Item, m_Friend ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_TRUST_REQUEST );
		}
		else
		{
			// 위탁 바꾸기. 비용 체크 안 해도 됨.
			NGCWCFWebMgr.Instance.Process( new NGCWCFWebSummonTrust_Request( m_Item, m_Friend ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_TRUST_REQUEST_CHANGE );
		}
	}

	public void BN_Close()
	{
		gameObject.SetActive( false );
	}
}
