/*
 * Unity component that holds NGCDBItemEnchanStoneCount rows, each an ID paired with a COUNT, in a
 * serialized list.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBItemEnchanStoneCount")]
public class ComNGCDBItemEnchanStoneCount : MonoBehaviour
{
	public List<NGCDBItemEnchanStoneCount> dataInfoList = new List<NGCDBItemEnchanStoneCount> ();  		//リストで持っている
}
