/*
 * Runs a trap that jumps to a random spot near the main player and plays its clip over and over.
 * While workable and active, Update cycles READY to PLAYING to DELAY: Play moves the trap and
 * starts the clip, Stop waits the clip length plus 0.1 s and picks a random delay, and Delay waits
 * that out. Deactivating starts a cooldown taken from the trap's database row, and activation is
 * refused until it ends. Hits reported by the child hit collider deal skill damage to layer-10
 * characters, throttled by an attack delay.
 */
using UnityEngine;
using System;
using static DefineGamePlay; // 영웅 모두 사용 

[AddComponentMenu ("BS/Object/ComBSDynamicTrapObject")]
public class ComBSDynamicTrapObject : ComBSStructureObject
{
	private ComBSDynamicTrapHitCollider hitCollider;

	public int         m_TrapID;
	public bool        m_isWorkable;
	private NGCDBDynamicTrap  m_TrapData;
	private ComBSObject m_TargetObject;
	private Animation m_Animation;
	public AnimationClip m_TrapAniClip;  // 함정 활성화
	private float m_AttackTime;
	
	public enum STATE {
		READY,
		PLAYING,
		DELAY
	}
	private STATE m_State;
	
	private float m_CheckTime;
	private int m_PlayCount;
	
	private bool m_isAdhere;
	private bool m_isActive;
	/// <summary>
	/// Set by RMSInActive so the trap deactivates after the current clip ends instead of at once.
	/// </summary>
	private bool m_isAppointedInactive;
	private float m_LoopGapTime;
	private float m_ClipLength;
	
	private float m_CoolTime;
	private bool m_isCoolTime;
	
	private BSDynamicTrapSkill objSkill;
	public BSDynamicTrapSkill ObjSkill{get{return objSkill;}}

	protected override bool OnAwake()
	{
		if( !base.OnAwake() )
			return false;
		
		OnResetData();
		
		// ID Number -------------------------------------
		this.bsOBType = (DefineGamePlay.BS_OBJECT_TYPE.DYNAMIC_TRAP);
		
		return true;
	}
	
	protected override bool OnResetData()
	{
		if( !base.OnResetData() )
			return false;
		
		// The trap skill is stored both in the base unitSkill slot and in objSkill, which ObjSkill
		// exposes.
		unitSkill = CreateSkill(); // unitSkill 데이터 만들기.   // 데이터 초기화시 unitSkill을 설정하여서 override하여 사용하기 바람
		if( unitSkill == null )
			return false;
		
		// BS 객체만 사용하는 변수은 상위클래스를 이용하여서 여기서 정의해서 쓰시요.

		return true;
	}
	
	protected BSUnitSkill CreateSkill()
	{
		objSkill = new BSDynamicTrapSkill();
		objSkill.Initialize(this);
		return objSkill;
	}
	
	// 업데이트 -------------------------------------------------
	private void Awake()
	{
		if( !OnAwake() ) {
			ComNGCApp.root.Terminate();
			return;
		}
	}

	private void Start()
	{
		Startup();
	}
	
	private void Update()
	{
		// Cooldown takes precedence: no state step runs until CoolTime clears the flag.
		if(m_isCoolTime) {
			CoolTime();
			return;
		}

		if(m_isWorkable&&m_isActive) {
			switch (m_State) {
			case STATE.READY :
				Play();
				break;
			case STATE.PLAYING :
				Stop();
				break;
			case STATE.DELAY :
				Delay();
				break;
			}
		}
	}

	void RMSActiveTrap()
	{
		ActiveTrap();
	}
	
	void RMSInactiveTrap()
	{
		InactiveTrap();
	}
	/// <summary>
	/// Ignored during cooldown; otherwise it resets the play count and any pending deactivation and
	/// restarts the cycle at READY.
	/// </summary>
	void ActiveTrap()
	{
		if(m_isCoolTime) {
			return;
		}
		
		m_PlayCount = 0;
		m_isActive = true ;
		m_isAppointedInactive = false;
		m_CheckTime = Time.time;
		m_State = STATE.READY;
	}
	
	void InactiveTrap()
	{
		m_isActive = false;
		m_isAppointedInactive = false;
		// Deactivation always starts the cooldown, timed from now.
		m_isCoolTime = true;
		m_CoolTime = Time.time;
	}
	
	private void Startup()
	{
		// Trap tuning (range, angles, delays, cooldown, damage) comes from the database row keyed
		// by m_TrapID.
		m_TrapData = NGCDataMgr.Instance.DBDynamicTrapDic.Get(m_TrapID);
		m_Animation = GetComponentInChildren<Animation>();
		if(m_Animation != null) {
			m_Animation.clip = m_TrapAniClip;
		}

		// The target is fixed at startup to the main player's character.
		ComBSCharacter mainPlayer = ComBSMainPlayer.root.BSCharacter;
		m_TargetObject = mainPlayer;

		hitCollider = GetComponentInChildren<ComBSDynamicTrapHitCollider>();
		hitCollider.Initialize(this);
		
		// Stop waits this padded length; for example, a 1.5 s clip gives 1.6 s.
		m_ClipLength = m_TrapAniClip.length;
		m_ClipLength += 0.1f;
	}

	void AniPlay()
	{
		m_PlayCount++;	
		
		//위치 조정
		float tmpX = UnityEngine.Random.Range(-1.0f,1.0f);
		float tmpZ = UnityEngine.Random.Range(-1.0f,1.0f);
		Vector3 tmpDir = new Vector3(tmpX,0f,tmpZ);
		float posRange = UnityEngine.Random.Range(0,m_TrapData.m_AttackRange);
		int angle = UnityEngine.Random.Range(m_TrapData.m_RotateMinAngle,m_TrapData.m_RotateMaxAngle);

		// The offset is a random horizontal direction scaled by a random distance between 0 and
		// m_AttackRange; for example, direction (0.5, 0, -0.5) with posRange 2 puts the trap 2
		// units from the player.
		transform.position = m_TargetObject.transform.position + tmpDir.normalized * posRange;
		if(m_TrapData.m_isRotate) {
			// Replaces the current rotation with a turn around the world up axis.
			transform.rotation = Quaternion.AngleAxis(angle, Vector3.up);
		}
		if(m_Animation != null) {
			m_Animation.Play();
		}
		
		m_CheckTime = Time.time;
		m_State = STATE.PLAYING;
	}
	
	void AniStop()
	{
		float elapsedTime = Time.time - m_CheckTime;
		
		if(elapsedTime >= m_ClipLength) {
			m_LoopGapTime = UnityEngine.Random.Range(m_TrapData.m_MinDelayTime, m_TrapData.m_MaxDelayTime);
			if(m_Animation != null) {
				m_Animation.Stop();
			}
			// A pending deactivation is applied only here, after the clip, so the trap goes into
			// cooldown at the end of a play.
			if(m_isAppointedInactive) {
				InactiveTrap();
			}
			
			m_CheckTime = Time.time;
			m_State = STATE.DELAY;
		}
	}
	
	void AniDelay()
	{
		float elapsedTime = Time.time - m_CheckTime;
		
		if(elapsedTime >= m_LoopGapTime) {
			m_CheckTime = Time.time;
			m_State = STATE.READY;
		}
	}
	
	void Play()
	{
		AniPlay();
	}
	
	void Stop()
	{
		AniStop();
	}
	
	void Delay()
	{
		AniDelay();
	}
	
	void CoolTime()
	{
		if(m_isCoolTime) {
			float tmpTime = Time.time-m_CoolTime;
			// Example: deactivated at t=10 with m_CoolTime 5, the flag clears on the first frame
			// at or after t=15.
			if(tmpTime >= m_TrapData.m_CoolTime) {
				m_isCoolTime = false;
			}
		}
	}

	public void TrapAttack(GameObject targetGO, int attackCount)
	{
		// Hits count only while the trap is workable and active, and only on layer-10 objects.
		if(!m_isWorkable||!m_isActive) {
			return;
		}

		if(targetGO.layer == 10) {
			ComBSObject target = targetGO.GetComponent<ComBSObject>();
			ComBSCharacter bsChar = target as ComBSCharacter;
			// Damage needs a live, non-invincible target and an attackCount at or below zero.
			if(!target.IsDead&&!bsChar.CheckConditionInvincible()&&attackCount<=0) {
				// At most one hit per m_AttackDelayTime seconds; m_AttackTime starts at zero, so
				// the first hit passes once that much game time has run.
				float tmpTime=Time.time-m_AttackTime;
				if(tmpTime>=m_TrapData.m_AttackDelayTime) {
					// 데이지 데미지
					unitSkill.UseSkill(m_TrapData.m_SkillID);
					BSSkillFunction.ApplyFunction(this, bsChar, objSkill.CurSkill);
					BSUtilGamePlay.MakeDmgEffect(
						gameObject, 
						bsChar.gameObject, 
						null, // message name , 이 스킬의 이팩트 타입이 SUMMON_OBJECT ,이팩트 이름으로 보내는 메시지  
						objSkill.CurSkill );

					m_AttackTime = Time.time;
				}
			}
		}
	}

	public void TrapFall(GameObject targetGO)
	{
		if(!m_isWorkable||!m_isActive) {
			return;
		}
		
		if(targetGO.layer == 10) {
			m_isAdhere = false;
		}
	}

	public override bool Attack( ComBSObject dest,BSSkill bsSkill )
	{
		ComBSCharacter mainPlayer = ComBSMainPlayer.root.BSCharacter;
		// Damage ignores dest and bsSkill: it is m_DamagePercent of the main player's max HP,
		// truncated, so 1000 max HP at 0.05 gives 50.
		int dmg = (int)(mainPlayer.maxHitPoint * m_TrapData.m_DamagePercent);
		
		mainPlayer.ChangeHitPoint( -dmg, false, 0 );
		
		NGCUIInGamePanelPlay.CreateHudTextOwnDmg( mainPlayer, dmg );
		
		return true;
	}
	
	/// <summary>
	/// RMSActive starts the trap at once, while RMSInActive only schedules deactivation for the end
	/// of the current clip.
	/// </summary>
	private void RMSActive()
	{
		RMSActiveTrap();
	}
	
	private void RMSInActive()
	{
		m_isAppointedInactive = true;
	}


}
