/*
 * Unity component that holds NGCDBItemRandomBox rows in a serialized list; NGCDBItemEtc can wrap
 * these rows.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBItemRandomBox")]
public class ComNGCDBItemRandomBox : MonoBehaviour
{
	public List<NGCDBItemRandomBox> dataInfoList = new List<NGCDBItemRandomBox> ();  		//リストで持っている
}
