/*
 * Puts a monster into the INVINCIBLE condition and cross-fades to the clip ID given as args, or to
 * IDLE when args is null. Every update returns RUNNING, so leaving this state needs a ChangeState
 * from outside this action.
 */
using UnityEngine;
using SolriRel;
using FENBEZO;

public class BSFSMActionMonEnd :
	MyFSMAction
{
	private ComBSMonster			oneself;

	public BSFSMActionMonEnd()
	{
		name	= "BSFSMActionMonEnd";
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
		oneself.SetCondition(DefineGamePlay.UNIT_CONDITION_TYPE.INVINCIBLE);

		if (args != null)
		{
			// args must be a boxed int; unboxing any other type throws InvalidCastException.
			int	clipID	= (int)args;

			oneself.BSAnimation.CrossFadeClip(clipID);
		}
		else
		{
			oneself.BSAnimation.CrossFadeClip((int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.IDLE);
		}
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
