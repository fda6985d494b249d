/*
 * Runs a dodge dash. Entry locks the third-person camera, restarts the flee-start clip and builds
 * a curve process from the character's flee curve ID. It also sets the flee flag and the FLEE
 * condition bit, re-aims to the current move direction and moves the character to the PLAYER_FLEE
 * layer. Each update samples the curve for a forward speed and moves the character in its own
 * space. When the curve ends, the update sets the post-flee rotation, clears the FLEE bit and
 * changes to WAIT. Exit undoes the camera lock, the flag, the bit and the layer. In PvP the main
 * character also starts and stops dash move sending; the opponent copy only plays the clip.
 */
using UnityEngine;
using SolriRel;
using System;
using FENBEZO;

/// <summary>
/// @class BSFSMActionMPFlee
/// @brief マルチプレイ時の回避(ダッシュ)状態
/// 
/// @sa BSFSM
/// @sa BSFSMActionBase;
/// 
/// @date	2013/02/25	new
/// </summary>
public class BSFSMActionMPFlee :BSFSMActionMP
{
//-----------------------------------------------------------------------------
// 変数定義
//-----------------------------------------------------------------------------
	private const int					ANIME_ID_FLEE_START = 1007;	///< 回避開始アニメID

	/// <summary>
	/// Rebuilt on every single-play or PvP-main entry. The update calls it without a null check, so
	/// that entry must run before the first update.
	/// </summary>
	private FLAniCurveProcess			aniCurveProcess;		///< アニメーションカーブ実行管理
	/// <summary>
	/// Cached on PvP-main entry; the PvP-main exit depends on it.
	/// </summary>
	private ComBSPvPSendMove			m_ComPvPSendMove;
	
	public BSFSMActionMPFlee()
	{ 
		name = "BSFSMActionMPFlee" ;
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
	/// 状態開始時に一度だけ呼び出されます。PVP時のメインキャラ
	///
	/// @param  なし
	///
	/// @retval なし
	///
	//-------------------------------------------------------
	protected override void OnEnterPvPMain(System.Object args)
	{
		// Looked up once and cached for later dashes.
		if(m_ComPvPSendMove == null){
			m_ComPvPSendMove = oneself.GetComponent<ComBSPvPSendMove>();
		}
		
		// Sending starts before the shared setup runs.
		m_ComPvPSendMove.MoveStartDash();
		
		// The PvP main character gets the full single-play setup, including the camera lock and
		// the layer change.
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
		// The clip's normalized time is set to 0 before the crossfade, so the dash clip starts
		// from its beginning.
		comGeneral.Oneself.BSAnimation.SetNormalize(ANIME_ID_FLEE_START, 0.0f);
		comGeneral.Oneself.BSAnimation.CrossFadeClip(ANIME_ID_FLEE_START);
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
		// TPSカメラをロック
		BSControlMgr.Instance.ControlTPS.TPSViewCamera.IsStop = true;
		
		// アニメ再生
		comGeneral.Oneself.BSAnimation.SetNormalize(ANIME_ID_FLEE_START, 0.0f);
		// The same reset-then-crossfade order as the opponent copy, so both show the clip from its
		// start.
		comGeneral.Oneself.BSAnimation.CrossFadeClip(ANIME_ID_FLEE_START);
		
		// The curve comes from the character's flee data, not from the state arguments, which are
		// not read.
		FLAniCurveData	aniCurveData = FLAniCurveMgr.Instance.Find(comGeneral.Oneself.DataFlee.fleeCurveID);
		aniCurveProcess = new FLAniCurveProcess( aniCurveData, true );
		
		// Exit clears this flag.
		comGeneral.Oneself.IsFlee = true;										// 回避フラグを回避状態に設定
		// Exit and the curve-end update both clear this bit.
		comGeneral.Oneself.ConditionMask.SetBit(DefineGamePlay.CONDITION_MASK.FLEE);		// 暫定ムテキ
		
		// The character is turned before any movement is applied, so the first forward move
		// follows this new direction.
		BSControlMgr.Instance.RotateFromCurMoveDirectionAtFlee();				// 回避開始時の向きに合わせるように現在の移動先の方向を再設定
		
		// レイヤーを変更して敵の反対(プレイヤー押しすぎ問題解決のため一時的に変更)
		comGeneral.Oneself.gameObject.layer = (int)GameObjectUtility.POINT.LAYER.PLAYER_FLEE;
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
		// Stops the dash sending, then runs the shared exit so the camera, the flags and the layer
		// are restored.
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
		// TPSカメラロック解除
		BSControlMgr.Instance.ControlTPS.TPSViewCamera.IsStop = false;
		
		// Exit also clears the FLEE bit, so the bit is dropped even when the state is left before
		// the curve ends.
		comGeneral.Oneself.IsFlee = false;										// 回避フラグを解除
		comGeneral.Oneself.ConditionMask.ClearBit(DefineGamePlay.CONDITION_MASK.FLEE);		// 暫定ムテキ解除
		
		// レイヤーを元に戻す
		comGeneral.Oneself.gameObject.layer = (int)GameObjectUtility.POINT.LAYER.P_SELF;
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
		// The curve writes a horizontal speed and a vertical speed; only the horizontal speed is
		// used for the move.
		float	speed = 0.0f;
		float	speedV = 0.0f;
		// アニメーション完了チェック
		// 渡される値は移動速度
		if( aniCurveProcess.Update( Time.deltaTime, ref speed, ref speedV ) == false ){
			// 回避状態終了
			BSControlMgr.Instance.SetRotateAfterFleeAtIdle();
			// Cleared here as soon as the curve ends, before the change to WAIT.
			comGeneral.Oneself.ConditionMask.ClearBit(DefineGamePlay.CONDITION_MASK.FLEE);
			state.Fsm.ChangeState((int)BSFSMDungeon.STATE_TYPE.WAIT);
			// Changes to WAIT right after the post-flee rotation is set.
			return MY_FSM_ACTION_RESULT.FINISH;
		} else {
			// 移動
			comGeneral.Oneself.MoveAny( 0, comGeneral.Oneself.GetGravityValue(), speed, 0.0f, Space.Self, false );
		}
		// The move passes the speed as z in Space.Self, so the character moves along its own
		// forward axis.
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
}
