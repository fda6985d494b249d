using UnityEngine;
using SolriRel;

[AddComponentMenu("SolriRel/Effect/FLComEffectCollider")]
public class FLComEffectCollider : MonoBehaviour
{
	public enum COLLIDER_TYPE { ONCE = 0, CYCLIC, IN_OUT }						//0 : 한번만 체크, 1: 주기적체크(데미지주기등에 사용), 2: 들어왔다가 나갈때체크(바닥 데미지존 등에서 사용)
	public COLLIDER_TYPE colliderType = COLLIDER_TYPE.ONCE;
	public float cyclickTimeSpace = 1f;											// 타입 1번일 경우 몇초마다 체크할 것인지.
	public LayerMask cyclickLayerMask;											// 타입 1번일 경우 몇층마다 체크할 것인지.
	public bool isDestroyOnCollision;											// 충돌 체크 시에 자신을 말소시킬 것인지.
	
	private FLComEffectProcess comEffectProcess = null;
	private GameObject srcGO;													// 관련된 이펙트를 사용중인 객체.
	private FLEffectInfo effectInfo;											// 필요한 이펙트 정보.
	private object args;														// 추가적인 인자 (위력, 데미지 퍼센트 등 가변적 데이터용)

	private float curElapsedTime = 0f;
	private SphereCollider cyclickSphereCollider = null;
	private CapsuleCollider cyclickCapsuleCollider = null;

	/* 초기화 부 */
	public void Initialize(FLComEffectProcess comEffectProcess , GameObject srcGO, FLEffectInfo effectInfo, object args)
	{
		this.comEffectProcess = comEffectProcess;								// 관리
		this.effectInfo = effectInfo;
		this.srcGO = srcGO;														// 이펙트 사용 객체 저장.
		this.args = args;														// 이펙트에 집어넣을 인자값.
		
		// Cyclic 타입에서 사용할 데이터를 추가 
		if (colliderType == COLLIDER_TYPE.CYCLIC)
		{
			collider.enabled = false;
			cyclickSphereCollider = gameObject.GetComponent<SphereCollider>();
			if (cyclickSphereCollider == null)
			{
				cyclickCapsuleCollider = gameObject.GetComponent<CapsuleCollider>();
			}
		}
		
		
		curElapsedTime = cyclickTimeSpace;
	}

	/* 업데이트 부 */
	private void Update()
	{
		/* 주기형 적 체크를 진행 할 경우 */
		// sphere Collider 일 경우
        if(cyclickSphereCollider != null)
        {
            curElapsedTime += Time.deltaTime;
			
	    	/* 체크 주기에 도달했을시 */
	    	if( curElapsedTime >= cyclickTimeSpace )
	    	{
	    		//OverLapSphere과 OverLapCapsule 는 Initiate 시의 영향으로 체크 되지 않으므로
	    		//호출 시점인 지금 범위 체크.
		    	curElapsedTime -= cyclickTimeSpace;
		    	Collider[] colliders = null;
				if ( DefineNGCGamePlay.IS_PVP() == true )
				{
					colliders = Physics.OverlapSphere(gameObject.transform.position, cyclickSphereCollider.radius, cyclickLayerMask.value|(1<<14));
				} 
				else 
				{
			    	colliders = Physics.OverlapSphere(gameObject.transform.position, cyclickSphereCollider.radius, cyclickLayerMask);
				}
		    	foreach(Collider c in colliders)
		    	{
		    		GameObject cGO = ComBSUnitHitCollider.GetOwner(c.gameObject);
					if (cGO == null)
					{
						cGO = c.gameObject;
					}
		    		if(cGO != srcGO)
		    			FLEffectMgr.Instance.Collide( c, comEffectProcess, cGO );
		    	}
	    	}		    
        }
		// cyclick 타입의 capsulecollider 일경우 업데이트 도중 체크 
		else if( cyclickCapsuleCollider != null)
		{
			curElapsedTime += Time.deltaTime;
			
	    	if( curElapsedTime >= cyclickTimeSpace )
	    	{
		    	curElapsedTime -= cyclickTimeSpace;
				
				Vector3 point1 = this.transform.position + cyclickCapsuleCollider.center + (Vector3.up * -cyclickCapsuleCollider.height * 0.5f);
				point1 = point1 + this.transform.forward * (cyclickCapsuleCollider.radius * -0.8f);
				
				Vector3 point2 = point1 + (Vector3.up * cyclickCapsuleCollider.height );
				
		    	RaycastHit[] hitArray = null;
				if ( DefineNGCGamePlay.IS_PVP() == true )
				{
					// PVP 팀플에서는 memeberLayer 대신 pcLayer(14) 까지 체크
					hitArray = Physics.CapsuleCastAll(point1, point2, cyclickCapsuleCollider.radius, 
															this.transform.forward, 1.0f, cyclickLayerMask.value|(1<<14) );
				}
				else
				{
			    	hitArray = Physics.CapsuleCastAll(point1, point2, cyclickCapsuleCollider.radius, 
                                                                                             this.transform.forward, 1.0f, cyclickLayerMask);
				}
				foreach ( RaycastHit hit in hitArray )
				{
		    		GameObject hitGO = ComBSUnitHitCollider.GetOwner(hit.transform.gameObject);
					if (hitGO == null)
					{
						hitGO = hit.transform.gameObject;
					}
		    		if (hitGO != srcGO)  // 발사체가 쏜 몬스터 혹은 캐릭터 충돌 방지  
						FLEffectMgr.Instance.Collide(hit.collider, comEffectProcess, hitGO);
				}
	    	}
		}
	}
	
	/* 트리거가 진입 됐을 시의 행동.. */
	private void OnTriggerEnter(Collider other)
	{
		GameObject go1 = ComBSUnitHitCollider.GetOwner(other.gameObject);
		if (go1 == null)
		{
			go1 = other.gameObject;
		}
		
		if (this.srcGO == go1) // 자기자신인 경우 무시 한다.
			return;

		if (colliderType == COLLIDER_TYPE.IN_OUT)
		{
			if (go1.layer != 10)
				return;
		}

		if (AddColliderOnce(go1))
		{
			FLEffectMgr.Instance.Collide(srcGO , go1 , other , this.effectInfo , this.comEffectProcess , this.args );	// 특화된 메카닉으로 실행
			CheckDestroyOnCollision();
		}
	}
	
	private void OnTriggerExit(Collider other)
	{
		GameObject go1 = ComBSUnitHitCollider.GetOwner(other.gameObject);
		if (go1 == null)
		{
			go1 = other.gameObject;
		}

		// in out 타입이 아니면 나가면서 발동할 일은 없음
		if (colliderType == COLLIDER_TYPE.IN_OUT)
		{
			if (go1.layer != 10)
				return;
		}
		
		if ((colliderType == COLLIDER_TYPE.IN_OUT) && comEffectProcess.ContainCollidedObject(go1))
		{
			comEffectProcess.DeleteCollidedObject(go1);
			FLEffectMgr.Instance.CollideExit(srcGO , go1 , this.effectInfo , this.comEffectProcess , this.args );	// 특화된 메카닉으로 실행
			CheckDestroyOnCollision();
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		GameObject go = ComBSUnitHitCollider.GetOwner(collision.gameObject);
		if (go == null)
		{
			go = collision.transform.gameObject;
		}
		
		if (this.srcGO == go) // 자기자신인 경우 무시 한다.
			return;
		
		if (AddColliderOnce(go))
		{
			FLEffectMgr.Instance.Collide(srcGO , go , collision , this.effectInfo , this.comEffectProcess , this.args );	// 특화된 메카닉으로 실행
		}
		
	}
	
	private void OnDestroy()
	{
		if (colliderType == COLLIDER_TYPE.IN_OUT)
		{
			foreach (var go in comEffectProcess.CollidedObjectList)
			{
				if (go != null && srcGO != null)
					FLEffectMgr.Instance.CollideExit(srcGO, go, this.effectInfo, this.comEffectProcess, this.args);
			}
		}
	}

	private bool AddColliderOnce(GameObject colliderObj)
	{
		if (comEffectProcess == null)
			return false;

		if (comEffectProcess.ContainCollidedObject(colliderObj))
			return false;

		comEffectProcess.AddCollidedObjectList(colliderObj);

		return true;
	}
	
	private void CheckDestroyOnCollision()
	{
		if (isDestroyOnCollision && 
		    comEffectProcess != null)
		{
			(comEffectProcess as FLComEffectProcessNor).DestoryImmediately(false);
		}
	}
}
