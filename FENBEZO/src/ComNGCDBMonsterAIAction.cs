using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBMonsterAIAction")]
public class ComNGCDBMonsterAIAction : MonoBehaviour
{
	public List<NGCDBMonsterAIAction> dataInfoList = new List<NGCDBMonsterAIAction> ();
}
