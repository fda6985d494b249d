using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBScenarioText")]
public class ComNGCDBScenarioText : MonoBehaviour
{
	public List<NGCDBScenarioText> dataInfoList = new List<NGCDBScenarioText> ();
}
