using UnityEngine;

// 소환 관련 안내 다이얼로그: BSModalDlgPanel 과 같은 동작, 소환용 꾸밈의 다른 패널.
public class BSModalDlgPanelSummon : BSModalDlgPanel
{
	public override void init()
	{
		base.init();

		this.Tag = "BSModalDlgPanelSummon";
	}
}
