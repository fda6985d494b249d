using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBMonsterAICon")]
public class ComNGCDBMonsterAICon : MonoBehaviour
{
	public List<NGCDBMonsterAICon> dataInfoList = new List<NGCDBMonsterAICon> ();
}
