/*
 * From Start, spawns the prefab from the pool named poolName at this object's position and
 * rotation every spawnInterval seconds, the first one immediately.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ReallySimpleParticleSpawner : MonoBehaviour {
	public string poolName;
	
	public ParticleSystem prefab;
	public float spawnInterval = 1;
	
	void Start() {
		StartCoroutine(ParticleSpawner()); 
	}
	
	IEnumerator ParticleSpawner() {
		while(true) {
			PoolManager.Pools[poolName].Spawn(prefab, transform.position, transform.rotation);
			yield return new WaitForSeconds(spawnInterval);
		}
	}
}
