/*
 * A spawnable element that asks the spawn manager for an instance and tracks a NONE, SPAWN,
 * DESPAWN state. It messages the spawned object and reports each change to its owning group. Spawn
 * acts only from NONE and Despawn only from SPAWN, and nothing in this class returns the state to
 * NONE, so through these methods an element spawns at most once.
 */
using UnityEngine;

[AddComponentMenu("SolriRel/Respawn/FLComSpawnElement")]
public class FLComSpawnElement : MonoBehaviour
{
	protected GameObject prefab;
	protected GameObject spawnGO;
	public string resourceName;
	
	public Vector3 scale = Vector3.one;
	
	protected SpawnPool pool;
	protected FLSpawnRegInfo spawnRegInfo;
	protected FLComSpawnElementGroup spawnGroup;
	
	protected STATE_TYPE spawnType;
	
	private static string	RMS_SPAWN	= "OnSpawn";
	private static string	RMS_DESPAWN	= "OnDespawn";
	
	public STATE_TYPE SpawnType {
		get {return spawnType;}
	}

	public GameObject SpawnGO {
		get {return spawnGO;}
	}
	
	public FLSpawnRegInfo SpawnRegInfo
	{
		get {return spawnRegInfo;}
		set {spawnRegInfo = value;}
	}
	
	public FLComSpawnElementGroup SpawnGroup 
	{
		get {return spawnGroup;}
	}
	
	public void SetSpawnGO(GameObject spawnGO) {
		this.spawnGO = spawnGO;
	}
	
	virtual protected bool OnInitialize()
	{
		return true;
	}
	
	virtual protected void OnSpawn(){}
	virtual protected void OnDespawn(){}
	
	
	/// <summary>
	/// The group calls this from its own Initialize before any Spawn, and the result comes from the
	/// subclass's OnInitialize.
	/// </summary>
	public bool Initialize(FLComSpawnElementGroup spawnGroup)
	{
		this.spawnGroup = spawnGroup;
		return OnInitialize();
	}
	
	public void Spawn()
	{
		if(spawnType == STATE_TYPE.NONE)
		{
			// A null result leaves everything unchanged with the state still NONE, so a later call
			// can try again.
			Transform tr = FLComSpawnMgr.root.Spwan(this);
			if(tr != null)
			{
				spawnGO = tr.gameObject;
				tr.SendMessage(RMS_SPAWN, this, SendMessageOptions.DontRequireReceiver);

				spawnType = STATE_TYPE.SPAWN;

				if(spawnGroup != null)
				{
					spawnGroup.SpawnCount(this, true);
				}
				
				OnSpawn();
			}
		}
	}
	
	public void Despawn()
	{
		if(spawnType == STATE_TYPE.SPAWN)
		{
			// The message goes out while spawnGO is still set, before the manager takes the object
			// back.
			spawnGO.SendMessage(RMS_DESPAWN, this, SendMessageOptions.DontRequireReceiver);
			
			FLComSpawnMgr.root.Despawn(this);
			spawnGO = null;
			// The state must change before the group is told, because the group's CheckDespawnAll
			// reads every element's state to decide whether all are gone.
			spawnType = STATE_TYPE.DESPAWN;
			
			if(spawnGroup != null)
			{
				spawnGroup.SpawnCount(this, false);
			}
			
			if(FLComTriggerMgr.root != null)
			{
				FLComTriggerMgr.root.HappenEventDespawn(this);
			}
				
			OnDespawn();
		}
	}
	
	public enum STATE_TYPE
	{
		NONE,
		SPAWN,
		DESPAWN,
	}
}
