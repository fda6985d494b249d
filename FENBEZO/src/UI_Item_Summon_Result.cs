/*
 * A popup that reveals a summoned item. Show sets the name, hides both result containers, and then
 * either waits for the intro effect through Invoke or fills in the result at once. SetDataAndUI
 * creates one card and one icon the first time they are needed and reuses them afterwards. It
 * shows the card for JINN items and the icon for all others, each with its own result effect.
 * Close cancels any pending SetDataAndUI and tears down all three effects.
 */
using UnityEngine;

public class UI_Item_Summon_Result : UI_ActionControl_Popup 
{
	/// <summary>
	/// Both are created in SetDataAndUI on first use and reused on later shows.
	/// </summary>
	private Card_Image m_Card;
	private NGCUIIcon m_Icon;

    NGCItem m_Item;

	public GameObject m_objCard;
	public GameObject m_objEtc;
	public UILabel m_laEtcName;

	public UIEffectGenerator m_UIEffectGenerator;
	public UIEffectGenerator m_UIEffectGeneratorResult_Etc;
	public UIEffectGenerator m_UIEffectGeneratorResult_Card;

	public void Show(NGCItem item, bool bShowEffect = true)
    {
        m_Item = item;

		m_laEtcName.text = m_Item.Name;

		m_objCard.SetActive(false);
		m_objEtc.SetActive(false);

		if(bShowEffect == true)
		{
			float fTime = PlayEffect();
			// The delay equals the intro effect's duration as returned by Generator.
			Invoke("SetDataAndUI", fTime);
		}
		else
		{
			// Without the effect, the result is built in the same call, before the popup is
			// activated.
			SetDataAndUI();
		}

        gameObject.SetActive(true);
	}

	public float PlayEffect()
	{
		return m_UIEffectGenerator.Generator();
	}

	void SetDataAndUI()
    {
		if(m_Item == null)
			return;

		// The scale, position and depth are set only when the card is created, so they persist
		// across reuse.
		if(m_Card == null)
		{
			m_Card = LobbyMgr.root.Instantiate_Card(m_objCard.transform);
			m_Card.transform.localScale = new Vector3(0.78f, 0.78f);
			m_Card.transform.localPosition = new Vector3(2.5f, 17);		// 카드가 중앙에 오지 않아서 조금 이동
			m_Card.SetDepth(160);	// Big Frame 도 적용되어 부모인 BS_UIPopup(160) 번 이상 으로 설정
		}

		if(m_Icon == null)
		{
			m_Icon = LobbyMgr.root.Instantiate_Icon(m_objEtc.transform);
			m_Icon.transform.localPosition = new Vector3(0.6f, 11);		// 이펙트에 맞게 위치 조정
			m_Icon.SetDepth(160);	// Big Frame 도 적용되어 부모인 BS_UIPopup(160) 번 이상 으로 설정
		}

		if (m_Item.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN)
		{
			m_Icon.gameObject.SetActive(false);
			m_objEtc.SetActive(false);
			m_Card.gameObject.SetActive(true);
			m_objCard.SetActive(true);

			// The cast relies on ItemType JINN meaning the item is an NGCItemJinn.
			m_Card.Show((NGCItemJinn)m_Item);
			m_UIEffectGeneratorResult_Card.Generator();
		}
		else
		{
			m_Icon.gameObject.SetActive(true);
			m_objEtc.SetActive(true);
			m_Card.gameObject.SetActive(false);
			m_objCard.SetActive(false);

			m_Icon.init(m_Item);
			m_UIEffectGeneratorResult_Etc.Generator();
		}

		// SetDataAndUI activates the popup itself as well, which is why Close has to cancel a
		// pending call.
		gameObject.SetActive(true);
    }

	protected override void Close()
	{
		// Stops a delayed SetDataAndUI from reopening the popup after it has closed.
		CancelInvoke("SetDataAndUI");
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Summon;
		m_UIEffectGenerator.Destory();
		m_UIEffectGeneratorResult_Etc.Destory();
		m_UIEffectGeneratorResult_Card.Destory();
		gameObject.SetActive(false);
	}
}
