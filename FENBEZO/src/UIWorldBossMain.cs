/*
 * Keeps the lobby's list of joinable world boss rooms. GatherEnterableRoomList sends a web
 * request, and each room passed to AddEnterableRoom becomes a prefab element under m_Grid, stored
 * by its instance ID string. Elements get this GameObject as msgObject, and a click reaches
 * OnElementClick. That selects the element and opens a battle popup for a live room, or a clear or
 * fail popup for an expired one. The selected key stays in m_CurSelectIndex, where OnBattleReady
 * and GameStart read the room when a fight starts. MyMapCount and NotifyRoomCount work out how
 * many more rooms the local character may create.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIWorldBossMain : MonoBehaviour
{
	public UIWorldBossMake m_WBMake;
	public UIWorldBossBattlePopup m_WBBattlePopup;
	public UIWorldBossResultClearPopup m_WBClearPopup;
	public UIWorldBossResultFailPopup m_WBFailPopup;
	public UIWorldBossJoinLogPopup m_WBJoinPopup;

	public GameObject m_ElementPrefab;
	
	public GameObject m_Scroll;
	public GameObject m_Grid;

	public float m_ElementYPosition;
	public float m_ElementHeight;
	private string m_WorldBossUID;

	public UILabel m_Notice;
	public UILabel m_RoomCount;

	/// <summary>
	/// Live room elements, keyed by each element's instance ID as a string; every add, remove and
	/// lookup below goes through this map.
	/// </summary>
	private Dictionary<string, GameObject> m_dicEnterableRoomList = new Dictionary<string, GameObject>();

	public Vector3 m_ElementScale = Vector3.one;

	/// <summary>
	/// Key of the currently selected element, or empty when none is selected; DisableMain clears
	/// it.
	/// </summary>
	private string m_CurSelectIndex = string.Empty;

	public UIWorldBossMake WBMake { get { return m_WBMake; } }
	public UIWorldBossBattlePopup WBBattlePopup { get { return m_WBBattlePopup; } }
	public UIWorldBossResultClearPopup WBClearPopup { get { return m_WBClearPopup; } }
	public UIWorldBossResultFailPopup WBFailPopup { get { return m_WBFailPopup; } }
	public UIWorldBossJoinLogPopup WBJoinPopup { get { return m_WBJoinPopup; } }

	//===============================================================================//

	// 입장 가능한 목록을 받아온다.
	public void GatherEnterableRoomList()
	{
		// Sends the request and returns; no element is added here, so the list grows only through
		// AddEnterableRoom calls.
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebWorldBossMapList(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.WORLD_BOSS_MAP_LIST);
	}

	/// <summary>
	/// UI 목록에 입장 가능한 방을 추가한다.
	/// </summary>
	public void AddEnterableRoom(string charUID, NGCWCFWebAPIWorldBossInfoVo worldBossInfo)
	{
		// Nothing is added when no prefab is assigned. The charUID argument is not read: the
		// element's key and its charUID field are both set to the element's instance ID, so the
		// other methods here take that ID string as their charUID.
		if(m_ElementPrefab != null)
		{
			GameObject element = Instantiate(m_ElementPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			// Setting transform.parent keeps the world position, so the element's real place comes
			// later from SortAndAdjustElementPosition; its scale is then forced to m_ElementScale.
			element.transform.parent = m_Grid.transform;
			element.transform.localScale = m_ElementScale;

			UIEnterableBossElement enterableBossEl = element.GetComponent<UIEnterableBossElement>();
			if(enterableBossEl != null)
			{
				enterableBossEl.charUID = element.GetInstanceID().ToString();
				// Lets the element report clicks back to this object.
				enterableBossEl.msgObject = gameObject;
				enterableBossEl.worldBossInfo = worldBossInfo;
				enterableBossEl.Apply();
			}

			UIScrollView uiScrollView = m_Scroll.GetComponent<UIScrollView>();
			UIDragScrollView uiDragView = element.GetComponent<UIDragScrollView>();
			if(uiScrollView != null && uiDragView != null)
			{
				// Links the element's drag handler to the list's scroll view, so dragging on an
				// element scrolls the whole list.
				uiDragView.scrollView = uiScrollView;
			}

			// Same key as the element's charUID above, since both come from GetInstanceID.
			m_dicEnterableRoomList.Add(element.GetInstanceID().ToString(), element);
		}
	}

	/// <summary>
	/// UI 목록에서 입장 가능한 방을 삭제한다.
	/// </summary>
	public void RemoveEnterableRoom(string charUID)
	{
		GameObject removeObj = GetEnterableRoom(charUID);
		if(removeObj != null)
		{
			// The entry leaves the map before Destroy, which in Unity takes effect at the end of
			// the frame, so no lookup returns the dying object.
			m_dicEnterableRoomList.Remove(charUID);
			Destroy(removeObj);
		}
	}

	/// <summary>
	/// UI 목록에서 입장 가능한 방의 오브젝트를 가져온다.
	/// </summary>
	public GameObject GetEnterableRoom(string charUID)
	{
		if(m_dicEnterableRoomList.ContainsKey(charUID) == true)
			return m_dicEnterableRoomList[charUID];

		return null;
	}

	public void ClearEnterableRoom()
	{
		foreach(KeyValuePair<string, GameObject> pair in m_dicEnterableRoomList)
			Destroy(pair.Value);

		// Cleared after the loop because the dictionary cannot change while it is being
		// enumerated.
		m_dicEnterableRoomList.Clear();
	}

	public void RemoveFinishedEnterableRoom(string charUID)
	{
		// Rooms whose element does not report IsFinish stay in the list, and an unknown key does
		// nothing.
		UIEnterableBossElement enterableBossEl = GetEnterableElement(charUID);
		if(enterableBossEl != null && enterableBossEl.IsFinish() == true)
			RemoveEnterableRoom(charUID);
	}

	public UIEnterableBossElement GetEnterableElement(string charUID)
	{
		GameObject enterRoom = GetEnterableRoom(charUID);
		if(enterRoom != null)
		{		
			UIEnterableBossElement element = enterRoom.GetComponent<UIEnterableBossElement>();
			return element;
		}

		return null;
	}
	
	public NGCWCFWebAPIWorldBossInfoVo GetWorldBossInfo(string charUID)
	{
		UIEnterableBossElement element = GetEnterableElement(charUID);
		if(element != null)
			return element.worldBossInfo;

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
				// Null entries are skipped without advancing index, so the rest stay evenly
				// spaced: with m_ElementYPosition 0 and m_ElementHeight 100, the first three land
				// at y 0, -100 and -200.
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
		foreach(KeyValuePair<string, GameObject> pair in m_dicEnterableRoomList)
			listUIObject.Add(pair.Value);

		// Dictionary enumeration order is not a display order, so UIEnterableRoomComparer sets the
		// element order before positions are assigned.
		listUIObject.Sort(new UIEnterableRoomComparer());
		AdjustElementPosition(listUIObject);
	}

	/// <summary>
	/// 자신이 이미 입장한 방인지 확인한다.
	/// </summary>
	public bool IsMyMap(int mapID, string charUID)
	{
		foreach(KeyValuePair<string, GameObject> pair in m_dicEnterableRoomList)
		{
			if(pair.Value != null)
			{
				UIEnterableBossElement enterableBossEl = pair.Value.GetComponent<UIEnterableBossElement>();
				// A room counts as the character's own only when both the map ID and the creator
				// UID match.
				if(enterableBossEl.worldBossInfo.MapID == mapID && 
					enterableBossEl.worldBossInfo.CharacterUID == charUID)
					return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// 자신이 생성한 방의 개수를 확인한다.
	/// </summary>
	public int MyMapCount(string charUID)
	{
		int mapCount = 0;
		foreach(KeyValuePair<string, GameObject> pair in m_dicEnterableRoomList)
		{
			if(pair.Value != null)
			{
				UIEnterableBossElement enterableBossEl = pair.Value.GetComponent<UIEnterableBossElement>();
				// Only unfinished rooms created by charUID count toward the creation limit.
				if(enterableBossEl.worldBossInfo.CharacterUID == charUID && enterableBossEl.IsFinish() == false)
					mapCount++;
			}
		}
		return mapCount;
	}

	public void CloseMakePopup()
	{
		m_WBMake.WBMakePopup.DisablePopup();
		// Puts the tutorial back at the world boss lobby location once the make popup is hidden.
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Challenge_WorldBoss;
	}

	/// <summary>
	/// 선택된 방을 활성화한다.
	/// </summary>
	public void SelectEnterableRoom(string selectIndex)
	{
		if(m_dicEnterableRoomList.ContainsKey(selectIndex) == true)
		{
			// The previous key may already have been removed, so it is checked before unselecting.
			if(string.IsNullOrEmpty(m_CurSelectIndex) == false && m_dicEnterableRoomList.ContainsKey(m_CurSelectIndex) == true)		// 이전에 선택된 방이 있는 경우 비활성화한다.
				m_dicEnterableRoomList[m_CurSelectIndex].GetComponent<UIEnterableBossElement>().UnselectElement();

			m_dicEnterableRoomList[selectIndex].GetComponent<UIEnterableBossElement>().SelectElement();
			
			// 입장 팝업을 띄운다.
			ApplyPopup(selectIndex);

			// Stored after the popup is shown; GameStart and OnBattleReady find the room through
			// this key.
			m_CurSelectIndex = selectIndex;
		}
	}

	public void EnableMain()
	{
		gameObject.SetActive(true);
		m_Scroll.gameObject.SetActive(true);
	}

	public void DisableMain()
	{
		gameObject.SetActive(false);
		m_Scroll.gameObject.SetActive(false);
		// Forgets the selection, so the next open starts with nothing selected and nothing to
		// unselect.
		m_CurSelectIndex = string.Empty;
	}

	public void EnableNotice()
	{
		m_Notice.enabled = true;
	}

	public void DisableNotice()
	{
		m_Notice.enabled = false;
	}

	private void ApplyPopup(string charUID)
	{
		NGCWCFWebAPIWorldBossInfoVo worldBossInfo = GetWorldBossInfo(charUID);
		if(worldBossInfo != null)
		{
			// A room whose DeleteTime is at or before the current base tick has ended, so a result
			// popup replaces the battle popup.
			if(worldBossInfo.DeleteTime <= ComNGCApp.root.BaseTime.Tick)
			{
				bool isClear = false;
				NGCMap map = NGCMapMgr.Instance.GetMap(worldBossInfo.MapID);
				if(map != null)
					isClear = (worldBossInfo.EntireRetainCount >= map.DBMap.WBMissionSuccessCnt) ? true : false;

				if(isClear == true)
				{
					WBClearPopup.worldBossInfo = worldBossInfo;
					WBClearPopup.Apply();
					WBClearPopup.EnablePopup();
				}
				else
				{
					WBFailPopup.worldBossInfo = worldBossInfo;
					WBFailPopup.Apply();
					WBFailPopup.EnablePopup();
				}
			}
			else
			{
				// The battle popup gets this object as msgObject so its messages come back here.
				WBBattlePopup.msgObject = gameObject;
				WBBattlePopup.worldBossInfo = worldBossInfo;
				WBBattlePopup.Apply();
				WBBattlePopup.EnablePopup();
			}
		}
	}

	public void NotifyRoomCount()
	{
		// Remaining creatable rooms: with maxCreateRoom 3 and one unfinished own room, the label
		// shows 2.
		int count = NGCDataMgr.Instance.DataVar.inGame.worldBossModeInfo.maxCreateRoom - MyMapCount(NGCCharacterMgr.Instance.ChaInfo.UID);
		m_RoomCount.text = count.ToString();
	}

	private void GameStart()
	{
		// Starts the room selected last, found by the key saved in SelectEnterableRoom.
		string charUID = m_CurSelectIndex;
		NGCWCFWebAPIWorldBossInfoVo worldBossInfo = GetWorldBossInfo(charUID);
		if(worldBossInfo != null)
		{
			NGCMap map = NGCMapMgr.Instance.GetMap(worldBossInfo.MapID);
			NGCDBMonsterBoss bossInfo = UIWorldBossMode.GetBossDB(worldBossInfo.MapID);

			// Boss name and HP come from the boss record, the time limit and entry count from the
			// map record, and the creator, counts and delete time from the server record.
			string worldBossUID = worldBossInfo.WorldBossUID;
			string creatorUID = worldBossInfo.CharacterUID;
			int bossTextID = bossInfo.NAME_TEXT_ID;
			int mapID = worldBossInfo.MapID;
			int typeID = map.SubType;
			int targetDamage = bossInfo.HP;
			int timeLimit = map.DBMap.TimeLimit;
			long deleteTime = worldBossInfo.DeleteTime;
			int entiredRetain = map.DBMap.WBEnterAbleCnt;		// 서버에서 내려준 값이 총 입장 수이므로 DB에 있는 값으로 대체.
			int remainRetain = worldBossInfo.SuccessCount;
			int retainCount = map.DBMap.WBEnterAbleCnt;
			int starRemainRetain = worldBossInfo.TryCount;

			NGCInGameWorldBossModeMgr.Instance.GameSetting(worldBossUID, creatorUID, bossTextID, mapID, typeID, targetDamage, timeLimit, deleteTime, entiredRetain, remainRetain, retainCount, starRemainRetain);
			NGCInGameWorldBossModeMgr.Instance.GameStart();
		}
	}

	private void OnBattleReady()
	{
		string charUID = m_CurSelectIndex;
		NGCWCFWebAPIWorldBossInfoVo worldBossInfo = GetWorldBossInfo(charUID);
		if(worldBossInfo != null)
		{
			int mapID = worldBossInfo.MapID;
			NGCMap map = NGCMapMgr.Instance.GetMap(mapID);
			if(map != null)
			{
				// Nothing starts when the cash buff window is absent. Otherwise GameStart is
				// handed to that window as its callback, so the fight is not started here.
				if(LobbyMgr.root.UI_BattleMode.UI_CashBuff != null)
				{
					LobbyMgr.root.UI_BattleMode.UI_CashBuff.openCashBuffWindow(GameStart, DefineNGCGamePlay.MAP_TYPE.WORLD, map);
				}
			}
		}
	}

	/// <summary>
	/// UI 슬롯 선택 이벤트.
	/// UI 부모 오브젝트에 UISlotParent 스크립트를 등록하여 사용하세요.
	/// 부모 오브젝트에서 FindComponent를 통해 해당 스크립트 이벤트를 잡으며
	/// SendMessage를 통해 결과를 보고합니다.
	/// </summary>
	/// <param name="selectIndex">선택한 슬롯 데이터</param>
	private void OnElementClick(string selectIndex)
	{
		SelectEnterableRoom(selectIndex);
	}
}
