/*
 * Knockdown fall action. On entry it turns the character to face where the hit came from and plays
 * the knockdown animation. If the args name an animation curve, each update slides the character
 * along the hit direction by distances read from that curve. Touching a wall or wall-counter
 * trigger stops the slide and reverts the position, and on every path the action waits for the
 * animation to fully finish before changing to KNOCKDOWN_UP. PvPMain also starts the same curve on
 * the move sender at send speed 2.0 and restores 1.0 on exit, while PvPOther only plays the
 * animation.
 */
using UnityEngine;
using SolriRel;

public class BSFSMActionMPKnockdown : BSFSMActionMP
{
    /// <summary>
    /// Cast from the entry argument and read on every update for the curve ID and the hit
    /// direction.
    /// </summary>
    private BSStateKnockdownArgs args;
    /// <summary>
    /// Built on entry only when curve data is found for the ID.
    /// </summary>
    private FLAniCurveProcess aniCurveProcess;
    /// <summary>
    /// Reset on each single-play entry and set by the wall trigger; once true, sliding stops for
    /// the rest of the knockdown.
    /// </summary>
    private bool isCollidedAtWall;

    private ComBSPvPSendMove m_ComPvPSendMove;

	public BSFSMActionMPKnockdown()
	{
		name = "BSFSMActionMPKnockdown";
	}

	protected override FENBEZO.MY_FSM_ACTION_RESULT OnLateUpdate()
	{
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnFixedUpdate()
	{
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}


    protected override void OnTriggerEnter(Collider other)
    {
        // Only the WALL and WALL_COUNTER layers count, and any other collider is ignored.
        if (other.gameObject.layer == CYTEZO.LAYER.WALL || other.gameObject.layer == CYTEZO.LAYER.WALL_COUNTER)
        {
            isCollidedAtWall = true;

            // Moving back to the previous position keeps the character from ending up inside the
            // wall.
            comGeneral.Oneself.RevetPrePosition();
        }
    }


    protected override void OnEnterPvPMain(object args)
    {
        // An argument of any other type makes this cast throw before the sender is touched.
        BSStateKnockdownArgs _args = (BSStateKnockdownArgs)args;

        if (m_ComPvPSendMove == null)
        {
            m_ComPvPSendMove = oneself.GetComponent<ComBSPvPSendMove>();
        }

        // The sender is started with the same curve ID that the local slide uses.
        m_ComPvPSendMove.MoveStartAnicurve(_args.aniCurveID);
        m_ComPvPSendMove.SendSpped = 2.0f;
        OnEnterSingle(args);
    }
	
	protected override void OnEnterPvPOther(object args)
	{
        comGeneral.Oneself.BSAnimation.CrossFadeClip(BSAnimationID.KNOCKDOWN_DOWN);
        comGeneral.Oneself.EndStun();
	}
	
	protected override void OnEnterSingle(object args)
	{
        isCollidedAtWall = false;

        this.args = (BSStateKnockdownArgs)args;

        comGeneral.Oneself.BSAnimation.CrossFadeClip(BSAnimationID.KNOCKDOWN_DOWN);
        comGeneral.Oneself.AttackPartList.AttackClearAll();
        comGeneral.Oneself.EndStun();

        // When no data is found, no new curve process is built and the character is not turned.
        FLAniCurveData _aniCurveData = FLAniCurveMgr.Instance.Find(this.args.aniCurveID);

        if (_aniCurveData != null)
        {
            aniCurveProcess = new FLAniCurveProcess(_aniCurveData, true);

            // The negated x and z make the character face back toward the attacker, and y is
            // dropped so the turn stays horizontal; for example, dir (1, 0, 0) gives a facing of
            // (-1, 0, 0).
            Vector3 _dir = new Vector3(-this.args.dir.x, 0.0f, -this.args.dir.z); //注目：被攻撃キャラから見た攻撃方向を示すので、逆に設定する。
            // The angle from the current forward to the target facing is then applied as a turn
            // about the up axis.
            float _angleY = MyMath.GetAngleYFromDirectionToDirection(comGeneral.Oneself.transform.forward, _dir);
            comGeneral.Oneself.transform.Rotate(Vector3.up, _angleY);
        }
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPMain()
	{
        return OnUpdateSingle();
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdatePvPOther()
	{
		
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdateSingle()
	{
        // ノックバックモーションアニメなしで実行
        if (args.aniCurveID <= 0)
        {
            // 終了判断
            if(comGeneral.Oneself.BSAnimation.IsFullNormalize())
            {
                state.Fsm.ChangeState(BSSTATE_TYPE.KNOCKDOWN_UP);

                return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;
            }

            return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
        }
        
        // 壁に当たった場合
        if (isCollidedAtWall)
        {
            // 終了判断
            if(comGeneral.Oneself.BSAnimation.IsFullNormalize())
            {
                state.Fsm.ChangeState(BSSTATE_TYPE.KNOCKDOWN_UP);

                return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;
            }

            return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
        }
        // 壁に当たっていない場合
        else
        {
            float dist = 0.0f;
            float time = 0.0f;

            // ダメージ速度カーブにそって、移動する。
            if (aniCurveProcess.Update(Time.deltaTime, ref dist, ref time))
            {
                comGeneral.Oneself.MoveAny(args.dir.x * dist, comGeneral.Oneself.GetGravityValue(), args.dir.z * dist, 0.0f, UnityEngine.Space.World, false);
            }
            // まだアニメーションは終了していない場合
            else if(!comGeneral.Oneself.BSAnimation.IsFullNormalize())
            {
                comGeneral.Oneself.MoveAny(0, comGeneral.Oneself.GetGravityValue(), 0, 0.0f, UnityEngine.Space.World, false);
            }
            // 終了
            else
            {
                state.Fsm.ChangeState(BSSTATE_TYPE.KNOCKDOWN_UP);

                return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;
            }

            return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
        }
	}
	
	protected override void OnExitPvPMain()
	{
        // Stops the sender and restores the send speed of 1.0 that entry raised to 2.0.
        m_ComPvPSendMove.MoveStop();
        m_ComPvPSendMove.SendSpped = 1.0f;
    }
	
	protected override void OnExitPvPOther()
	{
        
	}
	
	protected override void OnExitSingle()
	{
        
	}
}
