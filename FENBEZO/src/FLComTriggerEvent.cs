/*
 * Turns a trigger collider's enter and exit events into calls to FLComTriggerMgr.root. Watched
 * colliders are registered by layer mask, by exact GameObject, or by spawn element, with the
 * objects and elements kept per collider type. Initialize must run before any Add, because it
 * creates the per-type lists and the bit mask.
 */
using UnityEngine;
using System.Collections.Generic;

using SolriRel;
using FENBEZO;
	
public class FLComTriggerEvent : MonoBehaviour 
{
	public LayerMask mask;
	public GameObject go;
	
	/// <summary>
	/// 데이타
	/// </summary>
	TRIGGER_COLLIDER_TYPE						colliderType			= TRIGGER_COLLIDER_TYPE.NONE;
	int											order					= 0;
	/// <summary>
	/// The outer lists are indexed by (int)TRIGGER_COLLIDER_TYPE. Initialize creates two slots, so
	/// only enum values 0 and 1 are valid indices.
	/// </summary>
	List<List<GameObject>>						typeGOList				= new List<List<GameObject>>();
	List<List<FLComSpawnElement>>				typeSpawnComList		= new List<List<FLComSpawnElement>>();
	MyBitMask									bitMask					= null;
	
	/// <summary>
	/// 상태
	/// </summary>
	bool										isComplete				= false;
	bool										isTouch					= false;
	
	public bool IsComplete
	{
		get { return isComplete;}
		set { isComplete	= value; }
	}
	
	public bool IsTouch
	{
		get {return isTouch;}
	}
	
	public void Add(TRIGGER_COLLIDER_TYPE colliderType, LayerMask mask, GameObject go)
	{
		if (go != null)
		{
			int colliderTypeInt = (int)colliderType;
			
			// Registering the same object twice is ignored.
			if (typeGOList[colliderTypeInt].Contains(go) == false)
			{
				typeGOList[colliderTypeInt].Add(go);
			}
		}
		else
		{
			// A null object registers the layer mask instead. Layer matches ignore colliderType
			// and fire on both enter and exit.
			bitMask.SetFlags(mask.value);
		}
	}
	
	public void Add(TRIGGER_COLLIDER_TYPE colliderType, LayerMask mask, FLComSpawnElement spawnGO)
	{
		if (spawnGO != null)
		{
			int colliderTypeInt = (int)colliderType;
			
			if (typeSpawnComList[colliderTypeInt].Contains(spawnGO) == false)
			{
				typeSpawnComList[colliderTypeInt].Add(spawnGO);
			}
		}
		else
		{
			bitMask.SetFlags(mask.value);
		}
	}
	
	public void Add(TRIGGER_COLLIDER_TYPE colliderType, LayerMask mask)
	{
		bitMask.SetFlags(mask.value);
	}
	
	public void Initialize()
	{
		this.mask				= 0;
		
		typeGOList.Add(new List<GameObject>());
		typeGOList.Add(new List<GameObject>());
		
		typeSpawnComList.Add(new List<FLComSpawnElement>());
		typeSpawnComList.Add(new List<FLComSpawnElement>());
		
		bitMask					= new MyBitMask();
		bitMask.Set(0);
	}
	
	void OnTriggerEnter(Collider other)
	{
		ColliderProcess(other.gameObject, TRIGGER_COLLIDER_TYPE.ENTER);
		
		// Set on every enter, whether or not anything matched, and never cleared here.
		isTouch					= true;
	}
	void OnTriggerExit(Collider other)
	{
		ColliderProcess(other.gameObject, TRIGGER_COLLIDER_TYPE.EXIT);
	}
	
	void ColliderProcess(GameObject colliderGO, TRIGGER_COLLIDER_TYPE colliderType)
	{
		// A layer match takes priority: the object and spawn-element lists are not checked in that
		// case.
		if (bitMask.TestBit(colliderGO.layer) == true)
		{
			FLComTriggerMgr.root.HappenEventCollider(colliderGO.layer, this.gameObject, colliderGO, colliderType);
		}
		else
		{
			List<GameObject> gameObjectList		= typeGOList[(int)colliderType];

			if (gameObjectList.Contains(colliderGO) == true)
			{
				FLComTriggerMgr.root.HappenEventCollider(this.gameObject, colliderGO, colliderType);
			}
			
			int typeInt	= (int)colliderType;
			foreach (FLComSpawnElement spawnItem in typeSpawnComList[typeInt])
			{
				// Compares against the element's current SpawnGO at collision time, so matching
				// follows whatever object the element has spawned now.
				if (spawnItem.SpawnGO == colliderGO)
				{
					FLComTriggerMgr.root.HappenEventCollider(this.gameObject, colliderGO, colliderType);
				}
			}
		}
	}
}
