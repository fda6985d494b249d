/*
 * Fills one cash-shop tab with item elements and tracks the selected one. SelectTab gathers the
 * generalItemIDs whose CategoryID is this tab's index plus one and sorts them. It then
 * instantiates an element per ID, keyed by shop item ID, lines them up and shows the scroll;
 * UnselectTab hides the scroll and destroys the elements. Clicks come back as OnShopItemClick,
 * which moves the highlight and forwards the ID to m_LinkedPanel as OnBuyItemProcess.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICashShopTab : MonoBehaviour
{
	public GameObject m_LinkedPanel;

	public GameObject m_ElementPrefab;
	public GameObject m_TabScroll;
	public GameObject m_TabGrid;

	public int m_TabIndex = -1;

	public float m_ElementXPosition;
	public float m_ElementWidth;

	public Vector3 m_ElementScale = Vector3.one;
	public UI_SelectButton m_ButtonProcess;

	/// <summary>
	/// Keyed by shop item ID, so an ID already present is not added again.
	/// </summary>
	Dictionary<int, GameObject> m_dicShopItemList = new Dictionary<int, GameObject>();
	/// <summary>
	/// Holds a shop item ID, not a position; -1 means nothing is selected, and DisableTab resets
	/// it.
	/// </summary>
	int m_CurSelectIndex = -1;

	public void AddShopItem(int shopItemID)
	{
		if (m_ElementPrefab != null)
		{
			if (m_dicShopItemList.ContainsKey(shopItemID) == false)
			{
				GameObject newItem = Instantiate(m_ElementPrefab, Vector3.zero, Quaternion.identity) as GameObject;

				newItem.transform.parent = m_TabGrid.transform;
				newItem.transform.localScale = m_ElementScale;

				UICashShopElement element = newItem.GetComponent<UICashShopElement>();
				if (element != null)
				{
					element.linkedTab = this.gameObject;
					element.shopItemID = shopItemID;
					element.Apply();
				}
				else
				{
					// Without a normal element, only the item with category 1 and order 1 is set
					// up as a premium element; any other prefab stays unconfigured.
					DBCashShop dbCashShop = NGCDataMgr.Instance.DBNCashShopDic.Get(shopItemID);
					if (dbCashShop != null)
					{
						if (dbCashShop.CategoryID == 1 && dbCashShop.Order == 1)
						{
							UICashShopPremiumElement element2 = newItem.GetComponent<UICashShopPremiumElement>();
							if (element2 != null)
							{
								element2.linkedTab = this.gameObject;
								element2.shopItemID = shopItemID;
								element2.Apply();
							}
						}
					}
				}

				UIScrollView scrollView = m_TabScroll.GetComponent<UIScrollView>();
				UIDragScrollView dragScrollView = newItem.GetComponent<UIDragScrollView>();
				if (scrollView != null && dragScrollView != null)
				{
					dragScrollView.scrollView = scrollView;
				}
				
				m_dicShopItemList.Add(shopItemID, newItem);
			}
		}
	}

	public void RemoveShopItem(int shopItemID)
	{
		GameObject item = GetShopItem(shopItemID);
		if (item != null)
		{
			m_dicShopItemList.Remove(shopItemID);
			Destroy(item);
		}
	}

	public GameObject GetShopItem(int shopItemID)
	{
		if (m_dicShopItemList.ContainsKey(shopItemID))
		{
			return m_dicShopItemList[shopItemID];
		}
		return null;
	}

	public void ClearShopItem()
	{
		foreach (var item in m_dicShopItemList)
		{
			Destroy(item.Value);
		}

		m_dicShopItemList.Clear();
	}

	public void AdjustElementPosition()
	{
		int count = 0;

		foreach (var item in m_dicShopItemList)
		{
			if (item.Value != null)
			{
				// Positions follow the dictionary's enumeration order, which SelectTab feeds in
				// sorted order. With x 0 and width 200, the third element lands at 400; null
				// entries are skipped without leaving a gap.
				item.Value.transform.localPosition = new Vector3(m_ElementXPosition + m_ElementWidth * count, 0, 0);

				count++;
			}
		}
	}

	public void ResetViewPosition()
	{
		// reset via scroll view
		if (m_TabScroll != null)
		{
			UIScrollView scrollView = m_TabScroll.GetComponent<UIScrollView>();
			if (scrollView != null)
			{
				scrollView.ResetPosition();
			}
		}
	}

	void EnableTab()
	{
		m_TabScroll.SetActive(true);
	}

	void DisableTab()
	{
		m_TabScroll.SetActive(false);
		m_CurSelectIndex = -1;
	}
	
	public void SelectTab()
	{
		List<int> cashShopIdx = new List<int>();
		// Select items matching the tab's category.
		foreach (int item in UICashShopPanel.root.generalItemIDs)
		{
			DBCashShop dbCashShop = NGCDataMgr.Instance.DBNCashShopDic.Get(item);
			// The tab index is zero-based and CategoryID one-based, so tab 0 takes category 1.
			if (dbCashShop != null && m_TabIndex + 1 == dbCashShop.CategoryID)
			{
				cashShopIdx.Add(dbCashShop.ID);
			}
		}

		cashShopIdx.Sort(new DBCashShopComparer());
		foreach (int item in cashShopIdx)
		{
			AddShopItem(item);
		}
		
		AdjustElementPosition();
		EnableTab();
	}
	
	public void UnselectTab()
	{
		DisableTab();
		ClearShopItem();
	}

	public void OnTabClick()
	{
		if (m_LinkedPanel != null)
		{
			// Only reports the click; the linked panel decides which tab to select.
			m_LinkedPanel.SendMessage("OnTabClick", m_TabIndex, SendMessageOptions.DontRequireReceiver);
		}
	}

	void OnShopItemClick(int selectIndex)
	{
		SelectShopItem(selectIndex);
	}

	void SelectShopItem(int selectIndex)
	{
		if (m_dicShopItemList.ContainsKey(selectIndex) == true)
		{ 
			if (m_CurSelectIndex >= 0)
			{
				// The previous selection is looked up by its ID to clear its highlight before the
				// new one is set.
				UICashShopElement deselectElement = m_dicShopItemList[m_CurSelectIndex].GetComponent<UICashShopElement>();
				if (deselectElement != null)
				{
					deselectElement.UnselectElement();
				}
			}

			UICashShopElement selectElement = m_dicShopItemList[selectIndex].GetComponent<UICashShopElement>();
			if (selectElement != null)
			{
				selectElement.SelectElement();
			}

			if (m_LinkedPanel != null)
			{
				m_LinkedPanel.SendMessage("OnBuyItemProcess", selectIndex, SendMessageOptions.DontRequireReceiver);
			}

			m_CurSelectIndex = selectIndex;
		}	
	}

	public void NotifyTab()
	{
		foreach (var item in m_dicShopItemList)
		{
			if (item.Value != null)
			{
				// Re-applies plain elements only; premium elements are not refreshed here.
				UICashShopElement element = item.Value.GetComponent<UICashShopElement>();
				if (element != null)
				{
					element.Apply();
				}
			}
		}
	}

	public void ForceButtonClick()
	{
		if (m_ButtonProcess != null)
		{
			m_ButtonProcess.buttonSelection();
		}
	}
}
