/// <summary>
/// Keeps a monster stunned for a number of seconds given on entry. Entering passes its NaviAgent to
/// StopNavMeshAgent, resets the timer and starts the stun effect and animation. OnUpdate adds frame
/// time until the duration is reached. It then ends the stun, asks MonAI to choose chase or
/// observe, and reports FINISH.
/// </summary>
public class BSFSMActionMonStun : FENBEZO.MyFSMAction {
	
	ComBSMonster oneself = null;
	float stunTime;
	float curElapsedTime;
	
	public BSFSMActionMonStun(){
		name = "BSFSMActionMonStun";
	}
	
	protected override bool OnInitialize() {
		oneself = agent.GetComponent<ComBSMonster>();
		if (oneself == null) {
			return false;
		}
		return true;
	}
	
	protected override void OnEnterToState( object args ) {
		BSUtilGamePlay.StopNavMeshAgent( oneself.NaviAgent, true, false );
		
		// args must be a boxed float; a boxed int, a boxed double or null throws on this unboxing
		// before the effect and animation start.
		stunTime = (float)args;
		curElapsedTime = 0f;

		oneself.CreateStunEffect();
		oneself.BSAnimation.CrossFadeClip((int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.STUN);
	}
	
	protected override void OnExitToState() {
		
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdate() {
		curElapsedTime += UnityEngine.Time.deltaTime;
		
		// The >= test means a stun time of zero or less ends on the first update.
		if (curElapsedTime >= stunTime) {
			oneself.EndStun();
			oneself.MonAI.ChangeChaseStateOrObserve(false);
			return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;
		}
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}

	protected override FENBEZO.MY_FSM_ACTION_RESULT OnLateUpdate() {
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}	
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnFixedUpdate() {
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
}
