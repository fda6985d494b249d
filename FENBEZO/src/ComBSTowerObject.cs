/*
 * Tower component that aims a turret at the main player and attacks in two steps. Awake runs the
 * base setup, creates a BSTowerSkill, initializes a child animation event object and collects the
 * child collider objects. Start loads the tower data by m_TowerID and targets the main player
 * character. TowerAttackReady plays a ready effect and arms the tower; TowerAttack then uses the
 * skill if the target is still in range, and disarms it either way.
 */
using UnityEngine;
using SolriRel;
using System.Collections.Generic;

[AddComponentMenu("BS/Object/ComBSTowerObject")]
public class ComBSTowerObject : ComBSStructureObject
{
	ComBSAnimationEventObject ev;
	
	public int m_TowerID;
	public bool m_isWorkable;
	NGCDBTower m_TowerData;
	public GameObject m_TurretObject;
	ComBSObject m_TargetObject;
	float m_AttackTime;
	float m_DelayTime;
	int m_AttackCount;
	bool m_isReady;
	
	BSTowerSkill objSkill;
    public BSTowerSkill ObjSkill { get { return objSkill; } }   
    
	protected override bool OnAwake()
	{
		if(!base.OnAwake()) {
			return false;
		}
		
		OnResetData();
		
		ev = GetComponentInChildren<ComBSAnimationEventObject>();
		
		if(ev != null) {
			ev.Initialize(this);
		}
		
		// GetComponentsInChildren also returns this object's own colliders.
		Collider[] cols = GetComponentsInChildren<Collider>();
		if(cols.Length > 0) {
			if(m_ChildColliderObjects == null) {
				m_ChildColliderObjects = new List<GameObject>();
			}
			
			foreach(Collider col in cols) {
				m_ChildColliderObjects.Add(col.gameObject);
			}
		}
		
		bsOBType = DefineGamePlay.BS_OBJECT_TYPE.TOWER;
		
		return true;
	}
	
    protected override bool OnResetData()
    {
        if(!base.OnResetData()) {
            return false;
        }
        
        unitSkill = CreateSkill();
        if(unitSkill == null) {
            return false;
        }

        return true;
    }
    
    protected BSUnitSkill CreateSkill()
    {
        objSkill = new BSTowerSkill();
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
		Turn();
	}
	
	void RMSTowerAttackReady()
	{
		TowerAttackReady();
	}
	
	void RMSTowerAttack()
	{
		TowerAttack();
	}
	
	void Startup()
	{
		m_TowerData = NGCDataMgr.Instance.DBTowerDic.Get(m_TowerID);
		
		ComBSCharacter playerChar = ComBSMainPlayer.root.BSCharacter;

		m_TargetObject = playerChar;
	}
	
	void Turn()
	{
		if(!m_isWorkable) {
			return;
		}
	
		// Only TARGET-type towers turn, and only while the target is within attack range.
		if(m_TargetObject != null && m_TowerData.m_TowerType == DefineNGCGamePlay.TowerType.TARGET) {
			float dist = Vector3.Distance(m_TargetObject.transform.position, transform.position);
			if(dist <= m_TowerData.m_AttackRange) {
				if(m_TurretObject != null) {
					m_TurretObject.transform.LookAt(m_TargetObject.transform);
				}
			}
		}
	}
	
	void TowerAttackReady()
	{
		if(!m_isWorkable) {
			return;
		}
	
		if(!m_isReady) {
			if(m_TargetObject != null) {
				float dist = Vector3.Distance(m_TargetObject.transform.position, transform.position);
				if(dist <= m_TowerData.m_AttackRange) {
					// The first ready is immediate; later ones wait for the random delay drawn at
					// the previous ready, e.g. min 2 and max 4 might give 3.1 s.
					if(m_AttackCount > 0) {
			            float chkTime = Time.time - m_AttackTime;
			            if(chkTime < m_DelayTime) {
			            	return;
			            }
			        }
					
					FLEffectMgr.Instance.MakeEffect(
						m_TowerData.m_ReadyEffectID,
						gameObject,
						gameObject,
						null,
						null,
						null,
						false
					);
					
					
					// Timing starts at the ready, not at the attack.
					m_AttackTime = Time.time;
					m_DelayTime = Random.Range(m_TowerData.m_MinDelayTime, m_TowerData.m_MaxDelayTime);
					m_AttackCount++;

					m_isReady = true;
				}
			}
		}
	}
	
	void TowerAttack()
	{
		if(!m_isWorkable) {
			return;
		}
		
		if(m_isReady) {
			if(m_TargetObject != null) {
				float dist = Vector3.Distance(m_TargetObject.transform.position, transform.position);
				if(dist <= m_TowerData.m_AttackRange) {
					// Enemy is set before UseSkill, so RMSFire aims a projectile at this target.
					Enemy = m_TargetObject;
					if(Enemy != null) {
				        unitSkill.UseSkill(m_TowerData.m_SkillID);	
					}
				}
			}
	
			// Cleared even when the target has left range, so every attack needs a new ready.
			m_isReady = false;
		}
	}
	
    /// <summary>
    /// Same percent-of-max-HP damage to the main player as the trap, ignoring dest and bsSkill.
    /// </summary>
    public override bool Attack(ComBSObject dest, BSSkill bsSkill)
    {
        ComBSCharacter destChar = ComBSMainPlayer.root.BSCharacter;
		int damage = (int)((float)destChar.maxHitPoint * m_TowerData.m_DamagePercent);
		destChar.ChangeHitPoint(-damage);
        NGCUIInGamePanelPlay.CreateHudTextOwnDmg(destChar, damage);
        
        return true;
    }
    
    private void RMSActive()
    {
   	    // Plays or stops the legacy animation component only while the tower is workable.
   	    if(animation != null && m_isWorkable) {
			animation.Play();
		}
    }
    
    private void RMSInActive()
    {
   	    if(animation != null && m_isWorkable) {
			animation.Stop();
		}
    }
}
