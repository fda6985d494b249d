/*
 * Unity component that holds NGCDBItemStuff rows in a serialized list, which starts empty.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBItemStuff")]
public class ComNGCDBItemStuff : MonoBehaviour
{
	public List<NGCDBItemStuff> dataInfoList = new List<NGCDBItemStuff>();  		//リストで持っている
}
