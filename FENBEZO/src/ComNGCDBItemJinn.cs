/*
 * Unity component that holds NGCDBItemJinn rows in a serialized, initially empty list.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBItemJinn")]
public class ComNGCDBItemJinn : MonoBehaviour
{
	public List<NGCDBItemJinn> dataInfoList = new List<NGCDBItemJinn>();  		//リストで持っている
}
