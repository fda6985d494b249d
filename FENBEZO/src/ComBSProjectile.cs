/*
 * Drives a fired projectile from launch to impact, playing its sound and effects along the way.
 * Shooting captures the start, target and facing from the assigned transforms and stamps the start
 * time, and only then does Update move the object each frame. A LINE shot against a STATIC or
 * DIRECTION target moves from that fixed start; any other LINE shot homes on the target's live
 * position. A CURVE shot follows a parabola set up in Shooting. Collisions go through owner
 * filtering to BSJudge, which may call Explosion to place the impact effect and clear the flight
 * effect.
 */
using UnityEngine;
using System;
using SolriRel;

/// <summary>
/// 발사체 런처
/// </summary>
public class ComBSProjectile : MonoBehaviour {
	
	private NGCDBProjectile m_ProjectileData;

	private Vector3 m_StartPosition					= Vector3.zero;
	private Vector3 m_TargetPosition				= Vector3.zero;
	private Vector3 m_StartDirection				= Vector3.zero;
	
	private Transform m_StartTransform;
	private Transform m_TargetTransform;
	private GameObject m_TargetObject;
	
	private ComBSObject owner;
	
	private FLComPivot comPivot;
	private string m_SrcName;
	private float m_StartTime;
	
	private bool m_isTraveling;
	
	private Parabola m_Parabola;

	/// <summary>
	/// projectile 데이터
	/// </summary>
	public NGCDBProjectile projectileData
	{
		get { return m_ProjectileData; }
		set { m_ProjectileData = value; }
	}
	
	/// <summary>
	/// 발사체 주인
	/// </summary>
	public ComBSObject Owner
	{
		get { return owner; }
		set { owner = value; }
	}
	
	public string srcName
	{
		get { return m_SrcName; }
		set { m_SrcName = value; }
	}
	
	public Transform startTransform
	{
		get { return m_StartTransform; }
		set { m_StartTransform = value; }
	}
	
	public Transform targetTransform
	{
		get { return m_TargetTransform; }
		set { m_TargetTransform = value; }
		
	}
	
	public GameObject targetObject
	{
		get { return m_TargetObject; }
		set { m_TargetObject = value; }
	}


	// Use this for initialization
	void Start () 
	{
		comPivot = GetComponent<FLComPivot>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		MoveGenerator();
	}
	
	void OnTriggerEnter(Collider other)
	{
		ProjectileCollision(other.gameObject, other);
	}
	
	void OnCollisionEnter(Collision collision)
	{
		ProjectileCollision(collision.gameObject, collision.collider);
	}
	/// <summary>
	/// Trigger and solid collisions both end here, so the same owner filtering applies to both.
	/// </summary>
	void ProjectileCollision(GameObject go, Collider collider)
	{
		// This local shadows the owner field; below, the plain name is the unit that was hit and
		// this.owner is the shooter.
		GameObject owner = GetOwner(go);
		if(owner.gameObject == this.owner.gameObject)
			return;
		
		// Hits on the shooter or on any of its registered child colliders return before judging,
		// so a projectile never strikes its own unit.
		if(this.owner.childColliderObjects != null)
		// 이미 발사체의 방어구역에 들어간 경우라면 무시
		foreach(GameObject goHit in this.owner.childColliderObjects)
		{
			if(owner.gameObject == goHit)
				return;
		}
		
		BSSkill skill = this.owner.UnitSkill.CurSkill;
		
		// 검증, 데미지, 패링
		BSJudge.JudgeProjectile(gameObject, owner, skill, collider);
	}
	
	GameObject GetOwner(GameObject go)
	{
		// Objects on layer 18 are hit colliders, so they are swapped for the unit they belong to.
		// Any other object is returned unchanged.
		if(go.layer == 18)
		{
			ComBSUnitHitCollider hitCollider = go.GetComponent<ComBSUnitHitCollider>();
			return hitCollider.Owner.gameObject;
		}
		return go;
	}
			
	Vector3 GetStartPosition()
	{
		//함수 호출때마다 포지션을 가져오기 때문에 처음출발위치가 계속 바뀐다.. 그것을 고정한다
		Vector3 startPos = Vector3.zero;
		// A homing LINE shot restarts from its current position every frame, while all other shots
		// keep the position captured in Shooting.
		if(m_ProjectileData.m_ShootType == DefineNGCGamePlay.ProjectileShootType.LINE)
		{
			if(m_ProjectileData.m_TargetType == DefineNGCGamePlay.ProjectileTargetType.STATIC || 
			m_ProjectileData.m_TargetType == DefineNGCGamePlay.ProjectileTargetType.DIRECTION)
			{
				startPos = m_StartPosition;
			}
			else
			{
				startPos = transform.position;
			}
		}
		else
		{
			startPos = m_StartPosition;
		}
		return startPos;
	}
	
	Vector3 GetTargetPosition()
	{
		//함수 호출때마다 포지션을 가져오기 때문에 처음출발위치가 계속 바뀐다.. 그것을 고정한다
		Vector3 targetPos = Vector3.zero;
		if(m_ProjectileData.m_ShootType == DefineNGCGamePlay.ProjectileShootType.LINE)
		{
			// 스킬을 사용하는 시점의 당시 목표를 향한다
			if(m_ProjectileData.m_TargetType == DefineNGCGamePlay.ProjectileTargetType.STATIC || 
			m_ProjectileData.m_TargetType == DefineNGCGamePlay.ProjectileTargetType.DIRECTION)
			{
				targetPos = m_TargetPosition;
			}
			// 스킬을 사용하는 시점의 타겟을 따라 간다
			else
			{
				// With no target object the position stays Vector3.zero, so a homing shot steers
				// toward the world origin.
				if(m_TargetObject != null)
				{
					targetPos = m_TargetObject.transform.position;
				}
			}
		}
		else
		{
			targetPos = m_TargetPosition;
		}
		
		return targetPos;
	}
	
	Vector3 GetDirection()
	{
		Vector3 direction = Vector3.zero;
		if(m_ProjectileData.m_TargetType == DefineNGCGamePlay.ProjectileTargetType.DIRECTION)
		{
			direction = m_StartDirection;
		}
		else
		{
			// This is only meaningful once Shooting has filled the captured positions; before that
			// a fixed shot gets a zero vector.
			direction = (GetTargetPosition() - GetStartPosition()).normalized;
		}
		
		return direction;
	}
	
	float GetTime()
	{
		float time = 0;
		// Fixed shots use the full time since Shooting because they are placed from their original
		// start. A homing shot uses one frame's delta because it steps from where it already is.
		if(m_ProjectileData.m_ShootType == DefineNGCGamePlay.ProjectileShootType.LINE)
		{
			if(m_ProjectileData.m_TargetType == DefineNGCGamePlay.ProjectileTargetType.STATIC || 
			m_ProjectileData.m_TargetType == DefineNGCGamePlay.ProjectileTargetType.DIRECTION)
			{
				time = Time.time - m_StartTime;
			}
			else
			{
				time = Time.deltaTime;
			}
		}
		else
		{
			time = Time.time - m_StartTime;
		}
		return time;
	}
		
	/// <summary>
	/// Requires projectileData, startTransform and targetTransform to be set first; the traveling
	/// flag it sets is what lets MoveGenerator run.
	/// </summary>
	public void Shooting()
	{
		m_StartPosition = m_StartTransform.position;
		m_TargetPosition = m_TargetTransform.position;
		m_StartDirection = m_StartTransform.forward.normalized;
		transform.position = GetStartPosition();
		
		m_StartTime = Time.time;
		
		m_isTraveling = true;
		
		ComBSCharacter bsCharacter = ComBSMainPlayer.root.BSCharacter;
		bsCharacter.comGameSound.PlayGameSound(projectileData.m_SoundID);
			
		FLEffectMgr.Instance.MakeEffect(projectileData.m_ProjectileEffectID, gameObject, gameObject);
		
		if(m_ProjectileData.m_ShootType == DefineNGCGamePlay.ProjectileShootType.CURVE)
		{
			if(m_Parabola == null)
				m_Parabola = new Parabola();
				
			// The horizontal run comes from the straight distance and the height difference. For
			// example, start (0,0,0) and target (3,4,0) give a distance of 5 and a height of 4, so
			// x = sqrt(25 - 16) = 3.
			float xDif = Vector3.Distance(GetStartPosition(), GetTargetPosition());
			float yDif = GetTargetPosition().y - GetStartPosition().y;
			float x = Mathf.Sqrt(xDif * xDif - yDif * yDif);
			
			m_Parabola.Initialize(x, yDif, m_ProjectileData.m_Angle);
		}
		
		// 방향이 정해지지 않은 경우는 타겟을 바라보도록 방향을 조정한다.
		if(m_ProjectileData.m_TargetType != DefineNGCGamePlay.ProjectileTargetType.DIRECTION)
		{
			// The vertical part is dropped so the projectile turns only about the Y axis.
			Vector3 targetDirection = new Vector3(GetDirection().x, 0, GetDirection().z);
			float angle = MyMath.GetAngleYFromDirectionToDirection(transform.forward, targetDirection);
			transform.Rotate(Vector3.up, angle);
		}
	}
	
	/// <summary>
	/// 발사체 폭발
	/// </summary>
	/// <param name="targetGO">
	/// 충돌한 대상 GO
	/// </param>
	/// <param name="coll">
	/// 충돌 콜라이더 (콜라이더 사이를 Ray casting한다.)
	/// </param>
	public void Explosion(GameObject targetGO, Collider coll)
	{
		// 길드 데코 폭발 이펙트 : (터트리기, 성가시게 하기, 예쁘게 꾸미기)
		if(m_ProjectileData.m_isDecalEffect == true)
		{
			if(targetGO.layer == 10)
			{
				Vector3 targetPos = targetGO.transform.position;
				targetPos.y += m_ProjectileData.m_EffectHeightOffset;
				FLEffectMgr.Instance.MakeEffect(projectileData.m_ExplosionEffectID, gameObject, targetPos);
			}
			else
			{
				// 1. Ray Casting 아래로
				Vector3 hitPoint = Vector3.zero;
				Vector3 cursorPos = gameObject.transform.position;
				// Both rays start half a unit past the projectile and reach 10 units against the
				// struck collider only. The downward ray is tried first, and the upward ray only
				// if it misses.
				Ray rayDown = new Ray(new Vector3(cursorPos.x, cursorPos.y + 0.5f, cursorPos.z), -Vector3.up);
				Ray rayUp = new Ray(new Vector3(cursorPos.x, cursorPos.y - 0.5f, cursorPos.z), Vector3.up);
				RaycastHit hit;
				if(coll.Raycast(rayDown, out hit, 10))
				{
					hitPoint = hit.point;
					hitPoint.y += m_ProjectileData.m_EffectHeightOffset;
				}
				else if(coll.Raycast(rayUp, out hit, 10))
				{
					hitPoint = hit.point;
					hitPoint.y += m_ProjectileData.m_EffectHeightOffset;
				}
				else
				{
					// If both rays miss, the effect uses the projectile's own position without the
					// height offset.
					hitPoint = gameObject.transform.position;
				}
					
				// 2. Terrain에 이펙트 출력
				FLEffectMgr.Instance.MakeEffect(projectileData.m_ExplosionEffectID, gameObject, hitPoint);
			}
		}
		else // 길드 데코레이션 이펙트가 아닌 일반 이펙트 
		{
			if(targetGO.layer == 10)
			{
				ComBSUnit unit = targetGO.GetComponent<ComBSUnit>();
				// The effect is pushed from the unit's center toward the projectile by
				// damageOffsetZ and raised to eye height. For example, a projectile at (4,0,0), a
				// unit at the origin and an offset of 2 give a center of (2, eyeHeight, 0).
				Vector3 myPosition = transform.position - targetGO.transform.position;
				myPosition.Normalize();
				
				Vector3 damageUnitDirOffSetZ = myPosition * unit.effectInfo.damageOffsetZ;
				Vector3  effectCenterPos = Vector3.zero;
				effectCenterPos = new Vector3(unit.transform.position.x + damageUnitDirOffSetZ.x,
					unit.transform.position.y + NGCDataMgr.Instance.DataVar.effect.chaEyeHeight,
					unit.transform.position.z + damageUnitDirOffSetZ.z);
				
				FLEffectMgr.Instance.MakeEffect(projectileData.m_ExplosionEffectID, gameObject, effectCenterPos);
			}
			else
			{
				FLEffectMgr.Instance.MakeEffect(projectileData.m_ExplosionEffectID, gameObject, gameObject);
			}
		}
		
		if(comPivot != null)
		{
			// Removes the flight effect that Shooting attached, so it does not outlive the impact.
			comPivot.DeletePromiseEffect(projectileData.m_ProjectileEffectID);
		}
	}
	
	private void MoveGenerator()
	{
		if(!m_isTraveling)
		{
			return;
		}
		
		if(m_ProjectileData.m_ShootType == DefineNGCGamePlay.ProjectileShootType.LINE)
		{
			Vector3 pos = GetStartPosition() + GetDirection() * GetTime() * m_ProjectileData.m_Velocity;
			transform.position = pos;
		}
		else
		{
            // The parabola is solved in a local plane whose x axis is horizontal distance
            // travelled.
            float x = GetTime() * m_ProjectileData.m_Velocity;

			float y = m_Parabola.getYformX(x);
            
			float z = 0;
			
			Vector3 targetDirection = new Vector3(GetDirection().x, 0, GetDirection().z);
			// The angle is measured from Vector3.right because that is the local curve's x axis.
			// Rotating by it lines the curve up with the horizontal direction to the target.
			float angle = MyMath.GetAngleYFromDirectionToDirection(Vector3.right, targetDirection);
			Quaternion rot = Quaternion.Euler(0, angle, 0);
			transform.position = GetStartPosition() + rot * new Vector3(x, y, z);
		}
	}
}
