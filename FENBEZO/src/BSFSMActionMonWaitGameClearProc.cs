/// <summary>
/// Parks a monster once the game-clear process begins: entry sets GameClearProc and turns off its
/// collider, and every update hook returns RUNNING, so the action never reports FINISH by itself;
/// initialization returns false when the agent has no ComBSMonster.
/// </summary>
public class BSFSMActionMonWaitGameClearProc : FENBEZO.MyFSMAction {
	
	ComBSMonster oneself = null;

	public BSFSMActionMonWaitGameClearProc(){
		name = "BSFSMActionMonWaitGameClearProc";
	}
	
	protected override bool OnInitialize() {
		oneself = agent.GetComponent<ComBSMonster>();
		if (oneself == null) {
			return false;
		}
		return true;
	}
	
	protected override void OnEnterToState( object args ) {
		oneself.GameClearProc = true;
		
		oneself.collider.enabled = false;		
	}
	
	protected override void OnExitToState() {
		
	}

	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdate() {
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}

	protected override FENBEZO.MY_FSM_ACTION_RESULT OnLateUpdate() {
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}	
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnFixedUpdate() {
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
}
