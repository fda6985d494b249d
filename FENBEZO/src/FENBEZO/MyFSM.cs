/*
 * Holds one state machine: a table of states keyed by state type, a start state, the current and
 * previous state, and the game object that drives it. A template is filled from data by SetValue.
 * Each object then gets its own copy through Clone and binds it with Initialize, which leaves the
 * machine paused on its start state until Start enters it. Frame and physics calls go to the
 * current state, and only the three update calls are skipped while paused. ChangeState swaps the
 * current state after the manager's transition table allows the move.
 */
using UnityEngine;
using System.Collections.Generic;

namespace FENBEZO
{
	public class MyFSM : MYFSMObject
	{
		private int						id;							// 식별자
		private string					name;						// 이름
		private GameObject				agent;						// 이 FSM을 사용하고 있는 객체
		private MyFSMState				startState;					// 시작 상태
		private MyFSMState				curState;					// 현재 상태
		private MyFSMState				preState;					// 이전 상태
        private MyFSMManager            fsmMgr;
        /// <summary>
        /// Keyed by TypeID, not ID, so a machine holds at most one state per type; FindByID has to
        /// scan the values instead.
        /// </summary>
        private Dictionary<int, MyFSMState> stateList = new Dictionary<int, MyFSMState>();	// 상태 리스트
		/// <summary>
		/// Set true by Initialize and Stop and false by Start; it gates only Update, LateUpdate and
		/// FixedUpdate, while trigger, collision and message forwarding ignore it.
		/// </summary>
		private bool					isPause;

		public MyFSM()
		{
		}

		public int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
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

		public MyFSMState CurState
		{
			get
			{
				return curState;
			}
		}

		public MyFSMState PreState
		{
			get
			{
				return preState;
			}
		}

		public MyFSMState StartState
		{
			get
			{
				return startState;
			}
			set
			{
				startState = value;
			}
		}

        public MyFSMManager FsmMgr
        {
            get
            {
                return fsmMgr;
            }
        }

		/// <summary>
		/// Copies ID and Agent, deep-copies every state into the target, then points the target's
		/// start state at its own copy, so the clone never shares state objects with this template.
		/// </summary>
		public override bool Clone(MYFSMObject refObject)
		{
			// 기본 속성 값 셋팅
			base.Clone(refObject);

			MyFSM a_Fsm = refObject as MyFSM;
			if(a_Fsm == null)
			{
				return false;
			}
			
			a_Fsm.ID = id;
			a_Fsm.Agent = agent;

			// 상태 정보 복제
			foreach(MyFSMState a_state in stateList.Values)
			{
				MyFSMState newState = new MyFSMState();
				if(a_state.Clone(newState) == false)
				{
					return false;
				}
				a_Fsm.AddState(newState);
			}

			// 시작 상태 복제
			MyFSMState startStateTemp = a_Fsm.Find(startState.TypeID);
			if(startStateTemp == null)
			{
				return false;
			}
			a_Fsm.startState = startStateTemp;

			return true;
		}

		/// <summary>
		/// Builds one state per data entry; the first entry whose SetValue fails, or whose type ID
		/// was already added, stops the build with false. For example, two entries with typeID 3
		/// make the second AddState return false.
		/// </summary>
		public bool SetValue(MyFSMData fsmData)
		{
            ID = fsmData.id;
            Name = fsmData.name;

            foreach (MyFSMDataStateInfo dataStateInfo in fsmData.stateList)
            {
				MyFSMState state  = new MyFSMState();
                if (state.SetValue(dataStateInfo.State) == false)
                {
                    return false;
                }
                if (AddState(state) == false)
				{
					return false;
				}
			}

            // The start state is resolved by the data's state id through a linear scan, whereas
            // Clone resolves it by type ID.
            startState = FindByID(fsmData.startStateInfo.id);
			if(startState == null)
			{
				return false;
			}

			return true;
		}
        
        /// <summary>
        /// fsmMgr is stored before the states are initialized because each state's Initialize reads
        /// its transition list through fsm.FsmMgr; the machine stays paused afterwards.
        /// </summary>
        public bool Initialize(ComMyFSM fsm, MyFSMManager fsmMgr)
        {
            this.fsmMgr = fsmMgr;
			agent = fsm.gameObject;
			foreach(MyFSMState state in stateList.Values)
			{
                state.Initialize(agent);
			}

			curState = startState;
			isPause = true;

            return true;
        }

		/// <summary>
		/// Rejects a second state of the same type and sets the state's back-reference, which the
		/// state needs during Initialize.
		/// </summary>
		public bool AddState(MyFSMState state)
		{
            if (stateList.ContainsKey(state.TypeID) == true)
			{
                return false;
			}

            stateList[state.TypeID] = state;
			state.Fsm = this;

			return true;
		}

		public void Remove(int stateTypeID)
		{
            if (stateList.ContainsKey(stateTypeID) == true)
			{
                stateList.Remove(stateTypeID);
			}
		}

		public MyFSMState Find(int stateTypeID)
		{
            if (stateList.ContainsKey(stateTypeID) == true)
            {
                return stateList[stateTypeID];
            }

            return null;
		}
        /// <summary>
        /// Linear scan that returns the first state whose ID matches, or null.
        /// </summary>
        public MyFSMState FindByID(int id)
        {
            foreach (MyFSMState state in stateList.Values)
            {
                if (state.ID == id)
                {
                    return state;
                }
            }

            return null;
        }

		public void Update()
		{
			if(isPause == true)
			{
				return;
			}

			// curState is non-null here only if Initialize or Start has assigned it from a
			// non-null start state.
			curState.Update();
		}

		public void LateUpdate()
		{
			if(isPause == true)
			{
				return;
			}

			curState.LateUpdate();
		}

		public void FixedUpdate()
		{
			if(isPause == true)
			{
				return;
			}

			curState.FixedUpdate();
		}

		/// <summary>
		/// Forwarded whether or not the machine is paused.
		/// </summary>
		public void TriggerEnter(Collider other)
		{
			curState.TriggerEnter(other);
		}

		public void TriggerExit(Collider other)
		{
			curState.TriggerExit(other);
		}

		public void CollisionEnter(Collision collision)
		{
			curState.CollisionEnter(collision);
		}

		public void CollisionExit(Collision collision)
		{
			curState.CollisionExit(collision);
		}

		public void SendMessage(object args)
		{
			curState.SendMessage(args);
		}

        public bool SendMessage(object args, int typeID)
        {
            // Delivers only if the current state is of the given type, and reports whether it did.
            if (curState.TypeID == typeID)
            {
                curState.SendMessage(args);
                return true;
            }

            return false;
        }

        public bool ChangeState(int typeID, object args)
        {
            return ChangeState(typeID, args, true, true);
        }
        /// <summary>
        /// Steps run in order: asking for the current type returns true without Exit or Enter; the
        /// manager's table must allow the move; the target type must exist here. For example, with
        /// current type 1, requested type 2 and a table entry 1 → [2, 5], state 1 exits, becomes
        /// preState, and state 2 enters with args. With both checks off, any existing type can be
        /// entered, including re-entering the current state through Exit then Enter.
        /// </summary>
        public bool ChangeState(int typeID, object args, bool isCheckCurState, bool isCheckChangeState)
		{
            // 현재 상태 체크 (typeID 상태에 있는지 체크)
            if (isCheckCurState && curState.TypeID == typeID)
            {
				return true;
			}

			// 전이 가능한지 체크 (현재 상태에서 typeID 상태로 변경가능한지 체크)
            if (isCheckChangeState && fsmMgr.CheckChangeState(curState.TypeID, typeID) == false)
            {
				return false;
			}

            if (stateList.ContainsKey(typeID) == true)
            {
                curState.Exit();
				preState = curState;
                curState = stateList[typeID];
                curState.Enter(args);
			}
			else
			{
				return false;
			}

			// 상태 전이 완료
			return true;
		}
        public bool ChangeState(int typeID)
        {
            return ChangeState(typeID, null, true, true);
        }

        public bool CheckChangeState(int typeID)
        {
            // Consults only the manager's table; it does not check that this machine has a state
            // of that type.
            return fsmMgr.CheckChangeState(curState.TypeID, typeID);
        }

        // 행동 수행 체크 (나의 행동과 검사할 행동을 비교 체크)
        public bool CheckState(int typeID, object args)
        {
            // Runs the Check of the state with this type, not of the current state; false when no
            // such state exists.
            if (stateList.ContainsKey(typeID) == true)
			{
                return stateList[typeID].Check(args);
			}

			return false;
		}

		/// <summary>
		/// Unpauses and enters the start state with null args. -1 or an unknown type keeps the
		/// existing start state, and a known type replaces startState for later Starts. The
		/// previously current state is not exited here.
		/// </summary>
		public void Start(int typeID = -1)
		{
			isPause = false;

			if(typeID != -1)
			{
				MyFSMState state = Find(typeID);
				if(state != null)
				{
					startState = state;
				}
			}

			curState = startState;
			curState.Enter(null);
		}

		public void Stop()
		{
			isPause = true;
		}
	}

}
