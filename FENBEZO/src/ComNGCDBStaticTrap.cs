using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBStaticTrap")]
public class ComNGCDBStaticTrap : MonoBehaviour
{
	public List<NGCDBStaticTrap> dataInfoList = new List<NGCDBStaticTrap> ();
}
