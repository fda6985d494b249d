/*
 * Static trap component that loops an animation and damages characters that touch it. Awake runs
 * the base setup and creates a BSStaticTrapSkill, terminating the app on failure. Start loads the
 * trap data by m_TrapID, sets the animation clip and speed, and initializes the child hit
 * collider. While the trap is workable and active, Update steps a READY, PLAYING, DELAY loop timed
 * with Time.time, and TrapAttack applies the trap skill to a valid target at most once per attack
 * delay.
 */
using UnityEngine;

[AddComponentMenu("BS/Object/ComBSStaticTrapObject")]
public class ComBSStaticTrapObject : ComBSStructureObject
{
	public enum STATE
	{
		READY,
		PLAYING,
		DELAY
	}
	
	ComBSStaticTrapHitCollider hitCollider;
	
	STATE m_State;
	public int m_TrapID;
	public bool m_isWorkable = false;
	NGCDBStaticTrap m_TrapData;
	Animation m_Animation;
	public AnimationClip m_TrapAniClip;
	float m_AttackTime;
	float m_CheckTime;
	int m_PlayCount;
	bool m_isAdhere;
	bool m_isActive;
	bool m_isAppointedInactive;

	float m_LoopGapTime;
	float m_ClipLength;
	
	BSStaticTrapSkill objSkill;
	public BSStaticTrapSkill ObjSkill { get { return objSkill; } }	
	
	protected override bool OnAwake()
	{
		if(!base.OnAwake()) {
			return false;
		}
		
		OnResetData();
		
		bsOBType = DefineGamePlay.BS_OBJECT_TYPE.STATIC_TRAP;
		
		return true;
	}
	
	protected override bool OnResetData()
	{
		if(!base.OnResetData()) {
			return false;
		}
		
		// A new skill object is created on every reset, and OnAwake's success depends on it.
		unitSkill = CreateSkill();
		if(unitSkill == null) {
			return false;
		}

		return true;
	}
	
	protected BSUnitSkill CreateSkill()
	{
		objSkill = new BSStaticTrapSkill();
		objSkill.Initialize(this);
		return objSkill;
	}
	
	void Awake()
	{
		if(OnAwake() == false) {
			ComNGCApp.root.Terminate();
		}
	}
	
	void Start()
	{
		Startup();
	}

	void Update()
	{
		if(m_isWorkable) {
			if(m_isActive) {
				switch(m_State) {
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
	}
	
	public void RMSActiveTrap()
	{
		ActiveTrap();
	}
	
	public void RMSInactiveTrap()
	{
		InactiveTrap();
	}
	
	/// <summary>
	/// Resets the play count so that the first play waits m_BeginTime counted from this moment.
	/// </summary>
	void ActiveTrap()
	{
		m_PlayCount = 0;
		m_isActive = true;
		m_isAppointedInactive = false;
		m_CheckTime = Time.time;
		m_State = STATE.READY;
	}
	
	/// <summary>
	/// Stops the loop at once; RMSInActive instead defers this to the end of the current play.
	/// </summary>
	void InactiveTrap()
	{
		m_isActive = false;
		m_isAppointedInactive = false;
	}
	
	void Startup()
	{
		m_TrapData = NGCDataMgr.Instance.DBStaticTrapDic.Get(m_TrapID);

		m_Animation = GetComponentInChildren<Animation>();
		if(m_Animation != null) {
			m_Animation.clip = m_TrapAniClip;
			m_Animation[m_TrapAniClip.name].speed = m_TrapData.m_AniSpeed;
		}
		
		hitCollider = GetComponentInChildren<ComBSStaticTrapHitCollider>();
		hitCollider.Initialize(this);
		
		// Playing time of the clip at the data speed plus a 0.1 s margin: a 2 s clip at speed 2
		// gives 1.1 s.
		m_ClipLength = m_TrapAniClip.length * (1.0f / m_TrapData.m_AniSpeed);
		m_ClipLength += 0.1f;
	}	

	void AniPlay()
	{
		// Only the first play after activation waits m_BeginTime; later plays start as soon as the
		// delay ends.
		if(m_PlayCount <= 0) {
			float chkTIme = Time.time - m_CheckTime;
			if(chkTIme < m_TrapData.m_BeginTime) {
				return;
			}
		}
	
		m_PlayCount++;
		if(m_Animation != null) {
			m_Animation.Play();
		}
		m_CheckTime = Time.time;
		m_State = STATE.PLAYING;
	}
	
	void AniStop()
	{
		float chkTIme = Time.time - m_CheckTime;
		if(chkTIme >= m_ClipLength) {
			// The next gap is drawn between the data's minimum and maximum delay.
			m_LoopGapTime = Random.Range(m_TrapData.m_MinDelayTime, m_TrapData.m_MaxDelayTime);
			if(m_Animation != null) {
				m_Animation.Stop();
			}
			if(m_isAppointedInactive == true) {
				InactiveTrap();
			}
			m_CheckTime = Time.time;
			m_State = STATE.DELAY;
		}
	}
	
	void AniDelay()
	{
		float chkTIme = Time.time - m_CheckTime;
		if(chkTIme >= m_LoopGapTime) {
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

	public void TrapAttack(GameObject targetGO, int attackCount)
	{
		if(!m_isWorkable) {
			return;
		}
		
		if(!m_isActive) {
			return;
		}
		
		// Only objects on layer 10 are hit, and only living, non-invincible characters with
		// attackCount 0 or less; hits are spaced by m_AttackDelayTime.
		if(targetGO.layer == 10) {
			ComBSObject targetBS = targetGO.GetComponent<ComBSObject>();
			ComBSCharacter targetChar = targetBS as ComBSCharacter;
			if(targetBS.IsDead == false && targetChar.CheckConditionInvincible() == false) {
				if(attackCount <= 0) {
		            float chkTime = Time.time - m_AttackTime;
		            if(chkTime >= m_TrapData.m_AttackDelayTime) {
		                 // UseSkill selects the skill, so CurSkill below refers to it.
		                 unitSkill.UseSkill(m_TrapData.m_SkillID);
		                 BSSkillFunction.ApplyFunction(this, targetChar, objSkill.CurSkill);

					     BSUtilGamePlay.MakeDmgEffect(gameObject, targetChar.gameObject, null, objSkill.CurSkill);
		                 
		                 m_AttackTime = Time.time;
		            }
		        }
			}
        }
	}
	
	public void TrapFall(GameObject targetGO)
	{
		if(!m_isWorkable) {
			return;
		}
		
		if(!m_isActive) {
			return;
		}
		
		if(targetGO.layer == 10) {
			m_isAdhere = false;
        }
	}
	
	private void RMSActive()
	{
		RMSActiveTrap();
	}
	
	/// <summary>
	/// Marks the trap to deactivate when the current play finishes.
	/// </summary>
	private void RMSInActive()
	{
		m_isAppointedInactive = true;
	}
	
   /// <summary>
   /// Ignores dest and bsSkill and damages the main player by a share of max HP, truncated: 1000
   /// max with 0.15 gives 150.
   /// </summary>
   public override bool Attack(ComBSObject dest, BSSkill bsSkill)
   {
        ComBSCharacter destChar = ComBSMainPlayer.root.BSCharacter;
		int damage = (int)((float)destChar.maxHitPoint * m_TrapData.m_DamagePercent);
		destChar.ChangeHitPoint(-damage);
        NGCUIInGamePanelPlay.CreateHudTextOwnDmg(destChar, damage);
        
        return true;
    }
}
