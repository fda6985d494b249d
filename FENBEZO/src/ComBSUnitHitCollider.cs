/*
 * Hit collider for a unit. It forwards trigger enter and exit to the owner unit's FSM, puts its
 * rigidbody to sleep at Start, and lets other code map a collider object back to its unit.
 */
using UnityEngine;


[AddComponentMenu("BS/Collider/ComBSUnitHitCollider")]
public class ComBSUnitHitCollider : MonoBehaviour
{
	ComBSUnit				owner;
	public bool				isAttachEffect;
	public float			damageOffsetZ;
	public float			damageOffsetY;
	public Transform		HitText;
	
	public ComBSUnit Owner { get{ return owner; } }
	
	public void Initialize( ComBSUnit owner )
	{
		this.owner = owner;
	}
	
	void OnTriggerEnter( Collider other )
	{
		owner.MyFsm.Fsm.TriggerEnter( other );
	}
	
	void Start()
	{
		EnableRigidbody( false );
	}
	
	void OnTriggerExit( Collider other )
	{
		owner.MyFsm.Fsm.TriggerExit( other );
	}
	
	
	/// <summary>
	/// Enabling wakes the rigidbody and turns its collider off and back on; disabling only puts the
	/// rigidbody to sleep.
	/// </summary>
	public void EnableRigidbody( bool isEnable )
	{
		if( isEnable )
		{
			rigidbody.WakeUp();
			rigidbody.collider.enabled = false;
			rigidbody.collider.enabled = true;
		}
		else
		{
			rigidbody.Sleep();
		}
	}
	
	
	/// <summary>
	/// Only objects on layer 18 that carry this component resolve to their owner's object; every
	/// other input yields null.
	/// </summary>
	public static GameObject GetOwner( GameObject go )
	{
		if( go.layer == 18 )
		{
			ComBSUnitHitCollider comHitCollider = go.GetComponent<ComBSUnitHitCollider>();
			if( comHitCollider != null )
				return comHitCollider.Owner.gameObject;
			
			return null;
		}
		return null;
	}
}
