using UnityEngine;

/// <summary>
/// 아이콘 자리: 처음 쓸 때 아이콘 프리팹을 이 자리에 만들고, 데이터를 넣는다.
/// </summary>
public class NGCUIIcon_Pivot : MonoBehaviour
{
	public GameObject iconPrefab;
	public int depth = 0;

	[SerializeField]
	private NGCUIIcon icon = null;

	public NGCUIIcon Icon
	{
		get
		{
			if (icon == null && iconPrefab != null)
			{
				GameObject go = Instantiate(iconPrefab) as GameObject;
				go.transform.parent = transform;
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one;
				icon = go.GetComponent<NGCUIIcon>();
				if (icon != null)
					icon.SetDepth(depth);
			}
			return icon;
		}
	}

	public void SetData(NGCUIIconData data_)
	{
		if (Icon != null)
			Icon.init(data_);
	}
}
