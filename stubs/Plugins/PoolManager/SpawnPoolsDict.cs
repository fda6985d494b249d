// Stand-in for PoolManager by Path-o-logical Games (SpawnPoolsDict): the spawn pools by name. Each pool lives on
// its own object in the scene and leaves the table when that object is destroyed.
using System.Collections.Generic;
using UnityEngine;

public class SpawnPoolsDict
{
	private readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

	// Makes the pool's object, named after the pool, and its SpawnPool component.
	public SpawnPool Create(string poolName)
	{
		GameObject owner = new GameObject(poolName + "Pool");
		SpawnPool pool = owner.AddComponent<SpawnPool>();
		pool.poolName = poolName;
		pools.Add(poolName, pool);
		return pool;
	}

	public bool ContainsKey(string poolName)
	{
		return pools.ContainsKey(poolName);
	}

	public SpawnPool this[string poolName]
	{
		get { return pools[poolName]; }
	}

	internal void Remove(SpawnPool pool)
	{
		SpawnPool held;
		if (pool.poolName != null && pools.TryGetValue(pool.poolName, out held) && held == pool)
			pools.Remove(pool.poolName);
	}
}
