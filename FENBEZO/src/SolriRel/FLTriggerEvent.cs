/*
 * Tracks the events a trigger waits for once its preconditions hold: tagged messages from listed
 * objects, colliders entered by matching objects, and spawned enemies being removed. Initialize
 * binds every element to this event set and builds a lookup from user ID and object instance ID to
 * the element that counts it. The Happen methods are the entry points. Each one updates the
 * matching element and returns true only when that update completes the element and every other
 * element is complete too. CompleteTrigger resets the counters so the trigger can fire again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SolriRel
{
	[Serializable]
	public class FLTriggerEvent
	{
		[NonSerialized]
		private FLTrigger trigger;
		
		/// <summary>
		/// 이벤트 조건들
		/// </summary>
		
		public List<FLTriggerEventElementUserID> userIDElements = new List<FLTriggerEventElementUserID>();
		public List<FLTriggerEventElementCollider> colliderElements = new List<FLTriggerEventElementCollider>();
		public FLTriggerDespawnElement despawnElement = new FLTriggerDespawnElement();
		
		/// <summary>
		/// UserID에 따른 이벤트 요소 리스트.
		/// key : userID, value : {Key:GameObject instance id, value: userID 이벤트}
		/// </summary>
		private Dictionary<int, Dictionary<int, FLTriggerEventElementUserID>> sortedUserIDElements =
		new Dictionary<int, Dictionary<int, FLTriggerEventElementUserID>>();

		public FLTrigger Trigger
		{
			get
			{
				return trigger;
			}
		}

		public FLTriggerEvent()
		{

		}
		public void Initialize(FLTrigger trigger)
		{
			this.trigger = trigger;
			
			foreach (FLTriggerEventElementUserID e in userIDElements)
			{
				e.Initialize(this);
			}

			foreach( FLTriggerEventElementCollider e in colliderElements)
			{
				e.Initialize(this);
			}

			despawnElement.Initialize(this);

			// Built after the elements initialize, by which time empty goLists have already been
			// replaced with null.
			MakeSortedUserIDElements();

		}
		/// <summary>
		/// userID에 따른 이벤트 요소 객체를 만들어서 저장함
		/// </summary>
		private void MakeSortedUserIDElements()
		{
			// For each userID, the first element registered for a given object keeps that object.
			// Later elements listing the same object under the same userID are not added for it.
			foreach (FLTriggerEventElementUserID ue in userIDElements)
			{
				//키값이 id와 같은 값이 있으면
				if (sortedUserIDElements.ContainsKey(ue.userID))
				{
					if (ue.goList != null)
					foreach (GameObject go in ue.goList)
					{
						int instanceID = go.GetInstanceID();

						if (sortedUserIDElements[ue.userID].ContainsKey(instanceID) == false)
						{
							sortedUserIDElements[ue.userID].Add(instanceID, ue);
						}
					}
					
				}
				else
				{
					Dictionary<int, FLTriggerEventElementUserID> data = new Dictionary<int, FLTriggerEventElementUserID>();

					// goList is null here when it was empty.
					if (ue.goList != null)
					{
						foreach (GameObject go in ue.goList)
						{
							int instanceID = go.GetInstanceID();

							if (data.ContainsKey(instanceID) == false)
							{
								data.Add(instanceID, ue);
							}
						}
					}

					sortedUserIDElements.Add(ue.userID, data);
				}
			}
		}
		public bool IsComplete()
		{
			// Every user ID, collider and despawn element must be complete; an empty list imposes
			// nothing.
			foreach (FLTriggerEventElementUserID ue in userIDElements)
			{
				if (false == ue.IsComplete)
				{
					return false;
				}
			}
			foreach( FLTriggerEventElementCollider ce in colliderElements)
			{
				if (false == ce.IsComplete)
				{
					return false;
				}
			}
			//스폰 완료
			if (false  ==  despawnElement.IsComplete)
			{
				return false;
			}

			return true;
		}
		public void CompleteTrigger()
		{

			foreach (FLTriggerEventElementUserID ue in userIDElements)
			{
				ue.CompleteTrigger();
			}
			foreach (FLTriggerEventElementCollider ce in colliderElements)
			{
				ce.CompleteTrigger();
			}
			despawnElement.CompleteTrigger();
		}
		
		/// <summary>
		/// 디스폰이 일어났을때 디스폰 완료 여부를 갱신 해 줌
		/// </summary>
		public bool HappenDespawn( bool isGroup)
		{
			//갱신하고
			if (despawnElement.Happen(isGroup))
			{
				// The whole event set is checked only when the despawn element has just reached
				// completion; otherwise the result is false.
				return IsComplete();
			}
			return false;
		}

		/// <summary>
		/// SendMessage가 들어오면 관련된 UserID 이벤트 요소에 Happen을 전달함
		/// </summary>
		/// <param name="go">이벤트가 발생한 게임오브젝트</param>
		/// <param name="userID">발생한 이벤트의 id</param>
		public bool HappenUserID(GameObject go, int userID)
		{
			// Messages that arrive before the preconditions hold are ignored and not counted.
			if (trigger.TriggerCondition.IsSatisfyCondition)
			{

				int instanceID = go.GetInstanceID();
				// A message counts only if its user ID is known and the sender is one of that ID's
				// listed objects. The element returns true when its count reaches its list size,
				// and only then is the whole set checked. For example, an element with two objects
				// returns true on the second message.
				if (sortedUserIDElements.ContainsKey(userID)
				    && sortedUserIDElements[userID].ContainsKey(instanceID)
				    && sortedUserIDElements[userID][instanceID].Happen())
				{
					return IsComplete();
				}

			}
			return false;
			
		}

		/// <summary>
		/// Collider 트리거에 콜라이더 조건을 만족하는 오브젝트가 들어오면 관련된 이벤트 요소에 Happen을 전달함
		/// </summary>
		/// <param name="triGO">triggerGO와 같은</param>
		/// <param name="go">이벤트가 발생한 게임오브젝트</param>
		/// <param name="type">콜라이더 이벤트 종류</param>
		public bool HappenCollider(GameObject triGO, GameObject go, TRIGGER_COLLIDER_TYPE type)
		{
			// Ignored until the preconditions hold.
			if (trigger.TriggerCondition.IsSatisfyCondition)
			{
				foreach(FLTriggerEventElementCollider e in colliderElements)
				{
					// Elements are matched by the trigger collider object. The first one whose
					// Happen returns true ends the search, so later elements on the same triggerGO
					// wait for another contact.
					if (e.triggerGO == triGO)
					{
						if (e.Happen(go, type))
						{
							return IsComplete();
						}
					}
				}
			}

			return false;
			
		}

		
		
	}



	[Serializable]
	public class FLTriggerEventElement
	{
		[NonSerialized]
		protected FLTriggerEvent triggerEvent;
		protected virtual void OnInitialize()
		{
		
		}
		
		public void Initialize(FLTriggerEvent triggerEvent)
		{
			// The event set is stored before the hook runs, so overrides can already reach
			// triggerEvent.Trigger.
			this.triggerEvent = triggerEvent;
			OnInitialize();
		}
	}
	[Serializable]
	public class FLTriggerEventElementGo : FLTriggerEventElement
	{
		#region Value
		//Go 값이 읽어들여지면 스폰 대상, 젠 대상 중 결정해 줌.
		public GameObject go;
		
		protected FLComSpawnElement spawnGO;
		protected GameObject genGO;
		#endregion

		#region Property

		public FLComSpawnElement SpawnGO
		{
			get
			{
				return spawnGO;
			}
		}
		public GameObject GenGO
		{
			get
			{
				return genGO;
			}
		}
		#endregion

		#region Method
		protected override void OnInitialize()
		{
			FLComTriggerMgr.SetGameObject(go,ref genGO, ref spawnGO);
		}
		#endregion
	}

	[Serializable]
	public class FLTriggerEventElementGoList : FLTriggerEventElement
	{
		#region Value
		//Go 값이 읽어들여지면 스폰 대상, 젠 대상 중 결정해 줌.
		public List<GameObject> goList = new List<GameObject>();
		
		protected List<FLComSpawnElement> spawnGOList;
		protected List<GameObject> genGOList;
		#endregion

		#region Property

		public List<FLComSpawnElement> SpawnGOList
		{
			get
			{
				return spawnGOList;
			}
		}
		public List<GameObject> GenGOList
		{
			get
			{
				return genGOList;
			}
		}
		#endregion

		#region Method

		protected override void OnInitialize()
		{
			// An empty list is replaced with null before the manager resolves it, so goList,
			// genGOList and spawnGOList may all be null afterwards.
			if (goList.Count == 0)
			{
				goList = null;
			}
			FLComTriggerMgr.SetGameObject(goList, ref genGOList, ref spawnGOList);
		}
		#endregion
	}

	[Serializable]
	public class FLTriggerDespawnElement : FLTriggerEventElement
	{
		#region Value
		private int despawnCount;
		private bool isCompleteSpawnGroup;
		public FLComSpawnElementGroup spawnGroup;
		public List<FLComSpawnElement> spwanGOList = new List<FLComSpawnElement>();
		#endregion

		#region Method
		protected override void OnInitialize()
		{
			// Without a group, the group half of completion counts as done from the start.
			if (spawnGroup == null)
			{
				isCompleteSpawnGroup = true;
			}
			else
			{
				isCompleteSpawnGroup = false;
			}

			//리스트에서 사라진걸 지움
			for (int i = spwanGOList.Count - 1; i >= 0; i--)
			{
				// The loop walks backwards so RemoveAt does not shift entries not yet visited.
				// Null entries, including destroyed Unity objects, are dropped so they do not
				// raise the number of despawns required.
				if (spwanGOList[i] == null)
				{
					spwanGOList.RemoveAt(i);
				}
			}
		}
		public bool IsComplete
		{
			get
			{
				// Example: two listed elements and a group need two non-group despawns plus one
				// group despawn, in any order.
				return (despawnCount >= spwanGOList.Count && isCompleteSpawnGroup);
			}
		}
		public bool Happen(bool isGroup)
		{
			// A group despawn only sets the flag, so repeats add nothing; each individual despawn
			// adds one.
			if (isGroup)
			{
				isCompleteSpawnGroup = true;
			}
			else
			{
				despawnCount++;
			}

			return IsComplete;
		}

		public void CompleteTrigger()
		{
			// Returns to the same state OnInitialize set up.
			despawnCount = 0;

			if (spawnGroup == null)
			{
				isCompleteSpawnGroup = true;
			}
			else
			{
				isCompleteSpawnGroup = false;
			}
		}
		#endregion
	}
	[Serializable]
	public class FLTriggerEventElementUserID : FLTriggerEventElementGoList
	{
		#region Value
		public int userID;
		private int curHappenCount;
		#endregion

		#region Method

		/// <summary>
		/// Trigger의 HappenUserID로 부터 Happen이 불렸을때 호출되는 부분. 
		/// 처음엔 카운트가 다 채워지지 않았기에 false를, 카운트를 채운 후 부터는 true를 반환함
		/// </summary>
		public bool Happen()
		{
			// Every call counts, so one object reporting twice counts as two.
			curHappenCount++;
			return IsComplete;
		}

		public bool IsComplete
		{
			get
			{
				// Example: with three listed objects, the third counted message makes this true.
				return (curHappenCount >= (goList == null ? 0 : goList.Count));
			}
		}
		public void CompleteTrigger()
		{
			curHappenCount = 0;
		}
		#endregion

		
	}

	[Serializable]
	public class FLTriggerEventElementCollider : FLTriggerEventElementGo
	{
		#region Value
		public TRIGGER_COLLIDER_TYPE type;
		public GameObject triggerGO;
		public LayerMask mask;
		public bool isOnce = true;
		
		private bool isComplete;
		private FLComTriggerEvent comEvent;
		#endregion

		#region Property

		public bool IsComplete
		{
			get
			{
				return isComplete;
			}
			set
			{
				isComplete = value;
			}
		}
		#endregion

		#region Method
		
		protected override void OnInitialize()
		{
			//처음에 한번 초기화
			isComplete = false;

			// The base resolves go into genGO or spawnGO before they are registered with the
			// collider component.
			base.OnInitialize();

			// Nothing is registered without a trigger collider object.
			if (triggerGO == null)
				return;

			//triggerGO가 트리거   스크립트를 가지고 있으면
			FLComTriggerEvent com = triggerGO.GetComponent<FLComTriggerEvent>();
			// The trigger records the collider object it listens on.
			triggerEvent.Trigger.TriggerEventColliderGO = triggerGO;
			if (com == null)
			{
				// A newly added FLComTriggerEvent is initialized before any registration. When no
				// target object resolved, only the type and mask are registered.
				com = triggerGO.AddComponent<FLComTriggerEvent>() as FLComTriggerEvent;

				if (com != null)
				{
					com.Initialize();
					if (genGO != null)
					{
						com.Add(type, mask, genGO);
					}
					else if (spawnGO != null)
					{
						com.Add(type, mask, spawnGO);
					}
					else
					{
						com.Add(type, mask);
					}
				}
				else
				{
					SolriRelCore.DebugLogError(string.Format ("triggerGO : 이름 {0}",triggerGO.name));
				}
			}
			else
			{
				//콜라이더 이벤트를 추가하는것
				if (genGO != null)
				{
					// An existing component gets a registration only when a target object
					// resolved.
					com.Add(type, mask ,genGO);
				}
				else if (spawnGO != null)
				{
					com.Add(type, mask, spawnGO);
				}
			}
		}
		public bool Happen(GameObject go, TRIGGER_COLLIDER_TYPE type)
		{
			//한번만 실행 해봤는데 또 호출됐으면 그냥 둠
			if (isOnce && isComplete)
			{
				return false;
			}
		
			//레이어 마스크 정보가 입력 되있으면
			if (mask.value > 0)
			{
				// With a mask, the contacting object's layer bit decides, and neither the type nor
				// the target object is checked. An object on layer 8 gives 1 << 8 = 256 and
				// completes the element when the mask includes 256.
				int go_layer = 1 << go.layer;
				//부딪힌 물체가 일치하다면
				if ((mask.value & go_layer) > 0)
				{
					//Trigger Complete
					isComplete = true;
					return true;
				}
			}
			else
			{
				// Without a mask, the contacting object must be the target and the event type must
				// match. The element completes on the first such hit.
				if ((genGO != null && genGO == go ) ||
					(genGO == null && spawnGO != null && spawnGO.SpawnGO == go))
				{

					if (this.type == type)
					{
						if (false == isComplete)
						{
							isComplete = true;
							return true;
						}
						
					}
				}
			}
			return false;
		}
		public void CompleteTrigger()
		{
			// Once-only elements stay complete across repeated runs of the trigger, so later
			// IsComplete checks keep passing.
			if (false == isOnce)
			{
				isComplete = false;
			}
		}

		

		#endregion
	}
}
