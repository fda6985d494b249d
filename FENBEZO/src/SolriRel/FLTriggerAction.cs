/*
 * Collects a trigger's serialized action elements, binds each one to this action, and sorts it
 * into a delayed list (positive invokeTime) or an immediate list, which callers read through
 * TimeElementList and NoneTimeElementList. Initialize must run once with the owning trigger before
 * anything else, because DoAction reads that trigger. Each DoAction call counts one element and
 * runs it. When the count reaches elementTotalCount, DoAction tells the trigger it is complete.
 * CompleteTrigger zeroes the count so the same elements can run again.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace SolriRel
{
	[Serializable]
	public class FLTriggerAction
	{

		#region Value

		[NonSerialized]
		private FLTrigger trigger;

		/// <summary>
		/// Number of element runs needed before the trigger completes. It is summed once in
		/// Initialize and never reduced, so calling Initialize a second time would add the counts
		/// again and register every element twice.
		/// </summary>
		private int elementTotalCount;
		private int completeElementCount;

		public List<FLTriggerActionElementAni> aniElements = new List<FLTriggerActionElementAni>();
		public List<FLTriggerActionElementCollider> colliderElements = new List<FLTriggerActionElementCollider>();
		public List<FLTriggerActionElementMsg> msgElements = new List<FLTriggerActionElementMsg>();
		public List<FLTriggerActionElementVisible> visibleElements = new List<FLTriggerActionElementVisible>();
		public List<FLTriggerActionElementGoRigidbody> rigidbodyElements = new List<FLTriggerActionElementGoRigidbody>();
		public List<FLTriggerActionElementGoState> stateElements = new List<FLTriggerActionElementGoState>();

		public List<FLTriggerActionElementSpawn> spawnElements = new List<FLTriggerActionElementSpawn>();

		public FLTriggerActionElementCutScene cutSceneElement = new FLTriggerActionElementCutScene();
		
		public FLTriggerActionElementEventTime eventTime = new FLTriggerActionElementEventTime();

		[NonSerialized]
		private List<FLTriggerActionElement> timeElementList = new List<FLTriggerActionElement>();
		[NonSerialized]
		private List<FLTriggerActionElement> noneTimeElementList = new List<FLTriggerActionElement>();
		//프로퍼티

		/// <summary>
		/// 이벤트가 완료된 상태
		/// </summary>
		public bool IsComplete
		{
			get
			{
				// With no counted elements the total is zero, so this is true at once. With a
				// total of 3, the third DoAction call makes it true.
				return (elementTotalCount <= completeElementCount);
			}

		}

		#endregion

		#region Method
		/// <summary>
		/// Does nothing unless the trigger is ready, so an element that fires while the trigger is
		/// not ready is neither run nor counted. The count rises before Process runs, and
		/// SetComplete follows the element that reaches the total.
		/// </summary>
		public void DoAction(FLTriggerActionElement e)
		{
			if (trigger.IsReady)
			{
				completeElementCount++;
				e.Process();
				if (IsComplete)
				{
					trigger.SetComplete();
				}
			}
		}
		public FLTrigger Trigger
		{
			get
			{
				return trigger;
			}
		}
		public List<FLTriggerActionElement> TimeElementList
		{
			get
			{
				return timeElementList;
			}
		}
		public List<FLTriggerActionElement> NoneTimeElementList
		{
			get
			{
				return noneTimeElementList;
			}
		}
		public void Initialize(FLTrigger trigger)
		{
			this.trigger = trigger;

			foreach (FLTriggerActionElement e in aniElements)
			{
				e.Initialize(this);

				AddTriggerActionElement(e);
			}

			foreach (FLTriggerActionElement e in colliderElements)
			{
				e.Initialize(this);

				AddTriggerActionElement(e);
			}

			foreach (FLTriggerActionElement e in msgElements)
			{
				e.Initialize(this);

				AddTriggerActionElement(e);
			}
			foreach (FLTriggerActionElement e in stateElements)
			{
				e.Initialize(this);
				
				AddTriggerActionElement(e);
			}
			foreach (FLTriggerActionElement e in visibleElements)
			{
				e.Initialize(this);
				
				AddTriggerActionElement(e);
			}
			
			foreach (FLTriggerActionElement e in rigidbodyElements)
			{
				e.Initialize(this);
				
				AddTriggerActionElement(e);
			}
			foreach (FLTriggerActionElement e in spawnElements)
			{
				e.Initialize(this);
				
				AddTriggerActionElement(e);
			}

			// The cutscene and time-event slots are single objects rather than lists. Each one
			// joins the lists and the total only when its ID is positive; an ID of zero leaves it
			// out entirely.
			if (cutSceneElement.cutSceneID > 0)
			{
				cutSceneElement.Initialize(this);

				AddTriggerActionElement(cutSceneElement);
				elementTotalCount++;
			}

			if (eventTime.timeEventID > 0)
			{
				eventTime.Initialize(this);
				
				AddTriggerActionElement(eventTime);
				elementTotalCount++;
			}
			elementTotalCount += aniElements.Count;
			elementTotalCount += colliderElements.Count;
			elementTotalCount += msgElements.Count;
			elementTotalCount += rigidbodyElements.Count;
			elementTotalCount += stateElements.Count;
			elementTotalCount += visibleElements.Count;
			elementTotalCount += spawnElements.Count;
		}
		public void AddTriggerActionElement(FLTriggerActionElement element)
		{
			// An invokeTime of zero or less counts as immediate.
			if (element.invokeTime > 0.0f)
			{
				timeElementList.Add(element);
			}
			else
			{
				noneTimeElementList.Add(element);
			}
		}
		public void CompleteTrigger()
		{
			// Only the counter is reset; the sorted element lists and the total stay as Initialize
			// built them.
			completeElementCount = 0;
		}
		#endregion
	}
}
