/*
 * Shows the detail area of the dictionary: the selected card, a lock image for cards not owned,
 * and the collection completion rate. The scroll view calls setCard when a thumbnail is selected,
 * and the buttons route sorting, info and exit back to UI_Dictionary.
 */
using UnityEngine;

public class UI_DictionaryBase : UI_BaseEntity {
	public Transform m_CardPotision;

	public Card_Image m_SelectCard;
	public int m_SelectCardID;
	public UILabel m_DicCompleteRate;

	// 잠금 이미지
	public UITexture m_texLock;

	private TextureLoader m_texture_Loader_lockImage		= new TextureLoader();


	
	public override void init() {
		base.init();
		
		Tag = "UI_DictionaryBase";
		m_texture_Loader_lockImage.Init(NGCResMgr.NGC_RESOURCE_TYPE.IMG_JINN, (int)NGCResMgr.NGC_IMG_JINN.LARGE);
	}

	public void show() {
		// Once the lock texture loads, the callback shows or hides it according to the scroll
		// view's current selection, so a thumbnail must already be selected by then.
		m_texture_Loader_lockImage.SetTexture("unknown_card_large", m_texLock, UnKnownCardMaskLoadResult);
		m_DicCompleteRate.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Album_Collect_Rate,NGCGameDocument.Instance.CardDic.CompleteRate);
	}
	private void UnKnownCardMaskLoadResult()
	{
		UI_BaseEntity entity_ = LobbyMgr.root.UI_Dictionary.getEntity("UI_DictionaryBaseScrollViewCard");
		UI_DictionaryBaseScrollViewCard scrollView_ = (UI_DictionaryBaseScrollViewCard)entity_;
		m_texLock.gameObject.SetActive(scrollView_.m_SelectCard.m_IsOwned == false);
	}

	public void setCard(int cardID_, bool isOwned) {
		if (m_SelectCard == null) {
			// The card image is created from the lobby prefab only once and reused for later
			// selections.
			GameObject preObject = (GameObject) GameObject.Instantiate( LobbyMgr.root.preCard.gameObject ) as GameObject;
			preObject.transform.parent = m_CardPotision;
			preObject.transform.localPosition = Vector3.zero;
			preObject.transform.localScale = Vector3.one;
			m_SelectCard = preObject.GetComponent<Card_Image>();
		}
		NGCItemJinn itemJinn_ = LobbyMgr.root.UI_Dictionary.makeLv1Jinn(cardID_);

		if (m_SelectCard != null) {
			// For an unowned card, the card image object is deactivated instead of shown.
			if( isOwned == true ) { m_SelectCard.Show(itemJinn_, false, true); }
			else                  { m_SelectCard.gameObject.SetActive(false); }
		}
			m_texLock.gameObject.SetActive(isOwned == false);
		m_SelectCardID = cardID_;
	}

	public void exitButton() {
		m_texture_Loader_lockImage.ReleaseAll();
		LobbyMgr.root.UI_Dictionary.exitButton();
	}

	public void BN_SortASC() {
		LobbyMgr.root.UI_Dictionary.setCardView(UI_Dictionary.SORT_PROC.ASC);
	}

	public void BN_SortDESC() {
		LobbyMgr.root.UI_Dictionary.setCardView(UI_Dictionary.SORT_PROC.DESC);
	}

	public void showInfo() {
		LobbyMgr.root.UI_Dictionary.selectCard(m_SelectCardID, false);
	}
}
