/*
 * Pairs a spawn element with a spawn time, and both values are set only by the constructor.
 */
using UnityEngine;

public class FLComSpawnElementTimeInfo
{
	private FLComSpawnElement element;
	
	private float spawnTime;
	
	public FLComSpawnElementTimeInfo(FLComSpawnElement element, float spawnTime)
	{
		this.element = element;
		this.spawnTime = spawnTime;
	}
	
	public FLComSpawnElement Element
	{
		get {return element;}
	}
	
	public float SpawnTime
	{
		get {return spawnTime;}
	}
}
