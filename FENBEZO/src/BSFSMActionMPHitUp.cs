/*
 * Launches a character into the air along a curve. Entry clears attack hits, ends stun, calls
 * StartMoveUp(true) and restarts the hit-up clip. It then builds a curve process from
 * args.aniCurveID and moves the character to the FLY layer. Each update samples the curve for a
 * horizontal speed along args.dir and a vertical speed. After a wall or point-layer trigger the
 * horizontal part is dropped, and once the curve ends the move falls back to gravity. Updates
 * never finish the state; a ground-layer trigger after the clip has fully played changes to
 * HIT_UP_DOWN. Exit restores the P_SELF layer and calls StartMoveUp(false).
 */
using SolriRel;
using FENBEZO;
using UnityEngine;

public class BSFSMActionMPHitUp : BSFSMActionMP
{
	private const int				ANIME_ID_HIT_UP = 2007;		///< 打ち上げアニメID

	/// <summary>
	/// Kept from entry so that each update can read dir.
	/// </summary>
	private BSStateHitUpArgs 		args;						///< 状態引数
	private FLAniCurveProcess		aniCurveProcess;			///< アニメーションカーブ実行管理
	/// <summary>
	/// Set by a wall or point-layer trigger and reset on entry. Once set, only vertical curve
	/// motion is applied.
	/// </summary>
	private bool					isColliderWall;				///< 壁と衝突したか否か
	private float					elapsedTime;				///< アニメ開始からの経過時間（衝突した際に当たり判定を有効に出来るまでの時間カウントに使用）
	private bool					isCheckCollider = true;		///< 当たり判定を有効にするか否か（ヒップアタック対策）
	private ComBSPvPSendMove m_ComPvPSendMove;

	public BSFSMActionMPHitUp ()
	{
		name = "BSFSMActionMPHitUp";
	}
	
	protected override MY_FSM_ACTION_RESULT OnLateUpdate ()
	{
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override MY_FSM_ACTION_RESULT OnFixedUpdate ()
	{
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override void OnEnterPvPMain (object args)
	{
		elapsedTime = 0.0f;
		
		// Here the shared setup, including the curve lookup, runs before curve sending starts with
		// the same curve ID.
		OnEnterSingle(args);
		
		if(m_ComPvPSendMove == null){
			m_ComPvPSendMove = oneself.GetComponent<ComBSPvPSendMove>();
		}
		
		BSStateHitUpArgs	tmpArgs = (BSStateHitUpArgs)args;
		m_ComPvPSendMove.MoveStartAnicurve(tmpArgs.aniCurveID);
		// Doubled here and set back to 1.0 by the stand-up state's first PvP-main update.
		m_ComPvPSendMove.SendSpped = 2.0f;		// 送信頻度を２倍に
	}
	
	protected override void OnEnterPvPOther (object args)
	{
		// アニメ再生
		comGeneral.Oneself.BSAnimation.SetNormalize(ANIME_ID_HIT_UP, 0.0f);
		comGeneral.Oneself.BSAnimation.CrossFadeClip(ANIME_ID_HIT_UP);
	}
	
	protected override void OnEnterSingle (object args)
	{
		isColliderWall = false;
		isCheckCollider = true;
		
		// 攻撃判定クリア
		comGeneral.Oneself.AttackPartList.AttackClearAll();
		
		// スタン終了
		comGeneral.Oneself.EndStun();
		
		// 打ち上げ開始移動
		comGeneral.Oneself.StartMoveUp(true);
		
		// アニメ再生
		comGeneral.Oneself.BSAnimation.SetNormalize(ANIME_ID_HIT_UP, 0.0f);
		comGeneral.Oneself.BSAnimation.CrossFadeClip(ANIME_ID_HIT_UP);
		
		// 保存
		this.args = (BSStateHitUpArgs)args;
		
		// アニメーションカーブ実行管理生成
		FLAniCurveData	aniCurveData = FLAniCurveMgr.Instance.Find(this.args.aniCurveID);
		// Created on every entry. Both update branches call it without a null check.
		aniCurveProcess = new FLAniCurveProcess( aniCurveData, true );

		// レイヤーを変更して地形と当たるように
		comGeneral.Oneself.gameObject.layer = (int)GameObjectUtility.POINT.LAYER.FLY;
	}
	
	protected override MY_FSM_ACTION_RESULT OnUpdatePvPMain ()
	{
		// 打ち上げ時間加算
		elapsedTime += Time.deltaTime;
		
		return OnUpdateSingle();
	}
	
	protected override MY_FSM_ACTION_RESULT OnUpdatePvPOther ()
	{
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override MY_FSM_ACTION_RESULT OnUpdateSingle ()
	{
		float	speed = 0.0f;
		float	speedV = 0.0f;

		// After a wall contact the curve still drives height, but horizontal speed is ignored.
		if( isColliderWall ){
			// 実行場所付近の壁に衝突した時
			if( aniCurveProcess.Update( Time.deltaTime, ref speed, ref speedV ) ){
				// 横方向への移動を無くすために０設定
				comGeneral.Oneself.MoveAny( 0, speedV, 0, 0.0f, Space.World, false );
			} else {
				// Once the curve is done, only gravity is applied until the ground trigger changes
				// the state.
				comGeneral.Oneself.MoveAny( 0, comGeneral.Oneself.GetGravityValue(), 0, 0.0f, Space.World, false );
			}
		} else {
			// アニメーション完了チェック
			if( aniCurveProcess.Update( Time.deltaTime, ref speed, ref speedV ) ){
				// ノックバック移動
				comGeneral.Oneself.MoveAny( args.dir.x * speed, speedV, args.dir.z * speed, 0.0f, Space.World, false );
			} else {
				// Falls back to gravity after the curve ends, as in the wall branch.
				comGeneral.Oneself.MoveAny( 0, comGeneral.Oneself.GetGravityValue(), 0, 0.0f, Space.World, false );
			}
		}

		// This state never finishes from an update; leaving it depends on the ground trigger or an
		// outside change.
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override void OnExitPvPMain ()
	{
		OnExitSingle();
	}
	
	protected override void OnExitPvPOther ()
	{
		OnExitSingle();
	}
	
	protected override void OnExitSingle ()
	{
		// レイヤーをもとに戻す
		comGeneral.Oneself.gameObject.layer = (int)GameObjectUtility.POINT.LAYER.P_SELF;
		
		// 打ち上げ終了移動
		comGeneral.Oneself.StartMoveUp(false);
	}
    protected override void OnTriggerEnter(Collider other)
    {
		// Both the wall layer and the point layer count as a wall.
		if(other.gameObject.layer == GameObjectUtility.CWALL_LAYER_MASK ||		// 壁
		   other.gameObject.layer == GameObjectUtility.POINT_LAYER_MASK){		// 仕様がわかるまで暫定
			isColliderWall = true;
		}else if(other.gameObject.layer == GameObjectUtility.GROUND_LAYER_MASK){														// 地面
			// A ground contact before the clip has fully played is ignored, so the character can
			// touch ground mid-launch without landing.
			if(comGeneral.Oneself.BSAnimation.IsFullNormalize()){
				state.Fsm.ChangeState((int)BSFSMDungeon.STATE_TYPE.HIT_UP_DOWN);
			}
		}


    }

}
