using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBMonsterRes")]
public class ComNGCDBMonsterRes : MonoBehaviour
{
	public List<NGCDBMonsterRes> dataInfoList = new List<NGCDBMonsterRes> ();
}
