/*
 * Handles auto-chase. Entry ends the post-attack delay. If the character is not dead, entry also
 * turns off moving during attacks, plays the run clip, enters the AutoHunt chase and starts combo
 * maintenance; exit reverses the chase and the maintenance. Each update advances combo
 * maintenance, then leaves for RUN on move input or for WAIT once AutoHunt is no longer active;
 * otherwise it advances the chase. In PvP the main character only starts and ends maintenance on
 * entry and exit but runs the same update, while the opponent copy does nothing and stays running.
 */
using UnityEngine;
using System;
using FENBEZO;

/// <summary>
/// @class BSFSMActionMPChase
/// @brief マルチプレイ時の追跡状態
/// 
/// @sa BSFSM
/// @sa BSFSMActionBase;
/// 
/// @date	2013/02/25	new
/// </summary>
public class BSFSMActionMPChase : BSFSMActionMP
{
//-----------------------------------------------------------------------------
// 変数定義
//-----------------------------------------------------------------------------

	private const int	ANIME_ID_RUN = 1005;		///< 移動アニメID

//-----------------------------------------------------------------------------
// 関数
//-----------------------------------------------------------------------------
//--------------------------
// 基本関数
//--------------------------
	public BSFSMActionMPChase()
	{ 
		name = "BSFSMActionMPChase";
	}
	
//--------------------------
// オーバーライド関数
//--------------------------
	
	//-------------------------------------------------------
	///
	/// フレーム間隔が一定で呼び出されます。
	///
	/// @param  なし
	///
	/// @retval MY_FSM_ACTION_RESULT 処理結果
	///
	//-------------------------------------------------------
	protected override MY_FSM_ACTION_RESULT OnLateUpdate()
	{
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	//-------------------------------------------------------
	///
	/// 物理演算の更新時に呼び出されます。
	///
	/// @param  なし
	///
	/// @retval MY_FSM_ACTION_RESULT 処理結果
	///
	//-------------------------------------------------------
	protected override MY_FSM_ACTION_RESULT OnFixedUpdate()
	{
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	//-------------------------------------------------------
	///
	/// 状態開始時に一度だけ呼び出されます。PVP時のメインキャラ
	///
	/// @param  なし
	///
	/// @retval なし
	///
	//-------------------------------------------------------
	protected override void OnEnterPvPMain(System.Object args)
	{
		// PvP-main entry does not call OnEnterSingle, so the run clip, the attack flags and the
		// AutoHunt chase entry are not applied here.
		BSControlMgr.Instance.CtrlLinkAttack.ComboMaintenanceNoAttackState.StartMaintenance();
	}
	
	//-------------------------------------------------------
	///
	/// 状態開始時に一度だけ呼び出されます。PVP時の相手キャラ
	///
	/// @param  なし
	///
	/// @retval なし
	///
	//-------------------------------------------------------
	protected override void OnEnterPvPOther(System.Object args)
	{
	}
	
	//-------------------------------------------------------
	///
	/// 状態開始時に一度だけ呼び出されます。
	///
	/// @param  なし
	///
	/// @retval なし
	///
	//-------------------------------------------------------
	protected override void OnEnterSingle(System.Object args)
	{
		// 攻撃後ディレイ終了
		BSControlMgr.Instance.CtrlLinkAttack.EndNotAttack();
		
		// A dead character still has its post-attack delay ended but gets none of the chase setup.
		if( !comGeneral.Oneself.CheckDead() ){
			// プレイヤから攻撃を受けて移動状態になった場合は移動中に攻撃可能に処理が移ってしまうのでその場で攻撃を止める
			BSControlMgr.Instance.IsMoveWhenAttack = false;
			// Together with the line above, this stops a hit taken during an attack from letting
			// the character move or switch to moving while the attack runs.
			BSControlMgr.Instance.IsChangeMoveStateWhenAttack = false;						// 攻撃コマンド後の実行中は移動状態へ変更不可
			// アニメ再生
			comGeneral.Oneself.BSAnimation.CrossFadeClip(ANIME_ID_RUN);
		
			// 追跡状態開始
			comGeneral.Oneself.AutoHunt.EnterOnChase();
			
			// リンクコンボ制御を初めに追跡状態にするように
			BSControlMgr.Instance.CtrlLinkAttack.ComboMaintenanceNoAttackState.StartMaintenance();
		}
	}
	
	//-------------------------------------------------------
	///
	/// 状態終了時に一度だけ呼び出されます。PVP時のメインキャラ
	///
	/// @param  なし
	///
	/// @retval なし
	///
	//-------------------------------------------------------
	protected override void OnExitPvPMain()
	{
		// Ends only the maintenance. AutoHunt's ExitOnChase is called only by the single-play
		// exit.
		BSControlMgr.Instance.CtrlLinkAttack.ComboMaintenanceNoAttackState.EndMaintenance();
	}
	
	//-------------------------------------------------------
	///
	/// 状態終了時に一度だけ呼び出されます。PVP時の相手キャラ
	///
	/// @param  なし
	///
	/// @retval なし
	///
	//-------------------------------------------------------
	protected override void OnExitPvPOther()
	{
	}
	
	//-------------------------------------------------------
	///
	/// 状態終了時に一度だけ呼び出されます。
	///
	/// @param  なし
	///
	/// @retval なし
	///
	//-------------------------------------------------------
	protected override void OnExitSingle()
	{
		// 追跡状態終了
		comGeneral.Oneself.AutoHunt.ExitOnChase();
		
		// Pairs with the StartMaintenance in entry.
		BSControlMgr.Instance.CtrlLinkAttack.ComboMaintenanceNoAttackState.EndMaintenance();
	}
	
	//-------------------------------------------------------
	///
	/// 更新します。PVP時のメインキャラ
	///
	/// @param  なし
	///
	/// @retval MY_FSM_ACTION_RESULT 処理結果
	///
	//-------------------------------------------------------
	protected override MY_FSM_ACTION_RESULT OnUpdatePvPMain()
	{
		// The PvP main character runs the same update, including the AutoHunt checks, even though
		// its entry did not call EnterOnChase.
		return OnUpdateSingle();
	}
	
	//-------------------------------------------------------
	///
	/// 更新します。PVP時の相手キャラ
	///
	/// @param  なし
	///
	/// @retval MY_FSM_ACTION_RESULT 処理結果
	///
	//-------------------------------------------------------
	protected override MY_FSM_ACTION_RESULT OnUpdatePvPOther()
	{
		// 遷移管理はメイン側に任せる
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	//-------------------------------------------------------
	///
	/// 更新します。
	///
	/// @param  なし
	///
	/// @retval MY_FSM_ACTION_RESULT 処理結果
	///
	//-------------------------------------------------------
	protected override MY_FSM_ACTION_RESULT OnUpdateSingle()
	{
		// リンクコンボ制御の前方方向放置状態を更新
		BSControlMgr.Instance.CtrlLinkAttack.ComboMaintenanceNoAttackState.Update();
		
		// 入力開始による移動状態遷移チェック
		if( BSControlMgr.Instance.IsMove() ){
			// Player move input is checked before the AutoHunt state, so input always takes over
			// from the chase.
			state.Fsm.ChangeState((int)BSFSMDungeon.STATE_TYPE.RUN);
			return MY_FSM_ACTION_RESULT.FINISH;
		}
		
		// 追跡状態終了による待機状態遷移チェック
		if( !comGeneral.Oneself.AutoHunt.IsActive ){
			// The chase ends once AutoHunt reports it is no longer active.
			state.Fsm.ChangeState((int)BSFSMDungeon.STATE_TYPE.WAIT);
			return MY_FSM_ACTION_RESULT.FINISH;
		}
		
		// 追跡状態更新
		comGeneral.Oneself.AutoHunt.UpdateOnChase();
		
		// Reached only when there is no input and AutoHunt is still active, after the chase has
		// been advanced.
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
}
