/*
 * Moves a character that is being pulled toward a point. On entry it stores the pull arguments,
 * the start time and the start position. Each update then moves the character along args.dir by a
 * displacement with constant acceleration, measured from the start position. The pull changes the
 * state machine to WAIT in three cases: the move time runs out, a wall trigger has been seen, or
 * the predicted position comes within limitDistance of args.cen or passes it. In PvP the main
 * character also sends pull movement at doubled frequency and restores it on exit. The opponent
 * copy only plays the clip and stays running.
 */
using System;

using UnityEngine;
using FENBEZO;

using SolriRel;

/// <summary>
/// @class BSFSMActionMPBePulled
/// @brief マルチプレイ時の被けん引状態
/// 
/// @sa BSFSM
/// @sa BSFSMActionBase;
/// 
/// @date	2013/02/25	new
/// </summary>
public class BSFSMActionMPBePulled :BSFSMActionMP
{
//-----------------------------------------------------------------------------
// 変数定義
//-----------------------------------------------------------------------------
	
	private const int			ANIME_ID_BE_PULLED = 1004;		///< 被けん引アニメID
	/// <summary>
	/// Played instead of the pulled clip on frames where the player is giving move input during the
	/// pull.
	/// </summary>
	private const int			ANIME_ID_RUN = 1005;			///< 移動アニメID
		
	/// <summary>
	/// Kept from entry because every update reads moveTime, velocity, acceleration, dir, cen and
	/// limitDistance from it.
	/// </summary>
	private BSStateBePulledArgs	args;					///< 状態引数
	/// <summary>
	/// Each frame's target position is computed from this point rather than from the current
	/// position, and the move then covers the gap from where the character actually is.
	/// </summary>
	private Vector3				startPosition = Vector3.zero;		///< 開始位置
	/// <summary>
	/// Set by OnTriggerEnter on a wall layer and reset on entry; once it is true, the next update
	/// stops the pull.
	/// </summary>
	private bool				isCollider;				///< 衝突フラグ
	/// <summary>
	/// Elapsed time since this value drives both the timeout check and the displacement formula.
	/// </summary>
	private float				startTime;				///< 開始時間
	/// <summary>
	/// Fetched on PvP-main entry and reused by later entries; the PvP-main exit uses it, so it
	/// depends on that entry having run first.
	/// </summary>
	private ComBSPvPSendMove	m_ComPvPSendMove;
	
	public BSFSMActionMPBePulled()
	{
		name = "BSFSMActionMPBePulled" ;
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
			// The PvP opponent copy ignores contacts, so only the main character, or a non-PvP
			// character, can end the pull on a wall.
			return;
		}
		
		// Compares the hit object's layer with the wall and one-way wall layer values.
		if( other.gameObject.layer == GameObjectUtility.CWALL_LAYER_MASK ||			// 壁
			other.gameObject.layer == GameObjectUtility.YWALL_LAYER_MASK ){			// 1方向壁
			isCollider = true;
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
		// Looked up once and cached for later pulls.
		if(m_ComPvPSendMove == null){
			m_ComPvPSendMove = oneself.GetComponent<ComBSPvPSendMove>();
		}
		
		m_ComPvPSendMove.MoveStartBePulled();
		// Set back to 1.0 in OnExitPvPMain.
		m_ComPvPSendMove.SendSpped = 2.0f;		// 送信頻度を２倍に
		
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
		comGeneral.Oneself.BSAnimation.SetNormalize(ANIME_ID_BE_PULLED, 0.0f);
		comGeneral.Oneself.BSAnimation.CrossFadeClip(ANIME_ID_BE_PULLED);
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
		// 保存
		this.args = (BSStateBePulledArgs)args;
		
		// Reset so that a wall hit from an earlier pull does not end this one on its first update.
		isCollider = false;
		
		startTime = Time.time;
		// Captured once here; later frames measure all movement from this point.
		startPosition = comGeneral.Oneself.transform.position;
		
		// アニメ再生
		comGeneral.Oneself.BSAnimation.SetNormalize(ANIME_ID_BE_PULLED, 0.0f);
		comGeneral.Oneself.BSAnimation.CrossFadeClip(ANIME_ID_BE_PULLED);
		
		// 攻撃判定クリア
		comGeneral.Oneself.AttackPartList.AttackClearAll();
		
		// スタン終了
		comGeneral.Oneself.EndStun();
		
		// 攻撃中の移動を有効に
		BSControlMgr.Instance.IsMoveWhenAttack = true;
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
		// Undoes both the sending started on entry and the doubled frequency before the shared
		// exit runs.
		m_ComPvPSendMove.MoveStop();
		m_ComPvPSendMove.SendSpped = 1.0f;		// 送信頻度を戻す
		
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
		// 攻撃中の移動を無効に
		BSControlMgr.Instance.IsMoveWhenAttack = false;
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
		// The opponent copy never leaves this state on its own and stays RUNNING until the state
		// is changed from outside.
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
		// 入力受付
		BSControlMgr.Instance.KeyInputAtBePulled();
		
		// Chooses between the run clip and the pulled clip on every frame, so the clip follows the
		// input while the pull continues.
		if( BSControlMgr.Instance.IsMove() ){
			comGeneral.Oneself.BSAnimation.CrossFadeClip(ANIME_ID_RUN);
		} else {
			comGeneral.Oneself.BSAnimation.CrossFadeClip(ANIME_ID_BE_PULLED);
		}
		
		// 移動時間が基準を超えていた場合は待機状態へ遷移
		float time = Time.time - startTime;
		// A moveTime of 0 or less turns the timeout off. For example, with moveTime 1.5 the state
		// changes to WAIT on the first update after 1.5 seconds.
		if( args.moveTime > 0.0f && time > args.moveTime ){
			state.Fsm.ChangeState((int)BSFSMDungeon.STATE_TYPE.WAIT);
			return MY_FSM_ACTION_RESULT.FINISH;
		}
		
		// 開始位置から移動量を算出
		Vector3 startPos = startPosition;
		Vector3 centerPos = args.cen;
		Vector3 moveDir = args.dir;
		// Uses s = v·t + ½·a·t². For example, velocity 4, acceleration -2 and t = 1 give 4 +
		// 0.5·1·(-2) = 3 units along dir from the start position.
		Vector3 prePos = startPos + moveDir * (time * args.velocity + 0.5f * time * time * args.acceleration);
		Vector3 toNextPos = centerPos - prePos;
		// Movement continues only when no wall has been hit, at least limitDistance remains to the
		// center, and the center still lies ahead along dir. Once the predicted position passes
		// the center, the dot product becomes negative and the pull stops.
		if( isCollider == false && 
			toNextPos.magnitude >= args.limitDistance &&							// 移動可能距離
			Vector3.Dot(args.dir, toNextPos) > 0.0f ){								// 進路方向に存在する場合のみ移動可能
			Vector3 toPre = prePos - comGeneral.Oneself.transform.position;
			// Covers the horizontal gap (x and z) from the current position to the predicted one;
			// the vertical part is the gravity value.
			comGeneral.Oneself.MoveAny(toPre.normalized.x * toPre.magnitude, comGeneral.Oneself.GetGravityValue(), toPre.normalized.z * toPre.magnitude, 0.0f, Space.World, false);
		} else {
			// The last frame applies gravity only, so the character is not dragged past the
			// stopping point before the change to WAIT.
			comGeneral.Oneself.MoveAny(0.0f, comGeneral.Oneself.GetGravityValue(), 0.0f, 0.0f, Space.World, false);
			state.Fsm.ChangeState((int)BSFSMDungeon.STATE_TYPE.WAIT);
			return MY_FSM_ACTION_RESULT.FINISH;
		}
		
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
}
