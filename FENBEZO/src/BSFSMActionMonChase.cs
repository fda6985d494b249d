/*
 * Drives a monster with the nav agent toward a point around its enemy and, on each frame, decides
 * which state to move to next. On enter it resumes the agent, draws a random angle and sets a
 * destination, offset by that angle when MonAI's IsChaseRefresh accepts the distance. Each update
 * checks in order: death, a lost enemy, stage clear, an attack skill in range, the keep-distance
 * rules for guard or back move, and arrival. It leaves at the first check that applies. In random
 * mode the destination is refreshed on a timer; otherwise it is recomputed every frame.
 */
using UnityEngine;
using SolriRel;
using FENBEZO;

public class BSFSMActionMonChase :
	MyFSMAction
{
	private ComBSMonster			oneself;

	private DelegateUpdateFunc		updateFunc;

	private float					curElapsedTime		= 0.0f;

	private bool					isMaintenanceIdleAni;
	private int						targetAngle			= 0;
	/// <summary>
	/// Set on enter, switched on in update whenever IsChaseRefresh passes, and switched off once
	/// the monster is inside chase distance.
	/// </summary>
	private bool					isRandomChasePosition		= false;


	public BSFSMActionMonChase()
	{
		name	= "BSFSMActionMonChase";
	}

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
		// If the monster is dead or has no enemy, enter does nothing and OnUpdate leaves at its
		// first checks.
		if(oneself.CheckDead() == false && oneself.MonAI.Enemy != null)
		{
			oneself.NaviAgent.enabled	= true;
			oneself.NaviAgent.Resume();

			// Random.Range with int bounds excludes the upper bound, so the angle is -45 to 45
			// inclusive.
			targetAngle	= Random.Range(-45, 46);

			float	distanceToPlayer	= Vector3.Distance(oneself.transform.position, oneself.MonAI.Enemy.transform.position);

			if (oneself.MonAI.IsChaseRefresh(distanceToPlayer) == true)
			{
				isRandomChasePosition					= true;
				oneself.NaviAgent.destination			= oneself.MonAI.GetChasePosFromPlayer(targetAngle, distanceToPlayer, isRandomChasePosition);
			}
			else
			{
				isRandomChasePosition	= false;
				oneself.NaviAgent.destination	= oneself.MonAI.GetChasePosFromPlayer();
			}

			oneself.MonAI.IsFirstChase	= false;

			oneself.BSAnimation.CrossFadeClip((int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.MOVE);

			curElapsedTime			= 0.0f;
		}
	}

	protected override void OnExitToState()
	{

	}

	protected override MY_FSM_ACTION_RESULT OnUpdate()
	{
		if (oneself.CheckDead() == true)
		{
			state.Fsm.ChangeState(ComBSMonster.StateType.STATE_DIE);
			return MY_FSM_ACTION_RESULT.FINISH;
		}


			// 적이 사라짐
		if (oneself.MonAI.Enemy == null)
		{
			state.Fsm.ChangeState(ComBSMonster.StateType.STATE_OBSERVE);
			return MY_FSM_ACTION_RESULT.FINISH;
		}

		// The keep-distance cooldown advances every frame, before any decision that reads it.
		oneself.MonAI.UpdateKeepDistanceCoolTime();

		float	distanceToPlayer	= Vector3.Distance(oneself.transform.position, oneself.MonAI.Enemy.transform.position);

		if (oneself.MonAI.IsChaseRefresh(distanceToPlayer) == true)
		{
			isRandomChasePosition					= true;
		}

		if (isRandomChasePosition)
		{
			// curElapsedTime starts at 0 on enter, so the first refresh comes after
			// refreshTimeFindPositionInChase seconds. For example, 0.5 at 60 fps refreshes about
			// every 30 frames.
			curElapsedTime	+= Time.deltaTime;

			if (curElapsedTime >= NGCDataMgr.Instance.DataVar.monster.ai.refreshTimeFindPositionInChase)
			{
				curElapsedTime	= 0.0f;
				oneself.NaviAgent.destination	= oneself.MonAI.GetChasePosFromPlayer(targetAngle, distanceToPlayer, isRandomChasePosition);
			}
		}
		else
		{
			// Without random mode, the destination is recomputed from the enemy's position on
			// every frame.
			oneself.NaviAgent.destination	= oneself.MonAI.GetChasePosFromPlayer();
		}

		// 클리어
		if (NGCInGameStoryModeMgr.Instance.IsStageClear == true)
		{
			state.Fsm.ChangeState(ComBSMonster.StateType.STATE_WAIT);
			return MY_FSM_ACTION_RESULT.FINISH;
		}

		NGCMonsterSkillData	doSkillData	= oneself.MonAI.GetAttackSkill(distanceToPlayer);

		// 공격을 할 수 있는가.
		if (doSkillData != null)
		{
			// The chosen skill data goes to STATE_DELAY as the state argument.
			state.Fsm.ChangeState(ComBSMonster.StateType.STATE_DELAY, doSkillData);
			return MY_FSM_ACTION_RESULT.FINISH;
		}

		// 거리 계산
		if (oneself.MonAI.IsInKeepDistance(distanceToPlayer))
		{
			// Inside keep distance, the monster guards only if allowed; otherwise the chase goes
			// on.
			if (oneself.MonAI.IsCanDoGuard())
			{
				state.Fsm.ChangeState(ComBSMonster.StateType.STATE_GUARD);
				return MY_FSM_ACTION_RESULT.FINISH;
			}
		}
		// 멀리 들어 감
		else if (oneself.MonAI.IsNearKeepDistance(distanceToPlayer))
		{
			// Checked only when not inside keep distance; the monster backs off only if allowed.
			if (oneself.MonAI.IsCanDoBackMove())
			{
				state.Fsm.ChangeState(ComBSMonster.StateType.STATE_KEEP_DISTANCE);
				return MY_FSM_ACTION_RESULT.FINISH;
			}
		}

		

		// 추적 할 수 있는 위치에 왔을 때 체크
		if (oneself.MonAI.IsInChaseDistInChase(distanceToPlayer) == true)
		{
			// Arrival needs both the chase-distance test and the agent's remaining path at 0.1
			// units or less. In range but still moving, random mode turns off so later frames use
			// the plain chase position.
			if (oneself.NaviAgent.remainingDistance <= 0.1f)
			{
				state.Fsm.ChangeState(ComBSMonster.StateType.STATE_OBSERVE);
				return MY_FSM_ACTION_RESULT.FINISH;
			}

			isRandomChasePosition						= false;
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

	private delegate MY_FSM_ACTION_RESULT DelegateUpdateFunc();
}
