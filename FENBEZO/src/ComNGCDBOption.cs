using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBOption")]
public class ComNGCDBOption : MonoBehaviour
{
	public List<NGCDBOption> dataInfoList = new List<NGCDBOption> ();
}
