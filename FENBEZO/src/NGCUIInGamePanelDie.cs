using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 사망 패널: 지금까지 얻은 아이템 수를 보여주고, 부활 버튼 (NGCInGameDieBtnRevival) 이 누르면
/// 부활 상품 구매를 서버에 요청한다. 구매가 끝나면 NGCWCFWebBuyProduct 가 RMUIEDieRevival 을 보낸다.
/// 튜토리얼에서는 서버 없이 바로 부활.
/// </summary>
public class NGCUIInGamePanelDie : NGCUIInGamePanel
{
	public static NGCUIInGamePanelDie root;

	public UILabel m_DropItemCount;		// 포기하면 잃는 아이템 수
	public UILabel m_RevivalCost;		// 부활 비용

	private bool isTutorial = false;

	public override bool OnInitializeBeforeActive()
	{
		root = this;
		isTutorial = false;
		return true;
	}

	void OnDestroy()
	{
		root = null;
	}

	public void SetDropItem(List<NGCInGameStoryModeRewardItem> items_)
	{
		int count = (items_ != null) ? items_.Count : 0;
		if (m_DropItemCount != null)
			m_DropItemCount.text = count.ToString();

		DBCashShop revival = NGCDataMgr.Instance.DataVar.cashShopInfo.StoryModeRevival;
		if (m_RevivalCost != null)
			m_RevivalCost.text = (revival != null && !isTutorial) ? ((int)revival.RealCost).ToString() : "0";
	}

	//! 튜토리얼 (TOProductionSetTutorialInfo -> SendMessage "SetTutorial")
	public void SetTutorial()
	{
		isTutorial = true;
		if (m_RevivalCost != null)
			m_RevivalCost.text = "0";
	}

	//! 서버에 부활 구매를 요청했으면 true (결과는 RMUIEDieRevival 로 온다)
	public bool RevivalProcessFromServer()
	{
		if (isTutorial || NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.TUTORIAL)
			return false;

		DBCashShop revival = NGCDataMgr.Instance.DataVar.cashShopInfo.StoryModeRevival;
		if (revival == null)
			return false;

		NGCWCFWebMgr.Instance.Process(
			new NGCWCFWebBuyProduct(string.Empty, NGCDataMgr.Instance.DataVar.cashShopInfo.StoryModeRevivalCashShopID, (int)revival.RealCost, false, false, false, string.Empty, null),
			DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SHOP_BUY_PRODUCT);
		return true;
	}
}
