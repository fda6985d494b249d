/*
 * Gathers the spawn elements under this object and spawns or despawns them together, keeping
 * counts as elements report back. Initialize must run first, because it collects the child
 * elements and links each one to this group. Elements call SpawnCount on every state change. When
 * every element has spawned, a completion message goes to the manager's event receiver. When none
 * are left live and all are despawned, a trigger event and a second message follow.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SolriRel;

[AddComponentMenu("SolriRel/Respawn/FLComSpawnElementGroup")]
public class FLComSpawnElementGroup : MonoBehaviour
{
	private static string RMS_COMPLETE_SPAWN = "OnCompleteSpawn";
	private static string RMS_COMPLETE_DESPAWN = "OnCompleteDespawn";
	
	public int 			groupID;
	public float		invokeSpawningTime;
	
	private FLComSpawnElement[]	elements;
	
	private List<FLComSpawnElement> liveElemList;

	private List<FLComSpawnElement> activeElements = new List<FLComSpawnElement>();

	
	private int	spawnCount;
	private int	curSpawnCount;
	
	public FLComSpawnElement[] Elements
	{
		get {return elements;}
	}
	
	public List<FLComSpawnElement> ActiveElements 
	{
		get {return activeElements;}
	}

	public bool IsEmpty()
	{
		// True only after at least one spawn with none live now, so a group that never spawned
		// does not count as empty.
		return spawnCount > 0 && curSpawnCount == 0;
	}
	
	public bool IsExistLiveElem()
	{
		return liveElemList.Count > 0;
	}
	
	public GameObject GetNearestLiveElem(Transform tr)
	{
		// The starting value caps the search, so an element 100000 units or more away is never
		// picked.
		float dist = 100000f;
		GameObject nearGO = null;
		
		foreach(FLComSpawnElement elem in liveElemList)
		{
			if(elem.SpawnGO == null)
				continue;
			float elemDist = Vector3.Distance(tr.transform.position, elem.SpawnGO.transform.position);
			if(dist > elemDist)
			{
				dist = elemDist;
				// The distance is measured to the spawned instance, but the element's own
				// GameObject is what gets returned.
				nearGO = elem.gameObject;
			}
		}
		
		return nearGO;
	}
	
	public void Initialize()
	{
		elements = GetComponentsInChildren<FLComSpawnElement>();
		
		// Starts as a copy of all elements and only shrinks, as elements despawn.
		liveElemList = new List<FLComSpawnElement>(elements);
		
		if(elements != null)
		{
			foreach(FLComSpawnElement elem in elements)
			{
				elem.Initialize(this);
			}
		}
		
		curSpawnCount = 0;
		spawnCount = 0;
	}
	
	public void Spawn()
	{
		// With a positive delay, or when elements is null, spawning goes to the manager's timed
		// queue instead.
		if(elements != null && invokeSpawningTime <= 0f)
		{
			foreach(FLComSpawnElement elem in elements)
			{
				elem.Spawn();
			}
		}
		else
		{
			FLComSpawnMgr.root.AddTimeSpawn(elements, invokeSpawningTime);
		}
	}
	
	public void Despawn()
	{
		if(elements != null)
		{
			foreach(FLComSpawnElement elem in elements)
			{
				elem.Despawn();
			}
		}
	}
	
	public void SpawnCount(FLComSpawnElement elem, bool increase)
	{
		// Every change marks this group as the manager's current one, and the mark is cleared
		// below once all elements are gone.
		FLComSpawnMgr.root.CurSpawnGroup = this;
		
		if(increase)
		{
			curSpawnCount++;
			spawnCount++;
			
			if(!activeElements.Contains(elem)) 
			{
				activeElements.Add(elem);
			}
			
			// spawnCount is reset only by Initialize, so with three elements the message fires
			// when the third spawn brings the count to 3.
			if(spawnCount == elements.Length && FLComSpawnMgr.root.eventReceiver != null)
			{
				FLComSpawnMgr.root.eventReceiver.SendMessage(RMS_COMPLETE_SPAWN, groupID, SendMessageOptions.DontRequireReceiver);		
			}
		}
		else
		{
			liveElemList.Remove(elem);
						
			activeElements.Remove(elem);

			curSpawnCount--;		
		}
		
		// Example: three spawned elements despawn one by one. After the third, curSpawnCount is 0
		// and every state is DESPAWN, so both completion events fire.
		if(curSpawnCount == 0 && CheckDespawnAll())
		{		
			FLComSpawnMgr.root.CurSpawnGroup = null;
	
			if(FLComTriggerMgr.root != null)
			{
				FLComTriggerMgr.root.HappenEventDespawn(this);
			}
	
			if(FLComSpawnMgr.root.eventReceiver != null)
			{
				FLComSpawnMgr.root.eventReceiver.SendMessage(RMS_COMPLETE_DESPAWN, groupID, SendMessageOptions.DontRequireReceiver);			
			}
		}
	}
	
	public bool CheckDespawnAll()
	{
		if(elements != null)
		{
			foreach(FLComSpawnElement elem in elements)
			{
				if(elem.SpawnType != FLComSpawnElement.STATE_TYPE.DESPAWN)
				{
					return false;
				}
			}
			
			return true;
		}
		
		// A null element array does not count as fully despawned.
		return false;
	}
}
