using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBProjectile")]
public class ComNGCDBProjectile : MonoBehaviour
{
	public List<NGCDBProjectile> dataInfoList = new List<NGCDBProjectile> ();
}
