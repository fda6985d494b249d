using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBScenarioWindow")]
public class ComNGCDBScenarioWindow : MonoBehaviour
{
	public List<NGCDBScenarioWindow> dataInfoList = new List<NGCDBScenarioWindow> ();
}
