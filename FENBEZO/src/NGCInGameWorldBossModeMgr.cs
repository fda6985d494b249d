/*
 * Runs one world-boss battle, from the entry request through the result screen, as a lazily
 * created singleton. GameSetting stores the session values, GameStart or GameRestart sends the
 * entry request, and GameLoad starts the loading scene. In the scene, Startup resets the player
 * and sets READY, and each outside call to Update runs the handler for the current state and then
 * UpdateTime. RUNNING checks the finish conditions against damage added through AccumDamgae. A
 * wait state then sends the clear report and parks in WAIT_REQ until outside code calls
 * ChangeState(RESULT), after which Result fills the panel and the state moves through FINISH to
 * EXIT_READY.
 */
using System;
using SolriRel;
using UnityEngine;

public class NGCInGameWorldBossModeMgr
{
	public const int WORLD_BOSS_NO_INTERVAL = 300000;
	/// <summary>
	/// Created on first read of Instance; the private constructor leaves that getter as the only
	/// way to get an object.
	/// </summary>
	private static volatile NGCInGameWorldBossModeMgr instance;
	/// <summary>
	/// Starts as NONE, which Update has no case for, so nothing runs until Startup or ChangeState
	/// sets a state.
	/// </summary>
	private NGCInGameWorldBossModeMgr.STATE_TYPE m_State;
	private string m_WorldBossUID;
	private string m_CharIdx;
	private int m_NameTextID;
	private int m_MapID;
	private int m_WorldBossNo;
	private int m_TargetDamage;
	/// <summary>
	/// Reset to zero in Ready and compared with m_TargetDamage each RUNNING frame; reaching the
	/// target ends the battle as CLEAR.
	/// </summary>
	private int m_AccumDamage;
	/// <summary>
	/// The Time.time value, in seconds, when Ready ran; the elapsed time from it is measured
	/// against m_GameTime, also read as seconds.
	/// </summary>
	private float m_StartTime;
	private int m_GameTime;
	/// <summary>
	/// An absolute tick value compared against ComNGCApp.root.BaseTime.Tick to get the countdown
	/// shown after the result.
	/// </summary>
	private long m_AliveTime;
	/// <summary>
	/// Seconds to stay in the current wait state, taken from the clear, fail or time-over setting
	/// when the battle ends.
	/// </summary>
	private float m_WaitTime;
	private float m_WaitStartTime;
	private bool m_isClear;
	private int m_SuccessCount;
	private int m_CurSuccessCount;
	private int m_AdmittanceCount;
	private int m_CurAdmittanceCount;
	private int m_BGMSoundID;
	public static NGCInGameWorldBossModeMgr Instance
	{
		get
		{
			if (NGCInGameWorldBossModeMgr.instance == null)
			{
				NGCInGameWorldBossModeMgr.instance = new NGCInGameWorldBossModeMgr();
			}
			return NGCInGameWorldBossModeMgr.instance;
		}
	}
	public int BGMSoundID
	{
		get
		{
			return this.m_BGMSoundID;
		}
		set
		{
			this.m_BGMSoundID = value;
		}
	}
	private NGCInGameWorldBossModeMgr()
	{
	}
	/// <summary>
	/// Only stores values; call it before GameStart, Startup or Result, since those read these
	/// fields. Damage and the clear flag are reset later by Ready, not here.
	/// </summary>
	public void GameSetting(string worldBossUID, string charIdx, int nameTextID, int mapID, int worldBossNo, int targetDamage, int gameTime, long aliveTime, int successCount, int curSuccessCount, int admittanceCount, int curAdmittanceCount)
	{
		this.m_WorldBossUID = worldBossUID;
		this.m_CharIdx = charIdx;
		this.m_NameTextID = nameTextID;
		this.m_MapID = mapID;
		this.m_WorldBossNo = worldBossNo;
		this.m_TargetDamage = targetDamage;
		this.m_GameTime = gameTime;
		this.m_AliveTime = aliveTime;
		this.m_SuccessCount = successCount;
		this.m_CurSuccessCount = curSuccessCount;
		this.m_AdmittanceCount = admittanceCount;
		this.m_CurAdmittanceCount = curAdmittanceCount;
	}
	public void GameStart()
	{
		NGCMapMgr.Instance.SelMapID = this.m_MapID;
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebMapWorldBossEntry(this.m_WorldBossUID, this.m_CharIdx, this.m_MapID), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_ENTRY_WORLDBOSS);
	}
	public void GameRestart()
	{
		// Clears the local cash-buff list before sending the same entry request that GameStart
		// sends.
		NGCCharacterMgr.Instance.CashBuff.resetLocalCashBuffDataList();
		NGCMapMgr.Instance.SelMapID = this.m_MapID;
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebMapWorldBossEntry(this.m_WorldBossUID, this.m_CharIdx, this.m_MapID), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_ENTRY_WORLDBOSS);
	}
	public void GameEnd()
	{
		// Reports the accumulated damage and the clear flag; it is reached only from the wait
		// states once their delay has passed.
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebMapWorldBossClear(this.m_CharIdx, this.m_AccumDamage, this.m_MapID, this.IsClear()), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.MAP_CLEAR_WORLDBOSS);
	}
	public void GameExit()
	{
		NGCGameDocument.Instance.Option.SaveOption(false);
		NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOBBY, new DelegateResourceResultFunc(ComNGCSceneLobby.LoadResultFromStageClear), true, true);
	}
	public void GameLoad()
	{
		// Set before the load starts, so code that runs during loading sees world-boss mode.
		NGCGameDocument.Instance.PlayMode = NGCGameDocument.PLAY_MODE.WORLD_BOSS;
		NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOADING, new DelegateResourceResultFunc(ComNGCSceneInGameLoading.LoadResultScene), false, true);
	}
	public void Update()
	{
		switch (this.m_State)
		{
		case NGCInGameWorldBossModeMgr.STATE_TYPE.READY:
			this.Ready();
			break;
		case NGCInGameWorldBossModeMgr.STATE_TYPE.RUNNING:
			this.Running();
			break;
		case NGCInGameWorldBossModeMgr.STATE_TYPE.WAIT_CLEAR:
			this.WaitClear();
			break;
		case NGCInGameWorldBossModeMgr.STATE_TYPE.WAIT_TIMEOVER:
			this.WaitTimeOver();
			break;
		case NGCInGameWorldBossModeMgr.STATE_TYPE.WAIT_FAIL:
			this.WaitFail();
			break;
		case NGCInGameWorldBossModeMgr.STATE_TYPE.WAIT_REQ:
			this.WaitReq();
			break;
		case NGCInGameWorldBossModeMgr.STATE_TYPE.RESULT:
			this.Result();
			break;
		case NGCInGameWorldBossModeMgr.STATE_TYPE.FINISH:
			this.Finish();
			break;
		case NGCInGameWorldBossModeMgr.STATE_TYPE.EXIT_READY:
			this.ExitReady();
			break;
		}
		// Runs after the state handler every frame but only acts in EXIT_READY.
		this.UpdateTime();
	}
	private void UpdateTime()
	{
		if (this.m_State == NGCInGameWorldBossModeMgr.STATE_TYPE.EXIT_READY)
		{
			// Ticks are 100 ns, so a gap of 36,000,000,000 yields 1:00:00. A negative gap shows
			// 0:00:00, and Hours leaves out whole days.
			long num = this.m_AliveTime - ComNGCApp.root.BaseTime.Tick;
			TimeSpan timeSpan = new TimeSpan(num);
			int hours = 0;
			int minutes = 0;
			int seconds = 0;
			if (num >= 0L)
			{
				hours = timeSpan.Hours;
				minutes = timeSpan.Minutes;
				seconds = timeSpan.Seconds;
			}
			if (NGCUIInGamePanelWorldBossResult.root != null)
			{
				NGCUIInGamePanelWorldBossResult.root.ApplyRltRemainTime(hours, minutes, seconds);
			}
		}
	}
	public void Startup()
	{
		NGCGameSessionRefreshMgr.Create();
		NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEPlayOption_CompleteDownLoad");
		if (NGCGameDocument.Instance.Option.IsOnAutoHunt)
		{
			NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEAutoBattleOn");
		}
		else
		{
			NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEAutoBattleOff");
		}
		// Restores full hit points, clears awakening, awake status and buffs, and resets every
		// skill cooldown before the fight starts.
		if (ComBSMainPlayer.root != null && ComBSMainPlayer.root.BSCharacter != null)
		{
			ComBSCharacter bSCharacter = ComBSMainPlayer.root.BSCharacter;
			if (bSCharacter != null)
			{
				bSCharacter.ChangeHitPoint(bSCharacter.maxHitPoint, false, 0);
				bSCharacter.SetAwakeWithoutFsm(false, true, false);
				bSCharacter.UnitStatus.ClearAwakeStatus();
				bSCharacter.UnitStatus.ClearBuffMutiple();
				NGCUIInGamePanelPlay.root.ResetCoolTimeAll();
			}
		}
		this.WakeUpTrigger();
		// The trigger fires first, then READY makes the next Update run Ready once.
		this.ChangeState(NGCInGameWorldBossModeMgr.STATE_TYPE.READY);
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.InGame_Enter;
	}
	private void Ready()
	{
		// Ready runs for a single frame: it records the start time and clears damage and the clear
		// flag, then moves straight to RUNNING.
		this.m_StartTime = Time.time;
		this.m_AccumDamage = 0;
		this.m_isClear = false;
		NGCUIInGamePanelWorldBossResult.root.EnableInGameObject();
		NGCUIInGamePanelWorldBossResult.root.ApplyInAchievementRate(this.m_CurSuccessCount, this.m_SuccessCount);
		this.ChangeState(NGCInGameWorldBossModeMgr.STATE_TYPE.RUNNING);
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.InGame_Process;
	}
	private void Running()
	{
		NGCInGameWorldBossModeMgr.FINISH_TYPE finishCondition = this.GetFinishCondition();
		if (finishCondition != NGCInGameWorldBossModeMgr.FINISH_TYPE.RUNNING)
		{
			if (finishCondition == NGCInGameWorldBossModeMgr.FINISH_TYPE.CLEAR)
			{
				// The success count rises only on a clear, while the admittance count below rises
				// on every kind of finish.
				this.m_CurSuccessCount++;
				this.m_isClear = true;
				this.m_WaitTime = NGCDataMgr.Instance.DataVar.inGame.worldBossModeInfo.waitTimeClear;
				this.m_WaitStartTime = Time.time;
				if (NGCUIInGamePanelWorldBossResult.root != null)
				{
					NGCUIInGamePanelWorldBossResult.root.SwitchingEnableObject(NGCUIInGamePanelWorldBossResult.DRAW_TYPE.DRAW_CLEAR);
				}
				// The session refresh manager created in Startup is released on every finish path.
				NGCGameSessionRefreshMgr.Release();
				this.ChangeState(NGCInGameWorldBossModeMgr.STATE_TYPE.WAIT_CLEAR);
			}
			else if (finishCondition == NGCInGameWorldBossModeMgr.FINISH_TYPE.FAIL)
			{
				this.m_WaitTime = NGCDataMgr.Instance.DataVar.inGame.worldBossModeInfo.waitTimeFail;
				this.m_WaitStartTime = Time.time;
				if (NGCUIInGamePanelWorldBossResult.root != null)
				{
					NGCUIInGamePanelWorldBossResult.root.SwitchingEnableObject(NGCUIInGamePanelWorldBossResult.DRAW_TYPE.DRAW_FAIL);
				}
				NGCGameSessionRefreshMgr.Release();
				this.ChangeState(NGCInGameWorldBossModeMgr.STATE_TYPE.WAIT_FAIL);
			}
			else if (finishCondition == NGCInGameWorldBossModeMgr.FINISH_TYPE.TIMEOVER)
			{
				this.m_WaitTime = NGCDataMgr.Instance.DataVar.inGame.worldBossModeInfo.waitTimeTimeOver;
				this.m_WaitStartTime = Time.time;
				if (NGCUIInGamePanelWorldBossResult.root != null)
				{
					NGCUIInGamePanelWorldBossResult.root.SwitchingEnableObject(NGCUIInGamePanelWorldBossResult.DRAW_TYPE.DRAW_TIMEOVER);
				}
				NGCGameSessionRefreshMgr.Release();
				this.ChangeState(NGCInGameWorldBossModeMgr.STATE_TYPE.WAIT_TIMEOVER);
			}
			this.m_CurAdmittanceCount++;
			// Makes the player invincible, locks controls and stops monster AI so the battle stays
			// halted during the wait.
			this.StopChaAction();
			ComBSMonster.StopAIFromViewMons();
		}
		// Updates the on-screen timer on every RUNNING frame, including the frame on which a
		// finish is found.
		NGCUIInGamePanelWorldBossResult.root.ApplyInTimer(this.GetGameTimer());
	}
	private void StopChaAction()
	{
		if (ComBSMainPlayer.root != null && ComBSMainPlayer.root.BSCharacter != null)
		{
			ComBSMainPlayer.root.BSCharacter.SetCondition(DefineGamePlay.UNIT_CONDITION_TYPE.INVINCIBLE);
			BSControlMgr.Instance.ControlActionBitMask.SetTotal();
			BSControlMgr.Instance.CtrlLinkAttack.End();
			ComBSMainPlayer.root.BSCharacter.AutoHunt.IsActive = false;
		}
	}
	private void Finish()
	{
		// FINISH lasts one frame. EXIT_READY does nothing in its handler, so only UpdateTime's
		// countdown goes on.
		this.ChangeState(NGCInGameWorldBossModeMgr.STATE_TYPE.EXIT_READY);
	}
	private void ExitReady()
	{
	}
	private void WaitClear()
	{
		// With waitTimeClear set to 3, the branch fires on the first frame more than 3 seconds
		// after the finish. The switch to WAIT_REQ then keeps GameEnd from being sent twice.
		float num = Time.time - this.m_WaitStartTime;
		if (num > this.m_WaitTime)
		{
			this.GameEnd();
			this.ChangeState(NGCInGameWorldBossModeMgr.STATE_TYPE.WAIT_REQ);
		}
	}
	private void WaitTimeOver()
	{
		float num = Time.time - this.m_WaitStartTime;
		if (num > this.m_WaitTime)
		{
			this.GameEnd();
			this.ChangeState(NGCInGameWorldBossModeMgr.STATE_TYPE.WAIT_REQ);
		}
	}
	private void WaitFail()
	{
		float num = Time.time - this.m_WaitStartTime;
		if (num > this.m_WaitTime)
		{
			this.GameEnd();
			this.ChangeState(NGCInGameWorldBossModeMgr.STATE_TYPE.WAIT_REQ);
		}
	}
	/// <summary>
	/// Stays here until outside code calls ChangeState, normally with RESULT.
	/// </summary>
	private void WaitReq()
	{
	}
	private void Result()
	{
		// Ends RePosByBug on the player only when each link in the chain exists.
		if (ComBSMainPlayer.root != null && ComBSMainPlayer.root.BSCharacter != null && ComBSMainPlayer.root.BSCharacter.RePosByBug != null)
		{
			ComBSMainPlayer.root.BSCharacter.RePosByBug.End();
		}
		NGCUIInGamePanelWorldBossResult.root.SwitchingEnableObject(NGCUIInGamePanelWorldBossResult.DRAW_TYPE.DRAW_RESULT);
		NGCUIInGamePanelWorldBossResult.root.ApplyRltTargetDamage(this.m_TargetDamage);
		NGCUIInGamePanelWorldBossResult.root.ApplyRltAccumDamage(this.m_AccumDamage, this.m_isClear);
		NGCUIInGamePanelWorldBossResult.root.ApplyRltAchievementRate(this.m_CurSuccessCount, this.m_SuccessCount);
		NGCUIInGamePanelWorldBossResult.root.ApplyRltAdmittanceCount(this.m_CurAdmittanceCount, this.m_AdmittanceCount);
		NGCUIInGamePanelWorldBossResult.root.ApplyRltClearTerms(this.m_SuccessCount);
		NGCUIInGamePanelWorldBossResult.root.ApplyRltBossName(FLLocalizeMgr.Instance.Find(this.m_NameTextID));
		// Result fills the panel once, then hands over to FINISH.
		this.ChangeState(NGCInGameWorldBossModeMgr.STATE_TYPE.FINISH);
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.InGame_Result;
	}
	private NGCInGameWorldBossModeMgr.FINISH_TYPE GetFinishCondition()
	{
		// The checks run in order, so if the target damage is reached on the same frame the
		// player's hit points drop to zero, CLEAR wins over FAIL.
		if (this.m_AccumDamage >= this.m_TargetDamage)
		{
			return NGCInGameWorldBossModeMgr.FINISH_TYPE.CLEAR;
		}
		if (ComBSMainPlayer.root != null && ComBSMainPlayer.root.BSCharacter != null)
		{
			ComBSCharacter bSCharacter = ComBSMainPlayer.root.BSCharacter;
			if (bSCharacter != null && bSCharacter.curHitPoint <= 0)
			{
				return NGCInGameWorldBossModeMgr.FINISH_TYPE.FAIL;
			}
		}
		// With m_GameTime at 180, a start at 10.0 and a current time of 190.0, the elapsed time is
		// 180, which is at least 180, so the result is TIMEOVER.
		float num = Time.time - this.m_StartTime;
		if (num >= (float)this.m_GameTime)
		{
			return NGCInGameWorldBossModeMgr.FINISH_TYPE.TIMEOVER;
		}
		return NGCInGameWorldBossModeMgr.FINISH_TYPE.RUNNING;
	}
	/// <summary>
	/// Adds the amount whatever the current state. The total is read by GetFinishCondition and sent
	/// by GameEnd.
	/// </summary>
	public void AccumDamgae(int damage)
	{
		this.m_AccumDamage += damage;
	}
	public int GetGameTimer()
	{
		// The elapsed time is cut to whole seconds: a limit of 180 with 12.7 seconds gone shows
		// 168.
		return this.m_GameTime - (int)(Time.time - this.m_StartTime);
	}
	/// <summary>
	/// Public, so outside code can move the machine on from WAIT_REQ or any other state.
	/// </summary>
	public void ChangeState(NGCInGameWorldBossModeMgr.STATE_TYPE state)
	{
		this.m_State = state;
	}
	private void WakeUpTrigger()
	{
		// The boss number from GameSetting picks the map row. If there is no row, no trigger
		// fires.
		NGCDBWorldBossMap nGCDBWorldBossMap = NGCDataMgr.Instance.DBWorldBossMapDic.Get(this.m_WorldBossNo);
		if (nGCDBWorldBossMap != null)
		{
			FLComTriggerMgr.root.DoAction(nGCDBWorldBossMap.TRIGGER_ID);
		}
	}
	public string SceneName()
	{
		// Returns an empty string when no map row exists for the current boss number.
		string result = string.Empty;
		NGCDBWorldBossMap nGCDBWorldBossMap = NGCDataMgr.Instance.DBWorldBossMapDic.Get(this.m_WorldBossNo);
		if (nGCDBWorldBossMap != null)
		{
			result = nGCDBWorldBossMap.SCENE_RES_NAME;
		}
		return result;
	}
	public string MapName()
	{
		string result = string.Empty;
		NGCDBWorldBossMap nGCDBWorldBossMap = NGCDataMgr.Instance.DBWorldBossMapDic.Get(this.m_WorldBossNo);
		if (nGCDBWorldBossMap != null)
		{
			result = nGCDBWorldBossMap.MAP_RES_NAME;
		}
		return result;
	}
	public int GetMapID()
	{
		// Returns 0 when no map row is found.
		int result = 0;
		NGCDBWorldBossMap nGCDBWorldBossMap = NGCDataMgr.Instance.DBWorldBossMapDic.Get(this.m_WorldBossNo);
		if (nGCDBWorldBossMap != null)
		{
			result = nGCDBWorldBossMap.MAP_ID;
		}
		return result;
	}
	public NGCMap GetMap()
	{
		NGCMap nGCMap = null;
		// Uses the map id from the data row, not the m_MapID passed to GameSetting.
		nGCMap = NGCMapMgr.Instance.GetMap(this.GetMapID());
		return nGCMap;
	}
	public bool IsClear()
	{
		return this.m_isClear;
	}
	public enum FINISH_TYPE
	{
		FAIL,
		CLEAR,
		TIMEOVER,
		/// <summary>
		/// RUNNING here means that none of the three finish conditions has been met yet.
		/// </summary>
		RUNNING
	}
	public enum STATE_TYPE
	{
		NONE,
		READY,
		RUNNING,
		WAIT_CLEAR,
		WAIT_TIMEOVER,
		WAIT_FAIL,
		WAIT_REQ,
		RESULT,
		FINISH,
		EXIT_READY
	}
}
