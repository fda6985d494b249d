using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBMonsterBoss")]
public class ComNGCDBMonsterBoss : MonoBehaviour
{
	public List<NGCDBMonsterBoss> dataInfoList = new List<NGCDBMonsterBoss> ();
}
