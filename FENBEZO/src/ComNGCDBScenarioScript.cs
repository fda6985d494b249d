using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBScenarioScript")]
public class ComNGCDBScenarioScript : MonoBehaviour
{
	public List<NGCDBScenarioScript> dataInfoList = new List<NGCDBScenarioScript> ();
}
