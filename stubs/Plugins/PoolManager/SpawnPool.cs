// Stand-in for PoolManager by Path-o-logical Games (SpawnPool): a named pool of prefab instances on its own object.
// Spawn hands out a put-away instance when there is one, and makes a new one only when there is none;
// Despawn puts an instance away, inactive, under the pool's object.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnPool : MonoBehaviour
{
	internal string poolName;
	private readonly List<PrefabPool> prefabPools = new List<PrefabPool>();

	public void CreatePrefabPool(PrefabPool prefabPool)
	{
		if (FindPrefabPool(prefabPool.prefab) != null)
			return;
		prefabPools.Add(prefabPool);
		prefabPool.Preload(transform);
	}

	public Transform Spawn(Transform prefab)
	{
		return Spawn(prefab, Vector3.zero, Quaternion.identity);
	}

	// A prefab that has no prefab pool here yet gets one.
	public Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
	{
		PrefabPool prefabPool = FindPrefabPool(prefab);
		if (prefabPool == null)
		{
			prefabPool = new PrefabPool(prefab);
			prefabPool.preloadAmount = 0;
			CreatePrefabPool(prefabPool);
		}
		return prefabPool.Spawn(transform, position, rotation);
	}

	// Plays the spawned particle system and puts it away once it has stopped.
	public ParticleSystem Spawn(ParticleSystem prefab, Vector3 position, Quaternion rotation)
	{
		Transform instance = Spawn(prefab.transform, position, rotation);
		if (instance == null)
			return null;
		ParticleSystem particles = instance.GetComponent<ParticleSystem>();
		particles.Play(true);
		StartCoroutine(DespawnWhenStopped(particles));
		return particles;
	}

	public void Despawn(Transform instance)
	{
		foreach (PrefabPool prefabPool in prefabPools)
		{
			if (prefabPool.Despawn(instance))
			{
				instance.SetParent(transform, true);
				return;
			}
		}
	}

	public bool IsSpawned(Transform instance)
	{
		foreach (PrefabPool prefabPool in prefabPools)
			if (prefabPool.spawned.Contains(instance))
				return true;
		return false;
	}

	private PrefabPool FindPrefabPool(Transform prefab)
	{
		foreach (PrefabPool prefabPool in prefabPools)
			if (prefabPool.prefab == prefab)
				return prefabPool;
		return null;
	}

	private IEnumerator DespawnWhenStopped(ParticleSystem particles)
	{
		yield return null;
		while (particles != null && particles.gameObject.activeInHierarchy && particles.IsAlive(true))
			yield return null;
		if (particles != null && IsSpawned(particles.transform))
			Despawn(particles.transform);
	}

	void OnDestroy()
	{
		PoolManager.Pools.Remove(this);
	}
}
