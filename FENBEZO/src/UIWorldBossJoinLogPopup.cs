/*
 * Runs the join-log popup. It keeps at most one instantiated row per character UID in a
 * dictionary, parents each row under the grid and links its drag to the scroll view. Rows are laid
 * out only when AdjustElementPosition is called, and the caller resets the scroll with
 * ResetViewPosition. Enabling or disabling the popup also toggles the scroll object and sets the
 * tutorial location. OnExit destroys every row and then hides the popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWorldBossJoinLogPopup : MonoBehaviour
{
	public GameObject m_ElementPrefab;
	public GameObject m_Scroll;
	public GameObject m_Grid;
	public float m_ElementYPosition;
	public float m_ElementHeight;
	
	public UILabel m_Notice;
	public UILabel m_JoinCount;
	
	public Vector3 m_ElementScale = Vector3.one;
	
	/// <summary>
	/// The keys are character UIDs. Each value is the row created for that UID, and this popup owns
	/// it: RemoveJoin and ClearJoin destroy it.
	/// </summary>
	Dictionary<string,GameObject> m_dicJoinList = new Dictionary<string, GameObject>();

	//================================================================================
	// AddJoin
	//================================================================================
	public void AddJoin(string charUID, NGCWCFWebAPIWorldBossJoinInfoVo joinInfo)
	{
		// A UID that already has a row is ignored, so the existing row keeps its old info until it
		// is removed and added again.
		if(m_ElementPrefab != null && !m_dicJoinList.ContainsKey(charUID))
		{
			GameObject obj = Instantiate(m_ElementPrefab, Vector3.zero, Quaternion.identity ) as GameObject;
			obj.transform.parent = m_Grid.transform;
			obj.transform.localScale = m_ElementScale;
	
			UIWorldBossJoinLogElement elem = obj.GetComponent<UIWorldBossJoinLogElement>();
			if(elem != null)
			{
				elem.joinInfo = joinInfo;
				elem.Apply();
			}
			
			UIScrollView view = m_Scroll.GetComponent<UIScrollView>();
			UIDragScrollView dragScroll = obj.GetComponent<UIDragScrollView>();
			if(view != null && dragScroll != null)
			{
				dragScroll.scrollView = view;
			}
			
			// The row is recorded only after it is set up. When there is no prefab, nothing is
			// created or recorded.
			m_dicJoinList.Add(charUID,obj);
		}
	}
	
	//================================================================================
	// RemoveJoin
	//================================================================================
	public void RemoveJoin(string charUID)
	{
		GameObject join = GetJoin(charUID);
		if(join != null)
		{
			m_dicJoinList.Remove(charUID);
			Destroy(join);
		}
	}
	
	//================================================================================
	// GetJoin
	//================================================================================
	public GameObject GetJoin(string charUID)
	{
		if(m_dicJoinList.ContainsKey(charUID))
		{
			return m_dicJoinList[charUID];
		}
		else
		{
			return null;
		}
	}

	//================================================================================
	// ClearJoin
	//================================================================================
	public void ClearJoin()
	{
		foreach(KeyValuePair<string, GameObject> e in m_dicJoinList)
		{
			// Destroying inside the loop does not change the dictionary; the entries are dropped
			// together by Clear afterwards.
			Destroy(e.Value);
		}
		
		m_dicJoinList.Clear();
	}
	
	//================================================================================
	// AdjustElementPosition
	//================================================================================
	public void AdjustElementPosition()
	{
		int cnt = 0;
		
		foreach(KeyValuePair<string, GameObject> e in m_dicJoinList)
		{
			// Null values are skipped and take no slot, so the remaining rows close up without
			// gaps.
			if(e.Value != null)
			{
				// Rows stack downward from m_ElementYPosition in dictionary enumeration order.
				// With Y 100 and height 40, the rows sit at 100, 60 and 20.
				e.Value.transform.localPosition = new Vector3(0,m_ElementYPosition - (m_ElementHeight * cnt), 0);
				
				cnt ++;
			}
		}
	}
	
	//================================================================================
	// ResetViewPosition
	//================================================================================
	public void ResetViewPosition()
	{
		if(m_Scroll != null)
		{
			UIScrollView view = m_Scroll.GetComponent<UIScrollView>();
			if(view != null)
			{
				view.ResetPosition();
			}
		}
	}
	
	//================================================================================
	// PopupControl
	//================================================================================
	public void EnablePopup()
	{
		gameObject.SetActive(true);
		m_Scroll.gameObject.SetActive(true);
		// Opening the popup moves the tutorial to the join-log location, and DisablePopup moves it
		// back to the world-boss screen.
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Challenge_WorldBoss_JoinLog;
	}
	
	public void DisablePopup()
	{
		gameObject.SetActive(false);
		m_Scroll.gameObject.SetActive(false);
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Challenge_WorldBoss;
	}
	
	public void OnExit()
	{
		ClearJoin();
		
		DisablePopup();
	}
	
	/// <summary>
	/// Shows the join count as "current/max", and shows the notice label only when the current
	/// count is zero or below.
	/// </summary>
	public void ApplyJoinCount(int curJoinCount, int joinCount)
	{
		m_JoinCount.text = string.Format("{0}/{1}",curJoinCount,joinCount);
		
		if(curJoinCount <= 0)
		{
			m_Notice.enabled = true;
		}
		else
		{
			m_Notice.enabled = false;
		}
	}
}
