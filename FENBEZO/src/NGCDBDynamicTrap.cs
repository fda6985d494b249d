/*
 * Serializable dynamic trap row: trap and skill IDs, minimum and maximum delay times, cooldown,
 * attack range, rotation angle bounds with a rotate flag, damage percent and an attack delay time.
 */
using UnityEngine;
using System;

[Serializable]
public class NGCDBDynamicTrap
{
	public int m_TrapID;
	public int m_SkillID;
	public float m_MinDelayTime;
	public float m_MaxDelayTime;
	public float m_CoolTime;
	public float m_AttackRange;
	public int m_RotateMinAngle;
	public int m_RotateMaxAngle;
	public bool m_isRotate;
    public float m_DamagePercent;
    public float m_AttackDelayTime;
}
