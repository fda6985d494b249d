using System.Collections.Generic;
 
using UnityEngine;

using FENBEZO.Core;

[AddComponentMenu("SolriRel/Respawn/FLComSpawnMgr")]

public class FLComSpawnMgr : MonoBehaviour 
{
 
	private FLComSpawnElement[] 			spawnInfo;					//Spawn Element의 정보
	private FLComSpawnElementGroup[]		spawnGroupInfo;				//Spawn Element Group의 정보
	private FLComSpawnElementGroup			curSpawnGroup;				//현재 작동하고 있는 Spawn Element Group
	
	private Dictionary<string, FLSpawnRegInfo> 	spawnCountPrefab		= new Dictionary<string, FLSpawnRegInfo>();
	private List<FLComSpawnElement> notGroupSpawnList			= new List<FLComSpawnElement>();					//그룹에 포함되어 있지 않는 Spawn Element List
		
	private const float TICK_TIME				= 0.1f;
	private MyTimeEventMgr	tickTimeEvent;					//시간 체크 루틴
	
	private List<FLComSpawnElementTimeInfo> timeSpawnList		= new List<FLComSpawnElementTimeInfo>();
	
	public static GameObject go;
	public static FLComSpawnMgr root;
	
	public GameObject eventReceiver;
	
	/// <summary>
	/// Spawn Element를 Pooling하기위해서 몇개로 구성 할 것인지에 대한 정보
	/// </summary>
	/// <value>
	/// The spawn count prefab.
	/// </value>
	public Dictionary<string, FLSpawnRegInfo> SpawnCountPrefab
	{
		get{ return spawnCountPrefab;}
	}

	/// <summary>
	/// 생성되어 있는 Spawn Element Data
	/// </summary>
	/// <value>
	/// The spawn list.
	/// </value>
	public FLComSpawnElement[] SpawnList
	{
		get{ return spawnInfo;}
	}

	/// <summary>
	/// 현재 작동하고 있는 SpawnElement Group
	/// </summary>
	/// <value>
	/// The current spawn group.
	/// </value>
	public FLComSpawnElementGroup	CurSpawnGroup
	{
		get{ return curSpawnGroup; }
		set{ curSpawnGroup = value; }
	}
	
	/// <summary>
	/// 게임 오브젝트의 정보 추출
	/// </summary>
	void Awake()
	{
		go							= this.gameObject;
		root						= this;
		spawnInfo					= this.gameObject.GetComponentsInChildren<FLComSpawnElement>();
		spawnGroupInfo				= this.gameObject.GetComponentsInChildren<FLComSpawnElementGroup>();
		curSpawnGroup				= null;
	}
	
	/// <summary>
	/// 초기화
	/// </summary>
	public void Initialize()
	{

		MakePooling();
		MakeTick();
		
		foreach (FLComSpawnElementGroup spawnGroup in spawnGroupInfo)
		{
			spawnGroup.Initialize();
		}
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
	}
	
	/// <summary>
	/// 소환 될 Object가 존재하는지에 대한 정보
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is exist spawn object; otherwise, <c>false</c>.
	/// </returns>
	public bool IsExistSpawnObject()
	{
		if (curSpawnGroup != null && curSpawnGroup.IsEmpty() == false)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// 가장 근접에 있는 Live Element Group에 Spawn Object 추출
	/// </summary>
	/// <returns>
	/// The near live spawn object.
	/// </returns>
	/// <param name='tr'>
	/// </param>
	public GameObject GetNearLiveSpawnObject(Transform tr)
	{
		FLComSpawnElement nearestElem = GetNearestElemInCurGroup(tr);
		if (nearestElem != null)
		{
			return nearestElem.SpawnGO;
		}
		
		return null;
	}
	

	/// <summary>
	/// Update this instance.
	/// </summary>
	void UpdateTick(float elapsedTime, object args)
	{
		for (int i=timeSpawnList.Count-1; i >=0; --i)
		{
			if (timeSpawnList[i].SpawnTime <= Time.time)
			{
				timeSpawnList[i].Element.Spawn();
				timeSpawnList.RemoveAt(i);
			}
		}
	}
	
	/// <summary>
	/// Sets the timer.
	/// </summary>
	void MakeTick()
	{
		tickTimeEvent	= new MyTimeEventMgr();
		tickTimeEvent.Initialize(this.gameObject, TICK_TIME, false);

		MyTimeEventInfo 	eventInfo;
		
		eventInfo 					= new MyTimeEventInfo();
		eventInfo.id				= 1;
		eventInfo.callTapTime		= TICK_TIME;
		eventInfo.count				= 0;
		eventInfo.eventArgs			= null;
		eventInfo.isAccuracy		= true;
		eventInfo.eventFunc			= UpdateTick;
		
		tickTimeEvent.AddEvent(eventInfo);
		tickTimeEvent.Start();
	}
	
	/// <summary>
	/// GameObject Pooling을 위해서 몇개씩으로 구성할 것인지를 위한 정보 분석
	/// </summary>
	public void AnalysisSpawnCount()
	{
		// Spawn ResourceName, GameObject Parent InstanceID 
		Dictionary<int, Dictionary<string, List<FLComSpawnElement>>> analysisSpawnElement = new Dictionary<int, Dictionary<string,List<FLComSpawnElement>>>();
		int resourceElement;
		
		foreach (FLComSpawnElement spawnItem in spawnInfo)
		{
			if (spawnItem.gameObject.activeSelf == false)
			{
				continue;
			}
			if (spawnItem.gameObject.transform.parent.gameObject != this.gameObject)	//Element가 부모가 아니라면... 즉 Group이라면...
			{
				resourceElement	= spawnItem.gameObject.transform.parent.GetInstanceID();

				if (analysisSpawnElement.ContainsKey(resourceElement) == true)
				{
					if (analysisSpawnElement[resourceElement].ContainsKey(spawnItem.resourceName))
					{
						analysisSpawnElement[resourceElement][spawnItem.resourceName].Add(spawnItem);
					}
					else
					{
						List<FLComSpawnElement>	resListInElement		= new List<FLComSpawnElement>();
						resListInElement.Add(spawnItem);
						analysisSpawnElement[resourceElement].Add(spawnItem.resourceName, resListInElement);
					}
				}
				else
				{
					Dictionary<string, List<FLComSpawnElement>> spawnCount	= new Dictionary<string, List<FLComSpawnElement>>();
					List<FLComSpawnElement> spawnItemList		= new List<FLComSpawnElement>();

					spawnItemList.Add(spawnItem);
					spawnCount.Add(spawnItem.resourceName, spawnItemList);
					analysisSpawnElement.Add(resourceElement, spawnCount);
				}
			}
			else
			{
				notGroupSpawnList.Add(spawnItem);
			}
			
			if (spawnCountPrefab.ContainsKey(spawnItem.resourceName))
			{
				FLSpawnRegInfo spawnRegInfo = spawnCountPrefab[spawnItem.resourceName];
				
				spawnItem.SpawnRegInfo		= spawnRegInfo;
			}
			else
			{
				FLSpawnRegInfo spawnRegInfo = new FLSpawnRegInfo(spawnItem.resourceName, 0);
				spawnItem.SpawnRegInfo		= spawnRegInfo;
				spawnCountPrefab.Add(spawnItem.resourceName, spawnRegInfo);
			}
		}
		
		foreach (Dictionary<string, List<FLComSpawnElement>> analysisSpawnCount in analysisSpawnElement.Values)
		{
			foreach (KeyValuePair<string, List<FLComSpawnElement>> spawnCount in analysisSpawnCount)
			{
				if (spawnCountPrefab.ContainsKey(spawnCount.Key))
				{
					FLSpawnRegInfo spawnRegInfo = spawnCountPrefab[spawnCount.Key];
					
					if (spawnRegInfo.Count < spawnCount.Value.Count)
					{
						spawnCountPrefab[spawnCount.Key].Count		= spawnCount.Value.Count;
					}
				}
			}
		}
		
		foreach (FLComSpawnElement spawnItem in notGroupSpawnList)
		{
			if (spawnCountPrefab.ContainsKey(spawnItem.resourceName))
			{
				spawnCountPrefab[spawnItem.resourceName].Count++;
			}
		}
	}
	
	
	/// <summary>
	/// 데이타에 정보에 기초해서 Resource Load
	/// </summary>
	/// <returns>
	/// The resource.
	/// </returns>
	public bool LoadResource()
	{
		foreach (KeyValuePair<string, FLSpawnRegInfo> spawnCount in spawnCountPrefab)
		{
			spawnCount.Value.Prefab				= Resources.Load("Monster/"+spawnCount.Value.ResoucreName) as GameObject;
			if (spawnCount.Value.Prefab == null)
			{
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Pooling
	/// </summary>
	void MakePooling()
	{
		foreach (KeyValuePair<string, FLSpawnRegInfo> spawnCount in spawnCountPrefab)
		{
			SpawnPool pool						= PoolManager.Pools.Create(spawnCount.Key);
			PrefabPool tempPrefabPool			= new PrefabPool(spawnCount.Value.Prefab.transform);
			
			tempPrefabPool.cullDespawned		= false;
			tempPrefabPool.preloadAmount		= spawnCount.Value.Count;
			
			tempPrefabPool.limitInstances		= false;								// 초과시 false
			tempPrefabPool.limitAmount			= 0;									// 초과제한개수
			
			pool.CreatePrefabPool(tempPrefabPool);
			
			spawnCount.Value.Pool				= pool;
		}
		
	}
	
	/// <summary>
	/// 소환한다.
	/// </summary>
	/// <param name='element'>
	/// Element.
	/// </param>
	public Transform Spwan(FLComSpawnElement element)
	{
		Transform obj = PoolManager.Pools[element.resourceName].Spawn(element.SpawnRegInfo.Prefab.transform, element.gameObject.transform.position, element.transform.rotation);
		
		return obj;
	}
	
	/// <summary>
	/// 소환한 것을 회수한다.
	/// </summary>
	/// <param name='element'>
	/// Element.
	/// </param>
	public void Despawn(FLComSpawnElement element)
	{
		PoolManager.Pools[element.resourceName].Despawn(element.SpawnGO.transform);
	}
		
	
	/// <summary>
	/// 해제
	/// </summary>
	void OnDestroy()
	{
		//Remove Singleten
		root	= null;
		go		= null;
	}

	/// <summary>
	/// Adds the start spawn.
	/// </summary>
	/// <param name='elements'>
	/// Elements.
	/// </param>
	/// <param name='spaceTime'>
	/// Space time.
	/// </param>
	public void AddTimeSpawn(FLComSpawnElement[] elements, float spaceTime)
	{
		for (int i=0; i < elements.Length; i++)
		{
			FLComSpawnElementTimeInfo spawnManager = new FLComSpawnElementTimeInfo(elements[i], Time.time+((float)spaceTime*((float)i)));
			
			timeSpawnList.Add (spawnManager);
		}
	}
	
	/// <summary>
	/// 현재 그룹하고 있는 SpawnElement Group에서 가장 근접한 Element를 추출
	/// </summary>
	/// <returns>
	/// The nearest element in current group.
	/// </returns>
	public FLComSpawnElement GetNearestElemInCurGroup(Transform tr)
	{
		if (curSpawnGroup != null)
		{
			GameObject nearestObj = curSpawnGroup.GetNearestLiveElem(tr);
			if (nearestObj != null)
			{
				return nearestObj.GetComponent<FLComSpawnElement>();
			}
		}
		
		return null;
	}
}
