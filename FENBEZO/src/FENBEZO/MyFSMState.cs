/*
 * A single state: an ID, a type ID, and the actions that run while it is current. Actions are
 * created from data by reflection on their names, receive the agent in Initialize, and are then
 * split by IsOneCall. Only the non-one-call list receives per-frame updates, physics events and
 * messages, while Enter, Exit and Check go to every action. Updates skip actions already marked
 * finished, and Enter clears that mark through Reset, so a finished action runs again on the next
 * entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

namespace FENBEZO
{

	public class MyFSMState : MYFSMObject
	{
		private int					id;							// 식별자
		/// <summary>
		/// Used as the key in MyFSM's state table and in the transition table, while id identifies
		/// the data entry.
		/// </summary>
		private int					typeID;						// 상태 타입
		private GameObject			agent;						// 상태를 소유하는 에이젠트	
		private List<MyFSMAction>	totalList = new List<MyFSMAction>();		// 수행 리스트

		/// <summary>
		/// Filled by DivideAction during Initialize; these actions receive Enter, Exit and Check
		/// but no updates or events.
		/// </summary>
		private List<MyFSMAction>	actionOneCallList = new List<MyFSMAction>();		// 1回 호출만 되는 중복 불가능한 액션 리스트
		private List<MyFSMAction>	actionInfiniteCallList = new List<MyFSMAction>();	// 매 프레임 호출하는 중복 가능한 액션 리스트

        private MyFSM               fsm;
        /// <summary>
        /// Holds the same list object the data manager stores for this type, fetched during
        /// Initialize.
        /// </summary>
        private List<int>            canChangeStateList;

        public MyFSMState()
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

		public int TypeID
		{
			get
			{
				return typeID;
			}
			set
			{
				typeID = value;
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

        public MyFSM Fsm
        {
            get
            {
                return fsm;
            }
            set
            {
                fsm = value;
            }
        }

		/// <summary>
		/// Copies id, type and agent and recreates actions by reflection. An action whose Name
		/// resolves to no type is dropped. The split lists are not copied, so the copy needs
		/// Initialize before its updates reach any action.
		/// </summary>
		public override bool Clone(MYFSMObject refObject)			// state 복제
		{
			if(base.Clone(refObject) == false)
			{
				return false;
			}

			MyFSMState state = refObject as MyFSMState;
			if(state == null)
			{
				return false;
			}

			// 아규먼트 셋팅
			state.ID = id;
			state.typeID = typeID;
			state.Agent = agent;

			// 액션 리스트 생성
			foreach(MyFSMAction seq in totalList)
			{
				MyFSMAction newSeq = null;

				Assembly assembly = Assembly.GetAssembly(typeof(MyFSMAction));
				System.Type type = assembly.GetType(seq.Name);
				if(type != null)
				{
					newSeq = (MyFSMAction)System.Activator.CreateInstance(type);
				}

				if(newSeq != null)
				{
					seq.Clone(newSeq);
					state.AddAction(newSeq);
				}			
			}

			return true;
		}

        /// <summary>
        /// An action name that resolves to no type is skipped, and the per-action SetValue result
        /// is not checked, so this returns true.
        /// </summary>
        public bool SetValue(MyFSMDataState dataState)
        {
            id = dataState.id;
            typeID = dataState.typeID;

            foreach (MyFSMDataAction action in dataState.actionList)
            {
                MyFSMAction newAction = null;

                Assembly assembly = Assembly.GetAssembly(typeof(MyFSMAction));
                System.Type type = assembly.GetType(action.name);
                if (type != null)
                {
                    newAction = (MyFSMAction)System.Activator.CreateInstance(type);
                }

                if (newAction != null)
                {
                    newAction.SetValue(action);
                    AddAction(newAction);
                }
            }

            return true;
        }

        /// <summary>
        /// Needs Fsm set through AddState and the machine's manager assigned, since it reads
        /// fsm.FsmMgr. A failing action aborts before the lists are split, and a type with no
        /// transition entry returns false.
        /// </summary>
        public bool Initialize(GameObject agent)
        {
            foreach (MyFSMAction action in totalList)
            {
                if (action.Initialize(agent) == false)
                {
                    return false;
                }
            }
            // 수행할 명령을 분류한다.
			DivideAction(totalList);
            
            if (SetCanChnageStateList() == false)
            {
                return false;
            }

            return true;
        }

        private bool SetCanChnageStateList()
        {
            canChangeStateList = fsm.FsmMgr.FindCanChangeState(typeID);
            if (canChangeStateList == null)
            {
                return false;
            }

            return true;
        }
        
        // 수행할 명령을 분류한다.
		private void DivideAction(List<MyFSMAction> totalList)
		{
			// Every action lands in exactly one of the two lists.
			foreach (MyFSMAction action in totalList)
			{
                // 1회만 실행되는 액션 (중복 불가능)
                if (action.IsOneCall == true)
				{
					actionOneCallList.Add(action);
				}
				// OnUpdate 함수에서 반복해서 호출되는 명령 (중복 가능)
				else
				{
					actionInfiniteCallList.Add(action);
				}
			}
		}

		public void AddAction(MyFSMAction action)
		{
			totalList.Add(action);
			action.State = this;
		}

		public void RemoveAction(MyFSMAction action)
		{
			// The action is removed from the full list and both split lists so no loop keeps
			// calling it.
			totalList.Remove(action);
			actionOneCallList.Remove(action);
			actionInfiniteCallList.Remove(action);
        }

		public void Enter(object args)
		{
			foreach (MyFSMAction action in totalList)
			{
                // Reset comes first so isFinish is cleared before the action's enter hook runs.
                action.Reset();
				action.EnterToState(args);	// 해당상태에 들어올때 실행하는 함수
			}
		}

        // 다른 상태와의 체크를 체크
        public bool Check(object args)
        {
            // Every action must pass, and the first false stops the loop; a state with no actions
            // passes.
            foreach (MyFSMAction action in totalList)
            {
                if (action.CheckToState(args) == false)
                {
                    return false;
                }
            }

            return true;
        }

		public void Exit()
		{
			foreach(MyFSMAction actionObj in totalList)
			{
				actionObj.ExitToState();	// 상태를 빠져나갈때 실행하는 함수
			}
		}

		public void Update()
		{
			// 반복 실행될 액션 리스트
			foreach(MyFSMAction actionObj in actionInfiniteCallList)
			{
                // With A returning RUNNING and B returning FINISH, B is marked and from the next
                // frame only A updates. All three update loops test this same flag, so finishing
                // in one stops the other two as well.
                if (actionObj.IsFinish == false && actionObj.Update() == MY_FSM_ACTION_RESULT.FINISH)
                {
                    actionObj.IsFinish = true;
                }
            }
		}

		public void LateUpdate()
		{
			// 반복 실행될 액션 리스트
			foreach(MyFSMAction actionObj in actionInfiniteCallList)
			{
                if (actionObj.IsFinish == false && actionObj.LateUpdate() == MY_FSM_ACTION_RESULT.FINISH)
			    {
                    actionObj.IsFinish = true;
			    }
			}
		}

		public void FixedUpdate()
		{
			// 반복 실행될 액션 리스트
			foreach(MyFSMAction actionObj in actionInfiniteCallList)
			{
                if (actionObj.IsFinish == false && actionObj.FixedUpdate() == MY_FSM_ACTION_RESULT.FINISH)
                {
                    actionObj.IsFinish = true;
                }
			}
		}

		public void TriggerEnter(Collider other)
		{
			// 반복 실행될 액션 리스트
			foreach(MyFSMAction actionObj in actionInfiniteCallList)
			{
				// Events reach every non-one-call action, finished or not.
				actionObj.TriggerEnter(other);
			}
		}

		public void TriggerExit(Collider other)
		{
			// 반복 실행될 액션 리스트
			foreach(MyFSMAction actionObj in actionInfiniteCallList)
			{
				actionObj.TriggerExit(other);
			}
		}

		public void CollisionEnter(Collision collision)
		{
			// 반복 실행될 액션 리스트
			foreach(MyFSMAction actionObj in actionInfiniteCallList)
			{
				actionObj.CollisionEnter(collision);
			}
		}

		public void CollisionExit(Collision collision)
		{
			// 반복 실행될 액션 리스트
			foreach(MyFSMAction actionObj in actionInfiniteCallList)
			{
				actionObj.CollisionExit(collision);
			}
		}

		public void SendMessage(object args)
		{
			// 반복 실행될 액션 리스트
			foreach(MyFSMAction actionObj in actionInfiniteCallList)
			{
				actionObj.ReceiveMessage(args);
			}
		}
	}

}
