/*
 * Handles animation events for a combat unit, and Initialize must give it the owning unit before
 * any event fires, since most handlers read that unit. Effect handlers spawn effects through
 * FLEffectMgr. They choose an overload by how much target and skill context the unit has. The
 * other handlers forward to the parent transform with SendMessage, renaming RMA to RMS.
 * String-argument handlers split their message on SPLIT and return silently when a field fails to
 * parse.
 */
using UnityEngine;
using System;
using SolriRel;

/// <summary>
/// 战斗模型特效播放处理文件.
/// Attack animation函数名规则为RMA-xxx,xxx为参数
/// </summary>
[AddComponentMenu("BS/Animation/ComBSAnimationEventUnit")]
public class ComBSAnimationEventUnit : MonoBehaviour {

	/// <summary>
	/// Set only by Initialize; null before that call.
	/// </summary>
	ComBSUnit		unit				= null;
	/// <summary>
	/// Separates the values packed into one string event parameter, such as "2,1005".
	/// </summary>
	public const char SPLIT				= ',';

	public void	Initialize ( ComBSUnit unit )
	{
		this.unit = unit;
	}

	#region RMA

	//1) 特效
	private void RMAEffect( int idx )
	{
		// The parent object is passed as both of MakeEffect's first two object arguments.
		GameObject parent = transform.parent.gameObject;
		// With an enemy, the enemy object, unit.TargetMidPoint and the current skill are passed;
		// with only a skill component, just the skill; otherwise neither.
		if( unit != null && unit.Enemy != null )
		{
			FLEffectMgr.Instance.MakeEffect ( idx, parent, parent, unit.Enemy.gameObject, unit.TargetMidPoint, unit.UnitSkill.CurSkill );
		}
		else if( unit.UnitSkill != null )
		{
			FLEffectMgr.Instance.MakeEffect ( idx, parent, parent, unit.UnitSkill.CurSkill );
		}
		else
		{
			FLEffectMgr.Instance.MakeEffect (idx, parent, parent );
		}
	}

	private void RMASkipEffectWhenAttk( string msg )
	{
		// Characters play the effect only while their FSM is in ATTACK; every other unit type only
		// in PLAY_VIDEO.
		if( unit.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER )
		{
			//判断位置是攻击状态
			if (unit.MyFsm.Fsm.CurState.TypeID != BSStateID.ATTACK)
			{
				return;
			}
		}
		else
		{
			if (unit.MyFsm.Fsm.CurState.TypeID != BSStateID.PLAY_VIDEO)
			{
				return;
			}
		}

		// Format is "clipIndex,effectID": for example "2,1005" spawns effect 1005 only while the
		// current clip's idx is 2.
		string[] strArray = msg.Split( SPLIT );

		int index = 0;
		if (!int.TryParse(strArray[0], out index))
		{
			return;
		}
		
		int effectID = 0;
		if (!int.TryParse(strArray[1], out effectID))
		{
			return;
		}
		
		if (unit.BSAnimation.CurAniClip.idx == index)
		{
			GameObject parent = transform.parent.gameObject;
			GameObject obj = null;
			if( unit != null && unit.Enemy != null )
			{
				obj = FLEffectMgr.Instance.MakeEffect ( effectID, parent, parent, unit.Enemy.gameObject, unit.TargetMidPoint, unit.UnitSkill.CurSkill );
			}
			else if ( unit.UnitSkill != null )
			{
				obj = FLEffectMgr.Instance.MakeEffect (effectID, parent, parent, unit.UnitSkill.CurSkill);
			}
			else
			{
				obj = FLEffectMgr.Instance.MakeEffect (effectID, parent, parent );
			}
			
			// The effect's processor is flagged to send a message on destroy and registered with
			// the unit through AddEffect; effects without that component are not registered.
			if( obj != null )
			{
				FLComEffectProcessNor flEffectProcessNor = obj.GetComponent<FLComEffectProcessNor>();
				if( flEffectProcessNor != null )
				{
					flEffectProcessNor.IsSendMsgWhenDestroy = true;
					unit.AddEffect(flEffectProcessNor);
				}
			}
		}
		
	}

	// 搜索范围+搜索角度
	private void			RMAEffectByFindMonster(string msg)
	{
		GameObject parent = transform.parent.gameObject;

		// Format is "effectID,radius,maxAngle": "300,5,45" spawns effect 300 if any monster
		// collider within 5 units has an angle of at most 45 from
		// MyMath.GetAngleFromObjectLookToOjbect.
		string[] strArray = msg.Split(SPLIT);
		
		int effectID = 0;
		if (!int.TryParse(strArray[0], out effectID))
		{
			return;
		}
		
		float distance = 0f;
		if (!float.TryParse(strArray[1], out distance))
		{
			return;
		}
		
		float fAngle = 0f;
		if (!float.TryParse(strArray[2], out fAngle))
		{
			return;
		}

		// 范围战斗UNIT
		Collider[] enemies =  Physics.OverlapSphere(parent.transform.position, distance, (int)DefineSystem.LAYER_MASK_TYPE.MONSTER);
		                                            
		if (enemies != null)
		{
			foreach (Collider collider in enemies)
			{
				float fAngle2 = MyMath.GetAngleFromObjectLookToOjbect(parent.transform, collider.transform);
				
				//角度。
				if (fAngle2 <= fAngle)
				{
					FLEffectMgr.Instance.MakeEffect (effectID, parent, parent);
					// Stops after the first match, so each event spawns at most one effect however
					// many monsters qualify.
					break;
				}
			}
		}
		
	}
	
	
	//2) 特效-状态
	private void RMAStateEffect( string msg )
	{
		// Format is "stateTypeID,effectID"; the effect spawns only when the FSM's current state
		// TypeID equals the first field.
		string[] strArray = msg.Split( SPLIT );
		
		int typeIndex = 0;
		if (!int.TryParse(strArray[0], out typeIndex))
		{
			return;
		}
		
		int effectID = 0;
		if (!int.TryParse(strArray[1], out effectID))
		{
			return;
		}
		
		if (unit.MyFsm.Fsm.CurState.TypeID == typeIndex)
		{
			GameObject parent = transform.parent.gameObject;
			if( unit != null && unit.Enemy != null )
			{
				FLEffectMgr.Instance.MakeEffect ( effectID, parent, parent, unit.Enemy.gameObject, unit.TargetMidPoint, unit.UnitSkill.CurSkill );
			}
			else
			{
				FLEffectMgr.Instance.MakeEffect ( effectID, parent, parent, unit.UnitSkill.CurSkill );
			}
		}
	}

	//3) 特效
	private void RMAAniEffect( string msg )
	{
		// Uses the same "clipIndex,effectID" format as RMASkipEffectWhenAttk, but without the FSM
		// state check and without registering the effect with the unit.
		string[] strArray = msg.Split( SPLIT );

		int index = 0;
		if (!int.TryParse(strArray[0], out index))
		{
			return;
		}
		
		int effectID = 0;
		if (!int.TryParse(strArray[1], out effectID))
		{
			return;
		}
		
		if (unit.BSAnimation.CurAniClip.idx == index)
		{
			GameObject parent = transform.parent.gameObject;
			if( unit != null && unit.Enemy != null )
			{
				FLEffectMgr.Instance.MakeEffect ( effectID, parent, parent, unit.Enemy.gameObject, unit.TargetMidPoint, unit.UnitSkill.CurSkill );
			}
			else
			{
				FLEffectMgr.Instance.MakeEffect ( effectID, parent, parent, unit.UnitSkill.CurSkill );
			}
		}
	}

	//4) 脚着地
	private void RMAFootOnGround()
	{
		//技能，角色脚着地效果，BSCharacter负责处理
		transform.parent.SendMessage("RMSFootOnGround", SendMessageOptions.DontRequireReceiver);
	}

	//5) 技能射出
	private void RMAFire()
	{
		// Like the other forwarding handlers, this invokes the same-named RMS method on every
		// script of the parent object; DontRequireReceiver makes it a no-op when none exists.
		transform.parent.SendMessage("RMSFire", SendMessageOptions.DontRequireReceiver);
	}	

	//6) 显示和消失
	private void RMADisappear(int isShow)
	{
		// The integer argument is passed through unchanged for the receiver to interpret.
		transform.parent.SendMessage("RMSDisappear", isShow, SendMessageOptions.DontRequireReceiver);
	}	

	//7) 隐藏renderer
	private void RMAHideRenderer(int rendererPos)
	{
		transform.parent.SendMessage("RMSHideRenderer", rendererPos, SendMessageOptions.DontRequireReceiver);
	}	

	//8) 显示renderer
	private void RMAShowRenderer(int rendererPos)
	{
		transform.parent.SendMessage("RMSShowRenderer", rendererPos, SendMessageOptions.DontRequireReceiver);
	}	

	//9) buff
	private void RMABuffSelf()
	{
		// Outside PVP the buff is applied locally, with the unit as both source and target; in PVP
		// only the main player's character sends a buff action request, and other units do
		// nothing.
		if (!DefineNGCGamePlay.IS_PVP())
		{
			unit.UnitSkill.ApplyBuffSkill(unit, unit);
		}
		else
		{
			ComBSCharacter csCharacter = unit as ComBSCharacter;
			if (csCharacter != null && DefineNGCGamePlay.IS_MAIN_PLAYER(csCharacter))
			{
				//推绝技BUFF给服务器
				ComNGCNetIFPvPRoot.root.SendActionReq(torromex.ACTION_TYPE.ACTION_TYPE_BUFF);
			}
		}
	}

	//10) 觉醒变换 武器
	private void RMAChangeAwakeMesh()
	{
		transform.parent.SendMessage("RMSChangeAwakeMesh", SendMessageOptions.DontRequireReceiver);
	}
	
	//11) 修罗觉醒变换 武器
	private void RMAChangeWeaponOnAwake()
	{
		transform.parent.SendMessage("RMSChangeWeaponOnAwake", SendMessageOptions.DontRequireReceiver);
	}
	
	//12) 播放技能相关的状态音效
	private void RMAPlayGameSound(int p_iSoundID)
	{
		transform.parent.SendMessage("RMSPlayGameSound", p_iSoundID, SendMessageOptions.DontRequireReceiver);
	}
	
	//13) 播放技能相关的状态音效
	private void RMAPlayGameSoundBySkill()
	{
		// Sound plays only when a current skill exists and its Sound_ID_In_Animation is positive;
		// zero or negative means silence.
		if (unit.UnitSkill.CurSkill != null && unit.UnitSkill.CurSkill.DBSkill.Sound_ID_In_Animation > 0)
		{
			RMAPlayGameSound(unit.UnitSkill.CurSkill.DBSkill.Sound_ID_In_Animation);
		}
	}
	
	//14) 禁止操作
	private void RMARestrictMoveWhenAttack()
	{
		transform.parent.SendMessage("RMSRestrictMoveWhenAttack", SendMessageOptions.DontRequireReceiver);
	}
	
	//15) 允许操作
	private void RMAEnableMoveWhenAttack(int enable)
	{
		// Only the main player forwards the enable flag; other units ignore this event.
		ComBSCharacter csBsCharacter = unit as ComBSCharacter;
		if (csBsCharacter.IsMainPlayer)
		{
			transform.parent.SendMessage("RMSEnableMoveWhenAttack", enable, SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
	//16) 允许旋转
	private void RMAEnableRotateWhenAttack()
	{
		transform.parent.SendMessage("RMSEnableRotateWhenAttack", SendMessageOptions.DontRequireReceiver);
	}

	//17) 允许切换状态
	private void RMAChangeMoveStateWhenAttack(int enable)
	{
		transform.parent.SendMessage("RMSChangeMoveStateWhenAttack", enable, SendMessageOptions.DontRequireReceiver);
	}

	//18) 地震晃动
	private void RMACameraShake(string msg)
	{
		// The message string is forwarded unparsed; the receiver decides its format.
		transform.parent.SendMessage("RMSCameraShake", msg, SendMessageOptions.DontRequireReceiver);
	}
	
	//19) 连携技自动播放后续动画
	private void RMAConNextAniPlay()
	{
		transform.parent.SendMessage("RMSConNextAniPlay", SendMessageOptions.DontRequireReceiver);
	}	

	//20) 连携开始
	private void RMAConKeyStart()
	{
		transform.parent.SendMessage("RMSConKeyStart", SendMessageOptions.DontRequireReceiver);
	}	

	//20) 连携结束
	private void RMAConKeyEnd()
	{
		transform.parent.SendMessage("RMSConKeyEnd", SendMessageOptions.DontRequireReceiver);
	}	

	//20) 攻击开始
	private void RMAAttackStart( DefineGamePlay.ATTACK_PART_TYPE attackType )
	{
		// The attack part type is forwarded as the SendMessage argument.
		transform.parent.SendMessage("RMSAttackStart", attackType, SendMessageOptions.DontRequireReceiver);
	}
	
	//20) 攻击结束
	private void RMAAttackEnd()
	{
		transform.parent.SendMessage("RMSAttackEnd", SendMessageOptions.DontRequireReceiver);
	}

	//20) 攻击范围
	private void RMAAttackArea( DefineGamePlay.ATTACK_PART_TYPE attackType )
	{
		transform.parent.SendMessage("RMSAttackArea", attackType, SendMessageOptions.DontRequireReceiver);
	}

	#endregion
	
	#region BOSS RMA

	// Hide on mole
	private void	RMAHideOnMole( int enable )
	{
		// A nonzero value sets INVINCIBLE and disables every hit collider; zero clears the
		// condition and enables them again, so these events should come in pairs.
		if( enable != 0 )
		{
			unit.SetCondition( DefineGamePlay.UNIT_CONDITION_TYPE.INVINCIBLE );

			foreach( ComBSUnitHitCollider hitCollider in unit.ComHitColliders )
			{
				hitCollider.collider.enabled	= false;
			}
		}
		else
		{
			unit.ClearCondition( DefineGamePlay.UNIT_CONDITION_TYPE.INVINCIBLE );

			foreach( ComBSUnitHitCollider hitCollider in unit.ComHitColliders )
			{
				hitCollider.collider.enabled	= true;
			}
		}
	}

	#endregion

}
