/*
 * Unity component that holds NGCDBMapOpen rows in a serialized, initially empty list.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBMapOpen")]
public class ComNGCDBMapOpen : MonoBehaviour
{
	public List<NGCDBMapOpen> dataInfoList = new List<NGCDBMapOpen>();  		//リストで持っている
}
