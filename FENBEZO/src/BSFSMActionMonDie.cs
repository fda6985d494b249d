/*
 * Handles a monster's death bookkeeping, plays the DIE clip, and moves to STATE_DISAPPEAR once the
 * animation has fully played. On enter it informs auto-hunt, the story-mode manager, the chain
 * group and the path guide. It also stops the nav agent, disables the controller, ends stun,
 * clears attacks and hides the HP bar. A boss with a clear cut scene, when GameClearProc is false,
 * goes to STATE_DIE_CLEAR instead.
 */
using UnityEngine;
using SolriRel;
using FENBEZO;

public class BSFSMActionMonDie :
	MyFSMAction
{
	private ComBSMonster			oneself;

	public BSFSMActionMonDie()
	{
		name	= "BSFSMActionMonDie";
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
		ComBSMainPlayer.root.BSCharacter.AutoHunt.DeadMonster(oneself.gameObject);

		BSUtilGamePlay.StopNavMeshAgent(oneself.NaviAgent, true, false);
		
		// Nothing in this state turns the controller back on.
		oneself.CharaController.enabled	= false;

		oneself.EndStun();

		// 모르모트(광열총) 사망시 이펙트 종료
		if (oneself.monTypeID == DefineGamePlay.MONSTER_TYPE.Mon_Moi_G_01)
		{
			oneself.ComPivot.EnablePromiseFixEffect((int)DefineGamePlay.EFFECT_PROMISE_ID.FIX_MOI_BOSS_EFFECT_ARM_FIRE_1, false);
			oneself.ComPivot.EnablePromiseFixEffect((int)DefineGamePlay.EFFECT_PROMISE_ID.FIX_MOI_BOSS_EFFECT_ARM_FIRE_2, false);
			oneself.ComPivot.EnablePromiseFixEffect((int)DefineGamePlay.EFFECT_PROMISE_ID.FIX_MOI_BOSS_EFFECT_BODY_FIRE_3, false);
		}

		oneself.AttackPartList.AttackClear();

		if (oneself.HudHP != null)
			oneself.HudHP.SetDisable(true);

		// 리스트에서 자신 죽었음을 알림
		NGCInGameStoryModeMgr.Instance.InGame.KillMonster(oneself.SpawnElement);

		// 그룹에서 자신을 제거 시키도록!
		BSMonsterChainGroupMgr.Instance.RemvoeChain(oneself.DBMonster.CHAIN_GROUP, oneself.gameObject);
		
		// 감시 포인트..
		PathGuideMgr.Instance.RemovePoint(oneself.gameObject);

		// The cast to the boss data type depends on IS_BOSS being true.
		if(oneself.DBMonster.IS_BOSS == true && oneself.GameClearProc == false)
		{
			// 보스 몬스터인 경우 사망씬이 있는지
			NGCDBMonsterBoss bossData	= (NGCDBMonsterBoss)oneself.DBMonster;
			
			if(bossData.ClearCutSceneType != (int)NGCDefine.BOSS_CLEAR_CUT_SCENE.NONE)
			{
				// The early return skips the DIE clip and MonsterCounterMgr's DieCount for this
				// path.
				state.Fsm.ChangeState(ComBSMonster.StateType.STATE_DIE_CLEAR);
				
				return;
			}
		}
		
		oneself.BSAnimation.CrossFadeClip((int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.DIE);
		
		MonsterCounterMgr.Instance.DieCount();
	}

	protected override void OnExitToState()
	{

	}

	protected override MY_FSM_ACTION_RESULT OnUpdate()
	{
		// Waits until the animation reports that it has fully played, then hands off to
		// disappearing.
		if(oneself.BSAnimation.IsFullNormalize() == true)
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
}
