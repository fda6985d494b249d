using UnityEngine;

/// <summary>
/// 재화 툴팁: 줄여서 보인 재화 (골드, 보석 ...) 라벨을 누르면 그 자리에 전체 값을 잠깐 보여준다.
/// </summary>
public class NGCUIWealthTooltip : MonoBehaviour
{
	public enum WealthType
	{
		COMMON,
		GOLD,
		JEWEL,
	}

	public static NGCUIWealthTooltip root = null;

	public GameObject tooltipGO;
	public UILabel labelWealth;
	public GameObject[] typeIcons;		// WealthType 순서
	public float showTime = 2.0f;

	private float remainTime = 0.0f;

	void Awake()
	{
		root = this;
		if (tooltipGO != null)
			tooltipGO.SetActive(false);
	}

	void OnDestroy()
	{
		if (root == this)
			root = null;
	}

	public void Show(UIWealthData data_)
	{
		if (data_ == null)
			return;

		labelWealth.text = string.Format("{0:#,###0}", data_.wealth);

		if (typeIcons != null)
		{
			for (int i = 0; i < typeIcons.Length; i++)
			{
				if (typeIcons[i] != null)
					typeIcons[i].SetActive(i == (int)data_.wealthType);
			}
		}

		if (data_.target != null)
			tooltipGO.transform.position = data_.target.position;
		tooltipGO.transform.localPosition += data_.offset;

		tooltipGO.SetActive(true);
		remainTime = showTime;
	}

	void Update()
	{
		if (remainTime <= 0.0f)
			return;

		remainTime -= Time.unscaledDeltaTime;
		if (remainTime <= 0.0f && tooltipGO != null)
			tooltipGO.SetActive(false);
	}
}
