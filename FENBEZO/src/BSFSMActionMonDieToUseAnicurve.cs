/*
 * Handles a death in which the body is flung along args.dir by an animation curve while
 * DIE_ANICURVE plays, then goes to STATE_DISAPPEAR. On enter it runs the death bookkeeping:
 * auto-hunt, HP bar, story-mode manager, chain group, path guide and die count. It then clears
 * attacks, stops the nav agent, starts the clip and loads the curve. Update enables the character
 * controller each frame, and exit turns it off. A WALL trigger stops the motion, after which the
 * state only waits for the clip to end.
 */
using UnityEngine;
using SolriRel;
using FENBEZO;

public class BSFSMActionMonDieToUseAnicurve :
	MyFSMAction
{
	private ComBSMonster	oneself;

	private BSStateDieToUseAnicurveArgs	args;

	// 어니메이션 커브
	private FLAniCurveProcess	aniCurveProcess;

	private bool	isColliderWall;		// 벽에 부딪혔는가?

	public BSFSMActionMonDieToUseAnicurve()
	{
		name	= "BSFSMActionMonDieToUseAnicurve";
	}

	// Protected Func:
	protected override bool OnInitialize()
	{
		oneself = (ComBSMonster)agent.GetComponent(typeof(ComBSMonster));
		
		if(oneself == null)
		{
			return false;
		}
		
		return true;
	}

	protected override void OnEnterToState(object args)
	{
		ComBSMainPlayer.root.BSCharacter.AutoHunt.DeadMonster(oneself.gameObject);

		if (oneself.HudHP != null)
			oneself.HudHP.SetDisable(true);

		// 모르모트(광열총) 사망시 이펙트 종료
		if (oneself.monTypeID == DefineGamePlay.MONSTER_TYPE.Mon_Moi_G_01)
		{
			oneself.ComPivot.EnablePromiseFixEffect((int)DefineGamePlay.EFFECT_PROMISE_ID.FIX_MOI_BOSS_EFFECT_ARM_FIRE_1, false);
			oneself.ComPivot.EnablePromiseFixEffect((int)DefineGamePlay.EFFECT_PROMISE_ID.FIX_MOI_BOSS_EFFECT_ARM_FIRE_2, false);
			oneself.ComPivot.EnablePromiseFixEffect((int)DefineGamePlay.EFFECT_PROMISE_ID.FIX_MOI_BOSS_EFFECT_BODY_FIRE_3, false);
		}

		// 리스트에서 자신 죽었음을 알림
		NGCInGameStoryModeMgr.Instance.InGame.KillMonster(oneself.SpawnElement);
		
		// 그룹에서 자신을 제거 시키도록!
		BSMonsterChainGroupMgr.Instance.RemvoeChain(oneself.DBMonster.CHAIN_GROUP, oneself.gameObject);

		// 감시 포인트..
		PathGuideMgr.Instance.RemovePoint(oneself.gameObject);

		// Unlike a boss path, the die count here runs on every entry.
		MonsterCounterMgr.Instance.DieCount();

		isColliderWall	= false;
		oneself.AttackPartList.AttackClear();

		BSUtilGamePlay.StopNavMeshAgent(oneself.NaviAgent, true, false);

		oneself.BSAnimation.StopClip();
		oneself.BSAnimation.PlayClip((int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.DIE_ANICURVE);

		this.args	= (BSStateDieToUseAnicurveArgs)args;
		
		FLAniCurveData	curveData	= FLAniCurveMgr.Instance.Find(this.args.aniCurveID);

		aniCurveProcess = new FLAniCurveProcess(curveData, true);
		
		oneself.EndStun();
	}

	protected override void OnExitToState()
	{
		oneself.CharaController.enabled	= false;
	}

	protected override MY_FSM_ACTION_RESULT OnUpdate()
	{
		float	dist	= 0.0f;
		float	speed	= 0.0f;

		// Enabled at the start of every update; OnExitToState is the only place here that turns it
		// off.
		oneself.CharaController.enabled = true;

		// After a wall hit, no moves are made at all, not even gravity. The state ends when
		// DIE_ANICURVE has fully played.
		if(isColliderWall == true)
		{
			if (oneself.BSAnimation.IsFullNormalize((int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.DIE_ANICURVE) == true)
			{
				state.Fsm.ChangeState(ComBSMonster.StateType.STATE_DISAPPEAR);
				return MY_FSM_ACTION_RESULT.FINISH;
			}
			else
			{
				return MY_FSM_ACTION_RESULT.RUNNING;
			}
		}

		// Three phases follow: move along dir by the curve, then fall in place until the clip
		// ends, then disappear.
		if (aniCurveProcess.Update(Time.deltaTime, ref dist, ref speed) == true)
		{
			oneself.MoveAny(args.dir.x * dist, oneself.GetGravityValue(), args.dir.z * dist, 0.0f, Space.World);
		}
		else if (oneself.BSAnimation.IsFullNormalize((int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.DIE_ANICURVE) == false)
		{
			oneself.MoveAny(0.0f, oneself.GetGravityValue(), 0.0f, 0.0f, Space.World);
		}
		else
		{
			state.Fsm.ChangeState(ComBSMonster.StateType.STATE_DISAPPEAR);
			return MY_FSM_ACTION_RESULT.FINISH;
		}

		return MY_FSM_ACTION_RESULT.RUNNING;
	}

	protected override MY_FSM_ACTION_RESULT OnLateUpdate()
	{
		return MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override MY_FSM_ACTION_RESULT OnFixedUpdate()
	{
		return MY_FSM_ACTION_RESULT.RUNNING;
	}

	protected override void OnTriggerEnter(Collider other)
	{
		// Only the WALL layer stops the fling; TILE_WALL does not.
		if (other.gameObject.layer == (int)DefineGamePlay.LAYER_TYPE.WALL)
		{
			isColliderWall	= true;
		}
	}
}
