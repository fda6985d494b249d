/*
 * Runs the tower-defense play mode as one shared state machine. GameSetting and GameStart prepare
 * the floor and send the entry request. PreStartup and Startup then set up the loaded map, and the
 * owner's repeated calls to Update step through waves, clear or fail, and the result screen.
 * Floor, wave and kill counters live here, while tower HP lives in NGCInGameDefenseTowerMgr and is
 * read in GetFinishCondition. Every timed state reads the shared pair m_WaitTime and
 * m_WaitStartTime, so both are set before ChangeState enters WAIT_WAVE, WAIT_CLEAR, WAIT_FAIL or
 * WAIT_TOWER_ANI.
 */
using UnityEngine;
using System;
using static DefineNGCGamePlay;

public class NGCInGameDefenseModeMgr
{
	/// <summary>
	/// Created on the first read of Instance and reused afterwards, so every field below keeps its
	/// value from floor to floor until something overwrites it.
	/// </summary>
	private static volatile NGCInGameDefenseModeMgr instance;

	/// <summary>
	/// Returned by GetFinishCondition on each RUNNING frame; RUNNING means keep playing.
	/// </summary>
	public enum FINISH_TYPE
		{
		CLEAR,   // 클리어
		FAIL,    // 실패
		RUNNING, // 진행중 (아무것도 아님)
	};

	/// <summary>
	/// Update has no case for NONE, and the handlers for WAIT_REQ and EXIT_READY are empty, so in
	/// those states the machine holds until outside code calls ChangeState or one of the Game
	/// methods.
	/// </summary>
	public enum STATE_TYPE
	{
		NONE,
		READY,             // 준비중
		RUNNING,           // 진행중
		WAIT_WAVE,         // 다음 웨이브 기다리는중
		WAIT_CLEAR,        // 클리어 기다리는 중 
		WAIT_FAIL,         // 실패 기다리는중 
		WAIT_REQ,          // 서버 연결 대기중 
		WAIT_TOWER_ANI,    // 타워 애니 출력 기다리는 중 

		CAMERA_MOVE_START, // 카메라 이동 시작
		CAMERA_MOVING,     // 카메라 이동 중 
		CAMERA_MOVE_END,   // 카메라 이동 끝

		RESULT,            // 결과
		FINISH,            // 끝

		EXIT_READY,        // 나가기전  준비
	};

	public const int FLOOR_NO_INTERVAL = 400000;

	// 상태
	private STATE_TYPE m_State;

	// 정보
	private int m_BestFloor; // 최고층
	private int m_CurFloor;  // 현재 층
	/// <summary>
	/// Set only in Result, from the best floor and the floor just played, capped at maxFloor.
	/// </summary>
	private int m_NextFloor; // 다음 층 (실제 층)
	private int m_CurWave;   // 현재 웨이브
	/// <summary>
	/// Filled in PreStartup from the length of the map's spawn list.
	/// </summary>
	private int m_TargetKillCount;  // 목표 킬수
	private int m_CurKillCount;     // 현재 킬수

	// 대기
	private float m_WaitTime;
	/// <summary>
	/// A wait ends on the first Update in which Time.time minus this value exceeds m_WaitTime.
	/// </summary>
	private float m_WaitStartTime;

	/// <summary>
	/// Set by Despawn and cleared by InitWave at every Startup; while it is true,
	/// GetFinishCondition reports CLEAR.
	/// </summary>
	private bool m_isDespawn;
	/// <summary>
	/// Set only when a floor is cleared above m_BestFloor, reset only by InitGame, and read by
	/// Result.
	/// </summary>
	private bool m_isNewRecord;

	// 사운드
	private int m_BGMSoundID;


	// 혈액
	private int m_CurBlood;
	// 각성
	private NGCChaAwake.STATE m_AwakeState;
	
	// 자동 전투
	private bool m_isAutoHunt;
	
	/// <summary>
	/// Last item parsed by ClearRewardItems; m_IsReward selects the reward clear screen and is
	/// reset by InitFloor.
	/// </summary>
	private NGCWCFWebRewardTempItemVo m_ItemInfoVo;
	private bool m_IsReward;

	
	// 카메라
	private Vector3 m_CamStart;
	/// <summary>
	/// Filled by CameraMoveStart and read by CameraMoving: the direction is a unit vector, the
	/// velocity is in units per second of Time.time, and m_CamTime is the start time.
	/// </summary>
	private Vector3 m_CamTarget;
	private Vector3 m_CamDirection;
	private float m_CamVelocity;
	private float m_CamTime;

	
	private NGCInGameDefenseModeMgr()
	{

	}


	//------------------------------------------------------------------
	// 인스턴스
	//------------------------------------------------------------------
	public static NGCInGameDefenseModeMgr Instance
	{
		get
        {
			if (instance == null)
			{
				instance = new NGCInGameDefenseModeMgr();
			}
			return instance;
		}
	}

	///
	/// 현재 층
	///
	public int curFloor
	{
		get 
		{
			return m_CurFloor;
		}
	}

	///
	/// 현재 웨이브
	///
	public int curWave
	{
		get 
		{
			return m_CurWave;
		}
	}

	///
	/// 배경음 아이디
	///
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


	//------------------------------------------------------------------
	// GameSetting 관련
	//------------------------------------------------------------------
	/// <summary>
	/// 디펜스 게임 셋팅
	/// </summary>
	/// <param name="_bestFloor">최고기록 층</param>
	/// <param name="_curFloor">현재 층</param>
	/// <param name="_maxTowerHP">최대 타워 HP</param>
	/// <param name="_curTowerHP">현재 타워 HP</param>
	public void GameSetting(int _bestFloor, int _curFloor, int _maxTowerHP, int _curTowerHP)
	{
		InitGame();

		m_BestFloor = _bestFloor;
		// A floor of 0 or below becomes 1, so later table lookups use floor 1 or above.
		m_CurFloor = Mathf.Max(1, _curFloor); // 보정
		
		NGCInGameDefenseTowerMgr.Instance.GameSetting(_maxTowerHP, _curTowerHP);
	}


	///
	/// 디펜스 게임 시작
	///
	public void GameStart()
	{
		// Sets the wave to 1, clears the kill count and reward flag, and refills tower HP before
		// the map is chosen.
		InitFloor();

		// 테이블에서 floor 를 이용해서 맵 아이디를 얻는다.
		NGCDBDefenseMap dbInfo = NGCDataMgr.Instance.DBDefenseMapDic.Get(m_CurFloor);
		NGCMapMgr.Instance.SelMapID = dbInfo.MAP_ID;

		// 입장 패킷 요청
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebMapDefenseEntry(m_CurFloor), WCFWEB_PROTOCOL_ID.MAP_ENTRY_DEFENCE);
	}

	/// <summary>
	/// web에 요청할시 호출되는 함수
	/// </summary>
	public void GameWebStart()
	{
		// web에서 현재층을 null로 가져와서 현재층에서 다음층으로 표시중이므로
		// Rt 표시용을 +1 해서 처리해준다.
		m_CurFloor += 1;


		// 최대 넘어갔는지 확인
		if (!IsOverFloor(m_CurFloor) == true)
		{
			// Reached only while the incremented floor is within maxFloor. With maxFloor 50, floor
			// 49 becomes 50 and is entered, while floor 50 becomes 51 and goes to RESULT.
			InitFloor();

			// 테이블에서 floor 를 이용해서 맵 아이디를 얻는다.
			NGCDBDefenseMap dbInfo = NGCDataMgr.Instance.DBDefenseMapDic.Get(m_CurFloor);
			NGCMapMgr.Instance.SelMapID = dbInfo.MAP_ID;
			
			// 입장 패킷 요청
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebMapDefenseEntry(m_CurFloor, true), WCFWEB_PROTOCOL_ID.MAP_ENTRY_DEFENCE);
		}
		else
		{
			// No entry request is sent here, and m_CurFloor stays one above maxFloor; Result
			// clamps the best and next floor back to maxFloor.
			ChangeState(STATE_TYPE.RESULT);
		}
	}

	///
	/// 처음부터 다시하기 요청
	///
	public void GameRestart()
	{
		// Replays the same m_CurFloor: the player's HP, awakening, buffs and skill cooldowns are
		// reset together with the floor counters.
		InitFloor();
		ResetCharacter();

		// 장비 초기화
		NGCCharacterMgr.Instance.ChaEquip.UnEquipItem(EQUIP_TYPE.FRIEND);

		// 테이블에서 floor 를 이용해서 맵 아이디를 얻는다.
		NGCDBDefenseMap dbInfo = NGCDataMgr.Instance.DBDefenseMapDic.Get(m_CurFloor);
		NGCMapMgr.Instance.SelMapID = dbInfo.MAP_ID;
		
		NGCCharacterMgr.Instance.CashBuff.resetLocalCashBuffDataList();
		
		NGCCharacterMgr.Instance.ChaFriend.UseEndFriendDelegate();

		// 입장 패킷 요청
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebMapDefenseEntry(m_CurFloor), WCFWEB_PROTOCOL_ID.MAP_ENTRY_DEFENCE);
	}

	///
	/// 결과 요청
	///
	public void GameEnd()
	{
		NGCCharacterMgr.Instance.ChaFriend.UseEndFriendDelegate();

		// The clear flag comes from IsClear, which compares kills with the target, no matter
		// whether the clear or the fail path led here.
		int killCount = m_CurKillCount;

		// 결과 패킷 요청
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebMapDefenseClear(IsClear(), killCount, m_CurFloor), WCFWEB_PROTOCOL_ID.MAP_CLEAR_DEFENCE);
	}

	///
	/// 게임 종료
	///
	public void GameExit()
	{
		NGCGameDocument.Instance.Option.SaveOption(false);

		// 장비 초기화
		NGCCharacterMgr.Instance.ChaEquip.UnEquipItem(EQUIP_TYPE.FRIEND);

		NGCResMgr.Instance.LoadSet( NGCResMgr.PROC_SET_TYPE.SCENE_LOBBY,
		                            ComNGCSceneLobby.LoadResultFromStageClear,
		                            true);



	}


	///
	/// 게임 로드
	///
	public void GameLoad()
	{
		// The play mode is marked as defense before the loading scene set starts.
		NGCGameDocument.Instance.PlayMode = NGCGameDocument.PLAY_MODE.DEFENSE;

		NGCResMgr.Instance.LoadSet( NGCResMgr.PROC_SET_TYPE.SCENE_LOADING,
		                            ComNGCSceneInGameLoading.LoadResultScene,
		                            false);
	}

	///
	/// 업데이트
	///
	public void Update()
	{
		// This is a plain class, so Update runs only when its owner calls it. Each handler ends
		// with ChangeState, so the handler for the new state runs on the next call.
		switch (m_State)
		{
		case STATE_TYPE.READY:
			Ready();
			break;
		case STATE_TYPE.RUNNING:
			Running();
			break;
		case STATE_TYPE.WAIT_WAVE:
			WaitWave();
			break;




		//-------------------------------------
		// 클리어
		case STATE_TYPE.WAIT_CLEAR:
			WaitClear();
			break;

		case STATE_TYPE.WAIT_FAIL:
			WaitFail();
			break;

		case STATE_TYPE.WAIT_REQ:
			WaitReq();
			break;

		case STATE_TYPE.WAIT_TOWER_ANI:
			WaitTowerAni();
			break;

		//-------------------------
		// 카메라 이동
		case STATE_TYPE.CAMERA_MOVE_START:
			CameraMoveStart();
			break;

		case STATE_TYPE.CAMERA_MOVING:
			CameraMoving();
			break;
			
		case STATE_TYPE.CAMERA_MOVE_END:
			CameraMoveEnd();
			break;

		//-------------------------
		// 결과
		case STATE_TYPE.RESULT:
			Result();
			break;

		case STATE_TYPE.FINISH:
			Finish();
			break;

		//---------------------------------
		// 나가기
		case STATE_TYPE.EXIT_READY:
			ExitReady();
			break;
		}
	}





	// 게임 초기화
	private void InitGame()
	{
		// 혈액
		m_CurBlood = 0;
		 
		// 각성
		m_AwakeState = NGCChaAwake.STATE.STOP;

		// 최고 기록
		m_isNewRecord = false;
	}


	// 층 초기회
	private void InitFloor()
	{
		// 웨이브
		m_CurKillCount = 0;
		// The kill count is cleared only here, so kills add up across all waves of one floor.
		m_CurWave = 1;

		// Without this reset, the reward clear screen of an earlier floor would show again,
		// because Running reads m_IsReward.
		m_IsReward = false;

		// 타워 체력
		NGCInGameDefenseTowerMgr.Instance.ResetCurHP();
	}

	// 웨이브 초기화
	private void InitWave()
	{
		// Runs at every Startup, so a Despawn from the previous wave does not end the new one.
		m_isDespawn = false;
	}






	// 캐릭터 초기화
	private void ResetCharacter()
	{
		if ( ComBSMainPlayer.root != null &&
             ComBSMainPlayer.root.BSCharacter != null )
		{
			ComBSCharacter character = ComBSMainPlayer.root.BSCharacter;
			
			if ( character != null )			
			{			
				// Refills HP to the maximum, leaves awakening without going through the FSM,
				// clears awake status and buffs, then resets all UI cooldowns.
				character.ChangeHitPoint(character.maxHitPoint, false, 0);
				
				character.SetAwakeWithoutFsm(false, true, false);
				character.UnitStatus.ClearAwakeStatus();
				character.UnitStatus.ClearBuffMutiple();

				NGCUIInGamePanelPlay.root.ResetCoolTimeAll();
			}		
		}
	}



	// 각성
	private void ResetAwakeState()
	{
		if ( ComBSMainPlayer.root != null &&
             ComBSMainPlayer.root.BSCharacter != null )
		{
			ComBSCharacter character = ComBSMainPlayer.root.BSCharacter;

			if ( character != null )
			{
				// m_AwakeState and m_CurBlood hold the values saved by the CLEAR branch of
				// Running. An awakening that was active is applied again and the blood is
				// restored, then the gauge is stopped until RestartAwakeState resumes it before
				// the first wave.
				if ( m_AwakeState == NGCChaAwake.STATE.AWAKING )
				{
					character.SetAwakeWithoutFsm(true, true, true);
				}

				character.ChaAwake.SetCurBlood(m_CurBlood);
				
				character.ChaAwake.Stop();

			}
		}
	}
	
	// 각성
	private void RestartAwakeState()
	{
		if ( ComBSMainPlayer.root != null &&
             ComBSMainPlayer.root.BSCharacter != null )
		{
			ComBSCharacter character = ComBSMainPlayer.root.BSCharacter;

			if ( character != null )
			{
				bool isImmortal = false;

                // Resume is skipped while any buff with Effect_ID 7 is on the character; the loop
                // stops at the first match.
                foreach (BSBuff buff in character.UnitBuff.BuffList)
				{
					if(buff != null)
					{
						if(buff.DBBuffInfo.Effect_ID == 7)	// 7: 화염의사도 의 불사의 가호
						{
							isImmortal = true;
							break;
						}
					}
				}
				
				if(isImmortal == false)
				{
					character.ChaAwake.Resume();
				}
			}
		}		
	}

	// 오토헌트
	private void ResetAutoHunt()
	{
		if ( ComBSMainPlayer.root != null &&
			ComBSMainPlayer.root.BSCharacter != null )
		{
			ComBSCharacter character = ComBSMainPlayer.root.BSCharacter;

			if ( character != null )
			{
				// m_isAutoHunt holds the value captured at the last floor clear; this method only
				// ever sends the on message.
				if ( m_isAutoHunt )
				{
					NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEAutoBattleOn");
				}
			}
		}
	}


	///
	/// 맵 준비 상태
	///
	public void PreStartup()
	{
		// 초기화
		NGCGameSessionRefreshMgr.Create();

		// 준비 중에는 각성 버튼이 보이면 안됩니다. 표시 초기화하고 각성 상태는 가지고 있습니다.
		ResetAwakeState();

		// 준비 중에 오토헌트 버튼이 보이면 안됩니다.
		ResetAutoHunt();

		// 타워
		NGCInGameDefenseTowerMgr.Instance.FindTowerObject();
		
		// 목표 킬수 세팅
		m_TargetKillCount = FLComSpawnMgr.root.SpawnList.Length;
		
		// UI ON   
		NGCUIInGamePanelDefenseResult.root.EnablePanel();        // 패널 On
		NGCUIInGamePanelDefenseResult.root.EnableReadyObject();  // ready 보이도록
		NGCUIInGamePanelDefenseResult.root.EnableInGameObject(); // 인게임중 오브젝트 On

		// 정보 출력
		NGCUIInGamePanelDefenseResult.root.ApplyInCurFloor(m_CurFloor);
		// m_TargetKillCount counts one kill per spawn entry of the map and is not changed between
		// waves.
		NGCUIInGamePanelDefenseResult.root.ApplyInKillCount(m_CurKillCount, m_TargetKillCount);
		NGCUIInGamePanelDefenseResult.root.EnableHPObject();
		NGCUIInGamePanelDefenseResult.root.ApplyHP(NGCInGameDefenseTowerMgr.Instance.curTowerHP, NGCInGameDefenseTowerMgr.Instance.maxTowerHP);
		
	}

	///
	/// 맵 시작
	///
	public void Startup()
	{
		// 효과음 제거
		NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEPlayOption_CompleteDownLoad");

		// Runs at map start and again from Running for every later wave, so it resets only
		// wave-level state.
		InitWave();

		//---------------------------------------
		// 대기시간
		m_WaitTime = NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.waitTimeWave;
		// Starts a countdown of waitTimeWave seconds in WAIT_WAVE before the wave's trigger fires.
		m_WaitStartTime = Time.time;



		// 오토헌트
		if (NGCGameDocument.Instance.Option.IsOnAutoHunt == true)
		{
			// Here auto-hunt follows the saved option, replacing whatever ResetAutoHunt applied in
			// PreStartup.
			m_isAutoHunt = true;
			NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEAutoBattleOn");
		}
		else
		{
			m_isAutoHunt = false;
			NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEAutoBattleOff");
		}


		// UI

		// GUI 제거
		NGCUIInGamePanelDefenseResult.root.DisableReadyObject();

		// GUI Wave 출력
		NGCUIInGamePanelDefenseResult.root.EnableWaveObject();
		NGCUIInGamePanelDefenseResult.root.ApplyWave(m_CurWave);



		// 상태 변경
		ChangeState(STATE_TYPE.WAIT_WAVE);

		
		//---------------------------------------
		// ENTER
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.InGame_Enter;
	}


	///
	/// 준비 상태 => 시간 초기화 (카운터초 등등 필요할때 사용하기 위해서)
	///
	private void Ready()
	{
		// Runs for a single call: it resumes camera control, fires the current wave's spawn
		// trigger and enters RUNNING.
		BSControlMgr.Instance.ResumeCamera();

		//---------------------------------------
		// 트리거 깨우기
		WakeUpTrigger();

		// 상태 변경
		ChangeState(STATE_TYPE.RUNNING);


		//---------------------------------------
		// IN_PROCESS
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.InGame_Process;
	}

	///
	/// 우선 순위대로
	///
	private void Running()
	{
		// FINISH_TYPE.RUNNING has no case, so a frame still in play does nothing here.
		FINISH_TYPE ret = GetFinishCondition();

		switch (ret)
		{
		case FINISH_TYPE.CLEAR:
			{
				// 웨이브가 끝났을 경우

				// 다음 웨이브?
				if (IsOverWave(m_CurWave+1) == false)
				{
					// With maxWave 3, clearing wave 2 tests 3, which is within range, so the wave
					// becomes 3 and Startup restarts the countdown. Clearing wave 3 tests 4, which
					// ends the floor.
					m_CurWave++;

					Startup();
				}
				else
				{
					// 마지막 웨이브 넘어감 => 클리어
					// 최고층 갱신
					if (m_BestFloor < m_CurFloor)
					{
						// The test is strictly greater, so clearing the best floor again is not a
						// new record.
						m_isNewRecord = true;
					}

					//---------------
					// 혈 + 각성

					if ( ComBSMainPlayer.root != null &&
                        ComBSMainPlayer.root.BSCharacter != null ) {

						ComBSCharacter character = ComBSMainPlayer.root.BSCharacter;
						if ( character != null )
						{
							// Blood, awakening state and auto-hunt are saved so that
							// ResetAwakeState and ResetAutoHunt can carry them to the next floor's
							// map.
							m_CurBlood = character.ChaAwake.CurBlood;
							m_AwakeState = character.ChaAwake.State;
							
							character.ChaAwake.Stop();
							character.UnitStatus.ClearAwakeStatus();
							character.UnitStatus.ClearBuffMutiple();

							//-------------
							// 오토헌트
							m_isAutoHunt = character.AutoHunt.IsActive;
						}
					}


					//-------------------------------------
					// 대기시간
					m_WaitTime = NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.waitTimeClear;
					// Starts a countdown of waitTimeClear seconds in WAIT_CLEAR; WaitClear updates
					// the shown seconds each frame.
					m_WaitStartTime = Time.time;
					
					// GUI Clear로 변경
					// GUI

					if(m_IsReward == false)
					{
						// m_IsReward is set by ClearRewardItems; without it the plain clear view
						// is shown.
						NGCUIInGamePanelDefenseResult.root.SwitchingEnableObject(NGCUIInGamePanelDefenseResult.DRAW_TYPE.DRAW_CLEAR);
					}
					else
					{
						NGCUIInGamePanelDefenseResult.root.SwitchingEnableObject(NGCUIInGamePanelDefenseResult.DRAW_TYPE.DRAW_CLEAR_REWARD);
						NGCUIInGamePanelDefenseResult.root.ApplyRewardItem(m_ItemInfoVo);

					}

					// Passes the whole seconds left, whether a reward exists, whether the next
					// floor is past maxFloor, and whether the player lacks the points for the next
					// floor's map.
					NGCUIInGamePanelDefenseResult.root.ApplyClearSecond((int)m_WaitTime, m_IsReward, IsOverFloor(m_CurFloor+1), !IsNextFloorEnoughEquipPoint());
					
					// Released here and on both fail paths; PreStartup creates it again for the
					// next map.
					NGCGameSessionRefreshMgr.Release ();
					
					// 상태 변경
					ChangeState(STATE_TYPE.WAIT_CLEAR);
				}
			}
			break;

		//-------------------------------
		// 실패
		case FINISH_TYPE.FAIL:
			{
				if ( NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.isCameraWalking )
				{
					// With camera walking on, a fail goes through CAMERA_MOVE_START,
					// CAMERA_MOVING, CAMERA_MOVE_END and WAIT_TOWER_ANI before WAIT_FAIL;
					// otherwise it goes straight to WAIT_FAIL. In both cases the player then stops
					// acting and visible monsters stop their AI.
					ChangeState(STATE_TYPE.CAMERA_MOVE_START);
				}
				else
				{
					//-------------------------------------
					// 대기시간
					m_WaitTime = NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.waitTimeFail;
					m_WaitStartTime = Time.time;
					
					// GUI

					NGCUIInGamePanelDefenseResult.root.SwitchingEnableObject(NGCUIInGamePanelDefenseResult.DRAW_TYPE.DRAW_FAIL);

					NGCGameSessionRefreshMgr.Release ();
					
					// 상태 변경
					ChangeState(STATE_TYPE.WAIT_FAIL);
				}

				//------------------------------
				// 캐릭 액션 불가
				StopChaAction();

				//-------------------------------------
				// 보이는 몬스터 AI OFF
				ComBSMonster.StopAIFromViewMons();
			}
			break;
		}
	}


	// 딜레이
	private void WaitWave()
	{
		float deltaTime = Time.time - m_WaitStartTime;
		if (deltaTime > m_WaitTime)
		{
			// The awakening gauge resumes only before the first wave of a floor, after
			// ResetAwakeState stopped it in PreStartup.
			if (m_CurWave == 1)
			{
				// 각성
				RestartAwakeState();
			}

			// Wave 제거
			NGCUIInGamePanelDefenseResult.root.DisableWaveObject();
			// READY fires the wave trigger on the next Update.
			ChangeState(STATE_TYPE.READY);
		}
	}




	private void WaitClear()
	{
		float deltaTime = Time.time -m_WaitStartTime;

		if (deltaTime > m_WaitTime)
		{
			GameEnd();

			ChangeState(STATE_TYPE.WAIT_REQ);
		}

		// Shows the rounded-up seconds left: with waitTime 5 and 1.2 s elapsed it shows 4. On the
		// frame the wait expires, it still runs once more after GameEnd.
		NGCUIInGamePanelDefenseResult.root.ApplyClearSecond(Mathf.CeilToInt(m_WaitTime - deltaTime), m_IsReward, IsOverFloor(m_CurFloor+1), !IsNextFloorEnoughEquipPoint());

	}

	/// <summary>
	/// Skips the rest of the clear countdown and sends the result request at once.
	/// </summary>
	public void ImmediateClear()
	{
		GameEnd();

		ChangeState(STATE_TYPE.WAIT_REQ);
	}

	private void WaitFail()
	{
		float deltaTime = Time.time -m_WaitStartTime;

		if (deltaTime > m_WaitTime)
		{
			// Uses the same timeout as WaitClear, but shows no countdown.
			GameEnd();

			ChangeState(STATE_TYPE.WAIT_REQ);
		}
	}


	/// <summary>
	/// Nothing here leaves WAIT_REQ, so another caller must change the state.
	/// </summary>
	private void WaitReq()
	{
		// do nothing
	}



	//----------------------------
	// 타워 파괴 연출
	private void WaitTowerAni()
	{
		float deltaTime = Time.time - m_WaitStartTime;

		if (deltaTime > m_WaitTime)
		{
			// 대기시간
			m_WaitTime = NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.waitTimeFail;
			m_WaitStartTime = Time.time;

			NGCUIInGamePanelDefenseResult.root.SwitchingEnableObject(NGCUIInGamePanelDefenseResult.DRAW_TYPE.DRAW_FAIL);
			
			NGCGameSessionRefreshMgr.Release ();
			
			// 상태 변경
			ChangeState(STATE_TYPE.WAIT_FAIL);
		}
	}



	//--------------------------------
	// 카메라 이동
	private void CameraMoveStart()
	{
		// Uses localPosition, so the target from the data table is taken in the space of the
		// camera's parent.
		m_CamStart = Camera.main.transform.localPosition;
		m_CamTarget = NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.cameraTargetPosition;

		// If start and target are the same, the normalized vector is zero, the dot product in
		// CameraMoving is 0, and the move ends on its first call.
		m_CamDirection = (m_CamTarget - m_CamStart).normalized;
		m_CamVelocity = NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.cameraVelocity;
		m_CamTime = Time.time;

		// Camera control stays stopped until Ready calls ResumeCamera.
		BSControlMgr.Instance.StopCamera();

		ChangeState(STATE_TYPE.CAMERA_MOVING);
	}

	private void CameraMoving()
	{
		float deltaTime = Time.time - m_CamTime;

		// 현재 위치
		Vector3 curCamPos = m_CamStart + (m_CamDirection * deltaTime * m_CamVelocity);
		
		// 현재 위치에서 타겟 포인트까지 몇도 인가?
		Vector3 tempCamNorm = m_CamTarget - curCamPos;
		// The position grows linearly with time, and the dot product stays positive while the
		// target is still ahead. With start z 0, target z 10 and velocity 5, after 1 s z is 5 and
		// the dot product is 5, so the move goes on. After 2 s the dot product is 0, so the camera
		// snaps to the target and the move ends.
		float dot = Vector3.Dot(m_CamDirection, tempCamNorm);
		
		if (dot > 0)
		{
			Camera.main.transform.localPosition = curCamPos;
		}
		else
		{
			Vector3 tempMapPos = Camera.main.transform.parent.position;
			
			Camera.main.transform.localPosition = m_CamTarget;
			
			ChangeState(STATE_TYPE.CAMERA_MOVE_END);
		}
	}

	private void CameraMoveEnd()
	{
		// 터지는 이미지를 보여준다.
		NGCInGameDefenseTowerMgr.Instance.Die();

		//-----------------------
		// 대기시간
		m_WaitTime = NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.waitTimeTowerAni;
		m_WaitStartTime = Time.time;



		ChangeState(STATE_TYPE.WAIT_TOWER_ANI);


		//---------------------------------------
		// CLEAR
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.InGame_Clear;
	}




	private void Result()
	{
		//-----------------------------------
		// 이동 시작했던 것을 멈춰준다.
		if ( ComBSMainPlayer.root != null &&
            ComBSMainPlayer.root.BSCharacter != null &&
            ComBSMainPlayer.root.BSCharacter.RePosByBug != null ) {
            // Ends any repositioning of the player that is still running before the result screen.
            ComBSMainPlayer.root.BSCharacter.RePosByBug.End();
          }

		if (IsClear() == true)
		{
			// The best and next floor both take the larger of the old best and the floor to play
			// next, capped at maxFloor. With maxFloor 50, best 10 and floor 12, a clear gives 13
			// for both and a fail gives 12; a clear on floor 50 stays at 50.
			m_BestFloor = Mathf.Min(NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.maxFloor, Mathf.Max(m_BestFloor, m_CurFloor+1));
			m_NextFloor = Mathf.Min(NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.maxFloor, Mathf.Max(m_BestFloor, m_CurFloor+1));
		}
		else
		{
			m_BestFloor = Mathf.Min (NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.maxFloor,
			                         Mathf.Max (m_BestFloor, m_CurFloor));
			m_NextFloor = Mathf.Min (NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.maxFloor,
			                         Mathf.Max (m_BestFloor, m_CurFloor));
		}


		// Both values are copied into the game document's defense ranking info.
		NGCGameDocument.Instance.defenseRankingInfo.LastFloor = m_BestFloor;
		NGCGameDocument.Instance.defenseRankingInfo.NextTryFloor = m_NextFloor;


		// 1.정보 출력
		NGCUIInGamePanelDefenseResult.root.SwitchingEnableObject(NGCUIInGamePanelDefenseResult.DRAW_TYPE.DRAW_RESULT);
		NGCUIInGamePanelDefenseResult.root.ApplyRltBestFloor(m_BestFloor);
		NGCUIInGamePanelDefenseResult.root.ApplyRltCurFloor(m_CurFloor);
		NGCUIInGamePanelDefenseResult.root.ApplyRltNextFloor(m_NextFloor);
		NGCUIInGamePanelDefenseResult.root.ApplyRltKillCount(m_CurKillCount, m_TargetKillCount);

		// 2.summary 전부 지우기
		// 2.1.summaryHP
		NGCUIInGamePanelDefenseResult.root.DisableHPObject();

		// 3.기존 요소들 전부 끄기
		// 3.1.수정하려다가 state에 따라 enable_objects가 꺼지게돼서 enable true만 하는 함수 작성
		NGCUIInGamePanelDefenseResult.root.SwitchingEnableResultObject(IsOverFloor(m_CurFloor + 1), !IsNextFloorEnoughEquipPoint());
		
		if (m_isNewRecord == true)
		{
			// 최고 기록
			NGCUIInGamePanelDefenseResult.root.EnableNewRecord ();
		}
		else
		{
			NGCUIInGamePanelDefenseResult.root.DisableNewRecord ();
		}

		// FINISH and then EXIT_READY follow on the next two Update calls. EXIT_READY does nothing,
		// so leaving the mode is up to other callers.
		ChangeState(STATE_TYPE.FINISH);


		//---------------------------------------
		// RESULT
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.InGame_Result;
	}

	private void Finish()
	{
		ChangeState(STATE_TYPE.EXIT_READY);
	}



	private void ExitReady()
	{

	}




	//------------------------------------------------------------------
	// 종료 조건
	//------------------------------------------------------------------
	///
	/// 결과 리턴
	///
	private FINISH_TYPE GetFinishCondition()
	{
		// '타워'가 파괴되면 끝
		if (NGCInGameDefenseTowerMgr.Instance.IsDie() == true)
		{
			// Fail checks come first, so a destroyed tower or a dead player wins over a full kill
			// count in the same frame.
			return FINISH_TYPE.FAIL;
		}

		if ( ComBSMainPlayer.root != null &&
            ComBSMainPlayer.root.BSCharacter != null ) {
			ComBSCharacter character = ComBSMainPlayer.root.BSCharacter;
			
			if ( character != null &&
                character.curHitPoint <= 0 ) // fail condition : 주인공 사망
			{
				return NGCInGameDefenseModeMgr.FINISH_TYPE.FAIL;
			}
		}

		// clear condition
		//    1. 리젠 다 했다                     -> clear
		//    2. 몬스터 다 처치 했다. 
		if (m_CurKillCount >= m_TargetKillCount)
		{
			// If m_TargetKillCount is 0, this returns CLEAR at once, while IsClear still reports
			// false for that floor.
			return FINISH_TYPE.CLEAR;
		}

		if (m_isDespawn == true)
		{
			// A despawn ends the wave as cleared, whatever the kill count.
			return FINISH_TYPE.CLEAR;
		}
		
		return FINISH_TYPE.RUNNING;
	}

	/// <summary>
	/// 넘어갈 다음층 맵이 요구 포인트를 충족시키는지 확인
	/// </summary>
	public bool IsNextFloorEnoughEquipPoint()
	{
		return IsEnoughEquipPoint(m_CurFloor+1);
	}
	
	/// <summary>
	/// 층에 해당하는 맵이 요구 포인트를 충족시키는지 확인
	/// </summary>
	private bool IsEnoughEquipPoint(int p_iFloor)
	{
		NGCDBDefenseMap v_DBMap = NGCDataMgr.Instance.DBDefenseMapDic.Get(p_iFloor);
		
		if (v_DBMap != null)
		{
			NGCMap v_Map = NGCMapMgr.Instance.GetMap(v_DBMap.MAP_ID);
			
			// False when the floor has no table entry, when the map is unknown, or when its
			// MapDesTextID is above the character's total point. An equal value counts as enough.
			if (v_Map != null && v_Map.DBMap != null && v_Map.DBMap.MapDesTextID <= NGCCharacterMgr.Instance.GetTotalPoint())
			{
				return true;
			}
		}
		return false;
	}

	///
	/// 최대 층 넘어 갔나?
	/// 
	private bool IsOverFloor(int p_iFloor)
	{
		// The test is strictly greater, so maxFloor itself is still playable; IsOverWave treats
		// maxWave the same way.
		if (p_iFloor > NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.maxFloor)
		{
			return true;
		}
		return false;
	}

	///
	/// 최대 웨이브 넘어 갔나?
	/// 
	private bool IsOverWave(int p_iWave)
	{
		if (p_iWave > NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.maxWave)
		{
			return true;
		}
		return false;
	}



	//-------------------------------------
	// 트리거
	//-------------------------------------
	/// <summary>
	/// 트리거를 깨운다.
	/// </summary>
	private void WakeUpTrigger()
	{
		// 스폰 아이디 101
		int trgID = Convert.ToInt32(string.Format("{0}01", m_CurWave));
		// The id is the wave number followed by 01: wave 1 gives 101, wave 3 gives 301 and wave 12
		// gives 1201.
		FLComTriggerMgr.root.DoAction(trgID);
	}

	public string SceneName()
	{
		// Stays empty when the current floor has no table entry; MapName and GetMapID work the
		// same way, with 0 as the default id.
		string sceneName = string.Empty;

		NGCDBDefenseMap dbInfo = NGCDataMgr.Instance.DBDefenseMapDic.Get(m_CurFloor);
		if (dbInfo != null)
		{
			sceneName = dbInfo.SCENE_RES_NAME;
		}
		return sceneName;
	}

	public string MapName()
	{
		string mapName = string.Empty;
		
		NGCDBDefenseMap dbInfo = NGCDataMgr.Instance.DBDefenseMapDic.Get(m_CurFloor);
		if (dbInfo != null)
		{
			mapName = dbInfo.MAP_RES_NAME;
		}
		return mapName;
	}


	//------------------------------------------------------------------
	// 맵 정보
	//------------------------------------------------------------------
	///
	/// map id
	///
	public int GetMapID()
	{
		int mapId = 0;

		NGCDBDefenseMap dbInfo = NGCDataMgr.Instance.DBDefenseMapDic.Get(m_CurFloor);
		if (dbInfo != null)
		{
			mapId = dbInfo.MAP_ID;
		}

		return mapId;
	}

	///
	/// 현재 맵
	///
	public NGCMap GetMap()
	{
		NGCMap map = null;

		map = NGCMapMgr.Instance.GetMap(GetMapID());

		return map;
	}



	//------------------------------------------------------------------
	// kill count
	//-----------------------------------------------------------------
	public void Despawn(int groupID)
	{
		// groupID is not read, so a despawn of any group ends the current wave.
		m_isDespawn = true;
	}


	//--------------------
	// 클리어 확인
	public bool IsClear()
	{
		// With a target of 20, 20 kills gives true and 19 gives false.
		bool ret = m_CurKillCount >= m_TargetKillCount ? true : false;

		// 타겟 킬수가 0 이하이면 처치한 내용이 없으므로 클리어로 처리하지 않는다.
		if (m_TargetKillCount <= 0)
		{
			ret = false;
		}

		return ret;
	}

	public void AddKillCount()
	{
		// There is no upper bound: the count can pass the target, and the UI shows the raw value.
		m_CurKillCount++;

		// 1.정보 출력
		NGCUIInGamePanelDefenseResult.root.ApplyInKillCount(m_CurKillCount, m_TargetKillCount);
	}

	public void ChangeState(STATE_TYPE state)
	{
		// Only the field changes; the handler for the new state runs on the next Update call.
		m_State = state;
	}

	public void ClearRewardItems(string[] clearRewards)
	{
		if(clearRewards != null)
		{
			// Each string is parsed into a temporary item. If several parse, the last non-null one
			// is kept and the flag stays true. A null array leaves both fields as they were.
			foreach(string c_RewardString in clearRewards)
			{
				NGCWCFWebRewardTempItemVo v_RewardItemVo = null;
				
				NGCWCFWebResult<NGCWCFWebRewardTempItemVo>.GetData(c_RewardString, ref v_RewardItemVo);
				
				if(v_RewardItemVo != null)
				{
					m_ItemInfoVo = v_RewardItemVo;
					
					m_IsReward = true;
				}
			}
		}
	}

	private void StopChaAction()
	{
		if ( ComBSMainPlayer.root != null &&
              ComBSMainPlayer.root.BSCharacter != null )
		{
			// Makes the player invincible, applies SetTotal to the control action mask, ends link
			// attacks and turns auto-hunt off for the fail sequence.
			ComBSMainPlayer.root.BSCharacter.SetCondition(DefineGamePlay.UNIT_CONDITION_TYPE.INVINCIBLE);
			BSControlMgr.Instance.ControlActionBitMask.SetTotal();
			BSControlMgr.Instance.CtrlLinkAttack.End();

			ComBSMainPlayer.root.BSCharacter.AutoHunt.IsActive = false;
		}
	}
}
