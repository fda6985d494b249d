/*
 * A component whose only field is an Inspector-assigned effect list reference.
 */
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/All/JinnPvP")]
public class ComNGCDBAllJinnPvP : MonoBehaviour
{
	//エフェクト
	public FLComEffectList oldEffectSystemData;
}
