/*
 * Fills one row of inventory slots from a flat item list, hiding slots past its end.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Inven_Line : MonoBehaviour 
{
	public UI_Inven_Slot[] m_Slot;
	
	public void Show(int nLine,List<NGCItem> listItem,UI_Inven_Slot.BN_Func bnFunc)
	{
		for(int i = 0; i < m_Slot.Length; i++)
		{
			// Row 2, slot 1 reads item 9.
			int nIndex = nLine*4 + i;
			
			if(nIndex > listItem.Count -1)
			{
				m_Slot[i].gameObject.SetActive(false);
				continue;
			}
			
			m_Slot[i].gameObject.SetActive(true);
			m_Slot[i].Show(listItem[nIndex],bnFunc);
		}
	}
}
