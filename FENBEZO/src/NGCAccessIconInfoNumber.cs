using UnityEngine;

/// <summary>
/// 숫자 뱃지 (개수, 강화 수치, 성장 레벨): 스프라이트 글꼴에 글자를 쓴다.
/// </summary>
public class NGCAccessIconInfoNumber : NGCIconInfo
{
	private string number;
	private PsdLayerSpriteFont font;

	public NGCAccessIconInfoNumber(string number_, PsdLayerSpriteFont font_)
	{
		font = font_;
		ChangeInfo(number_);
	}

	public override void CopyData(NGCIconInfo info_)
	{
		NGCAccessIconInfoNumber other = info_ as NGCAccessIconInfoNumber;
		if (other == null)
			return;
		font = other.font;
		ChangeInfo(other.number);
	}

	public override void ReleaseDontDestroy()
	{
		font = null;
	}

	public override void SetActive(bool isActive_)
	{
		if (font != null)
			font.gameObject.SetActive(isActive_);
	}

	public override void ChangeInfo(string info_)
	{
		number = info_;
		if (font != null)
			font.text = info_;
	}
}
