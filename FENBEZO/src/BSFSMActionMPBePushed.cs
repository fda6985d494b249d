/*
 * Plays a knockback: entry plays the knockback clip and looks up an animation curve by
 * args.aniCurveID. Each update samples that curve for a speed and applies it along args.dir, with
 * gravity. The knockback changes to WAIT in three cases: no curve was found, the curve finishes,
 * or, after a wall or point-layer trigger, the animation has fully played. Entry and exit bracket
 * the AutoHunt pushed state. In PvP the main character also starts curve-based move sending and
 * stops it on exit, while the opponent copy only plays the clip and stays running.
 */
using UnityEngine;
using SolriRel;
using System;
using FENBEZO;

/// <summary>
/// @class BSFSMActionMPBePushed
/// @brief マルチプレイ時の被ノックバック状態
/// 
/// @sa BSFSM
/// @sa BSFSMActionBase;
/// 
/// @date	2013/02/25	new
/// </summary>
public class BSFSMActionMPBePushed :BSFSMActionMP
{
//-----------------------------------------------------------------------------
// 変数定義
//-----------------------------------------------------------------------------

	private const int				ANIME_ID_BE_PUSHED = 2004;	///< 被ノックバックアニメID

	/// <summary>
	/// Kept from entry so that each update can read the push direction.
	/// </summary>
	private BSStateBePushedArgs		args;			///< 状態引数
	/// <summary>
	/// Left null when no curve exists for the ID; the update treats null as the end of the
	/// knockback.
	/// </summary>
	private FLAniCurveProcess		aniCurveProcess;		///< アニメーションカーブ実行管理
	/// <summary>
	/// Set by a wall or point-layer trigger and reset on entry. Once set, the update stops using
	/// the curve and only waits for the clip to finish.
	/// </summary>
	private bool					isCollidedAtWall;		///< 壁と衝突したか否か
	/// <summary>
	/// Cached on PvP-main entry; the PvP-main exit depends on that entry having run.
	/// </summary>
	private ComBSPvPSendMove		m_ComPvPSendMove;
	
	public BSFSMActionMPBePushed()
	{ 
		name = "BSFSMActionMPBePushed" ;
	}
	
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
	/// コライダーとの接触時に呼び出されます。
	///
	/// @param  other 接触したコライダー
	///
	/// @retval なし
	///
	//-------------------------------------------------------
	protected override void OnTriggerEnter(Collider other)
	{
		// PVP時、メインでなければ無視
		if(DefineNGCGamePlay.IS_PVP() && DefineNGCGamePlay.IS_PVP_MAIN_PLAYER(comGeneral.Oneself) == false){
			// The PvP opponent copy ignores contacts; only the main character, or a non-PvP
			// character, reacts to walls.
			return;
		}
		
		// Both the wall layer and the point layer count as a wall here.
		if(other.gameObject.layer == GameObjectUtility.CWALL_LAYER_MASK ||		// 壁
		   other.gameObject.layer == GameObjectUtility.POINT_LAYER_MASK){		// 仕様がわかるまで暫定
			// From the next update on, the character gets no horizontal knockback movement.
			isCollidedAtWall = true;
			comGeneral.Oneself.RevetPrePosition();
		}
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
		// Looked up once and cached for later knockbacks.
		if(m_ComPvPSendMove == null){
			m_ComPvPSendMove = oneself.GetComponent<ComBSPvPSendMove>();
		}
		
		// The arguments are cast here so that sending starts with the same curve ID that
		// OnEnterSingle then looks up.
		BSStateBePushedArgs	tmpArgs = (BSStateBePushedArgs)args;
		m_ComPvPSendMove.MoveStartAnicurve(tmpArgs.aniCurveID);
		
		// The shared setup runs after sending has started.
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
		comGeneral.Oneself.BSAnimation.StopClip();
		// The clip is stopped before playing, so the knockback clip restarts from its beginning.
		comGeneral.Oneself.BSAnimation.PlayClip(ANIME_ID_BE_PUSHED);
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
		// Both values are reset before the lookup, so a missing curve leaves null instead of the
		// previous knockback's process.
		isCollidedAtWall = false;
		aniCurveProcess = null;
		
		// アニメ再生
		comGeneral.Oneself.BSAnimation.StopClip();
		comGeneral.Oneself.BSAnimation.PlayClip(ANIME_ID_BE_PUSHED);
		
		// 保存
		this.args = (BSStateBePushedArgs)args;
		
		// アニメーションカーブ実行管理生成
		FLAniCurveData	aniCurveData = FLAniCurveMgr.Instance.Find(this.args.aniCurveID);
		// With no data, aniCurveProcess stays null and the first update changes to WAIT.
		if( aniCurveData != null ){
			aniCurveProcess = new FLAniCurveProcess( aniCurveData, true );
		}
		
		// 攻撃判定クリア
		comGeneral.Oneself.AttackPartList.AttackClearAll();
		// スタン終了
		comGeneral.Oneself.EndStun();
		
		// 致命的失敗状態遷移
		comGeneral.Oneself.AutoHunt.EnterBePushed();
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
		// Stops the sending started on entry, then runs the shared exit so the AutoHunt pushed
		// state is also ended.
		m_ComPvPSendMove.MoveStop();
		OnExitSingle();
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
		// 致命的失敗状態終了
		comGeneral.Oneself.AutoHunt.ExitBePushed();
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
		// The opponent copy never leaves this state on its own.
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
		// Both values stay zero unless the curve update writes them.
		float	speed = 0.0f;
		float	speedV = 0.0f;
		
		// Covers the case where entry found no curve for the ID.
		if( aniCurveProcess == null ){
			// ノックバック状態終了
			state.Fsm.ChangeState((int)BSFSMDungeon.STATE_TYPE.WAIT);
			return MY_FSM_ACTION_RESULT.FINISH;
		}
		
		// After a wall contact the curve is no longer advanced; the state waits for the clip to
		// play fully.
		if( isCollidedAtWall ){
			// 実行場所付近の壁に衝突した時
			if (comGeneral.Oneself.BSAnimation.IsFullNormalize()) {
				state.Fsm.ChangeState((int)BSFSMDungeon.STATE_TYPE.WAIT);
				return MY_FSM_ACTION_RESULT.FINISH;
			}
			// 横方向への移動を無くすために０設定
			speed = 0.0f;
			// With zero speed the final move applies gravity only.
			speedV = 0.0f;
		} else {
			// アニメーション完了チェック
			if( aniCurveProcess.Update( Time.deltaTime, ref speed, ref speedV ) == false ){
				// ノックバック状態終了
				state.Fsm.ChangeState((int)BSFSMDungeon.STATE_TYPE.WAIT);
				// The curve has run out, so the knockback is over.
				return MY_FSM_ACTION_RESULT.FINISH;
			}
		}
		
		// ノックバック移動
		comGeneral.Oneself.MoveAny( args.dir.x * speed, comGeneral.Oneself.GetGravityValue(), args.dir.z * speed, 0.0f, Space.World, false );
		
		// Reached after a horizontal push along dir scaled by the curve speed, or, after a wall
		// hit, a gravity-only move.
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
}
