/*
 * Builds a scrollable reward list. InsertReward creates one element per reward under the grid,
 * fills it and links its drag handler to the scroll view, but does not position it.
 * AdjustElementPosition must run after the inserts to stack the elements, and ResetViewPosition
 * moves the view back to its start.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDefenseIngameReward : MonoBehaviour
{
	public GameObject m_ElementPrefab;
	public GameObject m_Scroll;
	public GameObject m_Grid;
	public Vector3 m_ElementScale = Vector3.one;
	public float m_ElementYPosition;
	public float m_ElementHeight;
	
	private List<GameObject> m_RewardList = new List<GameObject>();

	public void InsertReward(NGCWCFWebRewardTempItemVo itemInfoVo, string itemName, int itemCount, string itemIconName)
	{
		// Does nothing when no prefab is set; otherwise m_Grid and m_Scroll must be assigned.
		if(m_ElementPrefab != null)
		{
			// 새 엘레멘트 생성
			GameObject newElementObject = Instantiate(m_ElementPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			newElementObject.transform.parent = m_Grid.transform;
			newElementObject.transform.localScale = m_ElementScale;

			// 엘레멘트 셋업
			UIDefenseIngameRewardElement elementScript = newElementObject.GetComponent<UIDefenseIngameRewardElement>();
			
			if(elementScript != null)
			{
				elementScript.ApplyItemName(itemName);
				elementScript.ApplyItemCount(itemCount);
				elementScript.ApplyItemIcon(itemIconName);
				elementScript.ApplyItemInfo(itemInfoVo);
			}
			
			// 스크롤뷰 조절
			UIScrollView scrollView = m_Scroll.GetComponent<UIScrollView>();
			UIDragScrollView dragScrollView = newElementObject.GetComponent<UIDragScrollView>();
			
			if(scrollView != null && dragScrollView != null)
			{
				dragScrollView.scrollView = scrollView;
			}
			
			// 리스트에 추가
			m_RewardList.Add(newElementObject);
		}
	}
	

	public void AdjustElementPosition()
	{
		int index = 0;

		// Stacks the elements downward from m_ElementYPosition: with 100 and a height of 40 they
		// sit at 100, 60 and 20. Destroyed entries are skipped and take no slot.
		foreach(GameObject rewardElement in m_RewardList)
		{
			if(rewardElement != null)
			{
				rewardElement.transform.localPosition = new Vector3(
					0,
					m_ElementYPosition - (m_ElementHeight * index),
					0
					);
				index++;
			}
		}
	}

	public void ResetViewPosition()
	{
		if(m_Scroll != null)
		{
			UIScrollView scrollView = m_Scroll.GetComponent<UIScrollView>();
			
			if(scrollView != null)
			{
				scrollView.ResetPosition();
			}
		}
	}
	
}
