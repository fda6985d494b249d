/*
 * Turns one body part or weapon of a unit into a hit detector that is switched on during attacks.
 * Initialize needs exactly one of its own collider or a non-empty compoundColliderList, plus a
 * Rigidbody. It makes them kinematic triggers that ignore the owner's hit colliders, switches them
 * off and registers the part with the owner's BSAttackPartList. AttackStart enables the colliders
 * and clears the per-swing target list, and each contact is mapped to a unit and judged until it
 * is accepted once. AttackArea instead checks a sphere around the owner, or in PvP sends a judge
 * request over the network.
 */
using static DefineGamePlay;
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(Rigidbody))]
//무기, 손, 발, 머리 중 하나
[AddComponentMenu("BS/Attack/ComBSAttackPart")]
public class ComBSAttackPart : MonoBehaviour {

    public ATTACK_PART_TYPE attackType;

    private  ComBSUnit owner;

    // part from weapon collider
    public List<BoxCollider> compoundColliderList = new List<BoxCollider>();
    /// <summary>
    /// Targets accepted since the last SetColliderOn, so that one swing does not hit the same unit
    /// twice through another collider or repeated contact.
    /// </summary>
    private List<GameObject> targetList = new List<GameObject>();

	public bool Initialize(ComBSUnit owner, bool isAddToAttackPartList = true)
	{
        this.owner = owner;

        // Both a main collider and compound colliders, or neither, is rejected. The owner is
        // already assigned when false is returned.
        if (collider == null && compoundColliderList.Count == 0)
        {
            return false;
        }
        else if(collider != null && compoundColliderList.Count > 0)
        {
            return false;            
        }

        if (rigidbody == null) return false;

        SetInitValueForCollider();

        SetColliderOff();

        // 공격 파트(ex: LeftHand)는 AttackPartList 에 자기 자신을 추가할 필요 없다.
        if (isAddToAttackPartList)
        {
            owner.AttackPartList.AddAttack(owner, this);
        }

		return true;
	}

    private void SetInitValueForCollider()
    {
        if (collider != null)
        {
            collider.isTrigger = true;
        }

        foreach (BoxCollider subCollider in compoundColliderList)
        {
            subCollider.isTrigger = true;
            subCollider.gameObject.layer = 9;
        }

        // Kinematic, so the part is not moved by physics while its trigger colliders still raise
        // contact events.
        rigidbody.isKinematic = true;

        SetIgnoreCollider(owner);
    }

    private void SetColliderOff()
    {
        // When a main collider is present, the compound list is left untouched; Initialize ensures
        // only one of the two is in use.
        if (collider != null)
        {
            collider.enabled = false;
        }
        else
        {
            foreach (BoxCollider subCollider in compoundColliderList)
            {
                subCollider.enabled = false;
            }
        }
    }

    private void SetColliderOn()
    {
        if (collider != null)
        {
            collider.enabled = true;
        }
        else
        {
            foreach (BoxCollider subCollider in compoundColliderList)
            {
                subCollider.enabled = true;
            }
        }

        // 공격 OnCollider 상태 초기화 하자마자 공격 대상 리스트 초기화
        targetList.Clear();
    }

    //현제 시스템 hit collider라면 피격되면 안된다.
    public void SetIgnoreCollider(ComBSUnit owner)
    {
        // Each of the owner's hit colliders is set to ignore this part's colliders, so a swing
        // cannot register on its own unit.
        foreach (ComBSUnitHitCollider col in owner.ComHitColliders)
        {
            if (collider != null)
            {
                Physics.IgnoreCollision(collider, col.collider);
            }
            else
            {
                foreach (BoxCollider subCollider in compoundColliderList)
                {
                    Physics.IgnoreCollision(subCollider, col.collider);
                }
            }
        }
    }

    public void AttackArea()
    {
        if (DefineNGCGamePlay.IS_PVP())          
        {
            // In PvP only the owner's horizontal facing (forward x and z) is sent, and no local
            // judging or collider switch-off happens in this branch.
            ComNGCNetIFPvPRoot.root.SendColliderJudgeReq(new Vector2(owner.gameObject.transform.forward.x, owner.gameObject.transform.forward.z));
        }
        else
        {
            Collider[] cols = null;

            BSSkill curSkill = owner.UnitSkill.CurSkill;

            // With no current skill, or a skill not applied by collider, there is no area check
            // and the colliders are left as they are.
            if (curSkill == null) return;

            if (curSkill.DBSkill.Apply_Type != SKILL_APPLY_TYPE.COLLIDER) return;

            ComBSCharacter cha = owner as ComBSCharacter;
            if (cha != null)
                cha.StiffTrigger.AddHitCount();

            // 레이어별 합침
            cols = Physics.OverlapSphere(owner.transform.position, curSkill.DBSkill.Attk_Area_Radius, 278528);

            if (cols != null)
            {
                // Results are not added to targetList, so each collider inside the sphere is
                // judged separately.
                foreach (Collider col in cols)
                {
                    GameObject hitObj = ComBSUnitHitCollider.GetOwner(col.gameObject);
                    if (hitObj == null) hitObj = col.gameObject; ;
                    if (owner.gameObject != hitObj)
                    {
                        // 2012-11-04 NGUI Pro 버전 사용으로인한 변경처리
                        ComBSUnitHitCollider hitCol = col.GetComponent<ComBSUnitHitCollider>();
                        ComBSUIHudHitText hitHUD = hitObj.GetComponent<ComBSUIHudHitText>();
                        if (hitCol != null && hitHUD != null && hitCol.HitText != null)
                        {
                            // Before judging, the target's HUD text anchor is moved to the struck
                            // collider's HitText position.
                            hitHUD.target.transform.position = hitCol.HitText.transform.position;
                        }
                        if (BSJudge.JudgeArea(this.owner.gameObject, hitObj, curSkill) && !DefineNGCGamePlay.IS_PVP())
                        {
                            BSUtilGamePlay.MakeDmgEffect(owner.gameObject, hitObj, col.gameObject, curSkill);
                        }
                    }
                }
            }

            // Colliders are switched off after the area check, which ends any AttackStart window
            // for this part.
            SetColliderOff();
        }
    }
    public void AttackStart()
    {
        ComBSCharacter cha = owner as ComBSCharacter;
        // Only characters get AddHitCount; for other unit kinds the cast gives null.
        if (cha != null)
            cha.StiffTrigger.AddHitCount();

        SetColliderOn();
    }
    public void AttackEnd()
    {
        SetColliderOff();
    }

    // Frame based process for multiple collider
    private void OnTriggerEnter(Collider other)
    {
        // GetOwner maps a hit-collider object to its unit; when it returns null, the touched
        // object itself is the target.
        GameObject hitObj = ComBSUnitHitCollider.GetOwner(other.gameObject);
        if (hitObj == null) hitObj = other.gameObject; ;
        this.AttackHit(hitObj, other.gameObject);
    }

    // Physical base process for multiple collider
    private void OnCollisionEnter(Collision collision) 
    {
        GameObject hitObj = ComBSUnitHitCollider.GetOwner(collision.gameObject);
        if (hitObj == null) hitObj = collision.transform.gameObject;
        this.AttackHit(hitObj, collision.gameObject);
    }

    private void AttackHit(GameObject hitObj, GameObject collGO)
    {
        if (this.owner != null)
        {
            BSSkill curSkill = owner.UnitSkill.CurSkill;

            if (!this.ContainTarget(hitObj))
            {
                if (collGO != null)
                {                    
                    ComBSUnitHitCollider hitCol = collGO.GetComponent<ComBSUnitHitCollider>();
                    ComBSUIHudHitText hitHUD = hitObj.GetComponent<ComBSUIHudHitText>();
                    if (hitCol != null && hitHUD != null && hitCol.HitText != null)
                    {
                        hitHUD.target.transform.position = hitCol.HitText.transform.position;
                    }
                }

                // A target is recorded only when Judge accepts it, so a rejected contact can be
                // judged again in the same swing. Damage effects are made only outside PvP.
                if (BSJudge.Judge(this.owner.gameObject, hitObj, curSkill))
                {
                    if (!DefineNGCGamePlay.IS_PVP())
                    {
                        BSUtilGamePlay.MakeDmgEffect(owner.gameObject, hitObj, collGO, curSkill);
                    }

                    this.AddTarget(hitObj);
                }
            }
        }
    }

    private bool ContainTarget(GameObject target)
    {
        // Linear scan using reference comparison.
        foreach (GameObject tempTarget in this.targetList)
        {
            if (tempTarget == target)
            {
                return true;
            }
        }
        return false;
    }

    private void AddTarget(GameObject target)
    {
        this.targetList.Add(target);
    }
}
