using UnityEngine;
using System;
using FENBEZO;

/// <summary>
/// @class BSFSMActionMPAwake
/// @brief マルチプレイ時の起動状態
/// 
/// @sa BSFSM
/// @sa BSFSMActionBase;
/// 
/// @date	2013/02/25	new
/// </summary>
public class BSFSMActionMPAwake : BSFSMActionMP
{

//-----------------------------------------------------------------------------
// 関数
//-----------------------------------------------------------------------------
//--------------------------
// 基本関数
//--------------------------
	public BSFSMActionMPAwake()
	{ 
		name = "BSFSMActionMPAwake";
	}
	
//--------------------------
// オーバーライド関数
//--------------------------
	
	//-------------------------------------------------------
	///
	/// 更新します。
	///
	/// @param  なし
	///
	/// @retval MY_FSM_ACTION_RESULT 処理結果
	///
	//-------------------------------------------------------
	protected override MY_FSM_ACTION_RESULT OnUpdate()
	{
		return m_DelegateFsmInfo.dfUpdate();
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
		comGeneral.Oneself.BSAnimation.CrossFadeClip((int)args);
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
		// キーコンボ攻撃の監視情報クリア
		BSControlMgr.Instance.CtrlLinkAttack.ClearKeepMaxCntForSameAttack();
		
		// アニメ再生
		comGeneral.Oneself.BSAnimation.CrossFadeClip((int)args);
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
		return OnUpdateSingle();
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
		// アニメが完了したら待機状態へ移行
		if(comGeneral.Oneself.BSAnimation.IsFullNormalize())
		{
			state.Fsm.ChangeState((int)BSFSMDungeon.STATE_TYPE.WAIT);
			return MY_FSM_ACTION_RESULT.FINISH;
		}
		
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
}
