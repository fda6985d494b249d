/*
 * Tracks a unit's attack parts by ATTACK_PART_TYPE and switches their hit colliders on and off.
 * Initialize collects every ComBSAttackPart under the owner and has each part initialize itself,
 * which registers it back through owner.AttackPartList.AddAttack. AttackStart enables one or two
 * parts and remembers them in curAttack and curAttack2, so AttackEnd can disable just those.
 * AttackArea forwards an area check to the matching part. The combined HAND_ALL and WEAPON_ALL
 * types are expanded into their left and right parts.
 */
using static DefineGamePlay;
using UnityEngine;
using System.Collections.Generic;
public class BSAttackPartList {
    private Dictionary<ATTACK_PART_TYPE, ComBSAttackPart> attackList = new Dictionary<ATTACK_PART_TYPE, ComBSAttackPart>();
    private ComBSAttackPart curAttack;
    /// <summary>
    /// Second active part, set only for the right side when a combined type starts both hands or
    /// both weapons.
    /// </summary>
    private ComBSAttackPart curAttack2;
    public ComBSAttackPart CurAttack { get { return curAttack; } }

    private ComBSUnit owner;
    private bool isInitialize = false;

    public BSAttackPartList()
    {

    }

    public bool Initialize(ComBSUnit owner)
    {
        // Repeat calls return true without rescanning. If an earlier call failed, isInitialize
        // stays false and the next call scans again.
        if (isInitialize) return true;
        this.owner = owner;

        curAttack = null;

        if (!AddAttacks(this.owner)) return false;

        isInitialize = true;
        return true;
    }

    public void AttackArea(ATTACK_PART_TYPE attckType)
    {
        // 두손 
        if (attckType == ATTACK_PART_TYPE.HAND_ALL )
        {
            if (attackList.ContainsKey(ATTACK_PART_TYPE.HAND_LEFT)) attackList[ATTACK_PART_TYPE.HAND_LEFT].AttackArea();
            if (attackList.ContainsKey(ATTACK_PART_TYPE.HAND_RIGHT)) attackList[ATTACK_PART_TYPE.HAND_RIGHT].AttackArea();
        }

        else if (attackList.ContainsKey(attckType))
        {
            attackList[attckType].AttackArea();
        }
    }

    public void AttackStart(ATTACK_PART_TYPE attckType)
    {
        // 두손
        if (attckType == ATTACK_PART_TYPE.HAND_ALL )
        {
            // Left goes into curAttack and right into curAttack2. A side with no registered part
            // is skipped, and its slot keeps its previous value.
            if (attackList.ContainsKey(ATTACK_PART_TYPE.HAND_LEFT))
            {
                curAttack = attackList[ATTACK_PART_TYPE.HAND_LEFT];
                curAttack.AttackStart();
            }

            if (attackList.ContainsKey(ATTACK_PART_TYPE.HAND_RIGHT))
            {
                curAttack2 = attackList[ATTACK_PART_TYPE.HAND_RIGHT];
                curAttack2.AttackStart();
            }
        }
        else if (attckType == ATTACK_PART_TYPE.WEAPON_ALL )
        {
            if (attackList.ContainsKey(ATTACK_PART_TYPE.WEAPON_LEFT))
            {
                curAttack = attackList[ATTACK_PART_TYPE.WEAPON_LEFT];
                curAttack.AttackStart();
            }

            if (attackList.ContainsKey(ATTACK_PART_TYPE.WEAPON_RIGHT))
            {
                curAttack2 = attackList[ATTACK_PART_TYPE.WEAPON_RIGHT];
                curAttack2.AttackStart();
            }
        }
        else if (attackList.ContainsKey(attckType))
        {
            curAttack = attackList[attckType];
            curAttack.AttackStart();
        }
    }

    public void AttackEnd()
    {
        if (curAttack != null)
        {
            curAttack.AttackEnd();
            curAttack = null;
        }

        if (curAttack2 != null)
        {
            curAttack2.AttackEnd();
            curAttack2 = null;
        }
    }


    public void AttackClearAll()
    {
        foreach (var attack in attackList.Values)
        {
            attack.AttackEnd();
        }

        curAttack = null;
        curAttack2 = null;
    }


    /// <summary>
    /// Disables the active parts' colliders but, unlike AttackEnd, keeps curAttack and curAttack2
    /// set.
    /// </summary>
    public void AttackClear()
    {
        if (curAttack != null) curAttack.AttackEnd();

        if (curAttack2 != null) curAttack2.AttackEnd();
    }

    private bool AddAttacks(ComBSUnit owner)
    {
        ComBSAttackPart[] comAttackList = owner.GetComponentsInChildren<ComBSAttackPart>();

        foreach (var comPart in comAttackList)
        {
            // Stops at the first part whose Initialize fails; parts initialized before it stay
            // registered.
            if (!comPart.Initialize(owner)) return false;
        }

        return true;
    }

    public bool AddAttack(ComBSUnit owner, ComBSAttackPart comAttack)
    {
        // A second part with the same attackType is rejected, and the first one is kept.
        if (attackList.ContainsKey(comAttack.attackType)) return false;

        attackList.Add(comAttack.attackType, comAttack);

        return true;
    }

    public void ChangeAttackPart(ComBSAttackPart part)
    {
        if (attackList.ContainsKey(part.attackType))
        {
            attackList[part.attackType] = part;
        }
        else
        {
            attackList.Add(part.attackType, part);
        }
    }
}
