/*
 * Unity component that holds NGCDBItemArmor rows in a serialized list, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBItemArmor")]
public class ComNGCDBItemArmor : MonoBehaviour
{
	public List<NGCDBItemArmor> dataInfoList = new List<NGCDBItemArmor>();  		//リストで持っている
}
