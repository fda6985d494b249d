using UnityEngine;
using System;
using FENBEZO;

/// <summary>
/// @class BSFSMActionMPHit
/// @brief マルチプレイ時のヒット状態
/// 
/// @sa BSFSM
/// @sa BSFSMActionBase;
/// 
/// @date	2013/02/25	new
/// </summary>
public class BSFSMActionMPHit :BSFSMActionMP
{
//-----------------------------------------------------------------------------
// 変数定義
//-----------------------------------------------------------------------------

	private const int	ANIME_ID_HIT = 2001;		///< ヒットアニメID

//-----------------------------------------------------------------------------
// 関数
//-----------------------------------------------------------------------------
//--------------------------
// 基本関数
//--------------------------
	public BSFSMActionMPHit()
	{ 
		name = "BSFSMActionMPHit" ;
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
	/// @brief 	状態開始時に一度だけ呼び出されます。PVP時のメインキャラクター
	/// @param[in]	args		状態引数
	/// @retval なし
	//-------------------------------------------------------
	protected override void OnEnterPvPMain(System.Object args)
	{
		OnEnterSingle(args);
	}
	
	//-------------------------------------------------------
	/// @brief 	状態開始時に一度だけ呼び出されます。PVP時の相手キャラクター
	/// @param[in]	args		状態引数
	/// @retval なし
	//-------------------------------------------------------
	protected override void OnEnterPvPOther(System.Object args)
	{
		// アニメ再生
		comGeneral.Oneself.BSAnimation.StopClip();				// キャンセルだとWaitアニメ動作時に武器位置が戻らない
		comGeneral.Oneself.BSAnimation.PlayClip(ANIME_ID_HIT);
		// スタン終了
		comGeneral.Oneself.EndStun();
	}
	
	//-------------------------------------------------------
	/// @brief 	状態開始時に一度だけ呼び出されます。
	/// @param[in]	args		状態引数
	/// @retval なし
	//-------------------------------------------------------
	protected override void OnEnterSingle(System.Object args)
	{
		// アニメ再生
		comGeneral.Oneself.BSAnimation.StopClip();					// アニメセットで呼ばれるとアニメの再生速度でチェックに指定した値になっているのに当たり判定が残っている場合があるため
		comGeneral.Oneself.BSAnimation.PlayClip(ANIME_ID_HIT);
		
		// 攻撃判定クリア
		comGeneral.Oneself.AttackPartList.AttackClearAll();
		comGeneral.Oneself.AttackType = DefineGamePlay.ATTACK_TYPE.NONE;	// 攻撃判定からの条件でヒット発生するのを防止。ヒットしたらアニメを終了させるため。
		
		// スタン終了
		comGeneral.Oneself.EndStun();
		
		// 致命的失敗状態遷移
		comGeneral.Oneself.AutoHunt.EnterHit();
		
	}
	
	//-------------------------------------------------------
	/// @brief 	状態終了時に一度だけ呼び出されます。PVP時のメインキャラクター
	/// @param[in]	なし
	/// @retval なし
	//-------------------------------------------------------
	protected override void OnExitPvPMain()
	{
		OnExitSingle();
	}
	
	//-------------------------------------------------------
	/// @brief 	状態終了時に一度だけ呼び出されます。PVP時の相手キャラクター
	/// @param[in]	なし
	/// @retval なし
	//-------------------------------------------------------
	protected override void OnExitPvPOther()
	{
	}
	
	//-------------------------------------------------------
	/// @brief 	状態終了時に一度だけ呼び出されます。
	/// @param[in]	なし
	/// @retval なし
	//-------------------------------------------------------
	protected override void OnExitSingle()
	{
		// 致命的失敗状態終了
		comGeneral.Oneself.AutoHunt.ExitHit();
	}
	
	//-------------------------------------------------------
	/// @brief 	更新します。PVP時のメインキャラクター
	/// @param[in]	なし
	/// @retval MY_FSM_ACTION_RESULT 処理結果
	//-------------------------------------------------------
	protected override MY_FSM_ACTION_RESULT OnUpdatePvPMain()
	{
		return OnUpdateSingle();
	}
	
	//-------------------------------------------------------
	/// @brief 	更新します。PVP時の相手キャラクター
	/// @param[in]	なし
	/// @retval MY_FSM_ACTION_RESULT 処理結果
	//-------------------------------------------------------
	protected override MY_FSM_ACTION_RESULT OnUpdatePvPOther()
	{
		// 遷移管理はメイン側に任せる
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	//-------------------------------------------------------
	/// @brief 	更新します。
	/// @param[in]	なし
	/// @retval MY_FSM_ACTION_RESULT 処理結果
	//-------------------------------------------------------
	protected override MY_FSM_ACTION_RESULT OnUpdateSingle()
	{
		if( comGeneral.Oneself.BSAnimation.IsPlaying(ANIME_ID_HIT) &&
			comGeneral.Oneself.BSAnimation.IsFullNormalize(ANIME_ID_HIT)
			){
			// 通常のHitアニメが終了したら遷移
			state.Fsm.ChangeState((int)BSFSMDungeon.STATE_TYPE.WAIT);
			return MY_FSM_ACTION_RESULT.FINISH;
		} else if( !comGeneral.Oneself.BSAnimation.IsPlaying(ANIME_ID_HIT) ){
			// 他のHitアニメが終了したら遷移
			state.Fsm.ChangeState((int)BSFSMDungeon.STATE_TYPE.WAIT);
			return MY_FSM_ACTION_RESULT.FINISH;
		}
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
}
