using UnityEngine;

// 소환서 인벤토리 확장 다이얼로그
public class BSModalDlgPanelSummonInvenExp : BSModalDlgPanelInvenExp
{
	public override void init()
	{
		base.init();

		this.Tag = "BSModalDlgPanelSummonInvenExp";
	}

	protected override int InventoryType
	{
		get { return 1; }
	}

	protected override int CashShopID
	{
		get { return NGCDataMgr.Instance.DataVar.cashShopInfo.SummonInventoryAddCashShopID; }
	}
}
