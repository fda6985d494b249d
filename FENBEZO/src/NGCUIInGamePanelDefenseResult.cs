/*
 * Runs the defence-mode in-game panel. OnInitializeBeforeActive sets the static root and OnDestroy
 * clears it, so other code reaches the one live instance through it. Apply methods write floor,
 * kill, wave, HP and clear-time values into NGUI labels and sprites. Enable and Disable pairs
 * toggle single child objects, and each skips an unassigned reference. SwitchingEnableObject hides
 * all four result views before showing one. Exit goes through a confirmation dialog, while restart
 * reloads floors from ranking info and resets tower HP to the configured maximum.
 */
using UnityEngine;
using System;

public class NGCUIInGamePanelDefenseResult : NGCUIInGamePanel {
	public enum DRAW_TYPE {
		DRAW_RESULT,
		DRAW_CLEAR,
		DRAW_CLEAR_REWARD,
		DRAW_FAIL,
	};

	/// <summary>
	/// Set before activation and cleared on destroy, so it is null whenever no panel exists.
	/// </summary>
	public static NGCUIInGamePanelDefenseResult root = null;

	public GameObject		m_InGameObject			= null;
	public GameObject		m_ResultObject			= null;
	public GameObject		m_ClearObject			= null;
	public GameObject		m_ClearRewardObject		= null;
	public GameObject		m_FailObject			= null;
	public GameObject		m_WaveObject			= null;
	public GameObject		m_ReadyObject			= null;
	public GameObject		m_NewRecord				= null;
	/// <summary>
	/// ApplyWave indexes entries 0 to 2, so at least three wave indicators must be assigned.
	/// </summary>
	public GameObject[]		m_Wave					= null;
	public GameObject		m_ResultRetry			= null;
	public GameObject		m_ResultMaxFloorClear	= null;
	public GameObject		m_ResultMissEquipPoint	= null;

	public UILabel			m_InCurFloor			= null;
	public UILabel			m_InBandFloor			= null;
	public UILabel			m_InReadyFloor			= null;
	public UILabel			m_InKillCount			= null;
	public UILabel			m_RltCurFloor			= null;
	public UILabel			m_RltBestFloor			= null;
	public UILabel			m_RltNextFloor			= null;
	public UILabel			m_RltKillCount			= null;
	public UILabel			m_ClearSecond			= null;
	public UILabel			m_ClearRewardSecond		= null;
	public UILabel			m_ItemName				= null;
	public UILabel			m_ItemCount				= null;
	public UI_ItemInfo		m_ItemInfo				= null;

	public GameObject		m_HPObject				= null;
	public UISprite			m_HPBar					= null;
	public UILabel			m_HPCount				= null;

	public NGCUIInGamePanelDefenseResult() : base() {}

	/// <summary>
	/// Registering root before activation lets code running during activation already find the
	/// panel.
	/// </summary>
	public override bool OnInitializeBeforeActive() {
		root = this;

		return true;
	}

	/// <summary>
	/// The texture loader is initialized only when the in-game manager exists; otherwise the step
	/// is skipped and initialization still reports success.
	/// </summary>
	public override bool OnInitializeAfterActive() {
		if ( NGCUIInGameMgr.root != null ) {
			NGCUIInGameMgr.root.InitTextureLoader();
		}

		return true;
	}

	void OnDestroy() {
		root = null;
	}

	public void ApplyInCurFloor( int floor ) {
		// The same floor text goes to the in-game, band and ready labels so all three always
		// agree.
		m_InCurFloor.text		= SolriRel.FLLocalizeMgr.Instance.Find( 213310005, floor );
		m_InBandFloor.text		= SolriRel.FLLocalizeMgr.Instance.Find( 213310005, floor );
		m_InReadyFloor.text		= SolriRel.FLLocalizeMgr.Instance.Find( 213310005, floor );
	}

	public void ApplyInKillCount( int curKillCount, int targetKillCount ) {
		m_InKillCount.text		= SolriRel.FLLocalizeMgr.Instance.Find( 213310006, curKillCount, targetKillCount );
	}

	public void ApplyRltCurFloor( int floor ) {
		m_RltCurFloor.text		= SolriRel.FLLocalizeMgr.Instance.Find( 213310005, floor );
	}

	public void ApplyRltBestFloor( int floor ) {
		m_RltBestFloor.text		= SolriRel.FLLocalizeMgr.Instance.Find( 213310005, floor );
	}

	public void ApplyRltNextFloor( int floor ) {
		m_RltNextFloor.text		= SolriRel.FLLocalizeMgr.Instance.Find( 213310005, floor );
	}

	public void ApplyRltKillCount( int curKillCount, int targetKillCount ) {
		// Plain count, not localized: 7 kills of a 20 target shows "7/20".
		m_RltKillCount.text		= string.Format( "{0}/{1}", curKillCount, targetKillCount );
	}

	/// <summary>
	/// isReward chooses which label is written (reward view or plain clear view); either the
	/// max-floor flag or the missed-equip-point flag alone selects the alternate localized text.
	/// </summary>
	public void ApplyClearSecond( int second, bool isReward, bool isClearMaxFloor, bool isMissEquipPoint ) {
		if ( isReward == true ) {
			if ( isClearMaxFloor == true || isMissEquipPoint == true ) {
				m_ClearRewardSecond.text	= SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.LeftCountDown_Defence_GoResult, second );
			}
			else {
				m_ClearRewardSecond.text	= SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.LeftCountDown_Defence_, second );
			}
		}
		else {
			if ( isClearMaxFloor == true || isMissEquipPoint == true ) {
				m_ClearSecond.text		= SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.LeftCountDown_Defence_GoResult, second );
			}
			else {
				m_ClearSecond.text		= SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.LeftCountDown_Defence_, second );
			}
		}
	}

	/// <summary>
	/// All three indicators are hidden first, then the one for the 1-based wave is shown: wave 2
	/// shows m_Wave[1]. Values outside 1 to 3 index outside the array.
	/// </summary>
	public void ApplyWave( int wave ) {
		m_Wave[0].SetActive( false );
		m_Wave[1].SetActive( false );
		m_Wave[2].SetActive( false );

		m_Wave[wave-1].SetActive( true );
	}

	public void ApplyRewardItem( NGCWCFWebRewardTempItemVo itemInfoVo ) {
		m_ItemName.text		= DefineNGCGamePlay.GetItemName( (int)itemInfoVo.Type, itemInfoVo.ItemID );

		// Gold and jewel amounts get group separators, so 12500 shows "x 12,500"; other reward
		// types show "x 12500".
		if ( itemInfoVo.Type == DefineNGCGamePlay.E_REWARD_TYPE.GOLD || itemInfoVo.Type == DefineNGCGamePlay.E_REWARD_TYPE.JEWEL ) {
			m_ItemCount.text	= string.Format( "x {0:n0}", itemInfoVo.Amount );
		}
		else {
			m_ItemCount.text	= string.Format( "x {0}", itemInfoVo.Amount );
		}

		// Icon setup is skipped when no item info widget is assigned; when it runs, it reads
		// NGCUIInGameMgr.root without checking for null.
		if ( m_ItemInfo != null ) {
			m_ItemInfo.SetItemData( NGCUIInGameMgr.root.preNGCUIIcon, itemInfoVo.Type, itemInfoVo.ItemID, 0, null );
		}
	}

	public void ApplyHP( int curHP, int maxHP ) {
		// Fill is the health fraction: 30 of 120 gives 0.25. The label shows only current HP, not
		// the maximum.
		m_HPBar.fillAmount		= (float)curHP/(float)maxHP;
		m_HPCount.text			= curHP.ToString();
	}

	public void EnableInGameObject() {
		if ( m_InGameObject != null ) {
			m_InGameObject.SetActive( true );
		}
	}

	public void DisableInGameObject() {
		if ( m_InGameObject != null ) {
			m_InGameObject.SetActive( false );
		}
	}

	/// <summary>
	/// The four result-view toggles are private, so outside code changes views only through
	/// SwitchingEnableObject.
	/// </summary>
	void EnableResultObject() {
		if ( m_ResultObject != null ) {
			m_ResultObject.SetActive( true );
		}
	}

	void DisableResultObject() {
		if ( m_ResultObject != null ) {
			m_ResultObject.SetActive( false );
		}
	}

	void EnableClearObject() {
		if ( m_ClearObject != null ) {
			m_ClearObject.SetActive( true );
		}
	}

	void DisableClearObject() {
		if ( m_ClearObject != null ) {
			m_ClearObject.SetActive( false );
		}
	}

	void EnableClearRewardObject() {
		if ( m_ClearRewardObject != null ) {
			m_ClearRewardObject.SetActive( true );
		}
	}

	void DisableClearRewardObject() {
		if ( m_ClearRewardObject != null ) {
			m_ClearRewardObject.SetActive( false );
		}
	}

	void EnableFailObject() {
		if ( m_FailObject != null ) {
			m_FailObject.SetActive( true );
		}
	}

	void DisableFailObject() {
		if ( m_FailObject != null ) {
			m_FailObject.SetActive( false );
		}
	}

	public void EnableWaveObject() {
		if ( m_WaveObject != null ) {
			m_WaveObject.SetActive( true );
		}
	}

	public void DisableWaveObject() {
		if ( m_WaveObject != null ) {
			m_WaveObject.SetActive( false );
		}
	}

	public void EnableHPObject() {
		if ( m_HPObject != null ) {
			m_HPObject.SetActive( true );
		}
	}

	public void DisableHPObject() {
		if ( m_HPObject != null ) {
			m_HPObject.SetActive( false );
		}
	}

	public void EnableNewRecord() {
		if ( m_NewRecord != null ) {
			m_NewRecord.SetActive( true );
		}
	}

	public void DisableNewRecord() {
		if ( m_NewRecord != null ) {
			m_NewRecord.SetActive( false );
		}
	}

	public void EnableReadyObject() {
		if ( m_ReadyObject != null ) {
			m_ReadyObject.SetActive( true );
		}
	}

	public void DisableReadyObject() {
		if ( m_ReadyObject != null ) {
			m_ReadyObject.SetActive( false );
		}
	}

	public void EnablePanel() {
		gameObject.SetActive( true );
	}

	public void DisablePanel() {
		gameObject.SetActive( false );
	}

	/// <summary>
	/// Disabling every view first means the previous view never stays visible next to the new one.
	/// </summary>
	public void SwitchingEnableObject( DRAW_TYPE type ) {
		DisableResultObject();
		DisableClearObject();
		DisableClearRewardObject();
		DisableFailObject();

		switch ( type ) {
		case DRAW_TYPE.DRAW_RESULT:
			EnableResultObject();
			break;

		case DRAW_TYPE.DRAW_CLEAR:
			EnableClearObject();
			break;

		case DRAW_TYPE.DRAW_CLEAR_REWARD:
			EnableClearRewardObject();
			break;

		case DRAW_TYPE.DRAW_FAIL:
			EnableFailObject();
			break;
		}
	}

	/// <summary>
	/// Priority order: a max-floor clear wins over a missed equip point, and retry shows only when
	/// neither flag is set. These three objects are used without null checks.
	/// </summary>
	public void SwitchingEnableResultObject( bool isClearMaxFloor, bool isMissEquipPoint ) {
		m_ResultRetry.SetActive( false );
		m_ResultMaxFloorClear.SetActive( false );
		m_ResultMissEquipPoint.SetActive( false );

		if ( isClearMaxFloor == true ) {
			m_ResultMaxFloorClear.SetActive( true );
		}
		else if ( isMissEquipPoint == true ) {
			m_ResultMissEquipPoint.SetActive( true );
		}
		else {
			m_ResultRetry.SetActive( true );
		}
	}

	public void OnClear() {
		NGCInGameDefenseModeMgr.Instance.ImmediateClear();
	}

	public void OnExit() {
		// Acts only while the result view is showing, so from any other view the confirmed exit
		// does nothing; the camera is resumed before the mode exits.
		if ( m_ResultObject != null && m_ResultObject.activeSelf == true ) {
			BSControlMgr.Instance.ResumeCamera();
			NGCInGameDefenseModeMgr.Instance.GameExit();
		}
	}

	public void ExitGame() {
		// OnExit is handed to the dialog as its callback, so nothing exits until the player
		// confirms.
		BSModalDlgMgr.root.ShowDlg( (int)DefineBuiltInTextID.Ingame_BackButton_Press_Resultpage, BSModalDlgMgr.TYPE.OKCANCEL, new BSModalDlgMgr.DelegateFunc( OnExit ), null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
	}

	public void OnRestart() {
		// The restart floors come from the ranking info: the last floor reached and the next floor
		// to try.
		int curFloor	= NGCGameDocument.Instance.defenseRankingInfo.LastFloor;
		int nextFloor	= NGCGameDocument.Instance.defenseRankingInfo.NextTryFloor;
		int maxHP		= NGCDataMgr.Instance.DataVar.inGame.defenseModeInfo.maxTowerHP;
		// Passing maxHP as both current and maximum restarts the tower at full health; GameSetting
		// must run before GameRestart so the restart sees these values.
		NGCInGameDefenseModeMgr.Instance.GameSetting( curFloor, nextFloor, maxHP, maxHP );
		NGCInGameDefenseModeMgr.Instance.GameRestart();
	}

	/// <summary>
	/// The body is empty, so calling it changes nothing.
	/// </summary>
	public void BlockBackButton() {
	}
}
