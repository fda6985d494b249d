using UnityEngine;

// 재화 툴팁에 보여줄 내용 (ShowWealth 에서 "999+" 로 줄여 보인 값의 전체 값)
public class UIWealthData
{
	public NGCUIWealthTooltip.WealthType wealthType;
	public long wealth;
	public Vector3 offset;
	public Transform target;

	public UIWealthData(NGCUIWealthTooltip.WealthType wealthType_, long wealth_, Vector3 offset_, Transform target_)
	{
		wealthType = wealthType_;
		wealth = wealth_;
		offset = offset_;
		target = target_;
	}
}
