/*
 * Base for the actions a state runs. It holds the action's name, its one-call and finished flags,
 * the agent and the owning state, and gives every abstract hook a default: initialize and check
 * succeed, updates report RUNNING, and events do nothing. Each public wrapper such as Update or
 * EnterToState simply calls the matching protected hook, so subclasses override only the hooks
 * they need.
 */
using UnityEngine;

namespace FENBEZO
{
    public class MyFSMAction : MyFSMActionObject
    {
        /// <summary>
        /// States and sequences pass this to Assembly.GetType when copying actions, so it has to
        /// resolve to a type in MyFSMAction's assembly.
        /// </summary>
        protected string name;
        /// <summary>
        /// Decides which list the owning state sorts the action into; per-frame updates, events and
        /// messages reach only actions with this false.
        /// </summary>
        protected bool isOneCall;			// 1회 실행 여부(단, 상태가 바뀌면 초기화)
        /// <summary>
        /// Set by the owning state once an update returns FINISH; the state then skips the action
        /// until Reset clears it on the next Enter.
        /// </summary>
        protected bool isFinish;			// 종료 여부
        protected GameObject agent;			// 상태를 소유하는 에이젠트
        protected MyFSMState state;			// 이 액션을 가지고 있는 상태

        public MyFSMAction()
        {
			Clear();
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public bool IsOneCall
		{
			get
			{
				return isOneCall;
			}
			set
			{
				isOneCall = value;
			}
		}

		public bool IsFinish
		{
			get
			{
				return isFinish;
			}
			set
			{
				isFinish = value;
			}
		}

		public GameObject Agent
		{
			get
			{
				return agent;
			}
			set
			{
				agent = value;
			}
		}

		public MyFSMState State
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}

		/// <summary>
		/// Leaves name and the owning state untouched.
		/// </summary>
		public void Clear()
		{
            isOneCall = false;
            isFinish = false;
            agent = null;
		}

        #region 상속 함수
        protected override bool OnInitialize() { return true; }
		protected override bool OnCheckToState(object args) { return true; }
		protected override void OnEnterToState(object args) { }
		protected override void OnExitToState() { }
		/// <summary>
		/// Because the default never returns FINISH, an action that does not override these runs
		/// for as long as its state is current.
		/// </summary>
		protected override MY_FSM_ACTION_RESULT OnUpdate() { return MY_FSM_ACTION_RESULT.RUNNING; }
		protected override MY_FSM_ACTION_RESULT OnLateUpdate() { return MY_FSM_ACTION_RESULT.RUNNING; }
		protected override MY_FSM_ACTION_RESULT OnFixedUpdate() { return MY_FSM_ACTION_RESULT.RUNNING; }
		protected override void OnTriggerEnter(Collider other) { }
		protected override void OnTriggerExit(Collider other) { }
		protected override void OnCollisionEnter(Collision collision) { }
		protected override void OnCollisionExit(Collision collision) { }
		protected override void OnReceiveMessage(object args) { }
        #endregion 상속 함수

		/// <summary>
		/// Copies every field except State, which the target state's AddAction sets instead.
		/// </summary>
		public override bool Clone(MYFSMObject refObject)		// 액션 복제
		{
			if(base.Clone(refObject) == false)
			{
				return false;
			}

			MyFSMAction action = refObject as MyFSMAction;
			if(action == null)
			{
				return false;
			}

			action.Name = name;
			action.IsOneCall = isOneCall;
			action.IsFinish = isFinish;
			action.Agent = agent;

			return true;
		}

		/// <summary>
		/// The base accepts any data; subclasses override it to read their own fields.
		/// </summary>
		public virtual bool SetValue(MyFSMDataAction actionData)	// 값 설정
		{
			return true;
		}	

		/// <summary>
		/// Called by MyFSMState.Enter so an action that finished earlier runs again after the state
		/// is re-entered.
		/// </summary>
		public override void Reset()
		{
			base.Reset ();
			isFinish = false;
		}

		/// <summary>
		/// The agent is stored before OnInitialize so the hook can already use it.
		/// </summary>
		public bool Initialize(GameObject agent)
		{
			this.agent = agent;
			return OnInitialize();
		}

		public bool CheckToState(object args)
		{
			return OnCheckToState(args);
		}

		public void EnterToState(object args)
		{
			OnEnterToState(args);
		}

		public void ExitToState()
		{
			OnExitToState();
		}

		public MY_FSM_ACTION_RESULT Update()
		{
			return OnUpdate();
		}

		public MY_FSM_ACTION_RESULT LateUpdate()
		{
			return OnLateUpdate();
		}

		public MY_FSM_ACTION_RESULT FixedUpdate()
		{
			return OnFixedUpdate();
		}

		public void TriggerEnter(Collider other)
		{
			OnTriggerEnter(other);
		}

		public void TriggerExit(Collider other)
		{
			OnTriggerExit(other);
		}	

		public void CollisionEnter(Collision collision)
		{
			OnCollisionEnter(collision);
		}

		public void CollisionExit(Collision collision)
		{
			OnCollisionExit(collision);
		}

		public void ReceiveMessage(object args)
		{
			OnReceiveMessage(args);
		}
	}

}
