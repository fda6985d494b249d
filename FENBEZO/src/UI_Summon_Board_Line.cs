using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// 가챠 뽑기 슬롯 클래스이다.
/// </summary>
public class UI_Summon_Board_Line : MonoBehaviour
{
	// temp 라인은 슬롯 4개
	public UI_Summon_Board_Slot[] m_Slot;

    /// <summary>
    /// 라인을 보여주는 함수이다.
    /// </summary>
    public void Show(int nLine, List<NGCItemSummon> listItem)
    {
        for (int i = 0; i < m_Slot.Length; ++i)
        {
            int nIndex = nLine * 4 + i;

            if (nIndex > listItem.Count - 1)
			{
                m_Slot[i].gameObject.SetActive(false);
                continue;
            }
            m_Slot[i].gameObject.SetActive(true);

            m_Slot[i].Show(listItem[nIndex]);
        }
    }
}
