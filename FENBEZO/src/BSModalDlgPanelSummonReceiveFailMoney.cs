using UnityEngine;

/// <summary>
/// 기한이 지난 소환서 (맡기기 / 협력) 안내: 소환서 이름과 돌려받는 비용을 보여준다.
/// </summary>
public class BSModalDlgPanelSummonReceiveFailMoney : UI_BaseEntity
{
	public UILabel labelName;
	public UILabel labelCost;

	private NGCItemSummon item = null;

	public override void init()
	{
		base.init();

		this.Tag = "BSModalDlgPanelSummonReceiveFailMoney";
	}

	public void ShowDlg(NGCItemSummon item_)
	{
		item = item_;
		if (item == null)
			return;

		if (labelName != null)
			labelName.text = item.Name;
		if (labelCost != null)
			DefineNGCGamePlay.ShowWealth(labelCost, item.SummonCost);

		BSModalDlgMgr.root.setActiveEntity(this.Tag, true);
	}

	public void BN_Ok()
	{
		item = null;
		BSModalDlgMgr.root.setActiveEntity(this.Tag, false);
	}
}
