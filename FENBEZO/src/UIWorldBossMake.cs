/*
 * Builds the list of world boss maps the player can create a room on, with one prefab element per
 * map ID from NGCMapMgr's world boss map list. Elements are keyed by map ID, so a map is never
 * listed twice. OpenMake fills, sorts and shows the list, and CloseMake destroys the elements and
 * hides it. Clicking an element selects it and opens the make popup with this GameObject as its
 * msgObject. The popup's confirmation sends OnMakeRoom back here, which sends a create request for
 * the selected map.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIWorldBossMake : MonoBehaviour
{
	public UIWorldBossMakePopup m_WBMakePopup;

	public GameObject m_ElementPrefab;
	
	public GameObject m_Scroll;
	public GameObject m_Grid;

	public float m_ElementYPosition;
	public float m_ElementHeight;

	private Dictionary<int, GameObject> m_dicGenerableRoomList = new Dictionary<int, GameObject>();

	public Vector3 m_ElementScale = Vector3.one;

	/// <summary>
	/// Map ID of the selected element, or -1 when none; the &gt;= 0 checks rely on map IDs not
	/// being negative.
	/// </summary>
	private int m_CurSelectIndex = -1;

	public UIWorldBossMakePopup WBMakePopup { get { return m_WBMakePopup; } }

	//===============================================================================//

	/// <summary>
	/// 입장 생성가능 목록을 받아와 설정한다.
	/// </summary>
	public void GatherGenerableRoomList()
	{
		NGCMap[] arrMap = NGCMapMgr.Instance.GetWorldBossMapList();

		foreach(NGCMap map in arrMap)
		{
			AddGenerableRoom(map.MapID);
		}
	}

	/// <summary>
	/// UI 목록에 생성 가능한 방을 추가한다.
	/// </summary>
	public void AddGenerableRoom(int mapID)
	{
		// A map already listed is skipped, so gathering again adds no duplicates, and nothing is
		// added without a prefab.
		if(m_ElementPrefab != null && m_dicGenerableRoomList.ContainsKey(mapID) == false)
		{
			GameObject element = Instantiate(m_ElementPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			element.transform.parent = m_Grid.transform;
			element.transform.localScale = m_ElementScale;

			UIGenerableBossElement generableBossEl = element.GetComponent<UIGenerableBossElement>();
			if(generableBossEl != null)
			{
				generableBossEl.mapID = mapID;
				generableBossEl.msgObject = gameObject;
				generableBossEl.Apply();
			}
			
			UIScrollView uiScrollView = m_Scroll.GetComponent<UIScrollView>();
			UIDragScrollView uiDragView = element.GetComponent<UIDragScrollView>();
			if(uiScrollView != null && uiDragView != null)
			{
				uiDragView.scrollView = uiScrollView;
			}
			
			m_dicGenerableRoomList.Add(mapID, element);
		}
	}

	/// <summary>
	/// UI 목록에서 생성 가능한 방을 삭제한다.
	/// </summary>
	public void RemoveGenerableRoom(int mapID)
	{
		GameObject removeObj = GetGenerableRoom(mapID);
		if(removeObj != null)
		{
			m_dicGenerableRoomList.Remove(mapID);
			Destroy(removeObj);
		}
	}

	/// <summary>
	/// UI 목록에서 생성 가능한 방의 오브젝트를 가져온다.
	/// </summary>
	public GameObject GetGenerableRoom(int mapID)
	{
		if(m_dicGenerableRoomList.ContainsKey(mapID) == true)
			return m_dicGenerableRoomList[mapID];

		return null;
	}

	public void ClearGenerableRoom()
	{
		foreach(KeyValuePair<int, GameObject> pair in m_dicGenerableRoomList)
			Destroy(pair.Value);

		m_dicGenerableRoomList.Clear();
	}

	public UIGenerableBossElement GetGenerableElement(int mapID)
	{
		GameObject generableRoom = GetGenerableRoom(mapID);
		if(generableRoom != null)
		{		
			UIGenerableBossElement element = generableRoom.GetComponent<UIGenerableBossElement>();
			return element;
		}
		
		return null;
	}

	/// <summary>
	/// UI 목록의 배치를 조정한다.
	/// </summary>
	private void AdjustElementPosition(List<GameObject> objList)
	{
		int index = 0;
		foreach(GameObject obj in objList)
		{
			if(obj != null)
			{
				// Null entries skip without taking a slot: with m_ElementYPosition 200 and
				// m_ElementHeight 80, elements go at y 200, 120 and 40.
				obj.transform.localPosition = new Vector3(0.0f, m_ElementYPosition - (m_ElementHeight * index), 0.0f);
				index++;
			}
		}
	}

	/// <summary>
	/// 뷰를 초기화한다.
	/// </summary>
	public void ResetViewPosition()
	{
		if(m_Scroll != null)
		{
			UIScrollView scrollView = m_Scroll.GetComponent<UIScrollView>();
			if(scrollView != null)
				scrollView.ResetPosition();
		}
	}

	/// <summary>
	/// UI 목록을 정렬하고 배치를 조정한다.
	/// </summary>
	public void SortAndAdjustElementPosition()
	{
		List<GameObject> listUIObject = new List<GameObject>();
		foreach(KeyValuePair<int, GameObject> pair in m_dicGenerableRoomList)
			listUIObject.Add(pair.Value);

		// UIGenerableRoomComparer gives the display order, which the dictionary itself does not
		// keep.
		listUIObject.Sort(new UIGenerableRoomComparer());
		AdjustElementPosition(listUIObject);
	}

	/// <summary>
	/// 선택된 방을 활성화한다.
	/// </summary>
	private void SelectGenerableRoom(int selectIndex)
	{
		if(m_dicGenerableRoomList.ContainsKey(selectIndex) == true)
		{
			// The previous element is unselected before the new one is selected, so only one shows
			// as selected.
			if(m_CurSelectIndex >= 0)		// 이전에 선택된 방이 있는 경우 비활성화한다.
				m_dicGenerableRoomList[m_CurSelectIndex].GetComponent<UIGenerableBossElement>().UnselectElement();

			m_dicGenerableRoomList[selectIndex].GetComponent<UIGenerableBossElement>().SelectElement();
			
			// 팝업을 띄운다.
			SetupPopup(selectIndex);
			
			m_CurSelectIndex = selectIndex;
		}
	}

	public void EnableMake()
	{
		gameObject.SetActive(true);
		m_Scroll.gameObject.SetActive(true);
	}

	public void DisableMake()
	{
		gameObject.SetActive(false);
		m_Scroll.gameObject.SetActive(false);
		// Resets the selection so OnMakeRoom sends nothing until a map is chosen again.
		m_CurSelectIndex = -1;
	}

	private void SetupPopup(int mapID)
	{
		m_WBMakePopup.msgObject = gameObject;
		m_WBMakePopup.Apply(mapID);
		m_WBMakePopup.EnablePopup();
	}

	private void OnMakeRoom()
	{
		if(m_CurSelectIndex >= 0)
		{
			// The selected key is the map ID, so it goes straight into the create request.
			int mapID = m_CurSelectIndex;
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebCreateWorldBossMap(mapID), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CREATE_WORLD_BOSS_MAP);
		}
	}

	private void OnElementClick(int selectIndex)
	{
		SelectGenerableRoom(selectIndex);
	}

	public void OpenMake()
	{
		// Elements are gathered before sorting so that every new one gets a position, and the list
		// is shown last.
		GatherGenerableRoomList();
		SortAndAdjustElementPosition();
		EnableMake();
	}

	public void CloseMake()
	{
		// Elements are destroyed here, so a later OpenMake builds them again from the map list.
		ClearGenerableRoom();
		DisableMake();
	}
}
