using UnityEngine;

/// <summary>
/// 통신 중 입력 막기: 켜져 있는 동안 화면 전체를 덮어 입력을 막고, 진행 표시를 보인다.
/// maskOption 이 true 이면 화면을 어둡게 덮는다.
/// </summary>
public class BSProgressPanel : UI_BaseEntity
{
	public GameObject maskGO;		// 어둡게 덮기
	public GameObject progressGO;	// 진행 표시

	public override void init()
	{
		base.init();

		this.Tag = "BSProgressPanel";
		setActive(false);
	}

	public void StartProgress(bool maskOption_)
	{
		if (maskGO != null)
			maskGO.SetActive(maskOption_);
		if (progressGO != null)
			progressGO.SetActive(true);

		setActive(true);
	}

	public void EndProgress()
	{
		setActive(false);
	}
}
