using UnityEngine;

namespace SolriRel
{
	public class FLEffectMgr
	{
		// Singleton
		private static volatile FLEffectMgr instance;
		private FLComEffectFollowMgr followMgr = null;
		private FLProjectileCollideProcess collideProcess = null;

		// 이펙트 
		private FLEffectList effectList = new FLEffectList();

		//-----------------------------------------------------------
		// 생성자랑 프로퍼티
		//-----------------------------------------------------------
		private FLEffectMgr() {}

		public static FLEffectMgr Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new FLEffectMgr();
				}
				
				return instance;
			}
        }
        // 이펙트 따라다니는거 관리하는 클래스 얻기
        public FLComEffectFollowMgr FollowMgr
        {
            get { return followMgr; }
        }
		// 이펙트
		public FLEffectList EffectList
		{
			get { return effectList; }
		}

		//-----------------------------------------------------------
		// 초기화
		//-----------------------------------------------------------
		public bool Initialize(FLComEffectList effectSystemData, FLProjectileCollideProcess collideProcess)
        {
            this.collideProcess = collideProcess;
			if (effectList.Initialize(effectSystemData) == false)
			{
				return false;
			}

			return true;
		}

		public bool Start()
		{
			// 이펙트 따라다니는 매니저 생성
			if (MakeComFollowMgr() == false)
			{
				return false;
            }

			return true;
		}
		
		private bool MakeComFollowMgr()
		{
			// 이펙트 따라다니는 매니저 생성
			GameObject go = new GameObject("effectFollowMgr");

			followMgr = go.AddComponent<FLComEffectFollowMgr>();
			if (followMgr == null)
			{
				return false;
			}
			return true;
		}

		// Fx 생성
		// idx: 이펙트 리스트에 있는 이펙트 인덱스
		// srcGO : 소스 오브젝트(캐릭터)
		// args : 오브젝트 생성시 필요한 인자들
		// isChildRotate : 자식 오브젝트의 파티클의 회전값도 설정한다
		public GameObject MakeEffect(int idx, GameObject haveEffectGO, GameObject srcGO, object args = null, DelegateCompleteFunc completeFunc = null, object completeArgs = null, bool isChildRotate = false)
		{
			return MakeEffect(idx, haveEffectGO, srcGO, false, Vector3.zero, null, 0.0f, args, completeFunc, completeArgs, isChildRotate);
		}

		// Fx 생성
		// idx: 이펙트 리스트에 있는 이펙트 인덱스
		// args : 오브젝트 생성시 필요한 인자들
		// isChildRotate : 자식 오브젝트의 파티클의 회전값도 설정한다
		public GameObject MakeEffect(int idx, GameObject haveEffectGO, Vector3 srcPos, object args = null, 
			DelegateCompleteFunc completeFunc = null, object completeArgs = null, bool isChildRotate = false)
		{
			return MakeEffect(idx, haveEffectGO, null, true, srcPos, null, 0.0f, args, completeFunc, completeArgs, isChildRotate);
		}

		// Fx 생성 - 유도발사체에서 사용, srcPos는 다른 오브젝트(GameObject) 에서 위치를 가져온다
		// idx: 이펙트 리스트에 있는 이펙트 인덱스
		// srcGO : 소스 오브젝트(캐릭터)
		// isChildRotate : 자식 오브젝트의 파티클의 회전값도 설정한다
		// targetMidPoint = Y 혹은 y 보정값 지정하지 않으면 0.0f를 넣어주시면 됩니다. (Z, X 보정값 필요하면 args에 넣어서 인자로 넘겨주세요)
		public GameObject MakeEffect(int idx, GameObject haveEffectGO, GameObject srcGO, GameObject targetObj, float targetMidPoint, object args, 
			DelegateCompleteFunc completeFunc = null, object completeArgs = null, bool isChildRotate = false)
        {
            return MakeEffect(idx, haveEffectGO, srcGO, false, Vector3.zero, targetObj, targetMidPoint, args, completeFunc, completeArgs, isChildRotate);
        }

		// Fx 생성 - srcPos는 다른 오브젝트(GameObject) 에서 위치를 가져온다, 이펙트에서 위치 값을 계산할 필요없이 위치를 직접 받도록 해준다
		// idx: 이펙트 리스트에 있는 이펙트 인덱스
		// srcGO : 소스 오브젝트(캐릭터)
		// isChildRotate : 자식 오브젝트의 파티클의 회전값도 설정한다
		// targetMidPoint = Y 혹은 y 보정값 지정하지 않으면 0.0f를 넣어주시면 됩니다. (Z, X 보정값 필요하면 args에 넣어서 인자로 넘겨주세요)
		public GameObject MakeEffect(int idx, GameObject haveEffectGO, GameObject srcGO, bool isPos, Vector3 srcPos, GameObject targetObj, float targetMidPoint, object args, 
			DelegateCompleteFunc completeFunc = null, object completeArgs = null, bool isChildRotate = false)
		{
			// 인덱스가 없을 경우 바로 널 리턴
			if (idx == -1)
			{
				return null;
			}
			
			// 이펙트 리스트에서 전달된 인덱스에 해당하는 이펙트 정보를 찾는다.
			FLEffectInfo effectInfo = effectList.Find(idx);
			if (effectInfo == null)
			{
				return null;
			}
			
			GameObject effectPrefab = FindEffectPrefab(haveEffectGO, effectInfo);
			
			if (effectPrefab == null)
				return null;

			// 이펙트 오브젝트 생성
			GameObject go = Object.Instantiate(effectPrefab) as GameObject;
			if (go == null)
			{
				return null;
			}

			// 이펙트 처리 클래스를 가져온다.
			FLComEffectProcess comProcess = go.GetComponent<FLComEffectProcess>();
			if (comProcess == null)
			{
				Object.Destroy(go);
				return null;
			}

			// 타겟이 이펙트 보여주는 경우 - 이펙트 보여지는 위치가 자기 자신으로 바뀐다.(targetObj.position)
			if (effectInfo.createTarget)
			{
				if (targetObj != null)
				{
					// 프로젝타일이 아닌 이펙트에서는 SetParent 해주기 전에 SrcGO가 null이면 initialize에서 에러가 남
					srcGO = null;
					srcPos = targetObj.transform.position;
				}
			}
			
			// 초기화
			if (isPos == true)
			{
				if (comProcess.Initialize(effectInfo, haveEffectGO, srcPos, targetObj, targetMidPoint, args, completeFunc, completeArgs, isChildRotate) == true)
				{
					if(comProcess.soundID > 0)
					{
						ComBSCharacter comCharacter = ComBSMainPlayer.root.BSCharacter;
						comCharacter.comGameSound.PlayGameSound(comProcess.soundID);
					}

					return go;
				}
			}
			else
			{
				if (comProcess.Initialize(effectInfo, srcGO, targetObj, targetMidPoint, args, completeFunc, completeArgs, isChildRotate) == true)
				{
					if(comProcess.soundID > 0)
					{
						ComBSCharacter comCharacter = ComBSMainPlayer.root.BSCharacter;
						comCharacter.comGameSound.PlayGameSound(comProcess.soundID);
					}

					return go;
				}
			}

			Object.Destroy(go);
			return null;
		}

		public void Collide(GameObject src, GameObject other, Collision collision, FLEffectInfo effectInfo, FLComEffectProcess effectProcess, object args)
		{
			if (collideProcess != null)
            {
                collideProcess.Collide(src, other, collision, effectInfo, effectProcess, args);
            }
		}

		public void Collide(Collision collision, FLComEffectProcess effectProcess, GameObject other)
		{
			if (collideProcess != null)
            {
                collideProcess.Collide(effectProcess.SrcGO, other, collision, effectProcess.EffectInfo, effectProcess, effectProcess.Args);
            }
		}

		public void Collide(GameObject src, GameObject other, Collider collider, FLEffectInfo effectInfo, FLComEffectProcess effectProcess, object args)
		{
			if (collideProcess != null)
            {
                collideProcess.Collide(src, other, collider, effectInfo, effectProcess, args);
            }
		}

		public void Collide(Collider collider, FLComEffectProcess effectProcess, GameObject other)
		{
			if (collideProcess != null)
            {
                collideProcess.Collide(effectProcess.SrcGO, other, collider, effectProcess.EffectInfo, effectProcess, effectProcess.Args);
            }
		}

		public void CollideExit(GameObject src, GameObject other, FLEffectInfo effectInfo, FLComEffectProcess effectProcess, object args)
		{
			if (collideProcess != null)
            {
                collideProcess.CollideExit(src, other, effectInfo, effectProcess, args);
            }
		}

		public void CollideExit(FLComEffectProcess effectProcess, GameObject other)
		{
			if (collideProcess != null)
            {
                collideProcess.CollideExit(effectProcess.SrcGO, other, effectProcess.EffectInfo, effectProcess, effectProcess.Args);
            }
		}

		public void DestroyEffect(GameObject go)
		{
			followMgr.Delete(go);
		}

		private GameObject FindEffectPrefab(GameObject haveEffectGO, FLEffectInfo effectInfo)
		{
			return NGCResMgr.Instance.GetEffectFromCurrentSet(effectInfo.effectName);
		}

		public void Clear()
		{
			effectList.Clear();
		}
	}
}
