/*
 * Drives a defense tower's reaction to damage. On awake it sets its object type, attaches a
 * hit-flash shader component, and registers its die, hit and idle clips on the child Animation
 * when they are missing. It then hooks the child animation-event relay to itself and starts
 * idling. Attacks from layer 11 flash the shader, fire the m_BrokenFunc callback and play the hit
 * clip, while projectile hits do the same without the clip. The RMS-prefixed methods restore idle,
 * spawn the death effect and play a death sound.
 */
using UnityEngine;
using System;
using static DefineGamePlay; // 영웅 모두 사용 

[AddComponentMenu ("BS/Object/ComBSDefenseTowerObject")]
public class ComBSDefenseTowerObject : ComBSStructureObject
{
	ComBSAnimationEventObject ev;
	
	public delegate void DelegateFunc();
	public DelegateFunc m_BrokenFunc;

	ComBSShaderHit m_ShaderHit;

	Animation m_Animation;
	
	public AnimationClip	m_DieAniClip;
	public AnimationClip	m_HitAniClip;
	public AnimationClip	m_IdleAniClip;

	public int              m_DieEffectID;

	/// <summary>
	/// A failed setup terminates the whole application rather than leaving a half-built tower.
	/// </summary>
	private void Awake()
	{
		if( !OnAwake() ) {
			ComNGCApp.root.Terminate();
			return;
		}
	}

	protected override bool OnAwake()
	{
		if( !base.OnAwake() )
			return false;

		// ID Number -------------------------------------
		this.bsOBType = (DefineGamePlay.BS_OBJECT_TYPE.DEFENSE_TOWER);

		m_ShaderHit = gameObject.AddComponent<ComBSShaderHit>();
		if( m_ShaderHit == null )
			return false;

		// Hit-flash strength and duration come from the shared shader settings; failure aborts
		// awake.
		if( !m_ShaderHit.Initialize( NGCDataMgr.Instance.DataVar.shader.beAttackedMaxAlphaIntensity,
                                     NGCDataMgr.Instance.DataVar.shader.beAttackedAlphaTime 
									) )
			return false;
		
		m_Animation = GetComponentInChildren<Animation>();
		// A clip is added only when the Animation has none of that name, so Die, Hit and Idle can
		// play it by name.
		if(m_Animation.GetClip(m_DieAniClip.name) == null) {
			m_Animation.AddClip(m_DieAniClip, m_DieAniClip.name);
		}
		if(m_Animation.GetClip(m_HitAniClip.name) == null) {
			m_Animation.AddClip(m_HitAniClip, m_HitAniClip.name);
		}
		if(m_Animation.GetClip(m_IdleAniClip.name) == null) {
			m_Animation.AddClip(m_IdleAniClip, m_IdleAniClip.name);
		}

		ev = GetComponentInChildren<ComBSAnimationEventObject>();
		if(ev != null) {
			ev.Initialize(this);
		}

		Idle();

		return true;
	}
	
	// 업데이트 -------------------------------------------------
	protected override void OnBeAttacked( ComBSObject attker )
	{
		// Only attackers on layer 11 trigger the flash, callback and hit animation; other
		// attackers are ignored.
		if( attker.gameObject.layer == 11 ) {
			if( m_ShaderHit != null )
			{
				m_ShaderHit.enabled = true ;
			}
			if(m_BrokenFunc != null) {
				m_BrokenFunc();
			}
			Hit();
		}
	}
	
	/// <summary>
	/// Unlike OnBeAttacked, this has no layer check and plays no hit clip.
	/// </summary>
	public void ProjectileAttacked()
	{
		if( m_ShaderHit != null )
		{
			m_ShaderHit.enabled = true ;
		}
		if(m_BrokenFunc != null) {
			m_BrokenFunc();
		}
	}
	
	public void Die()
	{
		if(m_Animation!=null) {
			m_Animation.Play(m_DieAniClip.name);
		}
	}
	
	public void Hit()
	{
		if(m_Animation!=null) {
			m_Animation.Play(m_HitAniClip.name);
		}
	}
	public void Idle()
	{
		if(m_Animation!=null) {
			m_Animation.Play(m_IdleAniClip.name);
		}
	}


	public void RMSDefenseTowerIdle()
	{
		Idle();
	}

	public void RMSDefenseTowerDie()
	{
		SolriRel.FLEffectMgr.Instance.MakeEffect(m_DieEffectID, gameObject, gameObject, null, null, null, false);
	}

	public void RMSDefenseTowerDieSound(int soundID)
	{
		// Falls back to the main player's sound component when this object has none.
		if(m_ComGameSound!=null) {
			m_ComGameSound.PlayGameSound(soundID);
		}
		else {
			ComBSCharacter mainChar = ComBSMainPlayer.root.BSCharacter;
			mainChar.comGameSound.PlayGameSound(soundID);
		}
	}
}
