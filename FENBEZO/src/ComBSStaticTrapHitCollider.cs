/*
 * Trigger relay for a static trap: enter and stay call the owner's TrapAttack with 0 and 1, and
 * exit calls TrapFall.
 */
using UnityEngine;

[AddComponentMenu("BS/Collider/ComBSStaticTrapHitCollider")]
public class ComBSStaticTrapHitCollider : MonoBehaviour {
	
	ComBSStaticTrapObject	owner;
	
	
	/// <summary>
	/// The owner stays unset until this runs, and every trigger callback uses it.
	/// </summary>
	public void Initialize( ComBSStaticTrapObject owner )
	{
		this.owner = owner;
	}
	
	void OnTriggerEnter( Collider other )
	{
		owner.TrapAttack( other.gameObject, 0 );
	}
	
	void OnTriggerStay( Collider other )
	{
		owner.TrapAttack( other.gameObject, 1 );
	}
	
	void OnTriggerExit( Collider other )
	{
		owner.TrapFall( other.gameObject );
	}
}
