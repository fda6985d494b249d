/*
 * Describes one child piece of an effect. The serialized fields marked Asset set its prefab,
 * pivot, timing, attachment and straight-line motion, while the private fields hold runtime state
 * for the spawned object. Setting CreateObject also collects the particle components under the new
 * object once, so later code can use them without searching again.
 */
using UnityEngine;
using System;


namespace SolriRel
{
	[Serializable]
	public class FLEffectProcessChildInfo
	{
		public GameObject prefab;           //! 프리팹			Asset 

		public int pivotIdx = -1;           //! 피벗 아이디		Asset 
		public float startCallTime;         //! 생성 시간		Asset 
		public float destroyCallTime;       //! 파괴 시간		Asset 
		public float preWarmingTime;        //! 미리 생성 시간	Asset 

		public bool isAttach;               //! Asset 
		public bool ignoreRotWhenAttaching;//! Asset 
		public bool isRotate;               //! Asset 
		public Vector3 pivotOffset = Vector3.zero;		//! Asset 
		
		
		public FLEffectLineMoveInfo lineMoveInfo = new FLEffectLineMoveInfo();		//! Asset 

		private GameObject createObject;
		private ParticleSystem[] particleSystems;
		private ParticleEmitter[] particleSystemsOld;
		private ParticleRenderer[] particleRenderersOld;

		private GameObject pivotGO;

		public Vector3 rotation;

		bool isNeedFollowParent = false;


		bool isRegisterPartilceSystem = false;			//! 파티클 시스템을 등록 되었다면??
		float curElapsedTime = 0;						//! 경과 시간

		// SET / GET 
		#region
		public GameObject CreateObject
		{
			get { return createObject; }
			set
			{
				createObject = value;

				// Assigning null leaves the particle arrays of the previous object in place.
				if(null != createObject)
				{
					particleSystems = createObject.GetComponentsInChildren<ParticleSystem>();
					particleSystemsOld = createObject.GetComponentsInChildren<ParticleEmitter>();
					particleRenderersOld = createObject.GetComponentsInChildren<ParticleRenderer>();
				}
			}
		}
		public ParticleSystem[] ParticleSystems { get { return particleSystems; } }
		public ParticleEmitter[] ParticleSystemsOld { get { return particleSystemsOld; } }
		public ParticleRenderer[] ParticleRenderersOld { get { return particleRenderersOld; } }

		public GameObject PivotGO { get { return pivotGO; } set { pivotGO = value; } }		

		public bool IsNeedFollowParent { get { return isNeedFollowParent; } set { isNeedFollowParent = value; } }

		public bool IsRegisterPartilceSystem { get { return isRegisterPartilceSystem; } set { isRegisterPartilceSystem = value; } }

		public float CurElapsedTime { get { return curElapsedTime; } set { curElapsedTime = value; } }
		#endregion
	}


	//--------------------------------------------------------------------------------
	[Serializable]
	public class FLEffectLineMoveInfo
	{
		public bool isUse;					//! LineMove 를 할 것인가..
		public AnimationCurve speedCurve;	//! 속도 조절
		public Vector3 endPosition;			//! 목표하는 위치

		/// <summary>
		/// HideInInspector keeps these runtime values out of the inspector, though as public fields
		/// they still serialize.
		/// </summary>
		[HideInInspector]
		public float elapsedMoveTime;		//! 경과시간
		[HideInInspector]
		public float lastMove;				//! 마지막 이동한양

		Vector3 direction;					//! 진행 방향
		float length;						//! 이동길이


		//-----------------------------------------------------------------------------
		
		public Vector3 Direction { get { return direction; } }
		public float Length { get { return length; } }


		//-----------------------------------------------------------------------------

		public void SetDirection(GameObject pivotGO)
		{
			// endPosition is used as an offset: its direction gives the heading and its length the
			// distance. For example, (3,0,4) gives direction (0.6,0,0.8) and length 5, and a zero
			// endPosition gives a zero direction and length 0.
			direction = endPosition;
			direction.Normalize();

			if(null != pivotGO)
			{
				// With a pivot, the heading is turned by the pivot's rotation, while length stays
				// the local magnitude because TransformDirection ignores scale.
				direction = pivotGO.transform.TransformDirection(direction);
			}

			length = endPosition.magnitude;
		}
	}
}
