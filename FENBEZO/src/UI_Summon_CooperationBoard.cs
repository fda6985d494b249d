/*
 * Lists cooperation summons as a vertical stack of pooled slots. The player's own registrations
 * come first, then items with the fewest places left, then the earliest expiry. Show reuses or
 * creates slots from prefabItem. RefreshItem updates one slot, or hides it once it is full. Both
 * then re-sort and reposition the stack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NGCCompare_CooperationBoard : IComparer<UI_Summon_CooperationBoard_Slot>
{
	#region IComparer<UI_Summon_CooperationBoard_Slot> メンバ

	/// <summary>
	/// Slots without an item sort last. Places left is InvolvedCnt minus JoinCount. For example, 5
	/// minus 4, which is 1, sorts before 5 minus 2, which is 3.
	/// </summary>
	public int Compare(UI_Summon_CooperationBoard_Slot x, UI_Summon_CooperationBoard_Slot y)
	{
		if(x.Item == null && y.Item != null)
			return 1;
		if(y.Item == null && x.Item != null)
			return -1;
		if(y.Item == null && x.Item == null)
			return 0;

		if(x.Item.RegisterName == NGCCharacterMgr.Instance.ChaInfo.Name && y.Item.RegisterName != NGCCharacterMgr.Instance.ChaInfo.Name)
			return -1;
		else if(x.Item.RegisterName != NGCCharacterMgr.Instance.ChaInfo.Name && y.Item.RegisterName == NGCCharacterMgr.Instance.ChaInfo.Name)
			return 1;

		if(x.Item.InvolvedCnt - x.Item.JoinCount < y.Item.InvolvedCnt - y.Item.JoinCount)
			return -1;
		else if(x.Item.InvolvedCnt - x.Item.JoinCount > y.Item.InvolvedCnt - y.Item.JoinCount)
			return 1;

		if(x.Item.ExpireTime < y.Item.ExpireTime)
			return -1;
		else if(x.Item.ExpireTime > y.Item.ExpireTime)
			return 1;

		return 0;
	}

	#endregion
}

public class UI_Summon_CooperationBoard : MonoBehaviour {

	public UI_Summon_CooperationBoard_Slot prefabItem;
	public UIScrollView m_scView;
	DefineTutorial.DATA_LOCATION prevLocation;
	List<UI_Summon_CooperationBoard_Slot>	m_list = new List<UI_Summon_CooperationBoard_Slot>();

	/// <summary>
	/// Sorts every pooled slot, including hidden ones, whose item is null after OnDisable and so
	/// sorts last. Slots are spaced 113 units apart upward from the prefab, so index 2 sits at the
	/// prefab's y plus 226.
	/// </summary>
	void updatePosition()
	{
		m_list.Sort(new NGCCompare_CooperationBoard());
		int	height = 113;
		for(int index = 0; index < m_list.Count; index++)
			m_list[index].transform.localPosition = new Vector3(prefabItem.transform.localPosition.x, 
																prefabItem.transform.localPosition.y + height * index);
	}

	public void BN_Close()
	{
		if(m_scView != null)
			m_scView.gameObject.SetActive(false);

		LobbyMgr.root.UI_Summon_Board.UpdateNew();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// The pool only grows to the array's length, and extra slots stay hidden. A null array shows
	/// an empty list.
	/// </summary>
	public void Show(NGCItemSummon[] cl)
	{
		prefabItem.gameObject.SetActive(false);
		for(int i = 0; i < m_list.Count; i++)
			m_list[i].gameObject.SetActive(false);

		if(cl != null)
		{
			while(m_list.Count < cl.Length)
			{
				UI_Summon_CooperationBoard_Slot boardSlot = Instantiate(prefabItem) as UI_Summon_CooperationBoard_Slot;
				boardSlot.transform.parent = prefabItem.transform.parent;
				boardSlot.transform.localScale = prefabItem.transform.localScale;

				m_list.Add(boardSlot);
			}

			for(int i = 0; i < cl.Length; i++)
			{
				m_list[i].Show(cl[i]);
			}
		}

		updatePosition();
		m_scView.gameObject.SetActive(true);
		gameObject.SetActive(true);

		m_scView.ResetPosition();

		prevLocation = TutorialMgr.Instance.Location;
	}

	public void RefreshItem(NGCItemSummon item)
	{
		for(int i = 0; i < m_list.Count; i++)
		{
			// Matches by ItemUID among active slots only. A slot that has reached InvolvedCnt is
			// hidden instead of refreshed.
			if(m_list[i].gameObject.activeInHierarchy && m_list[i].Item.ItemUID == item.ItemUID)
			{
				if(item.JoinCount >= item.InvolvedCnt)
					m_list[i].gameObject.SetActive(false);
				else
					m_list[i].Show(item);

				break;
			}
		}

		updatePosition();
	}
}
