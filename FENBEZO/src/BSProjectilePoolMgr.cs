/*
 * Pools projectile prefabs by name so they can be spawned and returned instead of created and
 * destroyed each time. Initialize must run first. It builds one pool per distinct prefab name and
 * records that prefab's Transform in a map shared by Spawn. Despawn and Clear then work through
 * the same name keys.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 발사체 풀링 clone 메니저
/// </summary>
public class BSProjectilePoolMgr
{
	/// <summary>
	/// Lazily created by Instance on first access.
	/// </summary>
	static volatile BSProjectilePoolMgr instance;

	/// <summary>
	/// Maps each pool name to the prefab Transform that Spawn clones.
	/// </summary>
	Dictionary<string, Transform> m_dicTransform = new Dictionary<string, Transform>();

	private BSProjectilePoolMgr () 
	{
	
	}
	
	/// <summary>
	/// Instance
	/// </summary>
	public static BSProjectilePoolMgr Instance
	{
		 get {
			if(instance == null) 
			{
				instance = new BSProjectilePoolMgr();
			}
			return instance;
		}
	}
	
	public void Initialize(NGCDBSystemDictonary<NGCDBProjectile> projectileDic)
	{
	 	foreach(KeyValuePair<int, NGCDBProjectile> pair in projectileDic.Dic)
	 	{
	 		string key	= pair.Value.m_testGameObject.name;
	 		Transform transform 	= pair.Value.m_testGameObject.transform;
	 
			// A name already in PoolManager is skipped, so duplicate projectile entries share one
			// pool and the first Transform wins.
			if(!PoolManager.Pools.ContainsKey(key))	
			{
				var pool = PoolManager.Pools.Create(key);
				var prefabPool = new PrefabPool(transform);
				// Ten copies are made up front, despawned copies are never culled, and there is no
				// instance cap.
				prefabPool.preloadAmount 	= 10;
				prefabPool.cullDespawned	= false;
				prefabPool.limitInstances	= false;
				prefabPool.limitAmount		= 0;
				pool.CreatePrefabPool(prefabPool);
				
				m_dicTransform.Add(key, transform);
			}
		}
	}
	
	public Transform Spawn(string name)
	{
		SpawnPool pool = PoolManager.Pools[name];
		if(pool != null)
		{
			// The name must have been registered by Initialize, since the Dictionary indexer
			// throws on a missing key.
			Transform pt = m_dicTransform[name];
			if(pt != null)
				return pool.Spawn(pt);
		}
		return null;
	}
	
	public void Despawn(string name, Transform transform)
	{
		SpawnPool pool = PoolManager.Pools[name];
		if(pool != null)
		{
			// Only a transform that this pool reports as spawned is returned to it.
			if(pool.IsSpawned(transform))
				pool.Despawn(transform);
		}
	}
	
	public void Clear()
	{
	 	// Only the name map is emptied; the pools created in PoolManager stay.
	 	m_dicTransform.Clear();
	}
}
