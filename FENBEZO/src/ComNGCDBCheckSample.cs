/*
 * Unity component that holds NGCDBCheckSample rows in a serialized list, which starts empty.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBCheckSample")]
public class ComNGCDBCheckSample : MonoBehaviour
{
	public List<NGCDBCheckSample> dataInfoList = new List<NGCDBCheckSample> ();  		//リストで持っている
}
