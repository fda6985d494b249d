/*
 * Abstract base component for battle objects that holds hit points, stamina fields, movement and a
 * periodic tick. OnAwake caches the CharacterController, ComGameSound and NavMeshAgent and starts
 * a timer event set at 0.1 seconds that calls OnTick. The subclasses shown then call OnResetData
 * from their OnAwake to refill HP. HP changes go through SetMaxHP, SetHP, ChangeHitPoint and
 * AddHitPoint, which clamp the value and report deltas to the OnChangeHP hook; OnDead fires when
 * ChangeHitPoint brings HP to zero. MoveAny moves the object either through the
 * CharacterController or along the navigation mesh, and records the previous position and the
 * collision flags that IsGrounded reads.
 */
using UnityEngine;
using FENBEZO.Core;
using SolriRel;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public abstract class ComBSObject : MonoBehaviour
{
	public delegate void DelegateCallFallOnUpdateGravity();		// 낙하되어 Tick이 bind되었을 때를 위한 delegate 정의.
	
	public bool useTick;
	public bool isGravity;
	public float moveSpeed;
	public int maxHitStateGage;
	public List<BSRimInfo> rimInfoList = new List<BSRimInfo>();
	public BSDisappearDissolveInfo dissolveInfo;
	public float gravityValue = 10;
	
	protected DefineGamePlay.BS_OBJECT_TYPE bsOBType;
	protected int restoreHitPoint;				// 시간차를 두고 회복되는 치유력.
	protected int maxStamina;					// 최대 기력
	protected int curStamina;					// 현재 기력
	protected int restoreStamina;				// 회복되는 기력
	protected int basedTickRestoreHitPoint;		// tick간 회복되는 치유력의 기본값
	protected int curTickRestoreHitPoint;		// tick간 회복되는 치유력의 현재값.
	protected int basedTickRestoreStamina;		// tick간 회복되는 기력의 기본값
	protected int curTickRestoreStamina;		// tick간 회복되는 기력의 현재값.
	protected int curHitStateGage;				// 타격을 받았을 때 패턴전환을 결정짓는 게이지.

	/// <summary>
	/// HP, the dead flag and the speed factor are held in obscured anti-cheat types, so read and
	/// write them through the properties below.
	/// </summary>
	private ObscuredInt obsMaxHitPoint;		// 최대 HP.
	private ObscuredInt obsCurHitPoint;		// 현재 HP.
	private ObscuredFloat obsMoveSpeed;		// 기본 이동속도
	/// <summary>
	/// Scale applied to moveSpeed by MoveSpeed; it starts at 1, so the base speed is used
	/// unchanged.
	/// </summary>
	private ObscuredFloat moveSpeedNormalize = 1f;
	
	private ObscuredBool obsIsDead = false;
	/// <summary>
	/// Defaults to -1 and is exposed read-only through Uid.
	/// </summary>
	protected int uid = -1;
	
	protected Vector3 startPosition = Vector3.zero;
	protected CharacterController charaController;
	/// <summary>
	/// Result of the last CharacterController.Move; IsGrounded tests its Below bit, so it only
	/// changes when a move happens.
	/// </summary>
	protected CollisionFlags collisionFlags;
	protected bool isFlee2 = false;
    protected MyTimeEventMgr timeEvent;
	protected FLSectorObject sectorObj;
	protected BSComSpawnElement spawnElement;
	public BSFireInfo fireInfo = new BSFireInfo();
	protected ComGameSound m_ComGameSound;
	protected BSUnitSkill unitSkill;
	protected ComBSObject enemy;
	
	protected List<GameObject> m_ChildColliderObjects;
	protected Vector3 m_PrePos;
	protected bool isDeadByDotDmg;
	
	/// <summary>
	/// When set, GetGravityValue returns 0, so the gravity step in MoveAny's up-move path does
	/// nothing.
	/// </summary>
	private bool isProectGravity;
	
	/// <summary>
	/// Each setter calls ComNGCAntiCheatMgr.ApplyNewCryptoKey on the current obscured value before
	/// storing the new one.
	/// </summary>
	public int maxHitPoint { get { return obsMaxHitPoint; } set { ComNGCAntiCheatMgr.ApplyNewCryptoKey(obsMaxHitPoint, true); obsMaxHitPoint = value; } }
	public int curHitPoint { get { return obsCurHitPoint; } set { ComNGCAntiCheatMgr.ApplyNewCryptoKey(obsCurHitPoint, true); obsCurHitPoint = value; } }
	protected bool isDead { get { return obsIsDead; } set { ComNGCAntiCheatMgr.ApplyNewCryptoKey(obsIsDead, true); obsIsDead = value; } }
	/// <summary>
	/// Effective speed, e.g. moveSpeed 4 with a factor of 0.5 gives 2.
	/// </summary>
	public float MoveSpeed { get { return moveSpeed*moveSpeedNormalize; } }
	public float MoveSpeedNormalize { get { return moveSpeedNormalize; } set { ComNGCAntiCheatMgr.ApplyNewCryptoKey(moveSpeedNormalize, true); moveSpeedNormalize = value; } }
	
	public int Uid { get { return uid; } }
	public int CurHitPoint { get { return curHitPoint; } set { curHitPoint = value; } }
	public bool IsGravity { get { return isGravity; } set { isGravity = value; } }
	public Vector3 StartPosition { get { return startPosition; } set { startPosition = value; } }
	public CharacterController CharaController { get { return charaController; } set { charaController = value; } }
	public DefineGamePlay.BS_OBJECT_TYPE BSOBType { get { return bsOBType; } }
	public bool IsDead { get { return isDead; } }
	public FLSectorObject SectorObj { get { return sectorObj; } set { sectorObj = value; } }
	public BSComSpawnElement SpawnElement { get { return spawnElement; } set { spawnElement = value; } }
	public ComGameSound comGameSound { get { return m_ComGameSound; } }
	public ComBSObject Enemy { get { return enemy; } set { enemy = value; } }
	public BSUnitSkill UnitSkill { get { return unitSkill; } }
	public Vector3 PrePos { get { return m_PrePos; } }
	public List<GameObject> childColliderObjects { get { return m_ChildColliderObjects; } }
	public bool IsDeadByDotDmg { get { return isDeadByDotDmg; } }
	public bool IsProectGravity { get { return isProectGravity; } set { isProectGravity = value; } }
	
	/// <summary>
	/// Receives the max-HP change from SetMaxHP and the clamped current-HP change from
	/// ChangeHitPoint and AddHitPoint.
	/// </summary>
	protected virtual void OnChangeHP(int changeHP)
	{
	}
	
	/// <summary>
	/// Lets a subclass adjust the clamped HP in ChangeHitPoint before it is stored; the returned
	/// value is also what decides death.
	/// </summary>
	protected virtual int OnCheckHP(int hp)
	{
		return hp;
	}
	
	protected virtual void OnBeAttacked(ComBSObject attker)
	{
	}
	
	/// <summary>
	/// Called after every CharacterController move in MoveAny's direct path.
	/// </summary>
	protected virtual void OnNotGround()
	{
	}
	
	protected virtual void OnCollideNavWhenMoveUp()
	{
	}
	
	protected virtual bool OnStart()
	{
		return true;
	}
	
	public virtual void Disappear(bool isShow)
	{
	}
	
	public virtual bool Attack(ComBSObject dest, BSSkill bsSkill)
	{
		return false;
	}
	
	/// <summary>
	/// Subclasses call this first and stop on false; MakeTick runs here, so every object gets its
	/// timer as soon as it wakes.
	/// </summary>
	protected virtual bool OnAwake()
	{
		charaController = gameObject.GetComponent<CharacterController>();
		MakeTick();
		m_ComGameSound = gameObject.GetComponent<ComGameSound>();
		 
		navAgent = gameObject.GetComponent<NavMeshAgent>();
		return true;
	}
	
	/// <summary>
	/// Takes the current position as startPosition, refills HP to the current max and clears both
	/// death flags; HP is written through the property, so the SetHP checks are bypassed.
	/// </summary>
	protected virtual bool OnResetData()
	{
		startPosition = gameObject.transform.position;
		curHitPoint = maxHitPoint;
		isDead = false;
		isDeadByDotDmg = false;
		return true;
	}
	
	/// <summary>
	/// ChangeHitPoint sets isDead before calling this, so the flag is already true when an override
	/// runs.
	/// </summary>
	protected virtual void OnDead()
	{
		isDead = true;
	}
	
	/// <summary>
	/// Called from Unity's OnDestroy; it releases the sector object through FLSectorMgr.
	/// </summary>
	protected virtual void OnBSDestroy()
	{
		if(sectorObj != null) {
			FLSectorMgr.Instance.Destroy(sectorObj);
		}
	}
	
	/// <summary>
	/// Runs on each timer event created in MakeTick and keeps the sector object updated.
	/// </summary>
	protected virtual void OnTick(float elapsedTime, object args)
	{
		if(sectorObj != null) {
			sectorObj.Update();
		}
	}
	
	/// <summary>
	/// The base version only stores the factor; changeAniSpeed is left to overrides, and the
	/// one-argument overload passes true.
	/// </summary>
	public virtual bool SetMoveSpeedNormalize(float val, bool changeAniSpeed)
	{
		MoveSpeedNormalize = val;
        return true;
	}
	
	void OnDestroy()
	{
		OnBSDestroy();
	}
	
	public void SetMoveSpeedNormalize(float val)
	{
		SetMoveSpeedNormalize(val, true);
	}
	
	/// <summary>
	/// With isPvP true, this only writes maxHitPoint, and only in PvP mode; otherwise the call is
	/// dropped. Outside PvP it reports the change in max and pulls current HP down when it exceeds
	/// the new max. For example, max 100, current 80 and SetMaxHP(50) store 50, SetHP cuts current
	/// to 50, and OnChangeHP gets -50.
	/// </summary>
	public void SetMaxHP(int maxHP, bool isPvP = false)
	{
		if(isPvP == true) {
			if(!DefineNGCGamePlay.IS_PVP()) {
				return;
			}
		}
		
		if(isPvP == false) {
			int changeHP = maxHP - maxHitPoint;
			maxHitPoint = maxHP;
			// SetHP does the cut by capping the passed value at the new max; a dead object is left
			// unchanged.
			if(curHitPoint > maxHitPoint) {
				SetHP(curHitPoint, isPvP);
			}
			
			OnChangeHP(changeHP);
		} else {
			maxHitPoint = maxHP;
		}
	}
	
	/// <summary>
	/// In PvP the value is stored raw, with no clamp or death check. Otherwise 0 and dead objects
	/// are ignored, and other values are clamped into 0..maxHitPoint. A negative value stores 0
	/// without marking death or calling any hook.
	/// </summary>
	public void SetHP(int hp, bool isPvP = false)
	{
		if(isPvP == true) {
			curHitPoint = hp;
			return;
		}
		
		if(hp == 0) {
			return;
		}
		
		if(isDead == true) {
			return;
		}
		
		if(hp > maxHitPoint) {
			hp = maxHitPoint;
		} else if(hp < 0) {
			hp = 0;
		}
		
		curHitPoint = hp;
	}
	
	/// <summary>
	/// Applies a signed HP delta and returns the new HP. It returns -1 in PvP without any change,
	/// the current HP for a zero delta, and 0 for a dead object. The delta reported to OnChangeHP
	/// is what was actually applied: at 30 of 100 HP, -50 gives 0 and reports -30; at 90, +20 gives
	/// 100 and reports +10.
	/// </summary>
	public int ChangeHitPoint(int hp, bool isPvP = false, int isDotDmg_ = 0)
	{
		if(isPvP == true) {
            return -1;	
		}
		int changeHP = hp;
		
		if(hp == 0) {
			return curHitPoint;
		}
		
		if(isDead == true) {
            return 0;	
		}
		
		int newHP = curHitPoint;
		newHP += hp;
		if(newHP > maxHitPoint) {
			newHP = maxHitPoint;
			changeHP = maxHitPoint - curHitPoint;
		} else if(newHP < 0) {
			newHP = 0;
			changeHP = -curHitPoint;
		} else {
			changeHP = hp;
		}
		
		// Death below is judged on the hook's result, while changeHP keeps the clamped delta from
		// before the hook.
		newHP = OnCheckHP(newHP);
		
		CurHitPoint = newHP;

		OnChangeHP(changeHP);

		// isDotDmg_ equal to 1 records that damage over time caused the death, read back through
		// IsDeadByDotDmg.
		if(newHP <= 0) {
			if(isDotDmg_ == 1) {
				isDeadByDotDmg = true;
			}
			isDead = true;
			OnDead();
		}
		
		return curHitPoint;
	}
	
	/// <summary>
	/// Caps only at maxHitPoint, with no PvP or death check, and returns the amount actually added:
	/// 90 of 100 plus 20 stores 100 and returns 10.
	/// </summary>
	public int AddHitPoint(int hp)
	{
		int newHP = curHitPoint;
		newHP += hp;
		if(newHP > maxHitPoint) {
			newHP = maxHitPoint;
		}
		int addHP = newHP - curHitPoint;
		
		curHitPoint = newHP;

		OnChangeHP(addHP);		
		
		return addHP;
	}
	
	/// <summary>
	/// Non-PvP, non-dot form of ChangeHitPoint that also reports death through the ref parameter;
	/// the parameter shadows the field, hence this.isDead.
	/// </summary>
	public int ChangeHitPoint(int hp, ref bool isDead)
	{
	    ChangeHitPoint(hp, false, 0);
        isDead = this.isDead;
        return curHitPoint;
	}
	
	/// <summary>
	/// Turns up-move mode on or off for MoveAny, saving the current position as the reference
	/// height and clearing the accumulated rise.
	/// </summary>
	public void StartMoveUp(bool isStart)
	{
		m_OriginPosWhenUp = transform.position;
		m_UpYPos = 0.0f;
		m_IsUpMove = isStart;
	}
	
	/// <summary>
	/// Its y is the reference height that the up-move path snaps back to; m_UpYPos sums deltaY
	/// while the agent is disabled.
	/// </summary>
	Vector3 m_OriginPosWhenUp = Vector3.zero;
	float m_UpYPos;
	bool m_IsUpMove = false;
	
	protected NavMeshAgent navAgent;
	
	/// <summary>
	/// Moves by a delta in local space (Space.Self) or in world space rotated by angle degrees
	/// around y. PvP mode, a missing NavMeshAgent or isNoUseAgent use the CharacterController
	/// directly, or Transform.Translate when there is none, which ignores angle. Otherwise
	/// horizontal motion stays on the navigation mesh, and vertical motion is only used in up-move
	/// mode.
	/// </summary>
	public void MoveAny(float deltaX, float deltaY, float deltaZ, float angle, Space raltiveTo, bool isNoUseAgent = false)
	{
		if(DefineNGCGamePlay.IS_PVP() == true || navAgent == null || isNoUseAgent == true) {
			if(charaController != null) {
				
				Vector3 moveVec = new Vector3(deltaX, deltaY, deltaZ);
				if(raltiveTo == Space.Self) {
					moveVec = transform.TransformDirection(moveVec);
				} else {
					moveVec = Quaternion.Euler(new Vector3(0, angle, 0))*moveVec;
				}
				
				m_PrePos = transform.position;
				collisionFlags = charaController.Move(moveVec);
				OnNotGround();
			} else {
				transform.Translate(deltaX, deltaY, deltaZ, raltiveTo);
			}
		} else {
			Vector3 moveVec = new Vector3(deltaX, deltaY, deltaZ);
			if(raltiveTo == Space.Self) {
				moveVec = transform.TransformDirection(moveVec);
			} else {
				moveVec = Quaternion.Euler(new Vector3(0, angle, 0))*moveVec;
			}
			
			m_PrePos = transform.position;
			
			// Up move
			if(m_IsUpMove == true) {
				// With an active agent, the agent moves horizontally and the vertical delta is
				// discarded.
				if(navAgent.enabled == true) {
					moveVec.y = 0.0f;
					navAgent.Move(moveVec);
				} else {
					moveVec.y = 0.0f;
					NavMeshHit navMeshHit = new NavMeshHit();

                	float orgY = transform.position.y;
                	// The probe is made at the reference height rather than the current height, so
                	// a raised object still finds the mesh below it; the hit must lie within 0.1
                	// units.
                	Vector3 chkPos = new Vector3(transform.position.x, m_OriginPosWhenUp.y, transform.position.z) + moveVec;
					m_UpYPos += deltaY;
                	if(NavMesh.SamplePosition(chkPos, out navMeshHit, 0.1f, navAgent.walkableMask) == true) {
                	    // On a hit, x and z snap to the mesh and y resets to the reference height
                	    // before the vertical step is applied again. Rising adds the accumulated
                	    // offset, a position already below the reference gets one gravity step,
                	    // and otherwise the controller moves by the accumulated offset.
                	    transform.position = new Vector3(navMeshHit.position.x, m_OriginPosWhenUp.y, navMeshHit.position.z);
                		if(charaController != null) {
                			if(deltaY > 0.0f) {
                				transform.position = new Vector3(transform.position.x, transform.position.y + m_UpYPos, transform.position.z);
                			} else if(orgY - m_OriginPosWhenUp.y < 0.0f) {
                				collisionFlags = charaController.Move(new Vector3(0, GetGravityValue(), 0));
                			} else {
                				collisionFlags = charaController.Move(new Vector3(0, m_UpYPos, 0));
                			}
                		}
                	} else {
                		// With no mesh point near the target, the horizontal delta is dropped and
                		// only the vertical step is applied, using this call's deltaY instead of
                		// the accumulated offset.
                		if(charaController != null) {
                			if(deltaY > 0.0f) {
                				transform.position = new Vector3(transform.position.x, transform.position.y + deltaY, transform.position.z);
                			} else if(orgY - m_OriginPosWhenUp.y < 0.0f) {
                				collisionFlags = charaController.Move(new Vector3(0, GetGravityValue(), 0));
                			} else {
                				collisionFlags = charaController.Move(new Vector3(0, deltaY, 0));
                			}
                		}
                	}
				}
			} else {
				// A disabled agent is enabled just for this move and disabled again afterwards, so
				// its state is the same on return.
				if(navAgent.enabled == false) {
					moveVec.y = 0.0f;
					navAgent.enabled = true;
					navAgent.Resume();
					NavMeshHit navMeshHit = new NavMeshHit();
	                Vector3 chkPos = transform.position + moveVec;
	                // When the target lies within 0.1 of the mesh, the controller moves to the
	                // sampled point and the agent moves by zero; otherwise the agent itself takes
	                // the raw delta.
	                if(NavMesh.SamplePosition(chkPos, out navMeshHit, 0.1f, navAgent.walkableMask) == true) {
	                    Vector3 pos = navMeshHit.position - transform.position;
	                    collisionFlags = charaController.Move(new Vector3(pos.x, 0, pos.z));
	                    navAgent.Move(Vector3.zero);
	                } else {
	                    navAgent.Move(moveVec);
	                }
					navAgent.enabled = false;
				} else {
					moveVec.y = 0.0f;
					NavMeshHit navMeshHit = new NavMeshHit();
	                Vector3 chkPos = transform.position + moveVec;
	                if(NavMesh.SamplePosition(chkPos, out navMeshHit, 0.1f, navAgent.walkableMask) == true) {
	                    Vector3 pos = navMeshHit.position - transform.position;
	                    collisionFlags = charaController.Move(new Vector3(pos.x, 0, pos.z));
	                    navAgent.Move(Vector3.zero);
	                } else {
	                    navAgent.Move(moveVec);
	                }
				}
			}
		}
	}
	
    public void CollideNavAtGroundWhenMoveUp()
    {
        OnCollideNavWhenMoveUp();
    }
    
    /// <summary>
    /// Builds the timer behind OnTick: one event with id 1 at a 0.1-second interval, bound to Tick
    /// and started at once.
    /// </summary>
    void MakeTick()
    {
        timeEvent = new MyTimeEventMgr();
        timeEvent.Initialize(this.gameObject, 0.1f, false);
        MyTimeEventInfo eventInfo = new MyTimeEventInfo();
        eventInfo.id = 1;
        eventInfo.callTapTime = 0.1f;
        eventInfo.count = 0;
        eventInfo.eventArgs = null;
        eventInfo.isAccuracy = true;
        eventInfo.eventFunc = new MyTimeEventInfo.DelegateTimeEventFunc(Tick);
     
        timeEvent.AddEvent(eventInfo);
        timeEvent.Start();
     }
    	
	void Tick(float elapsedTime, object args)
	{
		OnTick(elapsedTime, args);
	}
	
	/// <summary>
	/// Returns a per-call downward displacement rather than an acceleration: gravityValue 10 at 60
	/// frames per second gives about -0.167.
	/// </summary>
	public float GetGravityValue()
	{
		if(isProectGravity) {
			return 0;
		} else {
			return -gravityValue * Time.deltaTime;
		}
	}
	
	/// <summary>
	/// This is only as fresh as the last CharacterController.Move made in MoveAny.
	/// </summary>
	public bool IsGrounded()
	{
		return (collisionFlags & CollisionFlags.Below) != 0;
	}
	
    /// <summary>
    /// Adds to the hit state gauge with no clamp against maxHitStateGage, then lets the subclass
    /// react to the attacker.
    /// </summary>
    public void BeAttacked(int hitStateGage, ComBSObject attker)
    {
        curHitStateGage += hitStateGage;
 
        OnBeAttacked(attker);
    }
    
    void RMSDisappear(int isShow)
    {
    	// Zero hides the object; any other value shows it.
    	Disappear((isShow == 0) ? false : true);
    }
    
    /// <summary>
    /// Falls back to the main player's sound component when this object has none.
    /// </summary>
    void RMSPlayGameSound(int p_iSoundID)
    {
    	if(m_ComGameSound != null) {
    		m_ComGameSound.PlayGameSound(p_iSoundID);
    	} else {
    		ComBSCharacter mainPlayer = ComBSMainPlayer.root.BSCharacter;
    		mainPlayer.comGameSound.PlayGameSound(p_iSoundID);
    	}
    }
    
	/// <summary>
	/// Fires the current skill's projectile at enemy only when its projectile id is above 0 and it
	/// is applied on an animation event.
	/// </summary>
	protected void RMSFire()
	{
		if(unitSkill.CurSkill != null &&
            unitSkill.CurSkill.DBSkill.Projectile_ID > 0 &&
            unitSkill.CurSkill.DBSkill.Projectile_Apply_Type == DefineGamePlay.SKILL_PROJECTILE_APPLY_TYPE.ANI_EVENT) {
            unitSkill.ApplyProjectile(this, enemy);
        }
	}
}
