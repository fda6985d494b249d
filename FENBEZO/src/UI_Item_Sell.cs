/*
 * Fills a sale confirmation popup for one item and sends the sale request when the sell button is
 * pressed. Show creates a card view and an icon view once, then enables only the one matching the
 * item type. BN_Sell uses the item kept by the last Show call, so Show must run first.
 */
using UnityEngine;

public class UI_Item_Sell : UI_ActionControl_Popup 
{
	//******************************************************************************
	//	멤버 변수..
	//******************************************************************************
	NGCItem m_Item;

	public UILabel	m_laName;
	public UILabel	m_laSellGold;
	public Transform m_trIconParent;

	//	동적으로 생성하는..
	NGCUIIcon	m_scIcon;
	Card_Image m_scCard;

	//******************************************************************************
	//	멤버 함수..
	//******************************************************************************
	public void Show(NGCItem item)
	{
		// Both views are created once and reused on later calls, placed at the same spot, so only
		// one is active at a time.
		if( m_scCard == null)
		{
			m_scCard = LobbyMgr.root.Instantiate_Card(m_trIconParent);
			m_scCard.SetDepth(360);
			m_scCard.transform.localPosition = new Vector3(0, 12, 0);
			m_scCard.transform.localScale = Vector3.one * 0.7f;
		}
		if( m_scIcon == null)
		{
			m_scIcon = LobbyMgr.root.Instantiate_Icon(m_trIconParent);
			m_scIcon.SetDepth(360);
			m_scIcon.transform.localPosition = new Vector3(0, 12, 0);
		}

		m_Item = item;
		// A null item only hides the popup; the views were already created above.
		if( m_Item == null)
		{
			gameObject.SetActive(false);
			return;
		}

		//	보여줄 것을 등록합니다.
		if( m_Item.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN)
		{
			m_scIcon.gameObject.SetActive(false);
			m_scCard.gameObject.SetActive(true);

			// JINN items are cast to the Jinn type and shown as a card, and every other type uses
			// the icon.
			m_scCard.Show((NGCItemJinn)m_Item, false, true);
		}
		else
		{
			m_scIcon.gameObject.SetActive(true);
			m_scCard.gameObject.SetActive(false);

			m_scIcon.init(m_Item, null, false);
		}
		
		m_laName.text		= m_Item.Name;
		// Total is unit price times count, e.g. 50 gold × 3 = 150, then formatted by ChangeWon.
		m_laSellGold.text	= DefineNGCGamePlay.ChangeWon(m_Item.SellGold * m_Item.TakeCount);

		gameObject.SetActive(true);
		this.gameObject.SetActive(true);
	}

	protected override void Close()
	{
		gameObject.SetActive(false);
	}

	//******************************************************************************
	public void BN_Sell()
	{
		// Sends the item stored by the last Show; the popup is not closed here.
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebItemSell(m_Item), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_SELL);
	}
}
