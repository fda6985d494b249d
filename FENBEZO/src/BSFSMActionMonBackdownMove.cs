/*
 * Monster FSM action that walks the monster on its NavMesh agent toward a point away from the
 * player and re-picks that point on a timer. Each frame it decides whether to leave, in a fixed
 * order. Stage clear goes to state 1. Reaching the point hands off to ChangeChaseStateOrObserve.
 * An available attack skill goes to state 6 with the skill data. Distance checks may lead to state
 * 28 or 2. Exit calls MonAI.DoBackMove whichever branch ends the action.
 */
using UnityEngine;
using FENBEZO;

public class BSFSMActionMonBackdownMove : MyFSMAction
{

    private ComBSMonster oneself;
    private Vector3 targetPos;
  
    // 타겟 위치 갱신용 타이머
	private float elapsedTime = 0f;


    public BSFSMActionMonBackdownMove()
    {
        name = "BSFSMActionMonBackdownMove";
    }
    //------------------------------------------------------------------
    protected override bool OnInitialize()
    {
        oneself = agent.GetComponent<ComBSMonster>();
        if (oneself == null) return false;
        return true;
    }
    //------------------------------------------------------------------
    protected override void OnEnterToState(object args)
    {
        // The agent is switched on and resumed before a destination is set, so movement starts on
        // entry.
        oneself.NaviAgent.enabled = true;
        oneself.NaviAgent.Resume();

        oneself.NaviAgent.destination = oneself.MonAI.GetRunAwayPosFromPlayer();
		oneself.BSAnimation.CrossFadeClip((int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.MOVE);  // 걷기 플레이

		// Resetting here makes each entry wait a full refresh interval before the first re-pick.
		elapsedTime = 0f;
	}
    //------------------------------------------------------------------
    protected override void OnExitToState()
    {
        oneself.MonAI.DoBackMove();
    }
    //------------------------------------------------------------------
    protected override MY_FSM_ACTION_RESULT OnUpdate()
    {
        oneself.MonAI.UpdateKeepDistanceCoolTime();
        elapsedTime += Time.deltaTime;

		// For example, with an interval of 0.5, frames adding up to 0.52 s trigger a new
		// destination. The timer then restarts at 0, dropping the 0.02 s overshoot.
		if (elapsedTime >= NGCDataMgr.Instance.DataVar.monster.ai.refreshTimeInBakMove)
        {
            elapsedTime = 0f;
            oneself.NaviAgent.destination = oneself.MonAI.GetRunAwayPosFromPlayer();
        }

        // This is checked before arrival and skills, so a cleared stage wins over every other
        // exit.
        if (NGCInGameStoryModeMgr.Instance.IsStageClear)
        {
            state.Fsm.ChangeState(1);
            return MY_FSM_ACTION_RESULT.FINISH;
        }

        // 목적지까지 도착했다면(갱신될 수 있으므로)
        if (!oneself.NaviAgent.pathPending && oneself.NaviAgent.remainingDistance <= 0.1f)
        {
            oneself.MonAI.ChangeChaseStateOrObserve(false);
            return MY_FSM_ACTION_RESULT.FINISH;
        }

        float distToEnemy = Vector3.Distance(oneself.transform.position, oneself.MonAI.Enemy.transform.position);

		// The skill test comes before the distance tests, so a usable skill is taken even inside
		// or beyond the keep distance.
		NGCMonsterSkillData skillData = oneself.MonAI.GetAttackSkill(distToEnemy);

		// 스킬 가능한지 보고
		if (skillData != null)
		{
			state.Fsm.ChangeState(6, skillData);
			return MY_FSM_ACTION_RESULT.FINISH;
		}

		// Inside the keep distance only a guard can end the action. If IsCanDoGuard is false the
		// monster keeps backing off. Beyond the far limit the same applies to chase.
		if (oneself.MonAI.IsInKeepDistance(distToEnemy))
        {
			if (oneself.MonAI.IsCanDoGuard())
            {
                state.Fsm.ChangeState(28);
                return MY_FSM_ACTION_RESULT.FINISH;
            }
        }
		else if (oneself.MonAI.IsFarKeepDistance(distToEnemy))
		{
			if (oneself.MonAI.IsCanDoChase() == true)
			{
				state.Fsm.ChangeState(2);
				return MY_FSM_ACTION_RESULT.FINISH;
			}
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
