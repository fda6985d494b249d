using UnityEngine;

/// <summary>
/// 인벤토리 확장 다이얼로그: 확장 비용을 보여주고, 확인하면 서버에 확장을 요청한다.
/// 성공하면 NGCWCFWebInventoryExpend 가 CloseDlg 를 부른다.
/// </summary>
public class BSModalDlgPanelInvenExp : UI_BaseEntity
{
	public UILabel labelCost;

	public override void init()
	{
		base.init();

		this.Tag = "BSModalDlgPanelInvenExp";
	}

	// 0: 인벤토리, 1: 소환서 인벤토리
	protected virtual int InventoryType
	{
		get { return 0; }
	}

	protected virtual int CashShopID
	{
		get { return NGCDataMgr.Instance.DataVar.cashShopInfo.InventoryAddCashShopID; }
	}

	public void ShowDlg()
	{
		if (labelCost != null)
		{
			DBCashShop dbCashShop = NGCDataMgr.Instance.DBNCashShopDic.Get(CashShopID);
			labelCost.text = (dbCashShop != null) ? DefineNGCGamePlay.ChangeWon(dbCashShop.RealCost) : string.Empty;
		}

		BSModalDlgMgr.root.setActiveEntity(this.Tag, true);
	}

	public void CloseDlg()
	{
		BSModalDlgMgr.root.setActiveEntity(this.Tag, false);
	}

	public void BN_Ok()
	{
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebInventoryExpend(InventoryType), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.INVENTORY_EXP);
	}

	public void BN_Cancel()
	{
		CloseDlg();
	}
}
