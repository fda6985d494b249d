/*
 * One card slot in a dictionary group. It stores the card ID and ownership, finds or creates its
 * ICON child, and shows a level-1 item for the card. Clicking the icon goes through SelectCard to
 * the scroll view's selectCard, which moves the shared selection.
 */
using UnityEngine;

public class UI_Dictionary_Thumbnail : MonoBehaviour
{
	// 인덱스
	public int m_ID;
	public bool m_IsOwned;
	static string ICON_NAME = "ICON";

	// ICON
	NGCUIIcon uiIcon;

	/**
		icon 이미지 및 db로 정보 수급함..
	*/

	public void setCard(int id_, bool isOwned_) {
		gameObject.SetActive(true);
		m_ID = id_;
		m_IsOwned = isOwned_;

		// An existing ICON child is reused, so refilling the slot does not create a second icon.
		Transform iconTransform = transform.FindChild(ICON_NAME);
		if (iconTransform != null)
		{
			uiIcon = iconTransform.GetComponent<NGCUIIcon>();
		}

		setCard(m_ID);
	}

	public void setSelectCard(bool isSelect_) {
		if (isSelect_ == true) {
			UI_BaseEntity entity_ = LobbyMgr.root.UI_Dictionary.getEntity("UI_DictionaryBaseScrollViewCard");
			UI_DictionaryBaseScrollViewCard scrollView_ = (UI_DictionaryBaseScrollViewCard)entity_;
			scrollView_.selectCard(this);
		}
	}

	public void setCard(int id_)
	{
		NGCItemJinn itemJinn_ = LobbyMgr.root.UI_Dictionary.makeLv1Jinn(id_);



		if ( uiIcon == null )
		{
			uiIcon = Instantiate(LobbyMgr.root.preUIICon) as NGCUIIcon;
			uiIcon.transform.parent = transform;
			uiIcon.transform.localPosition = Vector3.zero;
			uiIcon.transform.localScale = Vector3.one;
			uiIcon.name = ICON_NAME;
		}

		uiIcon.initDictionary(itemJinn_, new DelegateObjectFunc( SelectCard ),m_IsOwned);

		// 보유에 상관없이 깔로 통일.
		uiIcon.SetActive( NGCAccessIconInfo.IconInfoType.GROWTH_LEVEL, false);
		uiIcon.SetActive( NGCAccessIconInfo.IconInfoType.MAX, false);
		uiIcon.SetDepth(10);
	}

	private void SelectCard( object arg )
	{
		setSelectCard(true);
	}

	public void Release()
	{
		if (uiIcon != null)
		{
			uiIcon.Release();
			uiIcon.Destroy();
			// Clearing the reference makes the next setCard look up or create the ICON child
			// again.
			uiIcon = null;
		}
	}
}
