/*
 * Plays the defeated animation and reports when it ends. Entry plays the die clip, shows the
 * weapon, ends stun and clears attack hits; the PvP opponent copy does the same except clearing
 * hits. Updates return FINISH once the animation has fully played. In single play the story and
 * special modes also notify the story-mode manager at that moment, while the PvP main character
 * only returns FINISH. No update here changes the state machine's state, so FINISH is the only
 * signal.
 */
using UnityEngine;
using System;
using FENBEZO;



/// <summary>
/// @class BSFSMActionMPDie
/// @brief マルチプレイ時の破壊状態
/// 
/// @sa BSFSM
/// @sa BSFSMActionBase;
/// 
/// @date	2013/02/25	new
/// </summary>
public class BSFSMActionMPDie : BSFSMActionMP
{
//-----------------------------------------------------------------------------
// 変数定義
//-----------------------------------------------------------------------------

	private const int	ANIME_ID_DIE = 1006;		///< 倒された時のアニメID

//-----------------------------------------------------------------------------
// 関数
//-----------------------------------------------------------------------------
//--------------------------
// 基本関数
//--------------------------
	public BSFSMActionMPDie()
	{ 
		name = "BSFSMActionMPDie";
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
		// The PvP main character reuses the full single-play entry, including clearing attack
		// hits.
		OnEnterSingle(args);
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
		// アニメ再生
		comGeneral.Oneself.BSAnimation.CrossFadeClip(ANIME_ID_DIE);
		// 武器の表示
		comGeneral.Oneself.ShowWeapon(true);
		// スタン終了
		comGeneral.Oneself.EndStun();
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
		// 倒された時のアニメ再生
		comGeneral.Oneself.BSAnimation.CrossFadeClip(ANIME_ID_DIE);
		
		// 武器の表示
		comGeneral.Oneself.ShowWeapon(true);
		
		// スタン終了
		comGeneral.Oneself.EndStun();
		
		// 攻撃判定クリア
		comGeneral.Oneself.AttackPartList.AttackClearAll();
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
		// アニメが完了したら終了
		if(comGeneral.Oneself.BSAnimation.IsFullNormalize()){
			// The PvP main character finishes without notifying the story-mode manager.
			return MY_FSM_ACTION_RESULT.FINISH;
		}
		
		return MY_FSM_ACTION_RESULT.RUNNING;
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
		// The opponent copy never finishes this state on its own.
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
		// 倒された時のアニメが完了したら終了
		if(comGeneral.Oneself.BSAnimation.IsFullNormalize()){
			// The story-mode manager is told only in the STORY and SPECIAL play modes; in other
			// modes the state just finishes.
			if( NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.STORY 
				|| NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.SPECIAL
				){
				// Called in the same update that returns FINISH.
				NGCInGameStoryModeMgr.Instance.Dead();
			}
			// FINISH is returned whether or not the manager was notified.
			return MY_FSM_ACTION_RESULT.FINISH;
		}
		// Keeps running until IsFullNormalize reports the clip has fully played.
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
}
