/*
 * Draws line-renderer chains between pairs of registered monster objects and damages the main
 * player on contact. Objects are registered with AddGameObject, then MakeChain destroys the old
 * chains and builds one BSMonsterChain per unordered pair. Each frame, UpdateChain moves each
 * line's ends to the monsters' chain anchors and hides the line beyond the configured cut
 * distance. ChainCollision then raycasts each visible chain against the player's hit colliders and
 * applies a throttled attack, and Clear removes both chains and points.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BSMonsterChain
{
	/// <summary>
	/// Each chain owns one line object, created on the first MakeChain call; once it exists, any
	/// later MakeChain call on the same instance returns false.
	/// </summary>
	GameObject		m_ChainObjet			= null;
	LineRenderer	m_Renderer				= null;
	Animation		m_Animation				= null;
	
	GameObject		m_StartObject			= null;
	GameObject		m_TargetObject			= null;
	/// <summary>
	/// The anchors come from each monster's chainInfo, and the line is drawn between them, while
	/// collision uses the monster root positions instead.
	/// </summary>
	GameObject		m_StartChainObject		= null;
	GameObject		m_TargetChainObject		= null;
	
	ComBSMonster	m_StartComObject		= null;
	ComBSMonster	m_TargetComObject		= null;

	/// <summary>
	/// Active and Inactive set this flag, and ChainCollision tests only a visible chain.
	/// </summary>
	bool			m_isEnable				= false;
	
	/// <summary>
	/// This holds the time of the last attack and starts at creation time, so the first hit also
	/// waits the full delay.
	/// </summary>
	float			m_AttackTime			= 0;
	
	/// <summary>
	/// The call returns false if either point is missing, either object lacks ComBSMonster, the two
	/// material IDs differ (one material covers the whole line) or the ID is past the material
	/// list; the half-built object is then left for the caller to destroy.
	/// </summary>
	public bool MakeChain(BSMonsterChainGroup.PointInfo startInfo, BSMonsterChainGroup.PointInfo targetInfo)
	{
		if( startInfo != null && targetInfo != null && startInfo.go != null && targetInfo.go != null && !m_ChainObjet )
		{
			string name = string.Format("Chain_{0}_{1}", startInfo.go.GetInstanceID(), targetInfo.go.GetInstanceID());
			
			m_ChainObjet = new GameObject(name);
			
			m_StartObject = startInfo.go;
			m_StartComObject = startInfo.go.GetComponent<ComBSMonster>();
			if(m_StartComObject != null)
			{
				m_StartChainObject = m_StartComObject.chainInfo.chainPositionGO;
			}
			else
				return false;
			
			m_TargetObject = targetInfo.go;
			m_TargetComObject = targetInfo.go.GetComponent<ComBSMonster>();
			if(m_TargetComObject != null)
			{
				m_TargetChainObject = m_TargetComObject.chainInfo.chainPositionGO;
			}
			else
				return false;
			
			m_Renderer = m_ChainObjet.AddComponent<LineRenderer>();
			if( m_Renderer != null )
			{
				if(startInfo.materialID != targetInfo.materialID)
					return false;
				if(NGCDataMgr.Instance.DataVar.chainInfo.chainMaterialList.Count <= startInfo.materialID)
					return false;
				
				Material material = NGCDataMgr.Instance.DataVar.chainInfo.chainMaterialList[startInfo.materialID];
				float startWidth = NGCDataMgr.Instance.DataVar.chainInfo.chainStartWidth;
				float endWidth = NGCDataMgr.Instance.DataVar.chainInfo.chainEndWidth;
				
				m_Renderer.material = material;
				m_Renderer.SetColors(Color.white, Color.white);
				m_Renderer.SetWidth(startWidth, endWidth);

				Active();
			}
			else
				return false;
			
			m_Animation = m_ChainObjet.AddComponent<Animation>();
			if( m_Animation != null )
			{
				AnimationClip clip = NGCDataMgr.Instance.DataVar.chainInfo.chainAnimationClip;
				
				m_Animation.AddClip(clip, clip.name);
				m_Animation.clip = clip;
				m_Animation.Play(clip.name);
			}
			else
				return false;
			
			m_AttackTime = Time.time;
			
			return true;
		}
		return false;
	}
	
	public void UpdateChain()
	{
		if( m_StartObject != null && m_TargetObject != null )
		{
			Vector3 startPos = m_StartChainObject.transform.position;
			Vector3 targetPos = m_TargetChainObject.transform.position;
			m_Renderer.SetPosition( 0, startPos );
			m_Renderer.SetPosition( 1, targetPos );

			// For example, with a cut distance of 10, anchors 8 apart show the line and anchors 12
			// apart hide it, which also turns off collision.
			if( ( targetPos - startPos ).magnitude <= NGCDataMgr.Instance.DataVar.chainInfo.chainCutDistance ) Active();
			else Inactive();
		}
	}
	
	public void Destory()
	{
		UnityEngine.Object.Destroy( m_ChainObjet );
	}
	
	void Active()
	{
		m_Renderer.enabled = true;
		m_isEnable = true;
	}
	
	void Inactive()
	{
		m_Renderer.enabled = false;
		m_isEnable = false;
	}
	
	public Boolean ChainCollision()
	{
		bool collision = false;
		
		if(m_isEnable)
		{
			RaycastHit hit;
			
			Vector3 startPos = m_StartObject.transform.position;;
			Vector3 targetPos = m_TargetObject.transform.position;
			
			// Both ray ends are raised 0.5 above the monster roots, and the ray length equals
			// their distance, so only colliders on that segment count.
			startPos.y += 0.5f;
			targetPos.y += 0.5f;
			
			ComBSCharacter character = ComBSMainPlayer.root.BSCharacter;
		    ComBSUnitHitCollider[] hitCollider = character.ComHitColliders;
		    
			Vector3 dir = (targetPos - startPos);
			Ray ray = new Ray(startPos, dir.normalized);

			foreach( ComBSUnitHitCollider com in hitCollider )
			{
				collision = com.collider.Raycast(ray, out hit, dir.magnitude);
				
				if( collision == true ) break;
			}
		}
		
		if(collision)
		{
			float attackDelay = Time.time - m_AttackTime;
			// Collision is reported on every call while touching, but damage is applied at most
			// once per chainAttackDelayTime seconds.
			if(attackDelay >= NGCDataMgr.Instance.DataVar.chainInfo.chainAttackDelayTime)
			{
				Attack();
				
				m_AttackTime = Time.time;
			}
		}
		
		return collision;
	}
	
	/// <summary>
	/// Nothing happens while the player is invincible; otherwise the chain skill and its effect are
	/// applied, and damage comes from the averaged attack of both ends.
	/// </summary>
	void Attack()
	{
		ComBSCharacter character = ComBSMainPlayer.root.BSCharacter;

		if(!character.CheckConditionInvincible())
		{
			BSSkill skill = BSSkillMgr.Instance.Find(NGCDataMgr.Instance.DataVar.chainInfo.chainSkillID);
			BSSkillFunction.ApplyFunction(m_StartComObject, character, skill);
						
			SolriRel.FLEffectMgr.Instance.MakeEffect(skill.DBSkill.Effect_Damage_Main, character.gameObject, character.gameObject);
			
			int physicalAttack = 0;
			int magicAttack = 0;
			int denominator = 0;
			
			if(m_StartComObject != null)
			{
				NGCStatus status = m_StartComObject.UnitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT);
				physicalAttack += status.GetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_ATTACK);
				magicAttack += status.GetValue(DefineNGCGamePlay.STATUS_TYPE.MAGICAL_ATTACK);
				
				++denominator;
			}
			
			if(m_TargetComObject != null)
			{
				NGCStatus status = m_TargetComObject.UnitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT);
				physicalAttack += status.GetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_ATTACK);
				magicAttack += status.GetValue(DefineNGCGamePlay.STATUS_TYPE.MAGICAL_ATTACK);
				
				++denominator;
			}
			
			int damage = 0;
			
			if(denominator > 0)
			{
				// The average is an integer one taken before scaling: attacks of 100+20 and 60+21
				// give 201/2 = 100, and a percent of 0.5 yields 50 damage.
				damage = (int)(((physicalAttack + magicAttack) / denominator) * NGCDataMgr.Instance.DataVar.chainInfo.chainDamagePercent);
			}
			
			character.ChangeHitPoint(-damage, false, 0);
			
			NGCUIInGamePanelPlay.CreateHudTextOwnDmg(character, damage);
		}		
	}
}

public class BSMonsterChainGroup
{
	public class PointInfo
	{
		public GameObject	go = null;
		public int			materialID;
	}

	List<PointInfo> m_PointInfoList = new List<PointInfo>();
	
	List<BSMonsterChain> m_ChainList = new List<BSMonsterChain>();
	
	/// <summary>
	/// Chains are rebuilt only when two or more points are registered; with fewer, the existing
	/// chains are left as they are.
	/// </summary>
	public void MakeChain()
	{
		int num = m_PointInfoList.Count;
		if( num >= 2 )
		{
			RemoveAllChainList();
			
			// Pairs are taken with i<j, so n points give n(n-1)/2 attempts, for example 6 for 4
			// points; a failed chain is destroyed at once.
			for( int i = 0; i < num; ++i )
			{
				for( int j = i + 1; j < num; ++j )
				{
					BSMonsterChain chain = new BSMonsterChain();
					if(chain.MakeChain( m_PointInfoList[ i ], m_PointInfoList[ j ] ) )
					{
						m_ChainList.Add( chain );
					}
					else
						chain.Destory();
				}
			}
		}
	}
	
	public void UpdateChain()
	{
		foreach(BSMonsterChain chain in m_ChainList)
		{
			chain.UpdateChain();
		}
	}
	
	public void AddGameObject( GameObject go, int p_MaterialID )
	{
		int id = go.GetInstanceID();
		
		// A duplicate is matched by instance ID and ignored, so the first material ID is kept.
		PointInfo info = m_PointInfoList.Find((PointInfo _info)=>{ return _info.go.GetInstanceID() == id; } );
		if( info == null )
		{
			PointInfo newInfo = new PointInfo();
			newInfo.go = go;
			newInfo.materialID = p_MaterialID;
			m_PointInfoList.Add(newInfo);
		}
	}
	
	public void RemoveGameObejct( GameObject go )
	{
		int id = go.GetInstanceID();
		
		PointInfo info = m_PointInfoList.Find((PointInfo _info)=>{ return _info.go.GetInstanceID() == id; } );
		if( info != null )
		{
			// Only the point is removed here; built chains stay until the next MakeChain or Clear.
			m_PointInfoList.Remove(info);
		}
	}
	
	void RemoveAllChainList()
	{
		foreach(BSMonsterChain chain in m_ChainList)
		{
			chain.Destory();
		}
		
		m_ChainList.Clear();
	}
	
	public int Size()
	{
		return m_PointInfoList.Count;
	}
	
	public void Clear()
	{
		RemoveAllChainList();
		
		m_PointInfoList.Clear();
	}
	
	public bool ChainCollision()
	{
		bool isCollision = false;
		
		// The loop stops at the first colliding chain, so later chains are neither tested nor able
		// to attack in that call.
		foreach(BSMonsterChain chain in m_ChainList)
		{
			if(chain.ChainCollision())
			{
				isCollision = true;
				break;
			}
		}
		
		return isCollision;
	}
}
