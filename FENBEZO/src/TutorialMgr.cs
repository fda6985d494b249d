using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 튜토리얼 매니저.
/// Keeps the tutorial data (TutorialGroup list from the SystemData_Tutorial prefab), the tutorial UI
/// (UITutorialMgr), the player's location stack and the clear state. UpdateTutorial (ComNGCApp.Tick)
/// starts the first group whose location and conditions match; Update (UITutorialMgr.Update) runs the
/// active step's TOProduction* handlers and moves to the next step when the step's event arrives
/// (recvEvent from the game, a touch, a timer or the end of the dialogue).
/// </summary>
public class TutorialMgr
{
	private static volatile TutorialMgr instance;

	public static TutorialMgr Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new TutorialMgr();
			}
			return instance;
		}
	}

	private TutorialMgr()
	{
	}

	private bool isInit = false;

	private UITutorialMgr uiMgr = null;
	private TutorialScenarioMgr scenario = new TutorialScenarioMgr();
	private TextureLoader uiTextureLoader = new TextureLoader();

	private List<TutorialData> dataList = new List<TutorialData>();

	// 튜토리얼 완료 상태
	private int clearTutorialNo = 0;
	private HashSet<int> clearGroupIDs = new HashSet<int>();

	// 진행중인 튜토리얼
	private TutorialData activeData = null;
	private int activeIndex = -1;
	private float stepStartTime = 0.0f;
	private int activeTutorialNo = -1;

	private bool isInGameTutorial = false;
	private bool isRepeatInGameTutorial = false;

	private bool screenLock = false;
	private bool noCheckTutorialState = false;
	private bool attendNShopPopup = true;

	private List<DefineTutorial.DATA_LOCATION> locationStack = new List<DefineTutorial.DATA_LOCATION>();

	private Dictionary<DefineTutorial.ACTION_TYPE, TutorialProcess<TOProductionData>> productionProcess = new Dictionary<DefineTutorial.ACTION_TYPE, TutorialProcess<TOProductionData>>();
	private Dictionary<DefineTutorial.CONDITION_TYPE, TutorialProcess<TOConditionData>> conditionProcess = new Dictionary<DefineTutorial.CONDITION_TYPE, TutorialProcess<TOConditionData>>();

	#region property
	public UITutorialMgr UIMgr
	{
		get { return uiMgr; }
	}

	public TutorialScenarioMgr Scenario
	{
		get { return scenario; }
	}

	public TextureLoader UITextureLoader
	{
		get { return uiTextureLoader; }
	}

	public bool IsReadyMgr
	{
		get { return isInit && uiMgr != null && dataList.Count > 0; }
	}

	//! 진행중인 튜토리얼 번호 (없으면 -1)
	public int ActiveTutorialNo
	{
		get { return activeTutorialNo; }
	}

	public bool ScreenLock
	{
		get { return screenLock; }
		set
		{
			screenLock = value;
			if (uiMgr != null)
			{
				uiMgr.InGameScreenLock(value);
			}
		}
	}

	public bool NoCheckTutorialState
	{
		get { return noCheckTutorialState; }
		set { noCheckTutorialState = value; }
	}

	public bool AttendNShopPopup
	{
		get { return attendNShopPopup; }
	}

	public DefineTutorial.DATA_LOCATION Location
	{
		get
		{
			if (locationStack.Count == 0)
				return DefineTutorial.DATA_LOCATION.EveryWhere;
			return locationStack[locationStack.Count - 1];
		}
		set
		{
			if (locationStack.Count == 0)
				locationStack.Add(value);
			else
				locationStack[locationStack.Count - 1] = value;
		}
	}
	#endregion

	public void init()
	{
		isInit = true;

		scenario.init();
		uiTextureLoader.Init(NGCResMgr.NGC_RESOURCE_TYPE.IMG_ETC, 3);

		productionProcess.Clear();
		productionProcess.Add(DefineTutorial.ACTION_TYPE.VISIBLE_OBJECT, new TOProductionVisibleObject());
		productionProcess.Add(DefineTutorial.ACTION_TYPE.TEXT, new TOProductionText());
		productionProcess.Add(DefineTutorial.ACTION_TYPE.VIDEO, new TOProductionVideo());
		productionProcess.Add(DefineTutorial.ACTION_TYPE.SPECIAL_OBJECT, new TOProductionSpecialObject());
		productionProcess.Add(DefineTutorial.ACTION_TYPE.SCREEN_MASK, new TOProductionScreenMask());
		productionProcess.Add(DefineTutorial.ACTION_TYPE.TEST_TEXT, new TOProductionTestText());
		productionProcess.Add(DefineTutorial.ACTION_TYPE.TIME_LINE, new TOProductionTimeLine());
		productionProcess.Add(DefineTutorial.ACTION_TYPE.TEXTURE, new TOProductionTexture());
		productionProcess.Add(DefineTutorial.ACTION_TYPE.SELECTIVE_COLLIDER, new TOProductionSelectiveCollider());
		productionProcess.Add(DefineTutorial.ACTION_TYPE.TEXT_SPEAKER, new TOProductionSetObjectTextSpeaker());
		productionProcess.Add(DefineTutorial.ACTION_TYPE.SET_TUTORIAL_INFO, new TOProductionSetTutorialInfo());
		productionProcess.Add(DefineTutorial.ACTION_TYPE.SKIP_QUEST_POPUP, new TOProductionSkipQuestPopup());
		productionProcess.Add(DefineTutorial.ACTION_TYPE.STORYBOOK, new TOProductionStoryBook());
		productionProcess.Add(DefineTutorial.ACTION_TYPE.CENTERON_STORYMAP, new TOProductionStoryMapScrollCenterOn());

		conditionProcess.Clear();
		conditionProcess.Add(DefineTutorial.CONDITION_TYPE.NONE, new TOConditionNoCondition());
		conditionProcess.Add(DefineTutorial.CONDITION_TYPE.CHARACTER_LEVEL, new TOConditionCharLV());
		conditionProcess.Add(DefineTutorial.CONDITION_TYPE.MAP_CLEAR, new TOConditionMapClear());
		conditionProcess.Add(DefineTutorial.CONDITION_TYPE.QUEST_CLEAR, new TOConditionQuestClear());
		conditionProcess.Add(DefineTutorial.CONDITION_TYPE.ITEM_COUNT, new TOConditionItemCount());
		conditionProcess.Add(DefineTutorial.CONDITION_TYPE.ENCHANT_WEAPON_LEVEL, new TOConditionEnchantWeaponLV());
		conditionProcess.Add(DefineTutorial.CONDITION_TYPE.CARD_STARGRADE, new TOConditionCardLV());

		locationStack.Clear();
		locationStack.Add(DefineTutorial.DATA_LOCATION.EveryWhere);

		activeData = null;
		activeIndex = -1;
		activeTutorialNo = -1;

		clearTutorialNo = 0;
		clearGroupIDs.Clear();
		isInGameTutorial = false;
		isRepeatInGameTutorial = false;

		if (ComNGCApp.root != null)
		{
			// 인스펙터에서 지정한 완료 상태 (테스트용)
			if (ComNGCApp.root.setTutorialClearState)
				clearTutorialNo = ComNGCApp.root.tutorialClearState;
			ComNGCApp.root.SetTutorialEnabled();
		}
	}

	#region load
	public void LoadUITutorialMgrInMemory(GameObject prefab_)
	{
		if (uiMgr != null)
		{
			Object.Destroy(uiMgr.gameObject);
			uiMgr = null;
		}

		GameObject go = Object.Instantiate(prefab_) as GameObject;
		if (go == null)
			return;
		go.name = prefab_.name;
		Object.DontDestroyOnLoad(go);

		uiMgr = go.GetComponent<UITutorialMgr>();
		if (uiMgr != null)
			uiMgr.Reset();
	}

	public void LoadTutorialDataListGOMemory(GameObject go_)
	{
		dataList.Clear();
		if (go_ == null)
			return;

		TutorialGroup[] groups = go_.GetComponentsInChildren<TutorialGroup>(true);
		for (int i = 0; i < groups.Length; i++)
		{
			if (groups[i].id <= 0)
				groups[i].MakeID();
			dataList.Add(new TutorialData(groups[i]));
		}
		dataList.Sort((a, b) => a.data.id.CompareTo(b.data.id));
	}
	#endregion

	#region location
	public void PushLocation(DefineTutorial.DATA_LOCATION location_, bool isRoot_ = false)
	{
		if (isRoot_)
			locationStack.Clear();
		locationStack.Add(location_);
	}

	public void PopLocation()
	{
		// 루트는 남긴다.
		if (locationStack.Count > 1)
			locationStack.RemoveAt(locationStack.Count - 1);
	}

	public void PushLocationSetRoot(DefineTutorial.DATA_LOCATION root_, DefineTutorial.DATA_LOCATION location_)
	{
		ResetLocationStackRoot(root_);
		locationStack.Add(location_);
	}

	public void ResetLocationStackRoot(DefineTutorial.DATA_LOCATION root_)
	{
		locationStack.Clear();
		locationStack.Add(root_);
	}
	#endregion

	#region clear state
	private bool IsInGameGroup(TutorialGroup group_)
	{
		// 로비 튜토리얼은 POSTBOX(11)부터 시작, 그 앞은 튜토리얼 맵(인게임) 튜토리얼
		return group_.tutorialNo < (int)DefineTutorial.TUTORIAL_NO.POSTBOX;
	}

	private bool IsClearGroup(TutorialGroup group_)
	{
		if (clearGroupIDs.Contains(group_.id))
			return true;
		if (isRepeatInGameTutorial && IsInGameGroup(group_))
			return false;
		return group_.IsClearLowTutorialNo(clearTutorialNo);
	}

	//! 튜토리얼 번호 이하가 모두 완료 되었는지
	public bool CheckClearBaseTutorialNo(int tutorialNo_)
	{
		return tutorialNo_ <= clearTutorialNo;
	}

	//! 튜토리얼 (그룹 ID 또는 번호) 완료 여부
	public bool checkClearState(int tutorialID_)
	{
		bool found = false;
		for (int i = 0; i < dataList.Count; i++)
		{
			TutorialGroup group = dataList[i].data;
			if (group.id == tutorialID_)
				return IsClearGroup(group);
			if (group.tutorialNo == tutorialID_)
			{
				found = true;
				if (!IsClearGroup(group))
					return false;
			}
		}
		if (found)
			return true;
		return CheckClearBaseTutorialNo(tutorialID_);
	}

	//! 튜토리얼 set(같은 번호의 그룹 전체)이 모두 완료 되었는지
	public bool checkClearSetState(int tutorialSet_)
	{
		bool found = false;
		for (int i = 0; i < dataList.Count; i++)
		{
			TutorialGroup group = dataList[i].data;
			if (group.tutorialNo != tutorialSet_)
				continue;
			found = true;
			if (!IsClearGroup(group))
				return false;
		}
		if (found)
			return true;
		return CheckClearBaseTutorialNo(tutorialSet_);
	}

	private void SetClearGroup(TutorialGroup group_)
	{
		clearGroupIDs.Add(group_.id);

		bool allClear = true;
		for (int i = 0; i < dataList.Count; i++)
		{
			TutorialGroup group = dataList[i].data;
			if (group.tutorialNo == group_.tutorialNo && !clearGroupIDs.Contains(group.id))
			{
				allClear = false;
				break;
			}
		}
		if (group_.isLast || allClear)
		{
			if (group_.tutorialNo > clearTutorialNo)
				clearTutorialNo = group_.tutorialNo;
		}
	}
	#endregion

	#region condition
	private bool CheckCondition(TutorialGroup group_, TOConditionData condition_)
	{
		switch (condition_.type)
		{
			case DefineTutorial.CONDITION_TYPE.TUTORIAL_CLEAR:
				return checkClearState(condition_.intValue);
			case DefineTutorial.CONDITION_TYPE.TUTORIAL_NO_CLEAR:
				return !checkClearState(condition_.intValue);
			case DefineTutorial.CONDITION_TYPE.TUTORIAL_CURRENT_CLEAR:
				return IsClearGroup(group_);
			case DefineTutorial.CONDITION_TYPE.TUTORIAL_SET_CLEAR:
				return checkClearSetState(condition_.intValue);
			case DefineTutorial.CONDITION_TYPE.SELECTED_STORYMAP:
				return NGCMapMgr.Instance.SelMapID == condition_.intValue;
		}

		TutorialProcess<TOConditionData> process = null;
		if (conditionProcess.TryGetValue(condition_.type, out process))
			return process.Process(condition_);

		// 구버전 조건 (현재 적용이 필요 없는) 은 통과
		return true;
	}

	private bool CheckConditions(TutorialGroup group_)
	{
		if (group_.conditionData == null || group_.conditionData.Count == 0)
			return true;

		bool result = CheckCondition(group_, group_.conditionData[0]);
		for (int i = 1; i < group_.conditionData.Count; i++)
		{
			TOConditionData condition = group_.conditionData[i];
			if (condition.process == DefineTutorial.CONDITION_PROCESS.OR)
				result = result || CheckCondition(group_, condition);
			else
				result = result && CheckCondition(group_, condition);
		}
		return result;
	}

	private bool IsMatchLocation(TutorialGroup group_)
	{
		return group_.location == DefineTutorial.DATA_LOCATION.EveryWhere || group_.location == Location;
	}

	private TutorialData FindStartTutorial()
	{
		for (int i = 0; i < dataList.Count; i++)
		{
			TutorialGroup group = dataList[i].data;
			if (IsClearGroup(group))
				continue;
			if (IsInGameGroup(group) != isInGameTutorial)
				continue;
			if (!IsMatchLocation(group))
				continue;
			if (!CheckConditions(group))
				continue;
			return dataList[i];
		}
		return null;
	}
	#endregion

	#region process
	//! 진행할 튜토리얼 확인 (ComNGCApp.Tick)
	public void UpdateTutorial()
	{
		if (!IsReadyMgr || noCheckTutorialState)
			return;
		if (activeData != null)
			return;

		TutorialData start = FindStartTutorial();
		if (start != null)
			StartTutorial(start);
	}

	//! 진행중인 단계 처리 (UITutorialMgr.Update)
	public void Update()
	{
		if (activeData == null)
			return;

		TutorialObject to = CurrentObject;
		if (to == null)
			return;

		for (int i = 0; i < to.productionData.Count; i++)
		{
			TOProductionData pd = to.productionData[i];
			TutorialProcess<TOProductionData> process = GetProductionProcess(pd);
			if (process != null && pd.processType == DefineTutorial.PROCESS_TYPE.PROCESS)
				process.Process(pd);
			if (activeData == null || CurrentObject != to)
				return;
		}

		TOEventData ev = to.nextEventData;
		float elapsed = Time.realtimeSinceStartup - stepStartTime;
		switch (ev.type)
		{
			case DefineTutorial.EVENT_TYPE.NO_CONTROL:
				if (elapsed >= ev.time)
					NextStep();
				break;
			case DefineTutorial.EVENT_TYPE.TIMER:
				if (elapsed >= ev.time)
					NextStep();
				break;
			case DefineTutorial.EVENT_TYPE.SCREEN_TOUCH:
				if (elapsed >= ev.time && Input.GetMouseButtonUp(0))
					NextStep();
				break;
			case DefineTutorial.EVENT_TYPE.END_DIALOGUE:
				if (!scenario.IsPlay)
					NextStep();
				break;
		}
	}

	//! 게임에서 발생한 이벤트 (버튼, 인게임 메세지 등)
	public void recvEvent(int message_, int value_ = 0)
	{
		if (activeData == null)
			return;

		TutorialObject to = CurrentObject;
		if (to == null)
			return;

		TOEventData ev = to.nextEventData;
		switch (ev.type)
		{
			case DefineTutorial.EVENT_TYPE.NO_CONTROL:
			case DefineTutorial.EVENT_TYPE.SCREEN_TOUCH:
			case DefineTutorial.EVENT_TYPE.TIMER:
				return;
		}

		if (message_ == ev.message || message_ == (int)ev.eventID || message_ == to.id)
			NextStep();
	}

	public bool IsMatchPlayingTutorialID(int tutorialID_)
	{
		TutorialObject to = CurrentObject;
		if (to == null)
			return false;
		return to.id == tutorialID_;
	}

	private TutorialObject CurrentObject
	{
		get
		{
			if (activeData == null || activeIndex < 0 || activeIndex >= activeData.data.toData.Count)
				return null;
			return activeData.data.toData[activeIndex];
		}
	}

	private TutorialProcess<TOProductionData> GetProductionProcess(TOProductionData pd_)
	{
		TutorialProcess<TOProductionData> process = null;
		productionProcess.TryGetValue(pd_.type, out process);
		return process;
	}

	private void StartTutorial(TutorialData data_)
	{
		activeData = data_;
		activeTutorialNo = data_.data.tutorialNo;
		attendNShopPopup = false;
		EnterStep(0);
	}

	private void EnterStep(int index_)
	{
		activeIndex = index_;
		stepStartTime = Time.realtimeSinceStartup;

		TutorialObject to = CurrentObject;
		if (to == null)
		{
			CompleteTutorial(true);
			return;
		}

		for (int i = 0; i < to.productionData.Count; i++)
		{
			TOProductionData pd = to.productionData[i];
			pd.processType = DefineTutorial.PROCESS_TYPE.ENTER;
			EnterProduction(pd);
			pd.processType = DefineTutorial.PROCESS_TYPE.PROCESS;
			if (activeData == null || CurrentObject != to)
				return;
		}

		// 버튼 클릭 이벤트는 버튼에 이벤트 컴포넌트를 달아서 받는다.
		TOEventData ev = to.nextEventData;
		if (ev.type == DefineTutorial.EVENT_TYPE.BUTTON_CLICK && !string.IsNullOrEmpty(ev.uiPath))
		{
			GameObject button = getUIObject(ev.uiPath);
			if (button != null)
			{
				UITutorialOnClickEvent onClick = button.GetComponent<UITutorialOnClickEvent>();
				if (onClick == null)
					onClick = button.AddComponent<UITutorialOnClickEvent>();
				onClick.message = ev.message != 0 ? ev.message : to.id;
				onClick.isPlay = false;
			}
		}
	}

	private void EnterProduction(TOProductionData pd_)
	{
		TutorialProcess<TOProductionData> process = GetProductionProcess(pd_);
		if (process != null)
		{
			process.init(pd_);
			process.Enter(pd_);
			return;
		}

		switch (pd_.type)
		{
			case DefineTutorial.ACTION_TYPE.SCREEN_LOCK:
				ScreenLock = pd_.screenLock;
				break;
			case DefineTutorial.ACTION_TYPE.BLACK:
				if (uiMgr != null)
					uiMgr.BGBlack(pd_.visible);
				break;
			case DefineTutorial.ACTION_TYPE.HIGHLIGHT:
				if (uiMgr != null)
				{
					GameObject target = string.IsNullOrEmpty(pd_.uiPath) ? null : getUIObject(pd_.uiPath);
					uiMgr.setHighLight(target == null, (int)pd_.highlightType, pd_.rect, target, pd_.visible);
				}
				break;
			case DefineTutorial.ACTION_TYPE.INGAME_START:
				if (uiMgr != null)
					uiMgr.InGameStart();
				break;
			case DefineTutorial.ACTION_TYPE.INGAME_END:
				InGameEnd();
				break;
		}
	}

	private void ExitStep()
	{
		TutorialObject to = CurrentObject;
		if (to == null)
			return;

		for (int i = 0; i < to.productionData.Count; i++)
		{
			TOProductionData pd = to.productionData[i];
			if (pd.processType != DefineTutorial.PROCESS_TYPE.PROCESS)
				continue;
			pd.processType = DefineTutorial.PROCESS_TYPE.EXIT;
			TutorialProcess<TOProductionData> process = GetProductionProcess(pd);
			if (process != null)
				process.Exit(pd);
		}
	}

	private void NextStep()
	{
		TutorialObject to = CurrentObject;
		if (to == null)
			return;

		ExitStep();

		int next = activeIndex + 1;
		if (to.nextEventData.eventProcess == DefineTutorial.EVENT_PROCESS.NEXT && to.nextID > 0)
		{
			List<TutorialObject> toData = activeData.data.toData;
			for (int i = 0; i < toData.Count; i++)
			{
				if (toData[i].id == to.nextID)
				{
					next = i;
					break;
				}
			}
		}
		to.clear = true;

		if (next >= activeData.data.toData.Count)
			CompleteTutorial(true);
		else
			EnterStep(next);
	}

	private void CompleteTutorial(bool isClear_)
	{
		if (activeData == null)
			return;

		ExitStep();
		if (isClear_)
			SetClearGroup(activeData.data);

		activeData = null;
		activeIndex = -1;
		activeTutorialNo = -1;
		screenLock = false;

		if (uiMgr != null)
			uiMgr.Reset();
	}
	#endregion

	#region skip / in game
	public string GetSkipMessage()
	{
		if (activeData != null)
			return activeData.data.title;
		return string.Empty;
	}

	//! 로비 튜토리얼 건너뛰기: 챕터의 마지막 번호까지 완료 처리
	public void SkipCurrentTutorial()
	{
		if (activeData == null)
			return;

		int skipMaxNo = activeData.data.chapterSkipMaxTutorialNo;
		CompleteTutorial(true);
		if (skipMaxNo > clearTutorialNo)
			clearTutorialNo = skipMaxNo;
	}

	//! 뒤로 가기 버튼: 튜토리얼 진행중이면 막는다.
	public bool BackButtonSkipActiveTutorial()
	{
		return activeData != null;
	}

	public void clearThisTutorial()
	{
		CompleteTutorial(true);
	}

	public void SkipInGameProcess()
	{
		CompleteTutorial(true);
		ScreenLock = false;
	}

	public void startInGameTutorial()
	{
		CompleteTutorial(false);
		isInGameTutorial = true;

		if (ComNGCApp.root != null)
			ComNGCApp.root.SetTutorialEnabled();
	}

	public void RepeatInGameTutorial()
	{
		isRepeatInGameTutorial = true;
		for (int i = 0; i < dataList.Count; i++)
		{
			if (IsInGameGroup(dataList[i].data))
				clearGroupIDs.Remove(dataList[i].data.id);
		}
	}

	//! 튜토리얼 맵 종료
	public void InGameEnd()
	{
		CompleteTutorial(false);

		for (int i = 0; i < dataList.Count; i++)
		{
			if (IsInGameGroup(dataList[i].data))
				SetClearGroup(dataList[i].data);
		}
		isInGameTutorial = false;
		isRepeatInGameTutorial = false;
		ScreenLock = false;

		NGCInGameStoryModeMgr.Instance.StageClear();
	}

	//! 인게임 튜토리얼을 해야 하는 상태면 튜토리얼 맵으로 시작한다.
	public bool checkInGameTutorialActive()
	{
		if (ComNGCApp.root == null || !ComNGCApp.root.tutorialEnabled || !IsReadyMgr)
			return false;

		for (int i = 0; i < dataList.Count; i++)
		{
			TutorialGroup group = dataList[i].data;
			if (IsInGameGroup(group) && !IsClearGroup(group))
			{
				uiMgr.InGameStart();
				return true;
			}
		}
		return false;
	}

	//! 출석/상점 팝업은 진행하거나 진행할 튜토리얼이 없을 때만
	public void CheckAttendNShopPopupEnabled()
	{
		attendNShopPopup = (activeData == null) && (!IsReadyMgr || FindStartTutorial() == null);
	}
	#endregion

	#region callback / ui
	public void movieComplete(object arg_)
	{
		recvEvent((int)DefineTutorial.TUTORIAL_MSG.MOVIE_COMPLETE, 0);
	}

	public void completeTimeLineFunc(object arg_)
	{
		TutorialObject to = CurrentObject;
		if (to != null)
			recvEvent(to.nextEventData.message, 0);
	}

	public void ResetTextureLoader()
	{
		uiTextureLoader.ReleaseAll();
	}

	//! 경로로 UI 오브젝트 찾기 (꺼진 오브젝트 포함)
	public GameObject getUIObject(string uiPath_)
	{
		if (string.IsNullOrEmpty(uiPath_))
			return null;

		GameObject obj = GameObject.Find(uiPath_);
		if (obj != null)
			return obj;

		string[] paths = uiPath_.Split('/');
		GameObject rootObj = GameObject.Find(paths[0]);
		if (rootObj == null || paths.Length == 1)
			return rootObj;

		Transform child = rootObj.transform.Find(uiPath_.Substring(paths[0].Length + 1));
		if (child == null)
			return null;
		return child.gameObject;
	}
	#endregion
}
