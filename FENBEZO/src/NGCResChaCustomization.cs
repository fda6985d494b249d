/*
 * Keeps three size-limited caches of downloaded asset bundles, one each for character bodies,
 * armour and weapons, and turns cached bundles into characters. Each loader coroutine first
 * prepares dependency data, then downloads names one after another through Download, which adds
 * each bundle to the pool for its type. Failure is signalled only through the shared
 * NGCResMgr.Instance.error string, which every step checks before going on. The Create methods
 * look bundles up by name, instantiate the body, reskin its armour renderer with the armour mesh,
 * and parent and bind the weapon to the skeleton. Initialize must run before any other call, and
 * UnLoad undoes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using SolriRel;

using UnityEngine;

public class NGCResChaCustomization
{
	/// <summary>
	/// Values double as indexes into m_PoolList.
	/// </summary>
	public enum POOL_TYPE
	{
		BASE_MODEL,
		ARMOR,
		WEAPON,
		END
	}

	public delegate void DelegateUnloadFunc(POOL_TYPE poolType, FL_ASSET_TYPE assetType, string assetName);

	/// <summary>
	/// GetSkinnedMesh searches for child objects with these two names, and CreateBase fails unless
	/// the body prefab has a skinned mesh named BODY_NAME. CreateBase also needs both bone names as
	/// weapon slot transforms, and it fails if either is missing.
	/// </summary>
	public const string BODY_NAME	 = "MeshBody";
	public const string AWAKE_BODY_NAME	 = "MeshAwakeBody";
	public const string RWEAPON_BONE_NAME = "R_sword_bone";
	public const string LWEAPON_BONE_NAME = "L_sword_bone";

	/// <summary>
	/// One cached bundle, keyed by the resource name it was downloaded under.
	/// </summary>
	public class PoolInfo
	{
		public string					name;
		public	FLAssetBundleInfo		bundleInfo;
		public	bool					isLock;

		public PoolInfo(string name, FLAssetBundleInfo bundleInfo)
		{
			this.name		= name;
			this.bundleInfo = bundleInfo;
		}
	}

	/// <summary>
	/// Bounded cache of bundle infos for one POOL_TYPE. New entries go to the front of
	/// m_BundleQueue and eviction takes from the back, so the oldest insertion leaves first;
	/// lookups never reorder entries. m_LockNames, when set, lists the names that eviction and
	/// UnloadExceptLockRes must skip.
	/// </summary>
	public class Pool
	{
		private int										m_CurPoolCount		= 0;
		private int										m_MaxPoolCount		= 0;
		private LinkedList<PoolInfo>					m_BundleQueue		= new LinkedList<PoolInfo>();
		private POOL_TYPE								m_PoolType			= POOL_TYPE.BASE_MODEL;
		private NGCResChaCustomization					m_ResChaCustomization;
		private string[]								m_LockNames;

		public Pool(NGCResChaCustomization resChaCustomization, POOL_TYPE poolType, int maxPoolCount)
		{
			m_MaxPoolCount				= maxPoolCount;
			m_ResChaCustomization		= resChaCustomization;
			m_PoolType					= poolType;
		}
			

		public int MaxPoolCount					{	get { return m_MaxPoolCount;	}	}
		public int CurPoolCount					{	get { return m_CurPoolCount;	}	}
		public LinkedList< PoolInfo > BundleQueue
		{
			get	{	return m_BundleQueue;	}
		}


		/// <summary>
		/// Only ever raises the limit: with a max of 3, a call with 5 makes it 5, while a call with
		/// 2 or 3 is ignored. The second check also refuses a limit the current count already
		/// reaches, which can only happen once locked entries have pushed the pool past its old
		/// limit.
		/// </summary>
		public void SetMaxPoolSize(int maxPoolCount)
		{
			if ( maxPoolCount <= m_MaxPoolCount )
				return;

			if ( m_CurPoolCount >= maxPoolCount )
				return;

			m_MaxPoolCount		= maxPoolCount;
		}

		/// <summary>
		/// Adds a bundle unless its name is already cached, in which case the existing entry keeps
		/// its place. When the pool is full, one entry is evicted and its bundle unloaded before
		/// the new one goes in.
		/// </summary>
		public void AddBundle(string name, FLAssetBundleInfo bundleInfo)
		{
			if( GetBundle(name) != null )
				return;

			if (m_CurPoolCount >= m_MaxPoolCount)
			{
				// With locks, the walk goes from the oldest entry toward the newest and evicts the
				// first one whose name is not locked. Example: with queue C, B, A (A oldest) and A
				// locked, B is evicted. If every entry is locked, nothing is removed and the count
				// rises past the maximum.
				if (m_LockNames != null)
				{
					LinkedListNode<PoolInfo> node = m_BundleQueue.Last;

					while (node != null)
					{
						// prevNode is read before a possible Remove, because a removed node no
						// longer links into the list.
						LinkedListNode<PoolInfo> prevNode = node.Previous;

						if ( Array.Exists(m_LockNames, 
							delegate(string elem) { return elem == node.Value.name; }) == false )
						{
							FLResourceMgr.Instance.UnLoad(node.Value.bundleInfo.assetType, node.Value.name, false);
							m_BundleQueue.Remove(node);
							m_CurPoolCount--;
							break;
						}

						node = prevNode;
					}
				}
				else
				{
					// Without locks, the oldest entry (the list tail) is evicted unconditionally.
					PoolInfo poolInfo = m_BundleQueue.Last.Value;
					
					FLResourceMgr.Instance.UnLoad(poolInfo.bundleInfo.assetType, poolInfo.name, false);
					m_BundleQueue.RemoveLast();
					m_CurPoolCount--;
				}
			}

			m_BundleQueue.AddFirst(new PoolInfo(name, bundleInfo));
			m_CurPoolCount++;
		}

		/// <summary>
		/// Linear search by exact name; returns null when the name is absent.
		/// </summary>
		public FLAssetBundleInfo GetBundle(string name)
		{
			foreach(PoolInfo info in m_BundleQueue)
			{
				if (info.name == name)
					return info.bundleInfo;
			}

			return null;
		}

		public PoolInfo Get(string name)
		{
			foreach(PoolInfo info in m_BundleQueue)
			{
				if (info.name == name)
					return info;
			}

			return null;
		}

		/// <summary>
		/// Unloads and drops every entry whose name is not in m_LockNames and keeps locked ones in
		/// their order; with no lock list, everything goes. The lock list itself stays in place
		/// afterwards.
		/// </summary>
		public void UnloadExceptLockRes()
		{
			if ( m_LockNames != null )
			{
				LinkedListNode<PoolInfo> node = m_BundleQueue.First;
				while ( null != node )
				{
					// nextNode is read before Remove for the same reason as in AddBundle.
					LinkedListNode<PoolInfo> nextNode = node.Next;

					if ( Array.Exists(m_LockNames, 
						delegate(string elem) { return elem == node.Value.name; }) == false )
					{
						NGCResMgr.Instance.UnLoad( node.Value.bundleInfo.assetType, node.Value.name, false );
						m_BundleQueue.Remove(node);
					}

					node = nextNode;
				}

				// The count is rebuilt from the list rather than decremented on each removal.
				m_CurPoolCount = m_BundleQueue.Count;
			}
			else
			{
				foreach (PoolInfo info in m_BundleQueue)
				{
					NGCResMgr.Instance.UnLoad( info.bundleInfo.assetType, info.name, false );
				}

				m_BundleQueue.Clear();
				m_CurPoolCount = 0;
			}
		}

		/// <summary>
		/// Full release: unloads every entry, empties the queue and, unlike UnloadExceptLockRes,
		/// also drops the lock list.
		/// </summary>
		public void UnLoad()
		{
			foreach (PoolInfo info in m_BundleQueue)
			{
				NGCResMgr.Instance.UnLoad( info.bundleInfo.assetType, info.name, false );
			}

			Clear();

			m_LockNames = null;
		}

		private void Clear()
		{
			m_CurPoolCount		= 0;
			m_BundleQueue.Clear();
		}

		public void Unlock()
		{
			m_LockNames = null;
		}

		/// <summary>
		/// Replaces the previous lock list outright instead of merging, and null means no locks.
		/// Names are compared exactly, so base-model names must already carry their _Lobby or
		/// _InGame suffix.
		/// </summary>
		public void Lock(string[] names)
		{
			m_LockNames = names;
		}
	}

	/// <summary>
	/// One character request for the batch LoadAndCreateAllIE; args is handed back untouched in the
	/// matching LoadAllResultInfo so callers can tell the results apart.
	/// </summary>
	public class LoadAllInfo
	{
		public object		args;
		public string		baseName;
		public Vector3		pos;
		public Vector3		rot;
		public string		armorName;
		public string		weaponName;

		public LoadAllInfo(object args,
							string baseName, Vector3 pos, Vector3 rot,
							string armorName, string weaponName)
		{
		this.args = args;
		this.baseName = baseName;
		this.pos = pos;
		this.rot = rot;
		this.armorName = armorName;
		this.weaponName = weaponName;
		}
	}

	public class LoadAllResultInfo
	{
		public object					args;
		public NGCResChaBaseInfo		baseInfo;

		public LoadAllResultInfo(object args, NGCResChaBaseInfo baseInfo)
		{
			this.args		= args;
			this.baseInfo	= baseInfo;
		}
	}

	/// <summary>
	/// Indexed by (int)POOL_TYPE, so the order built in Initialize must match the enum: base model,
	/// armour, weapon.
	/// </summary>
	Pool[]							m_PoolList				= null;
	int								m_BaseModelPoolSize		= 0;
	int								m_ArmorPoolSize			= 0;
	int								m_WaponPoolSize			= 0;

	/// <summary>
	/// The string-based Create methods and GetBaseAsset check these bundles alongside the pools;
	/// each one is used only when its name equals the requested one.
	/// </summary>
	FLAssetBundleInfo				m_InGameLockBaseResBundleInfo		= null;
	FLAssetBundleInfo				m_InGameLockArmorResBundleInfo		= null;
	FLAssetBundleInfo				m_InGameLockWeaponResBundleInfo		= null;


	bool							m_IsInit					= false;
	/// <summary>
	/// Selects the _InGame or _Lobby suffix for base-model names and turns on the combat hookup in
	/// CreateWeapon. Changing it through IsInGame affects later lookups only; bundles already
	/// pooled keep the names they were stored under.
	/// </summary>
	bool							m_IsInGame					= false;
	/// <summary>
	/// Host behaviour that every coroutine here runs on; UnLoad clears it.
	/// </summary>
	MonoBehaviour					m_Mono						= null;

	public bool IsInGame { set { m_IsInGame = value; }  get { return m_IsInGame; }	}
	public	Pool[] PoolList { get { return m_PoolList; }	}

	public FLAssetBundleInfo InGameLockBaseResBundleInfo { get { return m_InGameLockBaseResBundleInfo; } }
	public FLAssetBundleInfo InGameLockArmorResBundleInfo { get { return m_InGameLockArmorResBundleInfo; } }
	public FLAssetBundleInfo InGameLockWeaponResBundleInfo { get { return m_InGameLockWeaponResBundleInfo; } }
	
	/// <summary>
	/// Must be called before any load or create method, since those index m_PoolList and start
	/// coroutines on m_Mono.
	/// </summary>
	public void Initialize(MonoBehaviour mono, bool isInGame, int baseModelPoolSize, int armorPoolSize, int weaponPoolSize)
	{
		m_BaseModelPoolSize		= baseModelPoolSize;
		m_ArmorPoolSize			= armorPoolSize;
		m_WaponPoolSize			= weaponPoolSize;
		m_IsInGame				= isInGame;

		m_Mono					= mono;

		m_PoolList = new Pool[] 
		{
			new Pool(this, POOL_TYPE.BASE_MODEL, m_BaseModelPoolSize),
			new Pool(this, POOL_TYPE.ARMOR,		 m_ArmorPoolSize),
			new Pool(this, POOL_TYPE.WEAPON,	 m_WaponPoolSize)
		};

		m_IsInit = true;
	}

	/// <summary>
	/// Each pool's limit can only grow; see Pool.SetMaxPoolSize.
	/// </summary>
	public void SetPoolSize(int basePoolSize, int armorPoolSize, int weaponPoolSize)
	{
		m_PoolList[(int)POOL_TYPE.BASE_MODEL].SetMaxPoolSize(basePoolSize);
		m_PoolList[(int)POOL_TYPE.ARMOR].SetMaxPoolSize(armorPoolSize);
		m_PoolList[(int)POOL_TYPE.WEAPON].SetMaxPoolSize(weaponPoolSize);
	}

	/// <summary>
	/// A null array clears the lock for that pool. Locks decide what AddBundle may evict and what
	/// UnloadExceptLockRes keeps.
	/// </summary>
	public void SetLockRes(string[] baseNames, string[] armorNames, string[] weaponNames)
	{
		m_PoolList[(int)POOL_TYPE.BASE_MODEL].Lock(baseNames);
		m_PoolList[(int)POOL_TYPE.ARMOR].Lock(armorNames);
		m_PoolList[(int)POOL_TYPE.WEAPON].Lock(weaponNames);
	}

	/// <summary>
	/// Downloads one bundle by resource name and caches it in the pool for poolType. Base models
	/// and armour share the character resource path, and weapons use the weapon path. Nothing is
	/// returned: callers read NGCResMgr.Instance.error afterwards.
	/// </summary>
	private IEnumerator Download(string name, POOL_TYPE poolType)
	{
		string		path = null;
		if ( poolType == POOL_TYPE.BASE_MODEL || poolType == POOL_TYPE.ARMOR )
		{
			path = NGCResMgr.GetPath(NGCResMgr.NGC_RESOURCE_TYPE.CHARACTER);
		}
		else
		{
			path = NGCResMgr.GetPath(NGCResMgr.NGC_RESOURCE_TYPE.WEAPON);
		}

		// An error left by an earlier step skips the load entirely and replaces the message with a
		// generic one, so a failure in a chain stops every later Download.
		if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
		{
			NGCResMgr.Instance.error = "error download";

			yield break;
		}

		yield return m_Mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, path, name));

		if (string.IsNullOrEmpty(NGCResMgr.Instance.error))
		{
			// Loading a name that is already pooled still runs the load, but AddBundle ignores the
			// duplicate, so the pooled entry keeps its place.
			FLAssetBundleInfo bundleInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, name);
			
			if (bundleInfo != null)
			{
				// AddBundle may evict and unload another bundle of the same type here, so an
				// FLAssetBundleInfo fetched earlier from this pool may no longer be loaded.
				m_PoolList[(int)poolType].AddBundle(name, bundleInfo);

				FLResourceMgr.Instance.ReleaseMemory(bundleInfo, false);
			}
			else
			{
				NGCResMgr.Instance.error = "error download";
			}
		}
		else
		{
			NGCResMgr.Instance.error = "error download";
		}
	}

	/// <summary>
	/// Single-name loader. Every exit goes through CallResultFunc, which also releases the
	/// dependency data prepared at the start, so setup and release stay paired on errors too. A
	/// null rFunc is passed on as it is, which is what LoadWeaponIE and LoadArmorIE rely on.
	/// </summary>
	private	IEnumerator LoadAsset(string name, POOL_TYPE poolType, DelegateResourceResultFunc rFunc)
	{
		NGCResMgr.Instance.IsDownloading = true;

		yield return m_Mono.StartCoroutine( NGCResMgr.Instance.SetDependencyData(AssetBundleResToolDefine.RESOURCE_TYPE.CHARACTER) );

		if ( string.IsNullOrEmpty(NGCResMgr.Instance.error) == false )
		{
			NGCResMgr.Instance.error			= string.Format( "SetDependencyData Error in LoadAssets" );

			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		yield return m_Mono.StartCoroutine(Download(name, poolType));

		if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
		{
			NGCResMgr.Instance.error	= string.Format("Download Error ==> name = [{0}] , poolType = [{1}] in LoadAsset", name, poolType);

			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		CallResultFunc(rFunc);
	}

	/// <summary>
	/// Like LoadAsset but for a list. Names download in order, and the first failure stops the rest
	/// while the names before it stay cached.
	/// </summary>
	private IEnumerator LoadAssets(List<string> names, POOL_TYPE poolType, DelegateResourceResultFunc rFunc)
	{
		NGCResMgr.Instance.IsDownloading = true;	
		yield return m_Mono.StartCoroutine( NGCResMgr.Instance.SetDependencyData(AssetBundleResToolDefine.RESOURCE_TYPE.CHARACTER) );

		if ( string.IsNullOrEmpty(NGCResMgr.Instance.error) == false )
		{
			NGCResMgr.Instance.error			= string.Format( "SetDependencyData Error in LoadAssets" );

			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		foreach (string name in names)
		{
			yield return m_Mono.StartCoroutine(Download(name, poolType));

			if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
			{
				NGCResMgr.Instance.error	= string.Format("Download Error ==> name = [{0}] , poolType = [{1}] in LoadAssets", name, poolType);

				CallResultFunc(rFunc, NGCResMgr.Instance.error);
				yield break;
			}
		}

		CallResultFunc(rFunc);
	}

	public void LoadWeapon(string name, DelegateResourceResultFunc rFunc)
	{
		m_Mono.StartCoroutine( LoadAsset(name, POOL_TYPE.WEAPON, rFunc) );
	}

	public	IEnumerator LoadWeaponIE(string name)
	{
		yield return m_Mono.StartCoroutine( LoadAsset(name, POOL_TYPE.WEAPON, null) );
	}
	
	/// <summary>
	/// Raises the weapon pool limit to the list length first, so a batch larger than the current
	/// limit does not evict its own earlier items. A smaller batch leaves the limit unchanged.
	/// </summary>
	public void LoadWeapon(List<string> names, DelegateResourceResultFunc rFunc)
	{
		m_PoolList[(int)POOL_TYPE.WEAPON].SetMaxPoolSize(names.Count);
		m_Mono.StartCoroutine( LoadAssets(names, POOL_TYPE.WEAPON, rFunc) );
	}

	public void LoadAndCreateWeapon(NGCResChaBaseInfo baseInfo, string name, bool isAwakeWeapon, DelegateResourceResultFunc rFunc)
	{
		m_Mono.StartCoroutine( LoadAndCreateWeaponIE(baseInfo, name, isAwakeWeapon, rFunc) );
	}

	/// <summary>
	/// Loads a weapon and equips it on an existing character. When baseInfo.WeaponName already
	/// equals name, it reports success without downloading or creating anything.
	/// </summary>
	private IEnumerator LoadAndCreateWeaponIE(NGCResChaBaseInfo baseInfo, string name, bool isAwakeWeapon, DelegateResourceResultFunc rFunc)
	{
		NGCResMgr.Instance.IsDownloading = true;

		yield return m_Mono.StartCoroutine( NGCResMgr.Instance.SetDependencyData(AssetBundleResToolDefine.RESOURCE_TYPE.CHARACTER) );

		if ( string.IsNullOrEmpty(NGCResMgr.Instance.error) == false )
		{
			NGCResMgr.Instance.error			= string.Format( "SetDependencyData Error in LoadAssets" );

			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		if ( baseInfo.WeaponName == name )
		{
			CallResultFunc(rFunc);
			yield break;
		}
		
		yield return m_Mono.StartCoroutine(Download(name, POOL_TYPE.WEAPON));

		if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
		{
			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		FLAssetBundleInfo assetInfo = m_PoolList[(int)POOL_TYPE.WEAPON].GetBundle(name);

		if (assetInfo == null)
		{
			NGCResMgr.Instance.error = "error not found Asset ";

			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		if (CreateWeapon(baseInfo, assetInfo, isAwakeWeapon) == false)
		{
			NGCResMgr.Instance.error = "fail to create weapon";

			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		CallResultFunc(rFunc);
	}

	/// <summary>
	/// Looks the name up in the weapon pool first, then in the in-game lock bundle, and returns
	/// false without instantiating anything when neither holds it.
	/// </summary>
	public bool CreateWeapon(NGCResChaBaseInfo baseInfo, string assetName, bool isAwakeWeapon = false)
	{
		FLAssetBundleInfo asset = m_PoolList[(int)POOL_TYPE.WEAPON].GetBundle(assetName);

		if (asset != null)
		{
			return CreateWeapon(baseInfo, asset, isAwakeWeapon);
		}
		else if (m_InGameLockWeaponResBundleInfo != null
			&& m_InGameLockWeaponResBundleInfo.name == assetName)
		{
			return CreateWeapon(baseInfo, m_InGameLockWeaponResBundleInfo, isAwakeWeapon);
		}

		return false;
	}

	/// <summary>
	/// Instantiates the weapon prefab under the body's right weapon slot with zero local offset and
	/// rotation, binds it to the body, and then replaces the previous weapon of the same kind in
	/// baseInfo.
	/// </summary>
	private bool CreateWeapon(NGCResChaBaseInfo baseInfo, FLAssetBundleInfo assetInfo, bool isAwakeWeapon)
	{
		GameObject res = assetInfo.GetRef() as GameObject;
		GameObject go = GameObject.Instantiate(res) as GameObject;

		if (go == null)
		{
			return false;
		}
		go.transform.parent = baseInfo.RWeaponSlotTr;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;

		// A normal weapon needs the body's ComBSEnchantEffect, which is handed the new object;
		// awake weapons skip this step.
		if (isAwakeWeapon == false)
		{
			ComBSEnchantEffect enchantedWeapon = baseInfo.BaseGO.GetComponent<ComBSEnchantEffect>();

			if (enchantedWeapon == null)
			{
				GameObject.Destroy(go);
				return false;
			}

			enchantedWeapon.SetWeaponGO(go);
		}

		SkinnedMeshRenderer srWeapon = go.GetComponentInChildren<SkinnedMeshRenderer>();

		if (srWeapon != null)
		{
			// Set Bone, 무기에는 Skinned Mesh가 하나 있다

			FLComBoneNames boneNames = srWeapon.gameObject.GetComponent<FLComBoneNames>();

			// Skinned weapons list their bone names in an FLComBoneNames component, and each name
			// is matched to the body transform of the same name, in list order. Names with no
			// match are left out, so the bones array can be shorter than the list.
			List<Transform> transforms = new List<Transform>();

			for (int j = 0; j < boneNames.names.Count; j++)
			{
				foreach (Transform bone in baseInfo.BoneTrans)
				{
					if (bone.name == boneNames.names[j])
					{
						transforms.Add(bone);
						break;
					}
				}
			}

			srWeapon.bones = transforms.ToArray();
		}


		// Only in game: a weapon carrying ComBSAttackPart is tied to the body's ComBSUnit, with
		// the second argument true for the normal weapon and false for the awake one.
		if (m_IsInGame == true)
		{
			ComBSAttackPart attackPart = go.GetComponent<ComBSAttackPart>();
			
			if (attackPart != null)
			{
				if (baseInfo.BaseGO == null)
				{
					GameObject.Destroy(go);
					return false;
				}
				
				ComBSUnit unit = baseInfo.BaseGO.GetComponent<ComBSUnit>();
			
				if (unit == null)
				{
					GameObject.Destroy(go);
					return false;
				}
				
				attackPart.Initialize(unit, !isAwakeWeapon);

				// For a rigid normal weapon, the weapon's FLComPivot is removed from the body's
				// FLComPivot and added again. Both components must exist and both calls must
				// succeed, or creation fails.
				if ( srWeapon == null && false == isAwakeWeapon )		//	SkinnedMesh 가 없는 무기가 있음. 		단순 통짜 매쉬로 되어있기 때문에 PivotComponent 를 갱신해주지 않아도 됨.
				{
					FLComPivot otherPivot = go.GetComponent<FLComPivot>();
					if ( null == otherPivot )
					{
						GameObject.Destroy(go);
						return false;
					}
					FLComPivot pivot = baseInfo.BaseGO.GetComponent<FLComPivot>();
					if ( null == pivot )
					{
						GameObject.Destroy(go);
						return false;
					}

					if ( false == pivot.DeletePivot(otherPivot) )
					{
						GameObject.Destroy(go);
						return false;
					}
					if ( false == pivot.AddPivot(otherPivot) )
					{
						GameObject.Destroy(go);
						return false;
					}
				}

			}
		}

		// Destroy takes effect at the end of the frame, so the old weapon is deactivated first to
		// hide it at once. The new object and its bundle name then take its place in baseInfo.
		if (isAwakeWeapon == true)
		{
			if (baseInfo.AwakeWeaponGO != null)
			{
				baseInfo.AwakeWeaponGO.SetActive(false);
				GameObject.Destroy(baseInfo.AwakeWeaponGO);
			}

			baseInfo.AwakeWeaponGO		= go;
			baseInfo.AwakeWeaponName	= assetInfo.name;
		}
		else
		{
			if (baseInfo.WeaponGO != null)
			{
				baseInfo.WeaponGO.SetActive(false);
				GameObject.Destroy(baseInfo.WeaponGO);
			}
			baseInfo.WeaponGO	 = go;
			baseInfo.WeaponName	 = assetInfo.name;
		}

		return true;
	}

	public void LoadArmor(string name, DelegateResourceResultFunc rFunc)
	{
		m_Mono.StartCoroutine( LoadAsset(name, POOL_TYPE.ARMOR, rFunc) );
	}

	public IEnumerator LoadArmorIE(string name)
	{
		yield return m_Mono.StartCoroutine( LoadAsset(name, POOL_TYPE.ARMOR, null) );
	}

	public void LoadArmor(List<string> names, DelegateResourceResultFunc rFunc)
	{
		// Same limit rule as the weapon list loader, applied to the armour pool.
		m_PoolList[(int)POOL_TYPE.ARMOR].SetMaxPoolSize(names.Count);
		m_Mono.StartCoroutine( LoadAssets(names, POOL_TYPE.ARMOR, rFunc) );
	}

	public void LoadAndCreateArmor(NGCResChaBaseInfo baseInfo, string name, DelegateResourceResultFunc rFunc)
	{
		m_Mono.StartCoroutine(LoadAndCreateArmorIE(baseInfo, name, rFunc));
	}

	/// <summary>
	/// Same flow as LoadAndCreateWeaponIE but for armour, and it likewise succeeds at once when
	/// baseInfo.ArmorName already equals name. LoadAndCreateArmorWeaponIE also runs it with a null
	/// callback.
	/// </summary>
	public IEnumerator LoadAndCreateArmorIE(NGCResChaBaseInfo baseInfo, string name, DelegateResourceResultFunc rFunc)
	{
		NGCResMgr.Instance.IsDownloading = true;

		yield return m_Mono.StartCoroutine( NGCResMgr.Instance.SetDependencyData(AssetBundleResToolDefine.RESOURCE_TYPE.CHARACTER) );

		if ( string.IsNullOrEmpty(NGCResMgr.Instance.error) == false )
		{
			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		if ( baseInfo.ArmorName == name )
		{
			CallResultFunc(rFunc);
			yield break;
		}

		yield return m_Mono.StartCoroutine(Download(name, POOL_TYPE.ARMOR));

		if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
		{
			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		FLAssetBundleInfo assetInfo = m_PoolList[(int)POOL_TYPE.ARMOR].GetBundle(name);
		
		if (assetInfo == null)
		{
			NGCResMgr.Instance.error = "error not found Asset ";
			
			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		if (CreateArmor(baseInfo, assetInfo) == false)
		{
			NGCResMgr.Instance.error = "fail to create weapon";
			
			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		CallResultFunc(rFunc);
	}

	/// <summary>
	/// Lookup order matches the public CreateWeapon: the armour pool first, then the in-game lock
	/// bundle.
	/// </summary>
	public bool CreateArmor(NGCResChaBaseInfo baseInfo, string assetName, bool isAwakeArmor = false)
	{
		FLAssetBundleInfo asset = m_PoolList[(int)POOL_TYPE.ARMOR].GetBundle(assetName);

		if (asset != null)
		{
			return CreateArmor(baseInfo, asset, isAwakeArmor);
		}
		else if (m_InGameLockArmorResBundleInfo != null
			&& m_InGameLockArmorResBundleInfo.name == assetName)
		{
			return CreateArmor(baseInfo, m_InGameLockArmorResBundleInfo, isAwakeArmor);
		}

		return false;
	}

	/// <summary>
	/// Armour adds no object of its own. The prefab is instantiated only to read its one skinned
	/// mesh, whose mesh and materials are copied onto the body's ArmorSR or ArmorAwakeSR, and the
	/// instance is then destroyed.
	/// </summary>
	private bool CreateArmor(NGCResChaBaseInfo baseInfo, FLAssetBundleInfo assetInfo, bool isAwakeArmor = false)
	{
		if (baseInfo.BaseGO == null)
		{
			return false;
		}

		GameObject res = assetInfo.GetRef() as GameObject;
		GameObject go = GameObject.Instantiate(res) as GameObject;

		if (go == null)
		{
			return false;
		}

		SkinnedMeshRenderer[] smrs = go.GetComponentsInChildren<SkinnedMeshRenderer>();

		// Zero or several skinned meshes fail, because only one renderer's mesh can be moved onto
		// the body's renderer.
		if (smrs.Length != 1)
		{
			GameObject.Destroy(go);
			return false;
		}

		SkinnedMeshRenderer srArmor = smrs[0];

		if (isAwakeArmor == true)
		{
			baseInfo.ArmorAwakeSR.sharedMesh = srArmor.sharedMesh;
			baseInfo.ArmorAwakeSR.sharedMaterials = srArmor.sharedMaterials;
		}
		else
		{
			baseInfo.ArmorSR.sharedMesh = srArmor.sharedMesh;
			baseInfo.ArmorSR.sharedMaterials = srArmor.sharedMaterials;
		}

		// The armour's bones belong to the temporary instance, so each one is replaced by the body
		// bone of the same name, in srArmor.bones order. A bone name the body lacks is left out.
		List<Transform> transforms = new List<Transform>();

		for (int j = 0; j < srArmor.bones.Length; j++)
		{
			foreach (Transform bone in baseInfo.BoneTrans)
			{
				if (bone.name == srArmor.bones[j].name)
				{
					transforms.Add(bone);
					break;
				}
			}
		}

		if (isAwakeArmor == true)
		{
			baseInfo.ArmorAwakeSR.bones = transforms.ToArray();
			baseInfo.AwakeArmorName	= assetInfo.name;
		}
		else
		{
			baseInfo.ArmorSR.bones = transforms.ToArray();
			baseInfo.ArmorName	= assetInfo.name;
		}

		GameObject.Destroy(go);

		return true;
	}

	public void LoadAndCreateArmorWeapon(
		NGCResChaBaseInfo resChaBaseInfo,
		string armorName, string weaponName,
		DelegateResourceResultArgsFunc rFunc)
	{
		m_Mono.StartCoroutine( LoadAndCreateArmorWeaponIE(resChaBaseInfo, armorName, weaponName, rFunc) );
	}

	/// <summary>
	/// Equips armour and then the weapon on one character. The inner coroutines get null callbacks,
	/// and the outcome is read from NGCResMgr.Instance.error between steps. On success, the
	/// callback's args is the same resChaBaseInfo.
	/// </summary>
	private IEnumerator LoadAndCreateArmorWeaponIE(
		NGCResChaBaseInfo resChaBaseInfo,
		string armorName, string weaponName,
		DelegateResourceResultArgsFunc rFunc)
	{
		NGCResMgr.Instance.IsDownloading = true;

		yield return m_Mono.StartCoroutine(LoadAndCreateArmorIE(resChaBaseInfo, armorName, null));

		if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
		{
			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		yield return m_Mono.StartCoroutine(LoadAndCreateWeaponIE(resChaBaseInfo, weaponName, false, null));

		if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
		{
			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		CallResultFunc(rFunc, null, true, resChaBaseInfo);
	}

	/// <summary>
	/// name is the full bundle name; no _Lobby or _InGame suffix is added here.
	/// </summary>
	public void LoadBase(string name, DelegateResourceResultFunc rFunc)
	{
		m_Mono.StartCoroutine( LoadAsset(name, POOL_TYPE.BASE_MODEL, rFunc));
	}

	public void LoadBase(List<string> names, DelegateResourceResultFunc rFunc)
	{
		m_PoolList[(int)POOL_TYPE.BASE_MODEL].SetMaxPoolSize(names.Count);
		m_Mono.StartCoroutine( LoadAssets(names, POOL_TYPE.BASE_MODEL, rFunc)) ;
	}

	public void LoadAndCreateBase(string name, Vector3 pos, Vector3 rot, DelegateResourceResultArgsFunc rFunc)
	{
		m_Mono.StartCoroutine( LoadAndCreateBaseIE(name, pos, rot, rFunc) );
	}

	/// <summary>
	/// Downloads name as given, without a suffix, and creates the body from that bundle; the
	/// callback's args carry the new NGCResChaBaseInfo.
	/// </summary>
	public IEnumerator LoadAndCreateBaseIE(string name, Vector3 pos, Vector3 rot, DelegateResourceResultArgsFunc rFunc)
	{
		NGCResMgr.Instance.IsDownloading = true;

		yield return m_Mono.StartCoroutine( NGCResMgr.Instance.SetDependencyData(AssetBundleResToolDefine.RESOURCE_TYPE.CHARACTER) );

		if ( string.IsNullOrEmpty(NGCResMgr.Instance.error) == false )
		{
			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		yield return m_Mono.StartCoroutine(Download(name, POOL_TYPE.BASE_MODEL));

		if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
		{
			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		FLAssetBundleInfo assetInfo = m_PoolList[(int)POOL_TYPE.BASE_MODEL].GetBundle(name);

		if (assetInfo == null)
		{
			NGCResMgr.Instance.error = "error not found Asset ";

			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		NGCResChaBaseInfo baseInfo = CreateBase(name, assetInfo, pos, rot);

		if (baseInfo == null)
		{
			NGCResMgr.Instance.error = "fail to create base ";

			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		CallResultFunc(rFunc, null, true, baseInfo);
	}

	/// <summary>
	/// Takes the name without suffix and adds the suffix for the current mode; for example, "Hero"
	/// looks up "Hero_Lobby" outside the game and "Hero_InGame" in it. The in-game lock bundle is
	/// checked before the pool, and the result is null when neither holds the name.
	/// </summary>
	public NGCResChaBaseInfo CreateBase(string preFixName, Vector3 pos, Vector3 rot)
	{
		string resString = GetResStringForBaseModel(preFixName);

		if (m_InGameLockBaseResBundleInfo != null
			&& m_InGameLockBaseResBundleInfo.name == resString )
		{
			return CreateBase(preFixName, m_InGameLockBaseResBundleInfo, pos, rot);
		}

		FLAssetBundleInfo asset = m_PoolList[(int)POOL_TYPE.BASE_MODEL].GetBundle(resString);

		if (asset != null)
		{
			return CreateBase(preFixName, asset, pos, rot);
		}

		return null;
	}

	/// <summary>
	/// Instantiates the body at pos with rotation Quaternion.Euler(rot) and gathers what armour and
	/// weapons need later: the normal and awake body renderers, both weapon slot transforms, and
	/// every transform in the hierarchy as the bone lookup list. Returns null if the body mesh or
	/// either slot is missing.
	/// </summary>
	public NGCResChaBaseInfo CreateBase(string name, FLAssetBundleInfo assetInfo, Vector3 pos, Vector3 rot)
	{
		GameObject res = assetInfo.GetRef() as GameObject;
		GameObject go = GameObject.Instantiate(res, pos, Quaternion.Euler(rot)) as GameObject;

		if (go == null)
		{
			return null;
		}

		SkinnedMeshRenderer srNormal = null;
		SkinnedMeshRenderer srAwake = null;

		Transform rWeaponSlotTr = null;
		Transform lWeaponSlotTr = null;

		GetSkinnedMesh(go, ref srNormal, ref srAwake);

		if (srNormal == null)
		{
			return null;
		}

		if (m_IsInGame == true
			&& srNormal == null)
		{
			return null;
		}

		Transform[] transforms = go.GetComponentsInChildren<Transform>();

		// The scan stops as soon as both slots are set.
		foreach (Transform trans in transforms)
		{
			if (rWeaponSlotTr != null && lWeaponSlotTr != null)
			{
				break;
			}

			if (trans.name == RWEAPON_BONE_NAME)
			{
				rWeaponSlotTr = trans;
			}
			else if (trans.name == LWEAPON_BONE_NAME)
			{
				lWeaponSlotTr = trans;
			}
		}
		if (rWeaponSlotTr == null)
		{
			return null;
		}

		if (lWeaponSlotTr == null)
		{
			return null;
		}

		// transforms comes from GetComponentsInChildren without includeInactive, so bones under
		// inactive children are not in the lookup list that armour and weapon binding search.
		return new NGCResChaBaseInfo(name, go, rWeaponSlotTr, lWeaponSlotTr, srNormal, srAwake, transforms);
	}

	public void LoadAll(string baseName, string armorName, string weaponName, bool inGameLoad, DelegateResourceResultFunc rFunc)
	{
		m_Mono.StartCoroutine(LoadAllIE(baseName, armorName, weaponName, inGameLoad, rFunc));
	}

	/// <summary>
	/// Downloads one character's body (suffixed for the current mode), armour and weapon, in that
	/// order. With inGameLoad it also fetches the _InGame body plus the awake armour and awake
	/// weapon. These two come from the class of NGCCharacterMgr's current character, not from the
	/// arguments, and the armour name is adjusted by GetResStringByQuality. When already in game,
	/// the extra body download repeats the same name and AddBundle ignores it.
	/// </summary>
	public IEnumerator LoadAllIE(string baseName, string armorName, string weaponName, bool inGameLoad, DelegateResourceResultFunc rFunc)
	{
		NGCResMgr.Instance.IsDownloading = true;

		yield return m_Mono.StartCoroutine( NGCResMgr.Instance.SetDependencyData(AssetBundleResToolDefine.RESOURCE_TYPE.CHARACTER) );

		if ( string.IsNullOrEmpty(NGCResMgr.Instance.error) == false )
		{
			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		string chBaseName = GetResStringForBaseModel(baseName);
		yield return m_Mono.StartCoroutine(Download(chBaseName, POOL_TYPE.BASE_MODEL));

		if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
		{
			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		yield return m_Mono.StartCoroutine(Download(armorName, POOL_TYPE.ARMOR));

		if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
		{
			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		yield return m_Mono.StartCoroutine(Download(weaponName, POOL_TYPE.WEAPON));

		if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
		{
			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		if (inGameLoad == true)
		{
			// Base Load
			string inGameBaseName = GetBaseNameForInGame(baseName);
			yield return m_Mono.StartCoroutine(Download(inGameBaseName, POOL_TYPE.BASE_MODEL));

			if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
			{
				CallResultFunc(rFunc, NGCResMgr.Instance.error);
				yield break;
			}

			string awakeWeaponName = DefineNGCGamePlay.AWAKE_WEAPON_RES_NAME( NGCCharacterMgr.Instance.ChaInfo.DBCharacter.Class );
			string awakeArmorName = NGCResMgr.Instance.GetResStringByQuality( DefineNGCGamePlay.AWAKE_ARMOR_RES_NAME( NGCCharacterMgr.Instance.ChaInfo.DBCharacter.Class ) );

			yield return m_Mono.StartCoroutine(Download(awakeArmorName, POOL_TYPE.ARMOR));

			if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
			{
				CallResultFunc(rFunc, NGCResMgr.Instance.error);
				yield break;
			}

			yield return m_Mono.StartCoroutine(Download(awakeWeaponName, POOL_TYPE.WEAPON));

			if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
			{
				CallResultFunc(rFunc, NGCResMgr.Instance.error);
				yield break;
			}
		}

		CallResultFunc(rFunc);
	}

	public void LoadAll(List<string> baseNames, List<string> armorNames, List<string> weaponNames, DelegateResourceResultFunc rFunc)
	{
		// Null lists are skipped here and in LoadAllIE, and each non-null list raises its pool
		// limit to its length.
		if (baseNames != null)
		{
			m_PoolList[(int)POOL_TYPE.BASE_MODEL].SetMaxPoolSize(baseNames.Count);
		}

		if (armorNames != null)
		{
			m_PoolList[(int)POOL_TYPE.ARMOR].SetMaxPoolSize(armorNames.Count);
		}

		if (weaponNames != null)
		{
			m_PoolList[(int)POOL_TYPE.WEAPON].SetMaxPoolSize(weaponNames.Count);
		}

		m_Mono.StartCoroutine( LoadAllIE(baseNames, armorNames, weaponNames, rFunc) );
	}

	/// <summary>
	/// Downloads all bodies (suffixed), then all armour, then all weapons. Unlike the
	/// single-character version, it never fetches the awake or _InGame extras.
	/// </summary>
	public IEnumerator LoadAllIE(List<string> baseNames, List<string> armorNames, List<string> weaponNames, DelegateResourceResultFunc rFunc)
	{
		NGCResMgr.Instance.IsDownloading = true;	
		yield return m_Mono.StartCoroutine( NGCResMgr.Instance.SetDependencyData(AssetBundleResToolDefine.RESOURCE_TYPE.CHARACTER) );

		if ( string.IsNullOrEmpty(NGCResMgr.Instance.error) == false )
		{
			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		if (baseNames != null)
		{
			foreach (string name in baseNames)
			{
				string _chBaseName = GetResStringForBaseModel(name);

				yield return m_Mono.StartCoroutine(Download(_chBaseName, POOL_TYPE.BASE_MODEL));

				if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
				{
					CallResultFunc(rFunc, NGCResMgr.Instance.error);
					yield break;
				}
			}
		}

		if (armorNames != null)
		{
			foreach (string name in armorNames)
			{
				yield return m_Mono.StartCoroutine(Download(name, POOL_TYPE.ARMOR));

				if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
				{
					CallResultFunc(rFunc, NGCResMgr.Instance.error);
					yield break;
				}
			}
		}

		if (weaponNames != null)
		{
			foreach (string name in weaponNames)
			{
				yield return m_Mono.StartCoroutine(Download(name, POOL_TYPE.WEAPON));

				if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
				{
					CallResultFunc(rFunc, NGCResMgr.Instance.error);
					yield break;
				}
			}
		}

		CallResultFunc(rFunc);
	}

	public void LoadAndCreateAll(string baseName, Vector3 pos, Vector3 rot, string armorName, string weaponName, bool inGameLoad, DelegateResourceResultArgsFunc rFunc)
	{
		m_Mono.StartCoroutine(LoadAndCreateAllIE(baseName, pos, rot, armorName, weaponName, inGameLoad, rFunc));
	}

	/// <summary>
	/// Downloads with LoadAllIE and then builds the character with CreateAll, passing the
	/// NGCResChaBaseInfo as the callback args. CreateAll derives the body name with the same
	/// suffix, so it finds the bundle LoadAllIE just pooled.
	/// </summary>
	public IEnumerator LoadAndCreateAllIE(string baseName, Vector3 pos, Vector3 rot, string armorName, string weaponName, bool inGameLoad, DelegateResourceResultArgsFunc rFunc)
	{
		NGCResMgr.Instance.IsDownloading = true;

		yield return m_Mono.StartCoroutine(LoadAllIE(baseName, armorName, weaponName, inGameLoad, null));

		if (!string.IsNullOrEmpty(NGCResMgr.Instance.error))
		{
			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		NGCResChaBaseInfo baseInfo = CreateAll(baseName, pos, rot, armorName, weaponName);

		if (baseInfo == null)
		{
			NGCResMgr.Instance.error = "fail to create all in NGCResChaCustomization";

			CallResultFunc(rFunc, NGCResMgr.Instance.error);
			yield break;
		}

		CallResultFunc(rFunc, null, true, baseInfo);
	}

	public void LoadAndCreateAll(List<LoadAllInfo> loadInofs, bool inGameLoad, DelegateResourceResultArgsFunc rFunc)
	{
		m_Mono.StartCoroutine(LoadAndCreateAllIE(loadInofs, inGameLoad, rFunc));
	}

	/// <summary>
	/// Loads and builds each requested character in turn, and the first failure ends the whole
	/// batch with an error naming that request. On success, the callback's args is a
	/// List&lt;LoadAllResultInfo&gt; in request order.
	/// </summary>
	public IEnumerator LoadAndCreateAllIE(List<LoadAllInfo> loadInofs, bool inGameLoad, DelegateResourceResultArgsFunc rFunc)
	{
		NGCResMgr.Instance.IsDownloading = true;

		List<LoadAllResultInfo>			baseInfoList		= new List<LoadAllResultInfo>();
		foreach (LoadAllInfo info in loadInofs)
		{
			yield return m_Mono.StartCoroutine( LoadAllIE(info.baseName, info.armorName, info.weaponName, inGameLoad, null));

			if ( false == string.IsNullOrEmpty(NGCResMgr.Instance.error) )
			{
				NGCResMgr.Instance.error			= string.Format( "Resource Load Error ==> baseName = [{0}],armorName = [{1}],weaponName = [{2}] in LoadAndCreateAllIE", 
					info.baseName, info.armorName, info.weaponName );

				CallResultFunc( rFunc, NGCResMgr.Instance.error );
				yield break;
			}

			NGCResChaBaseInfo baseInfo = CreateAll(info.baseName, info.pos, info.rot, info.armorName, info.weaponName);

			if (baseInfo == null)
			{
				NGCResMgr.Instance.error			= string.Format("CreateAll Error ==> baseName = [{0}],armorName = [{1}],weaponName = [{2}] in LoadAndCreateAllIE", 
									info.baseName, info.armorName, info.weaponName );

				CallResultFunc(rFunc, NGCResMgr.Instance.error);
				yield break;
			}

			baseInfoList.Add(new LoadAllResultInfo(info.args, baseInfo));
		}

		CallResultFunc(rFunc, null, true, baseInfoList);
	}

	/// <summary>
	/// Order matters: armour and weapon creation read BaseGO, the bone list and the weapon slot
	/// that CreateBase fills in. Any step returning false makes the whole call return null.
	/// </summary>
	public NGCResChaBaseInfo CreateAll(string baseName, Vector3 pos, Vector3 rot, string armorName, string weaponName)
	{

		NGCResChaBaseInfo baseInfo = CreateBase(baseName, pos, rot);

		if (baseInfo == null)
		{
			return null;
		}

		if (CreateArmor(baseInfo, armorName) == false)
		{
			GameObject.Destroy(baseInfo.BaseGO);
			return null;
		}

		if (CreateWeapon(baseInfo, weaponName) == false)
		{
			GameObject.Destroy(baseInfo.BaseGO);
			return null;
		}

		return baseInfo;
	}

	/// <summary>
	/// Base-model names get the current mode's suffix before lookup, while armour and weapon names
	/// are used as given. Unlike GetBaseAsset, this does not consult the lock bundles.
	/// </summary>
	public FLAssetBundleInfo GetAsset(POOL_TYPE poolType, string name)
	{
		if (poolType == POOL_TYPE.BASE_MODEL)
		{
			return m_PoolList[(int)poolType].GetBundle(GetResStringForBaseModel(name));
		}
		else
		{
			return m_PoolList[(int)poolType].GetBundle(name);
		}
	}

	private FLAssetBundleInfo GetBaseAssetFromLock()
	{
		return m_InGameLockBaseResBundleInfo;
	}

	public FLAssetBundleInfo GetBaseAsset(string name)
	{
		name = GetResStringForBaseModel(name);

		if ( m_InGameLockBaseResBundleInfo != null
			&& m_InGameLockBaseResBundleInfo.name == name )
		{
			return m_InGameLockBaseResBundleInfo;
		}

		return m_PoolList[(int)POOL_TYPE.BASE_MODEL].GetBundle(name);
	}

	/// <summary>
	/// Example: "Hero" becomes "Hero_InGame" while m_IsInGame is true and "Hero_Lobby" otherwise.
	/// </summary>
	public string GetResStringForBaseModel(string prefixName)
	{
		if (m_IsInGame == true)
		{
			return prefixName +	 "_InGame";
		}
		else
		{
			return prefixName + "_Lobby";
		}
	}

	/// <summary>
	/// Always gives the _InGame name, whatever the current mode; LoadAllIE and LockAtLobby use it
	/// to fetch and keep the in-game body.
	/// </summary>
	public string GetBaseNameForInGame(string prefixName)
	{
		return prefixName + "_InGame";
	}

	public static void GetSkinnedMesh(GameObject rootGameGO, ref SkinnedMeshRenderer srNormal, ref SkinnedMeshRenderer srAwake)
	{
		//Search Name
		SkinnedMeshRenderer[] skinnedMeshs = rootGameGO.GetComponentsInChildren<SkinnedMeshRenderer>(true);
		// The search includes inactive objects, and if several renderers share a name, the last
		// one found wins. The awake body is switched off as soon as it is found, so a new body
		// shows only its normal mesh.
		foreach (SkinnedMeshRenderer skinnedMesh in skinnedMeshs)
		{
			if (skinnedMesh.gameObject.name == BODY_NAME)
			{
				srNormal = skinnedMesh;
			}
			else if (skinnedMesh.gameObject.name == AWAKE_BODY_NAME)
			{
				srAwake = skinnedMesh;
				srAwake.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Every loader reports through here, so the dependency data set up by SetDependencyData is
	/// released before the callback runs, on success and on error alike.
	/// </summary>
	private void CallResultFunc(DelegateResourceResultFunc rFunc, string err = null, bool isDownload = true)
	{
		NGCResMgr.Instance.ReleaseDependencyData();

		NGCResMgr.Instance.CallResultFunc(rFunc, err, isDownload);
	}

	private void CallResultFunc(DelegateResourceResultArgsFunc rFunc, string err = null, bool isDownload = true, object args = null)
	{
		NGCResMgr.Instance.ReleaseDependencyData();

		NGCResMgr.Instance.CallResultFunc(rFunc, err, isDownload, args);
	}

	/// <summary>
	/// Unloads every pool, then drops the pools and the host behaviour; Initialize must run again
	/// before any load or create call.
	/// </summary>
	public void UnLoad()
	{
		if ( null != m_PoolList )
		{
			foreach (Pool pool in m_PoolList)
			{
				pool.UnLoad();
			}
		}

		Clear();
	}

	/// <summary>
	/// Keeps only the names listed through Lock or SetLockRes; the pools and settings stay usable.
	/// </summary>
	public void UnloadExceptLockRes()
	{
		if ( null != m_PoolList )
		{
			foreach (Pool pool in m_PoolList)
			{
				pool.UnloadExceptLockRes();
			}
		}
	}

	private void Clear()
	{
		if ( null != m_PoolList )
		{
			m_PoolList = null;
		}

		m_IsInit = false;
		m_Mono = null;
	}

	/// <summary>
	/// Locks exactly one name per pool for the selected character and replaces any earlier locks.
	/// The body name is suffixed through NGCGameDocument's ChaCustomization, so it follows that
	/// object's in-game flag.
	/// </summary>
	public void LockAtSelCharacter()
	{
		string baseName = string.Empty;
		string armorName = string.Empty;
		string weaponName = string.Empty;

		NGCCharacterMgr.Instance.GetResNameFromSelCharacter(ref baseName, ref armorName, ref weaponName);

		baseName = NGCGameDocument.Instance.ChaCustomization.GetResStringForBaseModel(baseName);

		SetLockRes(new string[] { baseName }, new string[] { armorName }, new string[] { weaponName });
	}

	/// <summary>
	/// Locks the names LoadAllIE fetches with inGameLoad for the current character: the body under
	/// both the current suffix and _InGame, the quality-adjusted armour and awake armour, and the
	/// weapon and awake weapon. Later eviction and UnloadExceptLockRes then leave those bundles
	/// loaded.
	/// </summary>
	public void LockAtLobby()
	{
		string chBaseName	 = NGCCharacterMgr.Instance.ChaInfo.DBCharacter.RES_NAME;
				
		string iChBaseName = NGCGameDocument.Instance.ChaCustomization.GetResStringForBaseModel(chBaseName);

		string iArmorName		= NGCResMgr.Instance.GetResStringByQuality( NGCCharacterMgr.Instance.ChaEquip.Armor.Res_Name );
		string iWeaponName		= NGCCharacterMgr.Instance.ChaEquip.Weapon.Res_Name;

		string iAwakeWeaponName	= DefineNGCGamePlay.AWAKE_WEAPON_RES_NAME( NGCCharacterMgr.Instance.ChaInfo.DBCharacter.Class );

		string iAwakeArmorName	= NGCResMgr.Instance.GetResStringByQuality( DefineNGCGamePlay.AWAKE_ARMOR_RES_NAME( NGCCharacterMgr.Instance.ChaInfo.DBCharacter.Class ) );

		string inGameBaseName = GetBaseNameForInGame(chBaseName);
		SetLockRes(new string[] { iChBaseName, inGameBaseName }, new string[] { iArmorName, iAwakeArmorName }, new string[] { iWeaponName, iAwakeWeaponName });
	}
}
