/*
 * Decides whether a skill hit from a source object lands on a target and, if it does, applies it
 * or forwards it. In PvP nothing is applied locally: only the local player's character sends a
 * collider judge request over the PvP network interface, for an enemy unit or for a tower. Outside
 * PvP, character-on-monster and monster-on-character hits run BSSkillFunction.ApplyFunction after
 * dead and invincible checks, and some other targets only get a plain Attack call. A true result
 * means a skill was applied or a request was sent. Callers such as BSProjectileCollideProcess use
 * that result to spawn damage effects. JudgeArea puts a view-angle check in front of Judge,
 * JudgeCollideExit handles monster skills when a collision ends, and JudgeProjectile applies tower
 * and monster projectile hits, then explodes and despawns the projectile.
 */
using UnityEngine;


public class BSJudge
{
    /// <summary>
    /// 스킬 판정
    /// </summary>
    /// <param name="srcGO"></param>
    /// <param name="targetGO"></param>
    /// <param name="bsSkill"></param>
    /// <returns></returns>
    public static bool Judge(GameObject srcGO, GameObject targetGO, BSSkill bsSkill)
    {
        // In PvP no damage is applied here. The result only reports whether a judge request went
        // to the server.
        if (DefineNGCGamePlay.IS_PVP() == true)
        {
            // A source without a ComBSPvPCharater component falls through to the final false.
            ComBSPvPCharater pvpChar = srcGO.GetComponent<ComBSPvPCharater>();
            // 내가, pvp 캐릭터에 대한 경우
            if (pvpChar != null)
            {
                // 상대가 PvP 캐릭터인 경우
                if (targetGO.layer == 10)
                {
                    // The opponent's team and its player UID, which identifies it in the request,
                    // come from its PvP character component.
                    ComBSPvPCharater pair = targetGO.GetComponent<ComBSPvPCharater>();

                    // 같은 팀이 아니고, 내 캐릭터일 경우만 메시지를 보낸다
                    if (pvpChar.Team != pair.Team && pvpChar.BSCharacter == ComBSMainPlayer.root.BSCharacter)
                    {
                        // The facing direction is flattened onto the XZ plane. For example,
                        // forward (0.6, 0.2, 0.8) is sent as (0.6, 0.8).
                        ComNGCNetIFPvPRoot.root.SendColliderJudgeReq(torromex.OBJECT_TYPE.OBJECT_TYPE_UNIT, pair.PlayerInfo.UID, new Vector2(pvpChar.gameObject.transform.forward.x,pvpChar.gameObject.transform.forward.z) ,bsSkill);

                        return true;
                    }
                }
                else if (targetGO.layer == 14)    // 상대 타워 판정
                {
                    // The hit counts only when the struck object is not the local team's tower.
                    // The request then names the enemy tower by its TeamType cast to int, not by
                    // the struck object.
                    if (NGCPvPMgr.Instance.InGame.GetMyTower() != targetGO.gameObject)
                    {
                        ComNGCNetIFPvPRoot.root.SendColliderJudgeReq(torromex.OBJECT_TYPE.OBJECT_TYPE_TOWER, (int)NGCPvPMgr.Instance.InGame.GetEnemyTower().TeamType, new Vector2(pvpChar.gameObject.transform.forward.x, pvpChar.gameObject.transform.forward.z), bsSkill);
                        
                        return true;
                    }
                }
            }
        }

        else
        {
            // Outside PvP only objects with a ComBSObject can deal skill hits. Any other source
            // returns false.
            ComBSObject src = srcGO.GetComponent<ComBSObject>();
            if (src != null)
            {
                // PC 라면
                if (src.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
                {
                    // The cast assumes that an object of type CHARCTER is a ComBSCharacter.
                    ComBSCharacter srcCharacter = src as ComBSCharacter;

                    ComBSObject targetObject = targetGO.GetComponent<ComBSObject>();

                    // PC가 몬스터를 때렸을 때
                    if (targetObject == null)
                    {
                        return false;
                    }

                    // Dead targets are skipped, so no skill is applied to them and the caller
                    // shows no damage effect.
                    if (targetObject.IsDead)
                    {
                        return false;
                    }

                    if (targetObject.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.MONSTER)
                    {
                        ComBSMonster targetMonser = targetObject as ComBSMonster;
                        // 무적상태 
                        if (targetMonser.CheckConditionInvincible())
                        {
                            return false;
                        }

                        // The skill's effect goes from the character to the monster. Returning
                        // true tells the caller to show a damage effect.
                        BSSkillFunction.ApplyFunction(srcCharacter, targetMonser, bsSkill);

                        return true;
                    }
                    else
                    {
                        // A non-monster target that is a ComBSGameObject with isDestory set only
                        // gets a plain Attack with no skill. This path still ends in false, so the
                        // caller spawns no damage effect.
                        ComBSGameObject targetGameObject = targetObject as ComBSGameObject;
                        if (targetGameObject != null && targetGameObject.isDestory == true)
                        {
                            src.Attack(targetGameObject, null);
                        }
                    }
                }

                // 몬스터라면
                else if (src.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.MONSTER)
                {
                    // This mirrors the character branch with the roles swapped: a monster source
                    // may only apply skills to characters.
                    ComBSMonster srcMonster = src as ComBSMonster;

                    ComBSObject targetObject = targetGO.GetComponent<ComBSObject>();

                    // 몬스터가 캐릭터를 때렸을 때
                    if (targetObject == null)
                    {
                        return false;
                    }

                    if (targetObject.IsDead)
                    {
                        return false;
                    }

                    if (targetObject.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
                    {
                        ComBSCharacter targetCharacter = targetObject as ComBSCharacter;

                        // 무적상태 
                        if (targetCharacter.CheckConditionInvincible())
                        {
                            return false;
                        }

                        // True lets the caller draw the damage effect on the character.
                        BSSkillFunction.ApplyFunction(srcMonster, targetCharacter, bsSkill);

                        return true;
                    }
                    else if (targetObject.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.DEFENSE_TOWER)
                    {
                        // A defense tower hit by a monster skill only takes a plain Attack, and
                        // the method still returns false.
                        ComBSDefenseTowerObject targetDefenseTowerObject = targetObject as ComBSDefenseTowerObject;

                        if (targetDefenseTowerObject != null)
                        {
                            src.Attack(targetDefenseTowerObject, null);
                        }
                    }
                }
            }
        }

        // Reached in every case that neither applied a skill nor sent a PvP request, including the
        // Attack-only branches.
        return false;
    }

    /// <summary>
    /// 스킬 판정 OnCollideExit 전용
    /// </summary>
    /// <param name="srcGO"></param>
    /// <param name="targetGO"></param>
    /// <param name="bsSkill"></param>
    /// <returns></returns>
    public static bool JudgeCollideExit(GameObject srcGO, GameObject targetGO, BSSkill bsSkill)
    {
        // OnCollideExit는 NetworkView에 동기화 되지 않는다.
        ComBSObject src = srcGO.GetComponent<ComBSObject>();
        // Only monster sources act when a collision ends. Characters and other sources return
        // false.
        if( src != null )
        {
            // 몬스터라면
            if (src.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.MONSTER)
            {
                ComBSMonster srcMonster = src as ComBSMonster;

                ComBSObject targetObject = targetGO.GetComponent<ComBSObject>();

                if (targetObject.IsDead)
                {
                    return false;
                }

                if (targetObject.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
                {
                    ComBSCharacter targetCharacter = targetObject as ComBSCharacter;

                    // A fourth argument of true is passed here, which Judge never does. No
                    // invincibility check runs on this path.
                    BSSkillFunction.ApplyFunction(srcMonster, targetCharacter, bsSkill, true);

                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 판정 - 범위
    /// </summary>
    /// <param name="srcGO"></param>
    /// <param name="targetGO"></param>
    /// <param name="bsSkill"></param>
    /// <returns></returns>
    public static bool JudgeArea(GameObject srcGO, GameObject targetGO, BSSkill bsSkill)
    {
        // For example, with Attk_Area_Angle 60, a target 45 degrees off the source's look
        // direction goes on to Judge. A target at 70 degrees returns false without calling Judge.
        // The limit is inclusive.
        float angle = SolriRel.MyMath.GetAngleFromObjectLookToOjbect(srcGO.transform, targetGO.transform);

        if (angle <= bsSkill.DBSkill.Attk_Area_Angle)
        {
            return Judge(srcGO, targetGO, bsSkill);
        }

        return false;
    }

    public static bool JudgeProjectile(GameObject srcGO, GameObject targetGO, BSSkill bsSkill, Collider collider)
    {
        // Only sources with a ComBSProjectile are handled. A projectile owned by anything other
        // than a tower or monster returns false and stays untouched.
        ComBSProjectile proj = srcGO.GetComponent<ComBSProjectile>();

        if (proj != null)
        {
            // 타워와 몬스터의 투사체만 처리
            if (proj.Owner.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.TOWER
                || proj.Owner.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.MONSTER)
            {
                // A target without a ComBSObject still reaches the explosion and despawn below, so
                // any such collision uses up the projectile.
                ComBSObject target = targetGO.GetComponent<ComBSObject>();
                if (target != null)
                {
                    // Dead, tower and monster targets return before the explosion, so the
                    // projectile is neither exploded nor despawned here.
                    if (target.IsDead)
                    {
                        return false;
                    }

                    //목표물이 타워라면 판정하지 않음
                    if (target.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.TOWER)
                    {
                        return false;
                    }

                    //목표물이 몬스터라면 판정하지 않음
                    if (target.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.MONSTER)
                    {
                        return false;
                    }

                    if (target.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
                    {
                        ComBSCharacter player = target as ComBSCharacter;
                        // 무적상태 
                        if (player.CheckConditionInvincible() == true)
                        {
                            // 플레이어에게 데미지 및 효과 처리 X
                            // 투사체 폭발 처리는 O
                        }
                        else
                        {
                            BSSkillFunction.ApplyFunction(proj.Owner, player, bsSkill);
                        }
                    }
                    else if (target.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.DEFENSE_TOWER)
                    {
                        ComBSDefenseTowerObject targetDefenseTowerObject = target as ComBSDefenseTowerObject;

                        if (targetDefenseTowerObject != null)
                        {
                            // Defense towers go through ProjectileAttacked instead of the skill
                            // function.
                            targetDefenseTowerObject.ProjectileAttacked();
                        }
                    }
                }

                // 투사체용 파괴 연출
                proj.Explosion(targetGO.gameObject, collider);

                // 투사체 제거
                BSProjectilePoolMgr.Instance.Despawn(proj.srcName, proj.transform);

                // Returns true even when no damage was applied, for example for an invincible
                // character or an object with no ComBSObject.
                return true;
            }
        }

        return false;
    }
}
