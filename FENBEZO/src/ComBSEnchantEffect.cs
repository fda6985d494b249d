/*
 * Attaches a coloured particle effect to a weapon, chosen by enchant count: effectColor is indexed
 * by the count, and entries with isActive false produce no effect. Attaching is gated by init.
 * Awake sets init only when a prefab and at least one colour exist. A null weapon or an
 * out-of-range count clears it, and nothing sets it again. Callers set the weapon and the count,
 * then call AttachEnchantEffect, which replaces any existing instance.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class EnchantEffectColor
{
	public bool		 isActive;
	public Color	 color = Color.white;
}

public class ComBSEnchantEffect : MonoBehaviour 
{
	public GameObject				 effectPrefab;
	public Vector3					 offSet					= Vector3.zero;
	public List<EnchantEffectColor>  effectColor			= new List<EnchantEffectColor>();

	private int						 enchantCnt;
	private GameObject				 generatedEffect;
	private GameObject				 weaponGO;
	private bool					 init;

	private void Awake()
	{
		if( effectPrefab == null )
		{
			return;
		}

		if( effectColor.Count == 0 )
		{
			return;
		}

		init = true;
	}

	private void OnDestroy()
	{
		weaponGO = null;
	}

	public void SetWeaponGO( GameObject weaponGO_ )
	{
		if( weaponGO_ == null )
		{
			init	= false;
		}

		weaponGO	= weaponGO_;
	}

	public void SetEnchantCnt( int enchantCnt_ )
	{
		enchantCnt	= enchantCnt_;

		// Counts must index effectColor. For example, with 3 colours, counts 0 to 2 work and 3
		// disables attaching for good.
		if( enchantCnt >= effectColor.Count )
		{
			init	= false;
		}
	}

	public void Play()
	{	
		if( generatedEffect != null )
		{
			generatedEffect.SetActive( true );
		}
	}

	public void Stop()
	{
		if( generatedEffect != null )
		{
			generatedEffect.SetActive( false );
		}
	}

	/// <summary>
	/// Deactivates and destroys the instance. The reference is cleared even when there was none.
	/// </summary>
	public void Release()
	{
		Stop();

		if( generatedEffect != null )
		{
			Destroy( generatedEffect );
		}

		generatedEffect = null;
	}

	public void AttachEnchantEffect()
	{
		if( !init )
		{
			return;
		}

		// The old effect is destroyed before the entry is checked, so an inactive entry leaves the
		// weapon with no effect.
		if( generatedEffect != null )
		{
			Release();
		}

		if( effectColor[ enchantCnt ].isActive == false )
		{
			return;
		}

		generatedEffect					= (GameObject)GameObject.Instantiate( effectPrefab );
		ParticleSystem particleSystem	= generatedEffect.GetComponent<ParticleSystem>();
		if( particleSystem != null )
		{
			// The tint applies only when the prefab's root object carries a ParticleSystem.
			particleSystem.startColor	= effectColor[ enchantCnt ].color;
		}

		// Parenting to the weapon and then resetting the local transform places the effect at
		// offSet, with no rotation and unit scale.
		generatedEffect.transform.parent					= weaponGO.transform;
		generatedEffect.transform.localScale				= Vector3.one;
		generatedEffect.transform.localPosition				= Vector3.zero + offSet;
		generatedEffect.transform.localEulerAngles			= Vector3.zero;

		Play();
	}
}
