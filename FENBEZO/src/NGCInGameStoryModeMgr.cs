/*
 * Runs one in-game stage of the story, special or tutorial play modes, from entry through
 * start-up, clear or death, to the return to the lobby. A single lazily created instance holds the
 * selected map, a per-run NGCInGameStoryMode and a few flags. StartTutorial or
 * SetValueOnStageEntry picks the map and sets the play mode, then StartUp readies control and the
 * UI. GamePlay resets the clear guard, and StageClear sends at most one clear request per run. The
 * clear result is applied in two steps: SetValueOnStageClear_DataProcess updates data, then
 * SetValueOnStageClear_UIAction updates the UI.
 */
using SolriRel;
using System.Collections.Generic;
using UnityEngine;

public class NGCInGameStoryModeMgr
{
	/// <summary>
	/// Created on first read of Instance; the getter takes no lock.
	/// </summary>
	private static volatile NGCInGameStoryModeMgr instance;

	/// <summary>
	/// Per-run game state; Clear resets it in place rather than replacing it.
	/// </summary>
	private NGCInGameStoryMode m_InGame = new NGCInGameStoryMode();

	private NGCMap m_SelectedMap;

	/// <summary>
	/// Guard that lets StageClear act only once per run; GamePlay and Clear reset it to false.
	/// </summary>
	private bool m_IsStageClear;

	private bool m_AutoStartWaitProcess;

	/// <summary>
	/// With m_CompleteCutSceneProcess, decides whether StartUp_In_CutScene may call StartUp;
	/// InitGameStartUp sets this one true.
	/// </summary>
	private bool m_CompleteAdditionalResources;

	private bool m_CompleteCutSceneProcess;

	private bool m_RepeatProcess;

	/// <summary>
	/// -1 until a sound ID is assigned through BGMSoundID.
	/// </summary>
	private int m_BGMSoundID = -1;

	/// <summary>
	/// Private so the only instance is the one Instance creates.
	/// </summary>
	private NGCInGameStoryModeMgr()
	{
	}

	public static NGCInGameStoryModeMgr Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new NGCInGameStoryModeMgr();
			}
			return instance;
		}
	}

	public bool RepeatProcess
	{
		get
		{
			return m_RepeatProcess;
		}
		set
		{
			m_RepeatProcess = value;
		}
	}

	public int BGMSoundID
	{
		get
		{
			return m_BGMSoundID;
		}
		set
		{
			m_BGMSoundID = value;
		}
	}

	public NGCInGameStoryMode InGame
	{
		get
		{
			return m_InGame;
		}
	}

	public bool IsStageClear
	{
		get
		{
			// True only when the run state reports a clear and the play mode is STORY or SPECIAL,
			// so a cleared tutorial run still reads false here.
			return m_InGame.IsStageClear && (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.STORY || NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.SPECIAL);
		}
	}

	public NGCMap SelectedMap
	{
		get
		{
			return m_SelectedMap;
		}
	}

	public void StartTutorial()
	{
		// The tutorial entry uses a default-constructed result, since no server entry response is
		// involved in this path.
		NGCWCFWebResultMapStoryEntry entryResult = new NGCWCFWebResultMapStoryEntry();
		// If the map manager has no tutorial map yet, it is initialized and the lookup is tried
		// once more.
		m_SelectedMap = NGCMapMgr.Instance.GetTutorialMap();
		if (m_SelectedMap == null)
		{
			NGCMapMgr.Instance.Initialize();
			m_SelectedMap = NGCMapMgr.Instance.GetTutorialMap();
		}
		NGCMapMgr.Instance.SelMapID = m_SelectedMap.DBMap.ID;
		// Must follow the map assignment, because SetPlayMode reads m_SelectedMap.DBMap.MapType.
		SetPlayMode();
		NGCCharacterMgr.Instance.ChaTutorial.Apply();
		m_InGame.SetValueOnGameEntry(entryResult, m_SelectedMap);
		TimeSchedulerMgr.Instance.init();
		NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOADING, ComNGCSceneInGameLoading.LoadResultScene, false, true);
	}

	/// <summary>
	/// Sends auto battle off, but when auto-start for story maps is on it marks IsOnAutoHunt true,
	/// so a later ResumeAutoHunt turns auto battle back on.
	/// </summary>
	public void PauseAutoHunt()
	{
		NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEAutoBattleOff");
		if (NGCGameDocument.Instance.Option.IsOnAutoStartStoryMap)
		{
			NGCGameDocument.Instance.Option.IsOnAutoHunt = true;
		}
	}

	/// <summary>
	/// Matches the auto battle UI to IsOnAutoHunt; in tutorial mode a final off message always
	/// follows, so tutorials end with auto battle off.
	/// </summary>
	public void ResumeAutoHunt()
	{
		if (NGCGameDocument.Instance.Option.IsOnAutoHunt)
		{
			NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEAutoBattleOn");
		}
		else
		{
			NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEAutoBattleOff");
		}
		if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.TUTORIAL)
		{
			NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEAutoBattleOff");
		}
	}

	/// <summary>
	/// After this, StartUp_In_CutScene runs StartUp at once, because additional resources are
	/// marked complete.
	/// </summary>
	public void InitGameStartUp()
	{
		m_CompleteAdditionalResources = true;
		m_CompleteCutSceneProcess = false;
	}

	public void StartUp_In_CutScene()
	{
		m_CompleteCutSceneProcess = true;
		if (m_CompleteAdditionalResources)
		{
			StartUp();
		}
	}

	/// <summary>
	/// Undoes the lock set during a clear or pause: clears the control bitmask and invincibility,
	/// unlocks the screen, then sets up timers and auto modes by play mode.
	/// </summary>
	public void StartUp()
	{
		BSControlMgr.Instance.ControlActionBitMask.Clear();
		ComBSMainPlayer.root.BSCharacter.ClearCondition(DefineGamePlay.UNIT_CONDITION_TYPE.INVINCIBLE);
		if (TutorialMgr.Instance.IsReadyMgr)
		{
			TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_MSG.GAME_CUTSCENE, 0);
		}
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.InGame_Process;
		if (BSModalDlgMgr.root != null)
		{
			BSModalDlgMgr.root.screenLockPanel.UnLock();
		}
		// Auto combo follows the option here; tutorial mode turns it off again further down.
		BSControlMgr.Instance.SetAutoCombo(NGCGameDocument.Instance.Option.IsOnAutoCombo, false);
		if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.SPECIAL)
		{
			NGCUIInGamePanelPlay.root.timerLabel.gameObject.SetActive(false);
			NGCUIInGamePanelEventMapTimer.root.SetActive(true);
			// In special mode SelectedMap is cast to NGCSpecialMap, and its TimeLimit starts the
			// event timer that replaces the normal timer label.
			NGCUIInGamePanelEventMapTimer.root.readyTimer(((NGCSpecialMap)Instance.SelectedMap).TimeLimit);
			NGCUIInGamePanelEventMapTimer.root.startTimer();
		}
		else
		{
			if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.STORY)
			{
				InGame.initTimerValue();
			}
			if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.TUTORIAL)
			{
				BSControlMgr.Instance.SetAutoCombo(false, false);
			}
		}
		ResumeAutoHunt();
		// The session refresh helper made here is released in StartDirectionGameClear.
		NGCGameSessionRefreshMgr.Create();
	}

	/// <summary>
	/// Uses the map already selected in NGCMapMgr. Returns false if the run state rejects the entry
	/// data; the character data is updated before that check, and the scheduler is reset only on
	/// success.
	/// </summary>
	public bool SetValueOnStageEntry(NGCWCFWebResultMapStoryEntry webData)
	{
		m_SelectedMap = NGCMapMgr.Instance.GetSelMap();
		SetPlayMode();
		NGCCharacterMgr.Instance.SetValueOnStageEntry(webData);
		if (!m_InGame.SetValueOnGameEntry(webData, m_SelectedMap))
		{
			return false;
		}
		TimeSchedulerMgr.Instance.init();
		return true;
	}

	public bool SetValueOnStageClear_DataProcess(NGCWCFWebResultStoryMapClear webData)
	{
		// The map's star count is written only when a star was earned this run.
		if (m_InGame.IsGetStar)
		{
			m_SelectedMap.SetStarCount(InGame.StarCnt, true);
		}
		// Items are added before the map's clear state is updated. If one item fails, false is
		// returned, the map update is skipped, and items already inserted stay in the inventory.
		if (!AddItemToInven(webData))
		{
			return false;
		}
		NGCMapMgr.Instance.SetValueByStageClear(m_SelectedMap.MapID);
		return true;
	}

	public bool SetValueOnStageClear_UIAction(NGCWCFWebResultStoryMapClear webData)
	{
		bool isLvUp = false;
		bool isQuestComp = false;
		float UIActionDelayTime_ = 0f;
		NGCCharacterMgr.Instance.SetValueOnStageClear(webData, ref isLvUp);
		NGCCharacterMgr.Instance.getInGameCompleteQuest(out isQuestComp);
		// On level-up the level is taken from the server result; TaskUILevelUP always returns a
		// zero delay, so the quest-complete task gets 0.
		if (isLvUp)
		{
			NGCCharacterMgr.Instance.ChaInfo.Level = (short)webData.Level;
			TaskUILevelUP(out UIActionDelayTime_);
			NGCStatisticsMgr.Instance.Send_Social_Friend_LvUp();
			NGCStatisticsMgr.Instance.SetCohort_UserLv(NGCCharacterMgr.Instance.ChaInfo.Level);
		}
		TaskUIQuestComplete(UIActionDelayTime_);
		TaskUIStageClear(GetStageClearResultValue(), webData.Exp);
		TaskUIExitButton();
		return true;
	}

	/// <summary>
	/// A null item list counts as success. Each string is turned into an item, flagged new and
	/// inserted, and the first one CreateItem returns null for stops the loop with false.
	/// </summary>
	private bool AddItemToInven(NGCWCFWebResultStoryMapClear webData)
	{
		if (webData.TakeItems == null)
		{
			return true;
		}
		foreach (string takeItem in webData.TakeItems)
		{
			NGCItem item = NGCItem.CreateItem(takeItem);
			if (item == null)
			{
				return false;
			}
			item.New = true;
			NGCCharacterMgr.Instance.InsertItem(item, true);
		}
		return true;
	}

	public void SetItemToMonster()
	{
		m_InGame.SetItemToMonster();
	}

	/// <summary>
	/// Resets the clear guard and all character conditions and control bits so a new run starts
	/// unlocked.
	/// </summary>
	public void GamePlay()
	{
		m_InGame.GamePlay();
		m_IsStageClear = false;
		BSControlMgr.Instance.ControlActionBitMask.Clear();
		ComBSMainPlayer.root.BSCharacter.ClearCondition();
		if (NGCUIInGamePanelStageResult.root != null)
		{
			NGCUIInGamePanelStageResult.root.SetGameStart();
		}
	}

	public void GameStop()
	{
		m_InGame.GameStop();
	}

	/// <summary>
	/// Freezes the scene for the clear sequence: the player is made invincible and hidden, all
	/// control bits are set, monster AI and traps stop, and session refresh is released. The boss's
	/// ClearCutSceneType picks the direction, or 0 when the stage has no boss.
	/// </summary>
	public void StartDirectionGameClear()
	{
		NGCUIInGamePanelDie.root.SetActiveWithAlphaPanel(false);
		m_InGame.StageClear();
		NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEAutoBattleOff");
		FLComTriggerMgr.root.Stop(true);
		ComBSMainPlayer.root.BSCharacter.SetCondition(DefineGamePlay.UNIT_CONDITION_TYPE.INVINCIBLE);
		ComBSMainPlayer.root.BSCharacter.Disappear(true);
		BSControlMgr.Instance.ControlActionBitMask.SetTotal();
		BSControlMgr.Instance.CtrlLinkAttack.End();
		NGCCharacterMgr.Instance.ChaInfo.CurBlood = 0;
		ComBSMonster.StopAIFromViewMons();
		NGCTrapMgr.Instance.CollectTrapObject();
		NGCTrapMgr.Instance.AllTrapInactive();
		NGCTrapMgr.Instance.Clear();
		ComBSMonster comBossMon = Instance.InGame.ComBossMon;
		if (comBossMon == null)
		{
			DirGameClear(0);
		}
		else
		{
			NGCDBMonsterBoss bossMonster = comBossMon.DBMonster as NGCDBMonsterBoss;
			DirGameClear(bossMonster.ClearCutSceneType);
		}
		NGCGameSessionRefreshMgr.Release();
	}

	/// <summary>
	/// True only when the selected map has SubType 3 and MapNo 13.
	/// </summary>
	private bool checkMap_SubType3_MapNo13()
	{
		bool result = false;
		NGCMap selMap = NGCMapMgr.Instance.GetSelMap();
		if (selMap != null && selMap.SubType == 3 && selMap.MapNo == 13)
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Example: on that map a boss type of 1 still becomes 2. Type 1 plays the boss direction, and
	/// every other value except 2 plays the normal one. Type 2 opens the story book at the second
	/// ID (index 1) when at least two IDs exist, then plays the normal direction; otherwise the
	/// normal direction plays at once.
	/// </summary>
	private void DirGameClear(int clearType)
	{
		if (checkMap_SubType3_MapNo13())
		{
			clearType = 2;
		}
		switch (clearType)
		{
		case 1:
			DirGameClearBoss();
			break;
		default:
			DirGameClearNormal();
			break;
		case 2:
		{
			List<int> storyBookIDs = NGCMapMgr.Instance.GetSelMap().DBMap.StoryBookIDs;
			if (storyBookIDs != null && storyBookIDs.Count >= 2)
			{
				BSModalDlgMgr.root.storyBookPanel.Startup(storyBookIDs[1], DirGameClearNormal);
			}
			else
			{
				DirGameClearBoss_StoryEndingMovie();
			}
			break;
		}
		}
	}

	/// <summary>
	/// Nothing happens unless the scene root exists and the direction object initializes.
	/// </summary>
	private void DirGameClearNormal()
	{
		if (ComNGCSceneInGame.root != null)
		{
			ZENREROInGameDirGameClearNormal dirGameClear = new ZENREROInGameDirGameClearNormal();
			if (dirGameClear.Initialize())
			{
				ComNGCSceneInGame.root.DirectionGameClear = dirGameClear;
				ComNGCSceneInGame.root.StartDiectionGameClear();
			}
		}
	}

	private void DirGameClearBoss()
	{
		if (ComNGCSceneInGame.root != null)
		{
			ZENREROInGameDirGameClearBoss dirGameClear = new ZENREROInGameDirGameClearBoss();
			if (dirGameClear.Initialize())
			{
				ComNGCSceneInGame.root.DirectionGameClear = dirGameClear;
				ComNGCSceneInGame.root.StartDiectionGameClear();
			}
		}
	}

	/// <summary>
	/// The argument is ignored; this plays the normal clear direction.
	/// </summary>
	private void DirGameClearBoss_StoryEndingMovie(object arg = null)
	{
		DirGameClearNormal();
	}

	/// <summary>
	/// Same freeze as a clear, but the player is not hidden. Auto hunt is switched off on the
	/// character itself rather than through a UI message, and session refresh is left running.
	/// </summary>
	public void Pause()
	{
		m_InGame.StageClear();
		FLComTriggerMgr.root.Stop(true);
		ComBSMainPlayer.root.BSCharacter.SetCondition(DefineGamePlay.UNIT_CONDITION_TYPE.INVINCIBLE);
		ComBSMainPlayer.root.BSCharacter.AutoHunt.IsActive = false;
		BSControlMgr.Instance.ControlActionBitMask.SetTotal();
		BSControlMgr.Instance.CtrlLinkAttack.End();
		NGCCharacterMgr.Instance.ChaInfo.CurBlood = 0;
		ComBSMonster.StopAIFromViewMons();
		NGCTrapMgr.Instance.CollectTrapObject();
		NGCTrapMgr.Instance.AllTrapInactive();
		NGCTrapMgr.Instance.Clear();
	}

	/// <summary>
	/// Tutorial maps revert the tutorial character and go straight to the lobby without a server
	/// request. Story and special maps send their clear requests with the item position list. Other
	/// map types only set the guard.
	/// </summary>
	public void StageClear()
	{
		if (!m_IsStageClear)
		{
			if (ComBSMainPlayer.root.BSCharacter.RePosByBug != null)
			{
				ComBSMainPlayer.root.BSCharacter.RePosByBug.End();
			}
			m_IsStageClear = true;
			if (ComBSMainPlayer.root.BSCharacter.ChaAwake.IsAwaking)
			{
				ComBSMainPlayer.root.BSCharacter.SetAwake(false);
			}
			if (m_SelectedMap.MapType == DefineNGCGamePlay.MAP_TYPE.TUTORIAL)
			{
				NGCCharacterMgr.Instance.ChaTutorial.Revert();
				GoToLobbyAfterExit();
			}
			else if (m_SelectedMap.MapType == DefineNGCGamePlay.MAP_TYPE.STORY)
			{
				NGCWCFWebMapStoryClear item = new NGCWCFWebMapStoryClear(Instance.InGame.GetItemPosList);
				NGCWCFWebMgr.Instance.Process(item, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_CLEAR_SCENARIO);
			}
			else if (m_SelectedMap.MapType == DefineNGCGamePlay.MAP_TYPE.SPECAIL)
			{
				NGCWCFWebMapSpecialClear item2 = new NGCWCFWebMapSpecialClear(Instance.InGame.GetItemPosList);
				NGCWCFWebMgr.Instance.Process(item2, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_CLEAR_SPECIAL);
			}
		}
	}

	/// <summary>
	/// Joins the values with commas, e.g. [3, 7, 9] gives "3,7,9"; a null or empty list gives an
	/// empty string.
	/// </summary>
	public string makeGetItemListToString(List<int> list_)
	{
		string text = string.Empty;
		if (list_ == null || list_.Count == 0)
		{
			return text;
		}
		text = list_[0].ToString();
		for (int i = 1; i < list_.Count; i++)
		{
			text = string.Format("{0},{1}", text, list_[i]);
		}
		return text;
	}

	/// <summary>
	/// Event-map version of the clear lock: monster AI is left running and session refresh is kept.
	/// The UI step only hides the awake button.
	/// </summary>
	public void StageClearForEventMap()
	{
		m_InGame.StageClear();
		FLComTriggerMgr.root.Stop(true);
		ComBSMainPlayer.root.BSCharacter.SetCondition(DefineGamePlay.UNIT_CONDITION_TYPE.INVINCIBLE);
		BSControlMgr.Instance.ControlActionBitMask.SetTotal();
		BSControlMgr.Instance.CtrlLinkAttack.End();
		if (ComBSMainPlayer.root.BSCharacter.ChaAwake.IsAwaking)
		{
			ComBSMainPlayer.root.BSCharacter.SetAwake(false);
		}
		NGCCharacterMgr.Instance.ChaInfo.CurBlood = 0;
		NGCTrapMgr.Instance.CollectTrapObject();
		NGCTrapMgr.Instance.AllTrapInactive();
		NGCTrapMgr.Instance.Clear();
		TaskUIStageClearForSpecial();
	}

	public void StageClearWithoutComCha()
	{
		m_InGame.StageClearWithoutComCha();
	}

	/// <summary>
	/// Hides the result animation, then fills in and shows the stage result panel with the clear
	/// exp from the server; each panel is touched only if it exists.
	/// </summary>
	private void TaskUIStageClear(NGCInGameStoryModeResultValue resultVal, int clear_exp)
	{
		if (NGCUIInGamePanelResultAni.root != null)
		{
			NGCUIInGamePanelResultAni.root.SetActive(false);
		}
		if (NGCUIInGamePanelStageResult.root != null)
		{
			NGCUIInGamePanelStageResult.root.SetActive();
			NGCUIInGamePanelStageResult.root.SetValue(resultVal, m_SelectedMap.DBMap.MapType, clear_exp);
			NGCUIInGamePanelStageResult.root.show();
		}
		if (NGCUIInGamePanelPlay.root != null)
		{
			NGCUIInGamePanelPlay.root.ShowAwakeBtn(false);
		}
	}

	private void TaskUIStageClearForSpecial()
	{
		if (NGCUIInGamePanelPlay.root != null)
		{
			NGCUIInGamePanelPlay.root.ShowAwakeBtn(false);
		}
	}

	/// <summary>
	/// Always yields a zero delay.
	/// </summary>
	private void TaskUILevelUP(out float UIActionDelayTime_)
	{
		UIActionDelayTime_ = 0f;
	}

	private void TaskUIQuestComplete(float UIActionDelayTime_)
	{
		if (NGCUIInGamePanelStageResult.root != null)
		{
			NGCUIInGamePanelStageResult.root.TaskUIQuestComplete();
		}
	}

	private void TaskUIExitButton()
	{
	}

	/// <summary>
	/// Map types other than STORY, SPECAIL or TUTORIAL leave PlayMode unchanged.
	/// </summary>
	private void SetPlayMode()
	{
		if (m_SelectedMap.DBMap.MapType == DefineNGCGamePlay.MAP_TYPE.STORY)
		{
			NGCGameDocument.Instance.PlayMode = NGCGameDocument.PLAY_MODE.STORY;
		}
		else if (m_SelectedMap.DBMap.MapType == DefineNGCGamePlay.MAP_TYPE.SPECAIL)
		{
			NGCGameDocument.Instance.PlayMode = NGCGameDocument.PLAY_MODE.SPECIAL;
		}
		else if (m_SelectedMap.DBMap.MapType == DefineNGCGamePlay.MAP_TYPE.TUTORIAL)
		{
			NGCGameDocument.Instance.PlayMode = NGCGameDocument.PLAY_MODE.TUTORIAL;
		}
	}

	public void SetMapClearValue(NGCWCFWebResultStoryMapClear webData)
	{
	}

	/// <summary>
	/// Shows the death panel with the items collected so far, stops the scenario, then may start
	/// the story auto-start wait.
	/// </summary>
	public void Dead()
	{
		NGCUIInGamePanelDie.root.SetDropItem(m_InGame.GetItemList);
		NGCUIInGamePanelDie.root.SetActiveWithAlphaPanel(true);
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.InGame_Die;
		GameScenarioMgr.Instance.Stop();
		checkAutoStartEnabled();
	}

	/// <summary>
	/// Differs from GoToLobbyAfterExit only in the lobby callback; both save options before
	/// loading.
	/// </summary>
	public void ExitInGameFromStageClear()
	{
		NGCGameDocument.Instance.Option.SaveOption(false);
		NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOBBY, ComNGCSceneLobby.LoadResultFromStageClear, true, true);
	}

	public void GoToLobbyAfterExit()
	{
		NGCGameDocument.Instance.Option.SaveOption(false);
		NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOBBY, ComNGCSceneLobby.LoadResultScene, true, true);
	}

	/// <summary>
	/// Has no effect in PvP.
	/// </summary>
	public void PauseGame(bool isPause)
	{
		if (!DefineNGCGamePlay.IS_PVP())
		{
			if (isPause)
			{
				MyUtilUnitySystem.PauseFuntionWtihUnityTime();
			}
			else
			{
				MyUtilUnitySystem.ResumeFuntionWtihUnityTime();
			}
		}
	}

	/// <summary>
	/// Resets the scheduler, the clear guard and the run state so the next entry starts fresh.
	/// </summary>
	public void Clear()
	{
		TimeSchedulerMgr.Instance.init();
		m_IsStageClear = false;
		m_InGame.Clear();
	}

	/// <summary>
	/// Snapshot of the run for the result panel, combining run-state values with the map's time
	/// missions.
	/// </summary>
	private NGCInGameStoryModeResultValue GetStageClearResultValue()
	{
		return new NGCInGameStoryModeResultValue
		{
			m_IsGetStar = m_InGame.IsGetStar,
			m_StarCnt = m_InGame.StarCnt,
			m_StarMissionTime = m_SelectedMap.DBMap.TimeMissions,
			m_Exp = m_InGame.StageClearExp,
			m_MonDropGold = m_InGame.MonDropGold,
			m_MonDropItems = m_InGame.GetItemList,
			m_ClearTime = m_InGame.ClearTimeForClient,
			m_ClearItem = m_InGame.ClearReward
		};
	}

	public bool AutoStartWaitProcess
	{
		get
		{
			return m_AutoStartWaitProcess;
		}
		set
		{
			m_AutoStartWaitProcess = value;
		}
	}

	/// <summary>
	/// Acts only in story mode with map repeat and the auto-start option on. StoryMapRepeat is read
	/// again after the remaining-time check: if it is now false the end dialog shows, otherwise the
	/// auto-start wait coroutine starts.
	/// </summary>
	public void checkAutoStartEnabled()
	{
		if (NGCGameDocument.Instance.PlayMode != NGCGameDocument.PLAY_MODE.STORY || !NGCCharacterMgr.Instance.StoryMapRepeat || !NGCGameDocument.Instance.Option.IsOnAutoStartStoryMap)
		{
			return;
		}
		int out_min = default(int);
		int out_sec = default(int);
		int out_remain_cnt = default(int);
		NGCCharacterMgr.Instance.checkAutoStartRemainingTime(out out_min, out out_sec, out out_remain_cnt);
		if (!NGCCharacterMgr.Instance.StoryMapRepeat)
		{
			BSModalDlgMgr.root.ShowDlg(FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.AutoStart_End), BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
		}
		else
		{
			NGCUIInGameMgr.root.playAutoStartWaitCoroutine();
		}
	}

	public void stopAutoStartProcess()
	{
		if (NGCUIInGameMgr.root != null)
		{
			NGCUIInGameMgr.root.stopAutoStartWaitCoroutine();
		}
	}

	public void CheckStageClear()
	{
		m_InGame.CheckStageClear();
	}

	/// <summary>
	/// Saves options, resets local cash buffs, marks the repeat, and sends a new entry request.
	/// Special mode re-enters with difficulty 1, and any other mode sends a story entry.
	/// </summary>
	public void ReStart()
	{
		BSModalDlgMgr.root.autoRepeatPanel.Hide();
		NGCGameDocument.Instance.Option.SaveOption(false);
		NGCCharacterMgr.Instance.CashBuff.resetLocalCashBuffDataList();
		Instance.RepeatProcess = true;
		if (NGCGameDocument.Instance.Option.IsOnAutoStartStoryMap)
		{
			NGCGameDocument.Instance.Option.IsOnAutoHunt = true;
		}
		if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.SPECIAL)
		{
			int difficulty = 1;
			NGCWCFWebMapSpecialEntry item = new NGCWCFWebMapSpecialEntry(difficulty);
			NGCWCFWebMgr.Instance.Process(item, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_ENTRY_SPECIAL);
		}
		else
		{
			NGCWCFWebMapStoryEntry item2 = new NGCWCFWebMapStoryEntry();
			NGCWCFWebMgr.Instance.Process(item2, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_ENTRY_SCENARIO);
		}
	}
}
