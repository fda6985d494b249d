/*
 * Holds a monster in place for the length of the DELAY clip, then lets MonAI pick chase or
 * observe.
 */
using UnityEngine;
using SolriRel;
using FENBEZO;

public class BSFSMActionMonDelay :
	MyFSMAction
{
	private ComBSMonster			oneself;

	float							delayTime;
	float							curElapsedTime	= 0.0f;

	private DelegateUpdateFunc		updateFunc;


	public BSFSMActionMonDelay()
	{
		name	= "BSFSMActionMonDelay";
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
		BSUtilGamePlay.StopNavMeshAgent(oneself.NaviAgent, true, false);
		oneself.BSAnimation.CrossFadeClip((int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.DELAY);
		// The wait length is read from the DELAY clip, after the cross-fade to it has started.
		delayTime			= oneself.BSAnimation.GetAniTime((int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.DELAY);
		
		// The timer resets only when an argument is given. With null args, the elapsed time from
		// the previous stay carries over.
		if(args != null)
		{
			curElapsedTime	= 0;
		}
	}

	protected override void OnExitToState()
	{

	}

	protected override MY_FSM_ACTION_RESULT OnUpdate()
	{
		curElapsedTime	+= Time.deltaTime;
		
		if(curElapsedTime >= delayTime)
		{
			oneself.MonAI.ChangeChaseStateOrObserve();
			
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

	private delegate MY_FSM_ACTION_RESULT DelegateUpdateFunc();
}
