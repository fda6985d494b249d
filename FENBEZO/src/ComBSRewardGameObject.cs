/*
 * Breakable object component that runs the inherited OnAwake and then tags itself as
 * GPOBJECT_BREAKABLE.
 */
using UnityEngine;

[AddComponentMenu("BS/Object/ComBSRewardGameObject")]
public class ComBSRewardGameObject : ComBSGameObject
{
	public int m_RewardObjectID;
	
	public ComBSRewardGameObject()
	{
	}
	
	void Awake()
	{
		OnAwake();
		
		bsOBType = DefineGamePlay.BS_OBJECT_TYPE.GPOBJECT_BREAKABLE;
	}
	
	protected override void OnDead()
	{
		base.OnDead();
	}
}
