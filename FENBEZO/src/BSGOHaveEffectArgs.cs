/*
 * Argument objects for status effects on a game object. Each carries a duration, and each subclass
 * constructor sets the effect type (ice, stun, pushed, pulled) plus its own data. The base
 * constructor leaves effectType at its default value.
 */
using UnityEngine;

public class BSGOHaveEffectArgs
{
	public DefineGamePlay.SKILL_EFFECT_TYPE effectType;
	public float time;

	public BSGOHaveEffectArgs(float time)
	{
		this.time = time;		
	}
}

// 상태 이상 이펙트
public class BSGOHaveEffectSlowArgs : BSGOHaveEffectArgs
{
	public float changeValue;
	/// <summary>
	/// The constructor does not set this, so it starts at 0 for the caller to fill in.
	/// </summary>
	public float saveValue; 
	public BSGOHaveEffectSlowArgs(float time, float changeValue) : base(time)
	{
		effectType = DefineGamePlay.SKILL_EFFECT_TYPE.ICE; 
		this.changeValue = changeValue; 
	} 
}

public class BSGOHaveEffectStunArgs : BSGOHaveEffectArgs
{
	public BSGOHaveEffectStunArgs(float time) : base(time)
	{
		effectType = DefineGamePlay.SKILL_EFFECT_TYPE.STUN;
	}
}

public class BSGOHaveEffectBePushedArgs : BSGOHaveEffectArgs
{
	/// <summary>
	/// Curve index and direction are stored as passed; push and pull share the same layout and
	/// differ only in effectType.
	/// </summary>
	public int anicurveIdx ;
	public Vector3 dir;

	public BSGOHaveEffectBePushedArgs(float time, int anicurveIdx, Vector3 dir) : base(time)
	{
		effectType = DefineGamePlay.SKILL_EFFECT_TYPE.BE_PUSHED;
		this.anicurveIdx = anicurveIdx;
		this.dir = dir;
	}
}

public class BSGOHaveEffectBePulledArgs : BSGOHaveEffectArgs
{
	public int anicurveIdx ;
	public Vector3 dir;

	public BSGOHaveEffectBePulledArgs(float time, int anicurveIdx, Vector3 dir) : base(time)
	{
		effectType = DefineGamePlay.SKILL_EFFECT_TYPE.BE_PULLED;
		this.anicurveIdx = anicurveIdx;
		this.dir = dir;
	}
}
