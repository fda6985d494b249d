/*
 * A record of a resource name and a count given at construction. The prefab and pool start null,
 * and they and the other fields can be changed through the properties.
 */
using UnityEngine;

public class FLSpawnRegInfo
{
	private string resoucreName;
	private GameObject prefab;
	private int count;
	private SpawnPool pool;
		
	public FLSpawnRegInfo(string resoucreName, int count)
	{
		this.resoucreName = resoucreName;
		this.count = count;
	}
	
	public string ResoucreName
	{
		get {return resoucreName;}
		set {resoucreName = value;}
	}
	
	public GameObject Prefab
	{
		get {return prefab;}
		set {prefab = value;}
	}
	
	public int Count
	{
		get {return count;}
		set {count = value;}
	}
	
	public SpawnPool Pool
	{
		get {return pool;}
		set {pool = value;}
	}
}
