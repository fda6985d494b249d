using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBTower")]
public class ComNGCDBTower : MonoBehaviour
{
	public List<NGCDBTower> dataInfoList = new List<NGCDBTower> ();
}
