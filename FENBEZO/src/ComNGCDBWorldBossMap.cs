using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBWorldBossMap")]
public class ComNGCDBWorldBossMap : MonoBehaviour
{
	public List<NGCDBWorldBossMap> dataInfoList = new List<NGCDBWorldBossMap> ();
}
