using System;

[Serializable]
public class NGCDBStaticTrap
{
	public int m_TrapID;
	public int m_SkillID;
	public float m_AniSpeed;
	public float m_BeginTime;
	public float m_MinDelayTime;
	public float m_MaxDelayTime;
	public float m_AttackDelayTime;
	public float m_DamagePercent;
}
