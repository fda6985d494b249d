/*
 * Action that runs its child actions one after another. Entering the state queues every child in
 * list order and calls each child's enter hook at once. Each update call then advances only the
 * child at the head of the queue, dequeuing it when it returns FINISH, and the sequence itself
 * reports FINISH once the queue is empty. Update, LateUpdate and FixedUpdate share that one queue,
 * so a child that finishes in any of them is removed for all three.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace FENBEZO
{

	public class MyFSMActionSequence : MyFSMAction
	{
        /// <summary>
        /// List order is execution order; AddAction appends to the end.
        /// </summary>
        private List<MyFSMAction> totalList = new List<MyFSMAction>();		                // 수행 리스트

        private List<MyFSMAction> actionInfiniteCallList = new List<MyFSMAction>();			// 매 프레임 호출하는 중복 가능한 액션 리스트
		/// <summary>
		/// Created on each enter and set to null on exit; the update hooks dereference it, so they
		/// may run only between enter and exit.
		/// </summary>
		private Queue<MyFSMAction> remainCallList;											// 동작 횟수가 남아있는 액션 리스트

		public MyFSMActionSequence()
		{
			// With isOneCall false, the owning state puts the sequence in its per-frame list.
			isOneCall = false;
			name = "MyFSMActionSequence";
        }

        /// <summary>
        /// Recreates each child by reflection from its Name, copies it, and appends it after
        /// anything the target already holds; the first failing child copy returns false.
        /// </summary>
        public override bool Clone(MYFSMObject refObject)
        {
            if (base.Clone(refObject) == false)
            {
                return false;
            }

            MyFSMActionSequence action = refObject as MyFSMActionSequence;
            if (action == null)
            {
                return false;
            }

            // 시퀀스 목록 생성
            foreach (MyFSMAction seq in totalList)
            {
                Assembly assembly = Assembly.GetAssembly(typeof(MyFSMAction));
                System.Type type = assembly.GetType(seq.Name);
                MyFSMAction newSeq = (MyFSMAction)System.Activator.CreateInstance(type);

                if (seq.Clone(newSeq) == false)
                {
                    return false;
                }
                action.AddAction(newSeq);
            }

            return true;
        }
        /// <summary>
        /// Child actions are built only for SEQUENCE data, in actionList order; a child whose
        /// SetValue fails returns false with the earlier children already added.
        /// </summary>
        public override bool SetValue(MyFSMDataAction actionData)
        {
            if (base.SetValue(actionData) == false)
            {
                return false;
            }

            if (actionData.type == MY_FSM_ACTION_TYPE.SEQUENCE)
            {
                // 시퀀스 목록 생성
                foreach (MyFSMDataAction seq in actionData.actionList)
                {
                    Assembly assembly = Assembly.GetAssembly(typeof(MyFSMAction));
                    System.Type type = assembly.GetType(seq.name);
                    MyFSMAction newSeq = (MyFSMAction)System.Activator.CreateInstance(type);

                    if (newSeq.SetValue(seq) == false)
                    {
                        return false;
                    }
                    AddAction(newSeq);
                }
            }

            return true;
        }

		public void AddAction(MyFSMAction action)
		{
			totalList.Add(action);
		}

		public void RemoveAction(MyFSMAction action)
		{
			totalList.Remove(action);
		}	

		protected override bool OnInitialize()
		{
			// 수행할 명령을 분류한다.
			DivideAction(totalList);

			return true;
		}

		// 수행할 명령을 분류한다.
		private void DivideAction(List<MyFSMAction> totalList)
		{
			foreach(MyFSMAction action in totalList)
			{
				if(action.IsOneCall == true)
				{
					actionInfiniteCallList.Add(action);
				}
			}
		}

		protected override void OnEnterToState (object args)
		{
            // A fresh queue on every enter makes a re-entry restart from the first child; all
            // children get their enter hook now, even those that run later.
            remainCallList = new Queue<MyFSMAction>();
            foreach (MyFSMAction action in totalList)
			{
                remainCallList.Enqueue(action);
				action.EnterToState(args);
			}
		}
		
		protected override void OnExitToState ()
		{
            remainCallList = null;
			
			foreach(MyFSMAction actionObj in totalList)
			{
				actionObj.ExitToState();
			}
		}
		
		/// <summary>
		/// Trace with queue [A, B]: A returns RUNNING, giving RUNNING; A returns FINISH, so A is
		/// dequeued and B remains, giving RUNNING; B returns FINISH, so the queue empties, isFinish
		/// is set and FINISH is returned. An empty queue, or a result that is neither RUNNING nor
		/// FINISH, also ends in FINISH, the latter without dequeuing.
		/// </summary>
		protected override MY_FSM_ACTION_RESULT OnUpdate ()
		{
            MyFSMAction curAction = remainCallList.Count > 0 ? remainCallList.Peek() : null;
			if(curAction != null)
			{
                MY_FSM_ACTION_RESULT result = curAction.Update();
                if (result == MY_FSM_ACTION_RESULT.RUNNING)
                {
                    return MY_FSM_ACTION_RESULT.RUNNING;
                }
                if (result == MY_FSM_ACTION_RESULT.FINISH)
                {
                    remainCallList.Dequeue();
                    if (remainCallList.Count > 0)
                    {
                        return MY_FSM_ACTION_RESULT.RUNNING;
                    }
                }
			}
			isFinish = true;
			return MY_FSM_ACTION_RESULT.FINISH;
		}
		
		/// <summary>
		/// Same stepping as OnUpdate, driven by LateUpdate results on the shared queue.
		/// </summary>
		protected override MY_FSM_ACTION_RESULT OnLateUpdate ()
		{
            MyFSMAction curAction = remainCallList.Count > 0 ? remainCallList.Peek() : null;
            if (curAction != null)
            {
                MY_FSM_ACTION_RESULT result = curAction.LateUpdate();
                if (result == MY_FSM_ACTION_RESULT.RUNNING)
                {
                    return MY_FSM_ACTION_RESULT.RUNNING;
                }
                if (result == MY_FSM_ACTION_RESULT.FINISH)
                {
                    remainCallList.Dequeue();
                    if (remainCallList.Count > 0)
                    {
                        return MY_FSM_ACTION_RESULT.RUNNING;
                    }
                }
            }
			isFinish = true;
			return MY_FSM_ACTION_RESULT.FINISH;
		}
		
		/// <summary>
		/// Same stepping as OnUpdate, driven by FixedUpdate results on the shared queue.
		/// </summary>
		protected override MY_FSM_ACTION_RESULT OnFixedUpdate ()
		{
            MyFSMAction curAction = remainCallList.Count > 0 ? remainCallList.Peek() : null;
            if (curAction != null)
            {
                MY_FSM_ACTION_RESULT result = curAction.FixedUpdate();
                if (result == MY_FSM_ACTION_RESULT.RUNNING)
                {
                    return MY_FSM_ACTION_RESULT.RUNNING;
                }
                if (result == MY_FSM_ACTION_RESULT.FINISH)
                {
                    remainCallList.Dequeue();
                    if (remainCallList.Count > 0)
                    {
                        return MY_FSM_ACTION_RESULT.RUNNING;
                    }
                }
            }
			isFinish = true;
			return MY_FSM_ACTION_RESULT.FINISH;
		}
	}

}
