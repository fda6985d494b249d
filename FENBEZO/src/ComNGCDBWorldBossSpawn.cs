using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBWorldBossSpawn")]
public class ComNGCDBWorldBossSpawn : MonoBehaviour
{
	public List<NGCDBWorldBossSpawn> dataInfoList = new List<NGCDBWorldBossSpawn> ();
}
