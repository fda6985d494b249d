/*
 * Holds a trigger's preconditions: a list of trigger IDs that must have completed and a set of
 * object states that must currently hold. Initialize binds the condition and its elements to the
 * trigger. After that, SetCompleteID and ChangeState receive completion and state-change notices.
 * Each notice that matches retries the trigger's action if the preconditions and the trigger's
 * events are all satisfied.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace SolriRel
{
	[Serializable]
	public class FLTriggerCondition
	{
	
		#region Value

		[NonSerialized]
		private FLTrigger trigger;

		private List<FLTriggerConditionElementState> stateElements = new List<FLTriggerConditionElementState>();
		private FLTriggerConditionElementCompleteID completeTriggerIDElement = new FLTriggerConditionElementCompleteID();

		private int completeTriggerIDCount;
		private int completeStateCount;
	
		#endregion

		#region Method

		/// <summary>
		/// 완료된 TriggerID가 조건과 같은 Trigger인지
		/// </summary>
		public bool IsCompleteTriggerID
		{
			get
			{
				// This counts matches, not distinct IDs, and an empty list is satisfied from the
				// start. With a list of {3, 5}, completions of 3 and then 5 bring the count to 2
				// and make this true.
				return completeTriggerIDElement.completeTriggerIDList.Count <= completeTriggerIDCount;
			}
		}
		/// <summary>
		/// 이벤트 조건이 완료된 상태인지
		/// </summary>
		public bool IsCompleteState
		{
			get
			{
				// Reads each element's live component state rather than a stored count, so the
				// result always reflects the current states. With no state elements it is true.
				foreach ( FLTriggerConditionElementState e in stateElements)
				{
					if (false == e.IsComplete)
					{
						return false;
					}
				}

				return true;
			}
		}
		/// <summary>
		/// 이벤트 조건이 완료된 상태인지
		/// </summary>
		public bool IsSatisfyCondition
		{
			get
			{
				return (IsCompleteTriggerID && IsCompleteState);
			}
		}
		public FLTrigger Trigger
		{
			get
			{
				return trigger;
			}
		}
		

		public void Initialize(FLTrigger trigger)
		{
			// The trigger is set before the elements initialize, because
			// FLTriggerConditionElementState reads Condition.Trigger.triggerID when it logs a missing
			// state component.
			this.trigger = trigger;

			foreach (FLTriggerConditionElementState e in stateElements)
			{
				e.Initialize(this);
			}
			completeTriggerIDElement.Initialize(this);
		}

		/// <summary>
		/// 완료된 Trigger ID 설정
		/// </summary>
		/// <param name="id">완료된 Trigger ID</param>
		public void SetCompleteID(int id)
		{
			// An ID listed twice counts twice for a single completion. The action is retried with
			// DoAction(false) on every match that leaves both the preconditions and the events
			// complete.
			foreach ( int cid in completeTriggerIDElement.completeTriggerIDList)
			{
				if (cid == id)
				{
					completeTriggerIDCount++;
					if (IsSatisfyCondition && trigger.triggerEvent.IsComplete())
					{
						trigger.DoAction(false);
					}
				}
			}
		}
		public void ChangeState(FLTriggerActionElementGoState ae)
		{
			foreach (FLTriggerConditionElementState se in stateElements)
			{
				// Only state conditions on the same object as the action element are affected.
				if (se.go == ae.go && se.state == ae.state)
				{
					completeStateCount++;
					if (IsSatisfyCondition && trigger.triggerEvent.IsComplete())
					{
						trigger.DoAction(false);
					}
				}
				else if (se.go == ae.go && se.state != ae.state)
				{
					completeStateCount--;
				}
			}
		}
		
		#endregion


	}


	[Serializable]
	public class FLTriggerConditionElement
	{
		#region Value
		private FLTriggerCondition condition;
		#endregion

		#region Property

		public FLTriggerCondition Condition
		{
			get
			{
				return condition;
			}
		}
		#endregion

		#region Method
		public void Initialize(FLTriggerCondition condition)
		{
			this.condition = condition;
			OnInitialize();
		}
		protected virtual void OnInitialize()
		{

		}
		#endregion
	}

	[Serializable]
	public class FLTriggerConditionElementState : FLTriggerConditionElement
	{
		#region Value

		
		public GameObject go;
		public string state;
	
		private bool isComplete;
		private FLComTriggerState comState;
		#endregion

		#region Property

		/// <summary>
		/// 이벤트 조건이 완료된 상태인지
		/// </summary>
		public bool IsComplete
		{
			get
			{
				return (comState != null && comState.State == state);
			}
		}
		#endregion

		#region Method

		protected override void OnInitialize()
		{
			// Caches the target's FLComTriggerState, whose State IsComplete compares with the
			// required state string. When the component is missing, the trigger id and state name
			// are logged.
			comState = go.GetComponent<FLComTriggerState>();

			if (comState == null)
			{
				SolriRelCore.DebugLogError( string.Format("름트리거 {0} : 트리거 상태 {1}가 없음",
				                                        Condition.Trigger.triggerID,state));
			}
		}
		#endregion
	}


	[Serializable]
	public class FLTriggerConditionElementCompleteID : FLTriggerConditionElement
	{
		#region Value
		public List<int> completeTriggerIDList = new List<int>();
		#endregion
	}

}
