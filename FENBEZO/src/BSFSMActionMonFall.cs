/*
 * Stops the monster's nav agent and cross-fades to IDLE, then does nothing else. Every update
 * returns RUNNING, so leaving this state needs a ChangeState from outside this action.
 */
using UnityEngine;
using SolriRel;
using FENBEZO;

public class BSFSMActionMonFall :
	MyFSMAction
{
	private ComBSMonster			oneself;

	public BSFSMActionMonFall()
	{
		name	= "BSFSMActionMonFall";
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
		// No gravity or movement is applied while in this state.
		BSUtilGamePlay.StopNavMeshAgent(oneself.NaviAgent, true, false);
		
		oneself.BSAnimation.CrossFadeClip((int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.IDLE);
	}

	protected override void OnExitToState()
	{

	}

	protected override MY_FSM_ACTION_RESULT OnUpdate()
	{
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
