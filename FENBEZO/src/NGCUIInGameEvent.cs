/*
 * Handles the in-game UI events, with each handler passing a button or scene event to the game's
 * singleton managers. These cover story restart and next map, auto battle, giving up or reviving
 * after death, options and leaving to the lobby, play-panel input, and the PvP result screen. The
 * only state kept here is completeCutScene and completeDownLoad: cut-scene and download events set
 * them, and the back-button handler reads them to decide whether the option menu may open. The PvP
 * result handlers store the chosen player in InGame.ResultDetailPlayerInfo, and Request later
 * reads it to send a friend invite.
 */
using UnityEngine;

using SolriRel;
using torromex;

public class NGCUIInGameEvent : MonoBehaviour
{
	bool	completeCutScene;
	bool	completeDownLoad;

	void SkipResultAnimation()
	{
		// If the result animation is still playing it is skipped; otherwise it is stopped.
		if( NGCUIInGamePanelResultAni.root.isPlaying() )
		{
			NGCUIInGamePanelResultAni.root.skip();
		}
		else
		{
			NGCUIInGamePanelResultAni.root.stop();
		}
	}

	void ReStart()
	{
		// The automatic start process is stopped before restarting by hand.
		NGCInGameStoryModeMgr.Instance.stopAutoStartProcess();
		// Restart를 호출합니다.
		NGCInGameStoryModeMgr.Instance.ReStart();
	}
	
	void NextMap()
	{
		NGCInGameStoryModeMgr.Instance.stopAutoStartProcess();

		// The next map comes from the current SelMapID. When there is none the method returns with
		// the auto start already stopped and nothing else changed.
		NGCMap play_map = NGCMapMgr.Instance.GetNextStoryMap( NGCMapMgr.Instance.SelMapID );
		if( null == play_map )
			return;

		// Only story mode checks the points. Other play modes move on to the next map without the
		// check.
		if( NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.STORY )
		{
			// Moving on is refused when the character's total point is below the next map's
			// DBMap.MapDesTextID. An OK dialog is shown and SelMapID stays unchanged.
			if( NGCCharacterMgr.Instance.GetTotalPoint() < play_map.DBMap.MapDesTextID )
			{
				BSModalDlgMgr.root.ShowDlg( 3111467,
				                           BSModalDlgMgr.TYPE.OK, null, null,
				                           DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
				return;
			}
		}

		// SelMapID is updated before ReStart, so the restart runs on the next map rather than the
		// current one.
		NGCMapMgr.Instance.SelMapID = play_map.MapID;
		NGCInGameStoryModeMgr.Instance.ReStart();
	}

	/// <summary>
	/// Only the UI buttons and the player's AutoHunt flag are switched here. The stored option is
	/// left alone, so callers that must remember the choice use the _Btn variants.
	/// </summary>
	void RMUIEAutoBattleOn()
	{
		NGCUIInGamePanelPlay.root.autoButton.SetActive( true );
		NGCUIInGamePanelPlay.root.manualButton.SetActive( false );

		ComBSMainPlayer.root.BSCharacter.AutoHunt.IsActive = true;
	}

	void RMUIEAutoBattleOff()
	{
		NGCUIInGamePanelPlay.root.autoButton.SetActive( false );
		NGCUIInGamePanelPlay.root.manualButton.SetActive( true );

		ComBSMainPlayer.root.BSCharacter.AutoHunt.IsActive = false;
	}

	void RMUIEAutoBattleOn_Btn()
	{
		// The choice is saved in Option.IsOnAutoHunt first and then applied to the buttons and the
		// character.
		NGCGameDocument.Instance.Option.IsOnAutoHunt = true;

		RMUIEAutoBattleOn();
	}

	void RMUIEAutoBattleOff_Btn()
	{
		NGCGameDocument.Instance.Option.IsOnAutoHunt = false;

		RMUIEAutoBattleOff();
	}

	void RMUIEDieGiveUp()
	{
		NGCMap selMap = NGCMapMgr.Instance.GetSelMap();

		// The story end is reported as not cleared, with the elapsed play seconds and zeros for
		// the last two values, and the map is then marked in the fail cohort.
		NGCStatisticsMgr.Instance.Send_Scenario_StoryMode_End( selMap, false, NGCInGameStoryModeMgr.Instance.InGame.PlaySeconds(), 0, 0 );
		NGCStatisticsMgr.Instance.SetCohort_Story_Fail( selMap );

		NGCInGameStoryModeMgr.Instance.stopAutoStartProcess();

		// RepeatProcess is cleared before exiting, so the stage-clear exit leaves the game instead
		// of repeating the stage.
		NGCInGameStoryModeMgr.Instance.RepeatProcess = false;

		NGCCharacterMgr.Instance.ChaEquip.UnEquipItem( DefineNGCGamePlay.EQUIP_TYPE.FRIEND );
		NGCInGameStoryModeMgr.Instance.ExitInGameFromStageClear();
	}

	void RMUIEDieRevival()
	{
		// Unlike giving up, this path stays in the stage: the auto start is stopped, and the game
		// scenario resumes only after the character and UI are reset.
		NGCInGameStoryModeMgr.Instance.stopAutoStartProcess();

		// 캐릭터를 부활시킨다.
		ComBSMainPlayer.root.BSCharacter.Revival();

		// 각성 얼굴을 원복시킨다.
		NGCUIInGamePanelPlay.root.playAwakeFaceImgaeAnimation( false, 0f );

		// 해당 UI 꺼준다.
		NGCUIInGamePanelDie.root.SetActiveWithAlphaPanel( false );


		//튜툐리얼에 사망 위치로 초기화 해준다.
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.InGame_Process;

		// 게임 시나리오 다시 진행
		GameScenarioMgr.Instance.Resume();
	}

	void RMUIEOptionQuality1()
	{
	}
	
	void RMUIEOptionQuality2()
	{
	}
	
	void RMUIEOptionQuality3()
	{
	}
	
	void RMUIClickQuality4()
	{
	}

	void RMUIEOptionBGMOn()
	{
		NGCGameDocument.Instance.Option.TurnOnBGMSound( true );
	}

	void RMUIEOptionBGMOff()
	{
		NGCGameDocument.Instance.Option.TurnOnBGMSound( false );
	}

	void RMUIEOptionEeffectSndOn()
	{
		NGCGameDocument.Instance.Option.TurnOnFXSound( true );
	}

	void RMUIEOptionEeffectSndOff()
	{
		NGCGameDocument.Instance.Option.TurnOnFXSound( false );
	}

	void RMUIEOptionRestart()
	{
		// event Exit로 처리
		RMUIEOptionExit();
	}

	void RMUIEOptionToLobby()
	{
		// The story mode manager is paused before any branch runs, PvP included.
		NGCInGameStoryModeMgr.Instance.Pause();

		if( DefineNGCGamePlay.IS_PVP() == true )
		{
			// In PvP only an exit request is sent, and only when the scene's UI control state is
			// not already EXIT.
			if( ComNGCScenePvP.root.CheckUIControlState( ComNGCScenePvP.UI_CONTROL_STATE.EXIT ) == false )
			{
				ComNGCNetIFPvPRoot.root.SendExitReq();
			}
		}
		else
		{
			//3.14 1Loop 에서 Friend꺼지지 않는 문제 해결 ( 장비를 먼저 비활성화 해야 Attach Transform 활성화됨 )
			NGCCharacterMgr.Instance.ChaEquip.UnEquipItem( DefineNGCGamePlay.EQUIP_TYPE.FRIEND );
			// Story and special modes share the stage-clear exit with RepeatProcess cleared.
			// Defense and world boss end their own mode managers. Any other mode only unequips the
			// FRIEND item.
			if( NGCGameDocument.Instance.PlayMode == 
			   NGCGameDocument.PLAY_MODE.STORY
			   ||
			   NGCGameDocument.Instance.PlayMode == 
			   NGCGameDocument.PLAY_MODE.SPECIAL )
			{
				NGCInGameStoryModeMgr.Instance.RepeatProcess = false;
				NGCInGameStoryModeMgr.Instance.ExitInGameFromStageClear();
			}
			else if(NGCGameDocument.Instance.PlayMode == 
			        NGCGameDocument.PLAY_MODE.DEFENSE)
			{
				NGCInGameDefenseModeMgr.Instance.GameEnd();
			}
			else if(NGCGameDocument.Instance.PlayMode == 
			        NGCGameDocument.PLAY_MODE.WORLD_BOSS)
			{
				NGCInGameWorldBossModeMgr.Instance.GameEnd();
			}
		}

		// Every path ends by saving the options, the same as the plain exit and restart handlers.
		RMUIEOptionExit();
	}

	void RMUIEOptionExit()
	{
		NGCGameDocument.Instance.Option.SaveOption( false );
	}

	// Play Panel
	void RMUIEPlayAttack()
	{
		NGCUIInGamePanelPlay.root.EvClickAttack( true );
	}

	void RMUIEPlayAttackRel()
	{
		NGCUIInGamePanelPlay.root.EvClickAttack( false );
	}

	void RMUIEPlaySkill1()
	{
		NGCUIInGamePanelPlay.root.EvClickSkill1( true );
	}

	void RMUIEPlaySkill1Rel()
	{
		NGCUIInGamePanelPlay.root.EvClickSkill1( false );
	}

	void RMUIEPlaySkill2()
	{
		NGCUIInGamePanelPlay.root.EvClickSkill2( true );
	}

	void RMUIEPlaySkill2Rel()
	{
		NGCUIInGamePanelPlay.root.EvClickSkill2( false );
	}

	void RMUIEPlayBuff()
	{
		NGCUIInGamePanelPlay.root.EvClickBuff( true );
	}

	void RMUIEPlayBuffRel()
	{
		NGCUIInGamePanelPlay.root.EvClickBuff( false );
	}

	void RMUIEPlayFlee()
	{
		// Flee reacts only to the press; its release handler does nothing.
		BSControlMgr.Instance.InputFleeDown();
	}

	void RMUIEPlayFleeRel()
	{
	}

	void RMUIEPlayAwake()
	{
		// In PvP, awakening is sent to the server as a METAMORPHOSIS action request. Offline, the
		// local character is set awake directly.
		if( DefineNGCGamePlay.IS_PVP() == true )
		{
			ComNGCNetIFPvPRoot.root.SendActionReq( ACTION_TYPE.ACTION_TYPE_METAMORPHOSIS );
		}
		else
		{
			ComBSMainPlayer.root.BSCharacter.SetAwake( true );
		}
	}

	void RMUIEPlayOption()
	{
		BSModalDlgMgr.root.ShowOption( UI_Option.OPTION_TYPE.INGAME );

		// The PvP in-game object is told that the menu opened only when one exists, so this
		// handler also works outside PvP.
		if( NGCPvPMgr.Instance.InGame != null )
		{
			NGCPvPMgr.Instance.InGame.ProcessOnShowOptionMenu( true );
		}
	}

	void RMUIEPlayOption_CutSceneStart()
	{
		completeCutScene = false;
	}

	void RMUIEPlayOption_CutSceneEnd()
	{
		completeCutScene = true;
	}

	void RMUIEPlayOption_CompleteDownLoad()
	{
		// The download flag opens the back-button path for non-tutorial maps, and the option
		// button becomes clickable at the same time.
		completeDownLoad = true;
		NGCUIInGamePanelPlay.root.optionBtn.isEnabled = true;

		if( ( TutorialMgr.Instance.UIMgr != null ) )
		{
			TutorialMgr.Instance.UIMgr.ReadyTutorialInGameSkip();
		}
	}

	void RMUIEPlayOption_AndroidBackBtn()
	{
		// Tutorial maps never open the option menu from the back button; a toast is shown only
		// while the cut scene has not finished.
		if( NGCMapMgr.Instance.GetSelMap().MapType == DefineNGCGamePlay.MAP_TYPE.TUTORIAL )
		{
			if(completeCutScene == false )
			{
				SystemDialog.showToast( FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Ingame_BackButton_Press_CutScene) );		// 컷씬이 넘어가지 않았을 때 출력하는 토스트창
			}
			return;
		}
		else
		{
			// Before the download completes no menu opens. Defense, story and SPECAIL maps show a
			// toast, and other map types return silently.
			if( completeDownLoad == false )
			{
				if( NGCMapMgr.Instance.GetSelMap().MapType == DefineNGCGamePlay.MAP_TYPE.DEFENSE )
				{
					SystemDialog.showToast( FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Ingame_BackButton_Press_Ready) );		// 방어전 전투 준비중 일 때 출력하는 토스트창
				}
				else if( NGCMapMgr.Instance.GetSelMap().MapType == DefineNGCGamePlay.MAP_TYPE.STORY
				        || NGCMapMgr.Instance.GetSelMap().MapType == DefineNGCGamePlay.MAP_TYPE.SPECAIL )
				{
					SystemDialog.showToast( FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Ingame_BackButton_Press_CutScene) );		// 스토리 전투 준비중 일 때 출력하는 토스트창	
				}
				return;
			}

			// After the download, story maps still wait for the cut scene. For example, a story
			// map whose cut scene is still running gets a toast and no menu.
			if( NGCMapMgr.Instance.GetSelMap().MapType == DefineNGCGamePlay.MAP_TYPE.STORY )
			{
				if(completeCutScene == false )
				{
					SystemDialog.showToast( FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Ingame_BackButton_Press_CutScene) );		// 컷씬이 넘어가지 않았을 때 출력하는 토스트창
					return;
				}
			}
		}	
		RMUIEPlayOption();
	}

	void RMUIEPlayAutoRepeatPlay()
	{
		// Both references are checked, so the call does nothing when the play panel or its
		// autoRepeat object is missing.
		if( NGCUIInGamePanelPlay.root != null )
		{
			if( NGCUIInGamePanelPlay.root.autoRepeat != null )
			{
				NGCUIInGamePanelPlay.root.autoRepeat.play();
			}
		}
	}

	void RMUIEPlayAutoRepeatWait()
	{
		if( NGCUIInGamePanelPlay.root != null )
		{
			if( NGCUIInGamePanelPlay.root.autoRepeat != null )
			{
				NGCUIInGamePanelPlay.root.autoRepeat.wait();
			}
		}
	}

	void RMUIEPlayChat()
	{
		if( UI_Chat.root != null )
		{
			// Chat 창 보여주기. Chat에서 하지 않고 DO에서 처리해준다.
			UI_Chat.root.show();
		}
	}

	void RMUIETutorialSkip()
	{
		// The tutorial is marked cleared before StageClear runs.
		TutorialMgr.Instance.clearThisTutorial();

		NGCInGameStoryModeMgr.Instance.StageClear();
	}

	public void RMUIEPvPResCha1()
	{
		// Result slots 1 to 6 map to users 0 to 5. Tapping your own slot or an empty one does
		// nothing; any other slot opens that player's details.
		NGCPvPPlayerInfo	info = NGCPvPMgr.Instance.InGame.GetUser( 0 );
		if( NGCPvPMgr.Instance.InGame.MyPlayerInfo == info )
			return;
		
		if( info != null )
		{
			SetDetailChaInfo( info );
		}
	}
	
	public void RMUIEPvPResCha2()
	{
		NGCPvPPlayerInfo	info = NGCPvPMgr.Instance.InGame.GetUser( 1 );
		if( NGCPvPMgr.Instance.InGame.MyPlayerInfo == info )
			return;

		if( info != null )
		{
			SetDetailChaInfo( info );
		}
	}
	
	public void RMUIEPvPResCha3()
	{
		NGCPvPPlayerInfo	info = NGCPvPMgr.Instance.InGame.GetUser( 2 );
		if( NGCPvPMgr.Instance.InGame.MyPlayerInfo == info )
			return;

		if( info != null )
		{
			SetDetailChaInfo( info );
		}
	}
	
	public void RMUIEPvPResCha4()
	{
		NGCPvPPlayerInfo	info = NGCPvPMgr.Instance.InGame.GetUser( 3 );
		if( NGCPvPMgr.Instance.InGame.MyPlayerInfo == info )
			return;	
		
		if( info != null )
		{
			SetDetailChaInfo( info );
		}
	}
	
	public void RMUIEPvPResCha5()
	{
		NGCPvPPlayerInfo	info = NGCPvPMgr.Instance.InGame.GetUser( 4 );
		if( NGCPvPMgr.Instance.InGame.MyPlayerInfo == info )
			return;

		if( info != null )
		{
			SetDetailChaInfo( info );
		}
	}
	
	public void RMUIEPvPResCha6()
	{
		NGCPvPPlayerInfo	info = NGCPvPMgr.Instance.InGame.GetUser( 5 );
		if( NGCPvPMgr.Instance.InGame.MyPlayerInfo == info )
			return;
		
		if( info != null )
		{
			SetDetailChaInfo( info );
		}
	}
	
	public void RMUIEPvPResGoToLobby()
	{
		NGCPvPMgr.Instance.ExitInGmae();
	}
	
	public void RMUIEPvPResChat()
	{
	}
	
	public void RMUIEPvPResChatWhisper()
	{
	}

	public void RMUIEPvPResReqFriend()
	{
		// The dialog passes Request as its callback, so the invite goes to the player last shown
		// by SetDetailChaInfo.
		BSModalDlgMgr.root.ShowDlg( (int)DefineBuiltInTextID.Friend_Request,	BSModalDlgMgr.TYPE.OKCANCEL, Request, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
	}
	
	public void RMUIEPvPResChaClose()
	{
		NGCUIInGamePanelPvPResult.root.m_UserDetailInfo.m_UserDetailInfoRoot.SetActive( false );
	}
	
	public void RMUIEPvPSkipTotalResult()
	{
		NGCPvPMgr.Instance.ExitInGmae();		
	}

	void SetDetailChaInfo( NGCPvPPlayerInfo info )
	{
		// The player is stored on the PvP in-game object so that Request can later read the UID to
		// invite.
		NGCPvPMgr.Instance.InGame.ResultDetailPlayerInfo = info;
		NGCUIInGamePanelPvPResult.root.SetDetailInfo( info );
	}

	public void RMUIEPvPFinalResultClose()
	{
		NGCUIInGamePanelPvPResult.root.ShowTournamentFinalResult( false );
	}
	
	public void Request()
	{
		// Without a selected player no friend invite is sent.
		if( NGCPvPMgr.Instance.InGame.ResultDetailPlayerInfo != null )
		{
			NGCWCFWebMgr.Instance.Process( new NGCWCFWebFriendInvite( NGCPvPMgr.Instance.InGame.ResultDetailPlayerInfo.DataAdaptor.UserInfos.UID ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_REQUEST );
		}	
	}

	void RMUIEExitGame()
	{
		// The automatic start is stopped before leaving through the stage-clear exit.
		NGCInGameStoryModeMgr.Instance.stopAutoStartProcess();
				
		NGCInGameStoryModeMgr.Instance.ExitInGameFromStageClear();
	}
}
