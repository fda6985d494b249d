using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBMonster")]
public class ComNGCDBMonster : MonoBehaviour
{
	public List<NGCDBMonster> dataInfoList = new List<NGCDBMonster> ();
}
