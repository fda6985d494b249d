/*
 * Defines the action element types a trigger runs: a base that binds to its FLTriggerAction and
 * exposes an overridable Process, plus subclasses that resolve their target objects during
 * initialization and then act on them. Object-targeting elements pass their configured go or
 * goList to FLComTriggerMgr.SetGameObject, which receives the spawn-element and scene-object
 * fields by reference. Their Process methods test the spawn element first and fall back to the
 * scene object. Other elements send messages, spawn enemies, play cutscenes, or hand a timed
 * sequence to the trigger manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SolriRel
{
	[Serializable]
	public class FLTriggerActionElement
	{
		#region Value

		/// <summary>
		/// Delay in seconds before Process runs. FLTriggerAction puts elements with positive values
		/// in its delayed list.
		/// </summary>
		public float invokeTime;

		[NonSerialized]
		protected FLTriggerAction action;

		#endregion

		#region Property

		public FLTriggerAction Action
		{
			get
			{
				return action;
			}
		}
		#endregion

		#region Method

		public void Initialize(FLTriggerAction action)
		{
			// The action is stored before the hook runs, so overrides can already reach Action and
			// its trigger.
			this.action = action;
			OnInitialize();
		}
		protected virtual void OnInitialize()
		{

		}
		public virtual void Process()
		{

		}
		#endregion
	}
	[Serializable]
	public class FLTriggerActionElementGo : FLTriggerActionElement
	{
		#region Value
		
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
			// Both fields are passed by reference for the manager to fill from go. The Process
			// methods in subclasses test spawnGO first and fall back to genGO.
			FLComTriggerMgr.SetGameObject(go, ref genGO, ref spawnGO);
		}
		#endregion
	}
	[Serializable]
	public class FLTriggerActionElementGoList : FLTriggerActionElement
	{
		#region Value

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
			FLComTriggerMgr.SetGameObject(goList, ref genGOList, ref spawnGOList);
		}
		#endregion
	}
	[Serializable]
	public class FLTriggerActionElementMsg : FLTriggerActionElement
	{
		#region Value

		/// <summary>
		/// 이벤트 조건이 만족하면 SendMessage가 일어날 게임오브젝트
		/// </summary>
		public GameObject go;
		/// <summary>
		/// sendMessage가 일어날 이름
		/// </summary>
		public string msg;

		public bool isUseArg;
		public int arg;
		#endregion

		#region Method

		/// <summary>
		/// A null go sends the message to the trigger manager's eventReceiver with Unity's default
		/// option, which requires a receiver. A set go uses DontRequireReceiver, so a missing
		/// method there is ignored. With isUseArg set, the int arg is passed as the message
		/// parameter.
		/// </summary>
		public override void Process()
		{
			if (go == null)
			{
				if (isUseArg)
				{

					FLComTriggerMgr.root.eventReceiver.SendMessage(msg, arg);
				}
				else
				{
					FLComTriggerMgr.root.eventReceiver.SendMessage(msg);
				}
			}
			else
			{
				if (isUseArg)
				{
					go.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					go.SendMessage(msg, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		#endregion
	}
	[Serializable]
	public class FLTriggerActionElementCollider : FLTriggerActionElementGo
	{
		#region Value

		public bool enable;
		#endregion

		#region Method

		public override void Process()
		{
			Collider col = null;
			// The spawned instance's collider is used when a spawn element was resolved; otherwise
			// the scene object's collider is toggled. An object without a collider is left alone.
			if (spawnGO != null)
			{
				col = spawnGO.SpawnGO != null ? spawnGO.SpawnGO.collider : null;
			}
			else
			{
				col = genGO.collider;
			}
			if (col != null)
			{
				col.enabled = enable;
			}
		}
		#endregion
	}
	[Serializable]
	public class FLTriggerActionElementAni : FLTriggerActionElementGo
	{
		#region Value

		public TRIGGER_ANI_TYPE playType;
		public string aniName;
		public float aniSpeed = 1.0f;
		public bool isNotVisibleWhenAniEnd;	//애니 재생이 끝나면 안보이게 함

		private FLComTriggerActionAni ani;
		#endregion

		#region Method

		protected override void OnInitialize()
		{
			// The base runs first so genGO is resolved before the animation component is looked
			// up. A target that only resolves to a spawn element gets no component, and Process
			// then does nothing.
			base.OnInitialize();
			if (genGO != null)
			{
				ani = genGO.GetComponent<FLComTriggerActionAni>();

				if (ani == null)
				{
					ani = genGO.AddComponent<FLComTriggerActionAni>();
				}
			}


		}

		public override void Process()
		{
			if (ani != null)
			{
				// The object is activated first, so a hidden target becomes visible before it
				// plays.
				ani.gameObject.SetActive(true);

				//문일경우 다른방식으로 플레이
				if (ani.gameObject.GetComponent<ComNGCObjectDoor>() != null)
				{
					// Door objects play the clip directly through the legacy Animation component.
					// This path ignores playType, aniSpeed and isNotVisibleWhenAniEnd.
					ani.animation.Play(aniName);
				}
				else
				{
					ani.Play(aniName, playType, aniSpeed, isNotVisibleWhenAniEnd);
				}
			}
		}
		#endregion
	}

	[Serializable]
	public class FLTriggerActionElementSpawn : FLTriggerActionElement
	{
		#region Value

		public FLComSpawnElementGroup spawnGroup;
		public List<FLComSpawnElement> spwanGOList = new List<FLComSpawnElement>();

		#endregion

		#region Method

		public override void Process()
		{
			// The group and each listed element spawn independently, and null entries in the list
			// are skipped.
			if (spawnGroup != null)
			{
				spawnGroup.Spawn();
			}
			foreach (FLComSpawnElement se in spwanGOList)
			{
				if (se != null)
				{
					se.Spawn();
				}
			}
		}
		#endregion
	}

	[Serializable]
	public class FLTriggerActionElementVisible : FLTriggerActionElementGoList
	{
		#region Value
		public bool show;
		#endregion

		#region Method

		public override void Process()
		{

			// Either list may be null, depending on what SetGameObject produced. Spawn elements
			// whose SpawnGO is null are skipped.
			if (genGOList != null)
			{
				foreach (GameObject go in genGOList)
				{
					go.SetActive(show);
				}
			}
			if (spawnGOList != null)
			{
				foreach (FLComSpawnElement e in spawnGOList)
				{
					if (e.SpawnGO != null)
					{
						e.SpawnGO.SetActive(show);
					}
				}
			}
		}
		#endregion



	}

	/// <summary>
	/// Carries an object and a state name, which FLTriggerCondition.ChangeState compares against
	/// its state conditions.
	/// </summary>
	[Serializable]
	public class FLTriggerActionElementGoState : FLTriggerActionElementGo
	{
		#region Value
		public string state;
		#endregion

		#region Method


		public override void Process()
		{

		}
		#endregion



	}

	[Serializable]
	public class FLTriggerActionElementGoRigidbody : FLTriggerActionElementGo
	{
		#region Value

		public bool enable;
		#endregion

		#region Method

		public override void Process()
		{
			Rigidbody rb = null;

			if (spawnGO != null)
			{
				rb = spawnGO.SpawnGO != null ? spawnGO.SpawnGO.rigidbody : null;
			}
			else
			{
				rb = genGO.rigidbody;
			}
			if (rb != null)
			{
				// Enabling makes the body non-kinematic and wakes it so physics applies at once.
				// Disabling makes it kinematic and puts it to sleep.
				rb.isKinematic = !enable;
				if (enable)
				{
					rb.WakeUp();
				}
				else
				{
					rb.Sleep();
				}
			}
		}
		#endregion
	}


	[Serializable]
	public class FLTriggerActionElementCutScene : FLTriggerActionElement
	{
		#region Value

		public bool isUse;
		public int cutSceneID;
		#endregion

		#region Method

		public override void Process()
		{
			// Both isUse and a live cutscene manager are required. FLTriggerAction adds this
			// element only when cutSceneID is positive.
			if (isUse && FLComCutSceneGenMgr.root != null)
			{
				FLComCutSceneGenMgr.root.PlayCutScene(cutSceneID);
			}

		}
		#endregion
	}

	[Serializable]
	public class FLTriggerActionElementEventTime : FLTriggerActionElement
	{
		#region Value
		public int timeEventID;
		public int triggerID;
		public float eventTime;
		#endregion

		#region Method

		protected override void OnInitialize()
		{
			// For a non-negative ID, the trigger named by triggerID is looked up and SetEventTime
			// is called on it. An unknown triggerID is skipped.
			if (timeEventID >= 0)
			{
				base.OnInitialize();

				FLTrigger trigger = FLComTriggerMgr.root.GetTrigger(triggerID);
				if (trigger != null)
				{
					trigger.SetEventTime();
				}
			}
		}
		public override void Process()
		{
			// Only a positive timeEventID queues this element with the trigger manager.
			// FLTriggerEventTime.Play later reads its triggerID, and its update reads eventTime as
			// the duration.
			if (timeEventID > 0)
			{
				FLComTriggerMgr.root.AddActionEventTime(this);
			}
		}
		#endregion
	}
}
