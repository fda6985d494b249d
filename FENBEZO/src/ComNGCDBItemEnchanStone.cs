/*
 * Unity component that holds NGCDBItemEnchanStone rows in a serialized list; NGCDBItemEtc can wrap
 * these rows.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBItemEnchanStone")]
public class ComNGCDBItemEnchanStone : MonoBehaviour
{
	public List<NGCDBItemEnchanStone> dataInfoList = new List<NGCDBItemEnchanStone> ();  		//リストで持っている
}
