/*
 * Moves a monster in a straight line from where it stood toward args.cen, then plays a
 * curve-driven motion before going to STATE_WAIT. On enter it records the start position and time,
 * stops the nav agent, turns on the hit colliders' rigidbodies and loads the curve. OnUpdate works
 * out the position from elapsed time. Once OnTriggerEnter flags a wall, the point gets within
 * limitDistance of cen, or it passes cen, isUp switches on and the curve drives the motion.
 * OnExitToState re-enables the nav agent and turns the rigidbodies back off.
 */
using UnityEngine;
using SolriRel;
using FENBEZO;

public class BSFSMActionMonBePulled :
	MyFSMAction
{
	private ComBSMonster	oneself;
	
	private BSStateBePulledArgs	args;
	
	// 어니메이션 커브
	private FLAniCurveProcess	aniCurveProcess;
	
	/// <summary>
	/// Set on enter; together with startTime this is the base that each frame's position is
	/// computed from.
	/// </summary>
	private Vector3				startPosition	= Vector3.zero;
	private bool				isCollider;		// 벽에부딪혔는가.
	private bool				isUp;			// 떼어놨다가 올라가는 모션을 하는가.
	private float				startTime;

	public BSFSMActionMonBePulled()
	{
		name	= "BSFSMActionMonBePulled";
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
		this.args	= (BSStateBePulledArgs)args;

		isCollider	= false;
		isUp		= false;
		startTime	= Time.time;

		startPosition	= oneself.transform.position;

		// The nav agent stays stopped for the whole pull; OnExitToState turns it back on.
		BSUtilGamePlay.StopNavMeshAgent(oneself.NaviAgent, true, false);

		foreach (ComBSUnitHitCollider hitCollider in oneself.ComHitColliders)
		{
			hitCollider.EnableRigidbody(true);
		}

		oneself.BSAnimation.StopClip();
		oneself.BSAnimation.PlayClip((int)DefineGamePlay.ANIMATION_MONSTER_GEN_ID.IDLE);

		FLAniCurveData	curveData	= FLAniCurveMgr.Instance.Find(this.args.aniCurveID);
 
		aniCurveProcess = new FLAniCurveProcess(curveData, true);
	}
	
	protected override void		OnExitToState()
	{
		oneself.NaviAgent.enabled	= true;

		foreach (ComBSUnitHitCollider hitCollider in oneself.ComHitColliders)
		{
			hitCollider.EnableRigidbody(false);
		}
	}
	
	protected override MY_FSM_ACTION_RESULT	OnUpdate()
	{
		if (isUp == false)
		{
			float	elapsedTime		= Time.time - startTime;

			// A moveTime of zero or less means no time limit. Past moveTime, the pull ends and
			// goes to STATE_WAIT without the curve phase.
			if (this.args.moveTime <= 0.0f || elapsedTime <= this.args.moveTime)
			{
				Vector3	beginPosition	= this.startPosition;
				Vector3	endPosition		= this.args.cen;
				Vector3	direction		= this.args.dir;
				// The position is recomputed from the start point each frame, not accumulated, as
				// s = v·t + ½·a·t² along dir. For example, velocity 2, acceleration 4 and t 0.5
				// give 1 + 0.5 = 1.5 units from startPosition.
				Vector3	currentPosition	= beginPosition + (direction * (elapsedTime * this.args.velocity + 0.5f * elapsedTime * elapsedTime * this.args.acceleration));
				Vector3	dist			= endPosition - currentPosition;

				// The straight pull stops on a wall hit, when the point is within limitDistance of
				// cen, or when the dot product is 0 or less, which means the point is at or past
				// cen along dir.
				if (this.isCollider == false && dist.magnitude >= this.args.limitDistance &&
					Vector3.Dot(direction, dist) > 0.0f)
				{
					// MoveAny takes a displacement, so the gap between the actual and the computed
					// position is passed. normalized.x * magnitude is just that gap's x, and y is
					// replaced by gravity.
					Vector3 time		= currentPosition - oneself.transform.position;

					oneself.MoveAny(time.normalized.x * time.magnitude, oneself.GetGravityValue(), time.normalized.z * time.magnitude, 0.0f, Space.World);
				}
				else
				{
					isUp	= true;
				}
			}
			else
			{
				oneself.MoveAny(0.0f, oneself.GetGravityValue(), 0.0f, 0.0f, Space.World);
				state.Fsm.ChangeState(ComBSMonster.StateType.STATE_WAIT);
				
				return MY_FSM_ACTION_RESULT.FINISH;
			}
		}
		else
		{
			float	dist		= 0.0f;
			float	speed		= 0.0f;

			// The curve gives this frame's horizontal distance along dir and a value that is
			// passed as the vertical move in place of gravity.
			if (aniCurveProcess.Update(Time.deltaTime, ref dist, ref speed) == true)
			{
				oneself.MoveAny(this.args.dir.x * dist,
								speed,
								this.args.dir.z * dist, 0.0f, Space.World, true);
			}
			else
			{
				oneself.MoveAny(0.0f, oneself.GetGravityValue(), 0.0f, 0.0f, Space.World);
				state.Fsm.ChangeState(ComBSMonster.StateType.STATE_WAIT);
				
				return MY_FSM_ACTION_RESULT.FINISH;
			}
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
		// Triggers from the monster's own object are ignored; only the WALL and TILE_WALL layers
		// end the straight pull.
		if (oneself.gameObject != other.gameObject)
		{
			if (other.gameObject.layer == (int)DefineGamePlay.LAYER_TYPE.WALL ||
				other.gameObject.layer == (int)DefineGamePlay.LAYER_TYPE.TILE_WALL)
			{
				isCollider	= true;
			}
		}
	}
}
