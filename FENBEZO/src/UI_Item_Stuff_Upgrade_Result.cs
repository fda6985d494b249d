/*
 * Shows the material and amount gained from an upgrade. The icon is created once. Each Show builds
 * a new stuff item from the result's ID and nGetCount, so the icon shows the gained amount.
 */
using UnityEngine;

public class UI_Item_Stuff_Upgrade_Result :UI_ActionControl_Popup
{
	//	변수들..
	public UILabel	m_laName;
	public Transform trIconParent;

	NGCUIIcon	m_Icon;

	//******************************************************************************
	//	항목들을 보여줍니다.
	//******************************************************************************
	public void Show(NGCItemStuff itemResult, int nGetCount)
	{
		//	할당되어 있지 않다면, 할당해 줍니다.
		if( m_Icon == null)
		{
			m_Icon = LobbyMgr.root.Instantiate_Icon(trIconParent);
			m_Icon.transform.localPosition = new Vector3(0, 27, 0);
			m_Icon.SetDepth(10);
		}

		//	아이콘을 초기화 시킵니다.
		NGCWCFWebItemEtcVo itemVo = new NGCWCFWebItemEtcVo();
		itemVo.ID		= itemResult.ID;
		itemVo.Amount	= nGetCount;

		NGCItemStuff itemStuff	= NGCItem.CreateStuff(itemVo);
		m_Icon.init(itemStuff, null, false);

		// The name is read from the rebuilt item, not from itemResult.
		m_laName.text	= itemStuff.Name;

		gameObject.SetActive(true);
	}

	//	닫기 버튼을 처리한다..
	protected override	void Close()
	{
		gameObject.SetActive(false);
	}
}
