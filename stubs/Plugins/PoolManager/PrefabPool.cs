// Stand-in for PoolManager by Path-o-logical Games (PrefabPool): the instances of one prefab in a spawn pool, those
// in use (spawned) and those put away inactive (despawned) to be used again.
using System.Collections.Generic;
using UnityEngine;

public class PrefabPool
{
	// Instances made when the pool is added to its spawn pool, put away ready for use.
	public int preloadAmount = 1;
	// When true, no more than limitAmount instances are ever made, and a spawn beyond them gives null.
	public bool limitInstances;
	public int limitAmount = 100;
	// Whether surplus despawned instances would be destroyed; nothing is culled here.
	public bool cullDespawned;

	internal readonly Transform prefab;
	internal readonly List<Transform> spawned = new List<Transform>();
	internal readonly List<Transform> despawned = new List<Transform>();

	public PrefabPool(Transform prefab)
	{
		this.prefab = prefab;
	}

	internal void Preload(Transform group)
	{
		while (spawned.Count + despawned.Count < preloadAmount && !AtLimit())
		{
			Transform instance = Make(group, prefab.position, prefab.rotation);
			instance.gameObject.SetActive(false);
			despawned.Add(instance);
		}
	}

	internal Transform Spawn(Transform group, Vector3 position, Quaternion rotation)
	{
		Transform instance;
		// Instances destroyed by others are forgotten.
		despawned.RemoveAll(t => t == null);
		if (despawned.Count > 0)
		{
			instance = despawned[despawned.Count - 1];
			despawned.RemoveAt(despawned.Count - 1);
			instance.position = position;
			instance.rotation = rotation;
			instance.gameObject.SetActive(true);
		}
		else
		{
			spawned.RemoveAll(t => t == null);
			if (AtLimit())
				return null;
			instance = Make(group, position, rotation);
		}
		spawned.Add(instance);
		return instance;
	}

	internal bool Despawn(Transform instance)
	{
		if (!spawned.Remove(instance))
			return false;
		instance.gameObject.SetActive(false);
		despawned.Add(instance);
		return true;
	}

	private bool AtLimit()
	{
		return limitInstances && spawned.Count + despawned.Count >= limitAmount;
	}

	private Transform Make(Transform group, Vector3 position, Quaternion rotation)
	{
		Transform instance = Object.Instantiate<Transform>(prefab, position, rotation);
		instance.SetParent(group, true);
		return instance;
	}
}
