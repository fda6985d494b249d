/*
 * Knocks a monster back along args.dir by an animation curve while the HIT_LONG clip plays. On
 * enter it clears attacks, stops the nav agent, starts the clip, loads the curve (null if the ID
 * is not found) and ends any stun. Each update moves the monster by the curve. When the curve
 * ends, it waits for the clip to finish, then lets MonAI pick chase or observe. A wall trigger
 * reverts the position and sets isColliderWall, so the next update points the nav agent at the
 * enemy and hands off.
 */
using UnityEngine;
using SolriRel;
using FENBEZO;

/// <summary>
/// 밀려 남에 따른 동작 담당
/// </summary>
public class BSFSMActionMonBePushed :
	MyFSMAction
{
	private ComBSMonster		oneself;

	private BSStateBePushedArgs	args;

	// 어니메이션 커브
	private FLAniCurveProcess	aniCurveProcess;

	private	bool				isColliderWall;			// 벽에 부딪혔는가?


	public BSFSMActionMonBePushed()
	{
		name	= "BSFSMActionMonBePushed";
	}

	
// Protected Func:
	protected override bool		OnInitialize()
	{
		oneself = (ComBSMonster)agent.GetComponent(typeof(ComBSMonster));

		if(oneself == null)
		{
			return false;
		}

		return true;
	}


	protected override void		OnEnterToState(object args)
	{
		isColliderWall	= false;
		oneself.AttackPartList.AttackClear();

		BSUtilGamePlay.StopNavMeshAgent(oneself.NaviAgent, true, false);

		oneself.BSAnimation.StopClip();
		oneself.BSAnimation.PlayClip((int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.HIT_LONG);

		this.args = (BSStateBePushedArgs)args;

		FLAniCurveData	curveData	= FLAniCurveMgr.Instance.Find(this.args.aniCurveID);

		if (curveData != null)
		{
			aniCurveProcess = new FLAniCurveProcess(curveData, true);
		}
		else
		{
			aniCurveProcess = null;
		}

		// Any stun ends as soon as the push starts.
		oneself.EndStun();
	}

	protected override void		OnExitToState()
	{
		if (isColliderWall)
		{
			// The controller is cycled only when the push ended on a wall; a push that ran its
			// curve out leaves it untouched.
			oneself.CharaController.enabled	= false;
			oneself.CharaController.enabled	= true;
		}
	}


	protected override MY_FSM_ACTION_RESULT	OnUpdate()
	{
		float	dist	= 0.0f;
		float	speed	= 0.0f;

		// A missing curve or a missing enemy sends the monster straight to STATE_OBSERVE.
		if (aniCurveProcess == null || oneself.Enemy == null)
		{
			oneself.MyFsm.Fsm.ChangeState(ComBSMonster.StateType.STATE_OBSERVE);
			return MY_FSM_ACTION_RESULT.FINISH;
		}

		if (isColliderWall)
		{
			// 밀릴 수 있는 타입의 캐릭터가 벽에 부딪혔을 때는 무조건 쵝근으로 연결해 추적가능하도록
			if (oneself.Enemy == null)
			{
				oneself.MyFsm.Fsm.ChangeState(ComBSMonster.StateType.STATE_OBSERVE);
			}
			else
			{
				// The agent is turned back on and given a fresh path to the enemy's current
				// position before the chase handoff.
				oneself.NaviAgent.enabled	= true;
				oneself.NaviAgent.ResetPath();
				oneself.NaviAgent.SetDestination(oneself.Enemy.transform.position);
				oneself.MonAI.ChangeChaseStateOrObserve();
			}

			return MY_FSM_ACTION_RESULT.FINISH;
		}

		if (aniCurveProcess.Update(Time.deltaTime, ref dist, ref speed) == true)
		{
			// The curve's distance for this frame is applied along dir's x and z, while y uses
			// gravity.
			oneself.MoveAny(args.dir.x * dist, oneself.GetGravityValue(), args.dir.z * dist, 0.0f, Space.World);
		}
		else if (oneself.BSAnimation.IsFullNormalize((int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.HIT_LONG) == false)
		{
			// After the curve ends, the monster only falls under gravity until HIT_LONG has fully
			// played.
			oneself.MoveAny(0.0f, oneself.GetGravityValue(), 0.0f, 0.0f, Space.World);
		}
		else
		{
			oneself.MonAI.ChangeChaseStateOrObserve();
			return MY_FSM_ACTION_RESULT.FINISH;
		}

		return MY_FSM_ACTION_RESULT.RUNNING;
	}

	protected override MY_FSM_ACTION_RESULT	OnLateUpdate()
	{
		return MY_FSM_ACTION_RESULT.RUNNING;
	}

	protected override MY_FSM_ACTION_RESULT	OnFixedUpdate()
	{
		return MY_FSM_ACTION_RESULT.RUNNING;
	}

	protected override void		OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == (int)DefineGamePlay.LAYER_TYPE.WALL || other.gameObject.layer == (int)DefineGamePlay.LAYER_TYPE.TILE_WALL)
		{
			isColliderWall	= true;

			// The revert runs inside the trigger callback, so the next OnUpdate already sees
			// isColliderWall and finishes.
			oneself.RevetPrePosition();
		}
	}
}
