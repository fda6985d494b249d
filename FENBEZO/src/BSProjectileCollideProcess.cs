/*
 * Routes effect and projectile collision callbacks into BSJudge and chooses the visual that
 * follows. Both Collide overloads go to Judge; the Collision overload passes no collider object,
 * so hit-text placement is skipped for it. A point effect process (FLComEffectProcessPt) is judged
 * and then destroyed whatever the result. It draws a damage effect on success, or an offset one on
 * the castle layer. Other processes judge the target and draw a damage effect only when the
 * skill's main damage value is positive. The BSSkill arrives in the untyped args parameter;
 * anything else makes every path return early.
 */
using UnityEngine;
using SolriRel;

/// <summary>
/// 투사체 등 이펙트용 콜라이드 핸들러
/// </summary>
public class BSProjectileCollideProcess : FLProjectileCollideProcess
{
    /// <summary>
    /// 콜라이더 체크
    /// </summary>
    /// <param name="srcGO"></param>
    /// <param name="other"></param>
    /// <param name="collider"></param>
    /// <param name="effectInfo"></param>
    /// <param name="effectProcess"></param>
    /// <param name="args"></param>
    public override void Collide(GameObject srcGO, GameObject other, Collider collider, FLEffectInfo effectInfo, FLComEffectProcess effectProcess, object args)
    {
        // Passes the collider's own GameObject so that Judge can look for a ComBSUnitHitCollider
        // on it.
        Judge(srcGO, other, collider.gameObject, effectInfo, effectProcess, args);
    }

    public override void Collide(GameObject srcGO, GameObject other, Collision collision, FLEffectInfo effectInfo, FLComEffectProcess effectProcess, object args)
    {
        // Collider를 받아오지 못하였을 때는 기존 OnCollide를 호출하여 데미지 처리를 하도록 변경
        Judge(srcGO, other, null, effectInfo, effectProcess, args);
    }

    public override void CollideExit(GameObject srcGO, GameObject other, FLEffectInfo effectInfo, FLComEffectProcess effectProcess, object args)
    {
        JudgeCollideExit(srcGO, other, effectInfo, effectProcess, args);
    }

    /// <summary>
    /// 판정
    /// </summary>
    /// <param name="srcGO"></param>
    /// <param name="otherGO"></param>
    /// <param name="collGO"></param>
    /// <param name="effectInfo"></param>
    /// <param name="effectProcess"></param>
    /// <param name="args"></param>
    private void Judge(GameObject srcGO, GameObject otherGO, GameObject collGO, FLEffectInfo effectInfo, FLComEffectProcess effectProcess, object args)
    {
        // If args is not a BSSkill, nothing is judged or drawn.
        BSSkill bsSkill = args as BSSkill;

        if (bsSkill == null || otherGO == null)
        {
            return;
        }

        if (effectProcess == null)
        {
            return;
        }

        FLComEffectProcessPt pointEffectProcess = effectProcess as FLComEffectProcessPt;

        GameObject targetGO = otherGO;

        if (pointEffectProcess != null)
        {
            // A self-collision is ignored, and in that case the point effect is not destroyed.
            if (srcGO != targetGO)
            {
                if (BSJudge.Judge(srcGO, targetGO, bsSkill))
                {
                    // 데미지 이펙트 생성
                    pointEffectProcess.MakeDamageEffect();
                }
                else if (otherGO.layer == 21)
                {
                    // 성 Layer
                    FLEffectInfo findEffectInfo = FLEffectMgr.Instance.EffectList.Find(pointEffectProcess.damageEffectIdx);
                    if (findEffectInfo != null)
                        pointEffectProcess.MakeDamageEffect(new Vector3(0, findEffectInfo.damageOffsetY, 0));
                }

                // 삭제
                GameObject.Destroy(pointEffectProcess.gameObject);
            }
        }
        else
        {
            // 명시적으로 NULL을 체크
            if( srcGO != null )
            {
                if( srcGO == targetGO )
                    return;
                
                // Unit targets get hit-text placement and a conditional damage effect. Non-unit
                // targets are judged and the result is discarded.
                ComBSUnit targetBSUnit = targetGO.GetComponent<ComBSUnit>();
                if( targetBSUnit != null )
                {
                    // collGO is null when the call came from the Collision overload.
                    if (collGO != null)
                    {
                        ComBSUnitHitCollider targetBSUnitHitCollider = collGO.GetComponent<ComBSUnitHitCollider>();

                        // 여기는 스킬에 대한 공격 표시 부분
                        ComBSUIHudHitText zlTargetHudHitText = targetGO.GetComponent<ComBSUIHudHitText>();
                        if (targetBSUnitHitCollider != null && zlTargetHudHitText != null && targetBSUnitHitCollider.HitText != null)
                        {
                            // Moves the HUD hit text's target to the struck collider's HitText
                            // anchor before judging, so the text appears at that collider.
                            zlTargetHudHitText.target.transform.position = targetBSUnitHitCollider.HitText.transform.position;
                        }
                    }

                    // 이미 바로 위에서 타겟의 BSUnit 을 가져옴
                    if (BSJudge.Judge(srcGO, targetGO, bsSkill))
                    {
                        // For example, with Effect_Damage_Main 0 the skill is applied but no
                        // damage effect is spawned.
                        if (bsSkill.DBSkill.Effect_Damage_Main > 0)
                        {
                            BSUtilGamePlay.MakeDmgEffect(srcGO, targetGO, collGO, bsSkill);
                        }
                    }
                }
                else
                {
                    BSJudge.Judge(srcGO, targetGO, bsSkill);
                }
            }
        }
    }

    private void JudgeCollideExit(GameObject srcGO, GameObject otherGO, FLEffectInfo effectInfo, FLComEffectProcess effectProcess, object args)
    {
        BSSkill bsSkill = args as BSSkill;

        if (bsSkill == null)
        {
            return;
        }

        if (effectProcess == null)
        {
            return;
        }

        GameObject targetGO = otherGO;

        // Both objects must exist. Hitting oneself is ignored.
        if (srcGO != null && targetGO != null)
        {
            // 버그 방지
            if (srcGO == targetGO)
                return;

            // Only targets with a ComBSUnit are passed to the exit judge.
            ComBSUnit targetBSUnit = targetGO.GetComponent<ComBSUnit>();
            if (targetBSUnit != null)
            {
                BSJudge.JudgeCollideExit(srcGO, targetGO, bsSkill);
            }
        }
    }

    /// <summary>
    /// 지정된 객체를 충돌 리스트에 추가
    /// </summary>
    /// <param name="target"></param>
    /// <param name="effectProcess"></param>
    /// <returns></returns>
    private bool AddCollidedObject(GameObject target, FLComEffectProcess effectProcess)
    {
        // An object already in the list returns false, so each object is recorded once. Objects
        // without a ComBSObject are never recorded.
        if (effectProcess.ContainCollidedObject(target) == true)
        {
            return false;
        }

        ComBSObject bsObject = target.GetComponent<ComBSObject>();

        if (bsObject != null)
        {
            effectProcess.AddCollidedObjectList(target);

            return true;
        }

        return false;
    }
}
