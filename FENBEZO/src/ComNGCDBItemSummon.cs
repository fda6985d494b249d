/*
 * Unity component that holds NGCDBItemSummon rows in a serialized list, which starts empty.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBItemSummon")]
public class ComNGCDBItemSummon : MonoBehaviour
{
	public List<NGCDBItemSummon> dataInfoList = new List<NGCDBItemSummon>();  		//リストで持っている
}
