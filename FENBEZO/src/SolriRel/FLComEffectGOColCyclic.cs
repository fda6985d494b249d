/*
 * Runs repeated area hit checks for effects. FLComEffectGOColCyclicList maps each effect ID to one
 * FLComEffectGOColCyclic, which holds one sphere check per spawned effect process. Initialize must
 * build that map from the serialized list before Start, AddColliderCyclic or Update can find
 * anything. After Start sets an interval, each Update adds the elapsed time. When the interval is
 * reached, it empties the shared hit list and runs every sphere check, so a root object is
 * reported to FLEffectMgr at most once per cycle even where spheres overlap.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


namespace SolriRel
{
	//-----------------------------------------------------------------------------

	public abstract class FLComEffectGOColCyclicCheck
	{
		protected FLComEffectProcess effectProc;					//! 이펙트 객체
		
		/// <summary>
		/// Implementations skip roots already in collidedObjList and add each root they report,
		/// because all checks of one cycle share this list.
		/// </summary>
		public abstract void Check(List<Transform> collidedObjList);
	}


	//-----------------------------------------------------------------------------
	//
	//! @brief	Sphere 충돌체크
	//

	public class FLComEffectGOColCyclicCheckSphere : FLComEffectGOColCyclicCheck
	{
		Vector3 pos;					//! 충돌 위치
		float radius;					//! 충돌 반지름
		LayerMask layerMask;			//! 충돌 레이어 마스킹


		public FLComEffectGOColCyclicCheckSphere(FLComEffectProcess effectProc, Vector3 pos, float radius, LayerMask layerMask)
		{
			this.pos = pos;
			this.radius = radius;
			this.layerMask = layerMask;
			this.effectProc = effectProc;
		}

		public override void Check(List<Transform> collidedObjList)
		{
			// The centre and radius were fixed when the check was built, so the test always uses
			// the place the effect had when it was added.
			Collider[] colliderList = Physics.OverlapSphere(pos, radius, layerMask);
			foreach(Collider collider in colliderList)
			{
				// Hits are deduplicated by root transform, so several colliders of one character
				// count once.
				if(false == collidedObjList.Contains(collider.transform.root))
				{
					GameObject unitGO = ComBSUnitHitCollider.GetOwner(collider.gameObject);
					if(null == unitGO)
					{
						unitGO = collider.gameObject;
					}
					FLEffectMgr.Instance.Collide(collider, effectProc, unitGO);
					collidedObjList.Add(collider.transform.root);
				}
			}
		}
	}


	//-----------------------------------------------------------------------------
	//
	//! @brief	이펙트 충돌 정보
	//

	public class FLComEffectGOColCyclicInfo
	{
		public FLComEffectProcess effectProcess;
		public FLComEffectGOColCyclicCheck cyclicCheck;				//! 충돌 체크 정보


		//-----------------------------------------------------------------------------
		//
		//! @brief	생성자
		//

		public FLComEffectGOColCyclicInfo(FLComEffectProcess effectProcess, FLComEffectGOColCyclicCheck cyclicCheck)
		{
			this.effectProcess = effectProcess;
			this.cyclicCheck = cyclicCheck;
		}
	}


	//-----------------------------------------------------------------------------
	//
	//! @brief	cyclic 충돌
	//

	[System.Serializable]
	public class FLComEffectGOColCyclic
	{
		public int effectID;							//! 이펙트 ID
		public LayerMask layerMask;									//! 충돌 대상 레이어

		/// <summary>
		/// Uses the same time unit as the elapsedTime given to Update. A value of zero or less runs
		/// the checks on every Update.
		/// </summary>
		float cyclicColliderTime;							//! 한 사이클을 돌 때, 충돌 체크 간격
		float curColliderElapsedTime;						//! 현재 경과시간

		List<Transform> collidedObjList = new List<Transform>();		//! 충돌 리스트
		List<FLComEffectGOColCyclicInfo> effectProcList = new List<FLComEffectGOColCyclicInfo>();			//! 이펙트 리스트


		bool isStart = false;									//! 시작했다면

	
		public bool IsStart { get { return isStart; } }


		//-----------------------------------------------------------------------------
		//
		//! @brief		초기화
		//

		public void Start(float cyclicColliderTime)
		{
			this.cyclicColliderTime = cyclicColliderTime;
			isStart = true;
			// Clearing drops hits from an earlier run. The elapsed time is not reset, so the first
			// check after a restart can come sooner than a full interval.
			this.collidedObjList.Clear();
		}

		public void Add(FLComEffectProcess effectProc)
		{
			// Expects a SphereCollider. The centre is the transform position plus the collider's
			// center vector, taken once at this point.
			SphereCollider sphereCollider = effectProc.collider as SphereCollider;

			FLComEffectGOColCyclicCheckSphere cyclicCheck = new FLComEffectGOColCyclicCheckSphere(effectProc, sphereCollider.transform.position + sphereCollider.center, sphereCollider.radius, layerMask);
			FLComEffectGOColCyclicInfo colCyclicInfo = new FLComEffectGOColCyclicInfo(effectProc, cyclicCheck);
			effectProcList.Add(colCyclicInfo);
		}

		//-----------------------------------------------------------------------------
		//
		//! @brief	파괴
		//

		public void Destory()
		{
			// Destroys every registered process, then empties the list and stops the cycle. The
			// entry itself stays registered for a later Start.
			foreach(FLComEffectGOColCyclicInfo effectInfo in effectProcList)
			{
				effectInfo.effectProcess.Destory();
			}

			effectProcList.Clear();
			isStart = false;
		}


		//-----------------------------------------------------------------------------

		public void Delete(FLComEffectProcess proc)
		{
			for (int i = 0; i < effectProcList.Count; i++)
			{
				if (effectProcList[i].effectProcess == proc)
				{
					effectProcList.RemoveAt(i);
				}
			}
		}
	

		//-----------------------------------------------------------------------------
		
		public void Update(float elapsedTime)
		{
			if(isStart)
			{
				curColliderElapsedTime += elapsedTime;
				if(curColliderElapsedTime >= cyclicColliderTime)
				{
					// Setting the timer to zero instead of subtracting the interval drops any
					// overshoot. For example, an interval of 0.5 with 0.2 frames checks at 0.6 and
					// again at 1.2.
					curColliderElapsedTime = 0.0f;
					collidedObjList.Clear();
					
					foreach(FLComEffectGOColCyclicInfo info in effectProcList)
					{
						info.cyclicCheck.Check(collidedObjList);
					}
				}
			}
		}
	}


	//-----------------------------------------------------------------------------
	//
	//! @brief	이펙트 Cyclic List
	//

	[System.Serializable]
	public class FLComEffectGOColCyclicList
	{
		/// <summary>
		/// Filled by serialization. The dictionary stays empty until Initialize copies this list
		/// into it, and the first entry wins for a repeated effect ID.
		/// </summary>
		public List<FLComEffectGOColCyclic> colliderCyclicList = new List<FLComEffectGOColCyclic>();			//! colliderCyclicHash와 동일 정보지만, 역직렬을 위해 사용
		Dictionary<int, FLComEffectGOColCyclic> colliderCyclicHash = new Dictionary<int, FLComEffectGOColCyclic>();

		public void Start(int effectID, float cyclicColliderTime)
		{
			if(colliderCyclicHash.ContainsKey(effectID))
			{
				colliderCyclicHash[effectID].Start(cyclicColliderTime);
			}
		}

		public void Initialize()
		{
			foreach (FLComEffectGOColCyclic info in colliderCyclicList)
			{
				if (!colliderCyclicHash.ContainsKey(info.effectID))
				{
					colliderCyclicHash.Add(info.effectID, info);
				}
			}
		}

		public void AddColliderCyclic(FLComEffectProcess effectProc)
		{
			// A process whose effect index has no cyclic entry is ignored, so only IDs listed in
			// colliderCyclicList get area checks.
			if (colliderCyclicHash.ContainsKey(effectProc.EffectInfo.idx))
			{
				colliderCyclicHash[effectProc.EffectInfo.idx].Add(effectProc);
			}
		}

		public void DeleteColliderCyclic(FLComEffectProcess effectProc)
		{
			if (colliderCyclicHash.ContainsKey(effectProc.EffectInfo.idx))
			{
				colliderCyclicHash[effectProc.EffectInfo.idx].Delete(effectProc);
			}
		}

		public void DestoryAll()
		{
			foreach (FLComEffectGOColCyclic info in colliderCyclicHash.Values)
			{
				info.Destory();
			}
		}

		public void DestoryAllForOne(int effectID)
		{
			if (colliderCyclicHash.ContainsKey(effectID))
			{
				colliderCyclicHash[effectID].Destory();
			}
		}

		public void Update(float elapsedTime)
		{
			foreach (FLComEffectGOColCyclic info in colliderCyclicHash.Values)
			{
				info.Update(elapsedTime);
			}
		}
	}
}
