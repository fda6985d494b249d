using UnityEngine;

/// <summary>
/// 인게임 버프 아이콘 묶음: 적용중인 버프마다 아이콘 하나 (옵션 버프 종류의 아이콘), 남는 칸은 끈다.
/// </summary>
public class UI_InGameCashBuff : MonoBehaviour
{
	public UISprite[] m_Icons;

	public void setData(NGCCashBuffData[] data_, Vector3 position_)
	{
		transform.localPosition = position_;

		int count = (data_ != null) ? data_.Length : 0;
		for (int i = 0; i < m_Icons.Length; i++)
		{
			bool show = i < count;
			m_Icons[i].gameObject.SetActive(show);
			if (show)
				m_Icons[i].spriteName = DefineUIImgName.OPTION_BUFF_ICON_NAME((DefineUIImgName.OPTION_BUFF_TYPE)data_[i].buffOptionType, true);
		}
	}
}
