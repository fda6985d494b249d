/*
 * Groups the enchant stone and random box table components under one Inspector-assigned holder.
 */
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBItemEtc")]
public class ComNGCDBItemEtc : MonoBehaviour
{
	public ComNGCDBItemEnchanStone comNGCDBItemEnchanStone;
	public ComNGCDBItemRandomBox   comNGCDBItemRandomBox;
}
