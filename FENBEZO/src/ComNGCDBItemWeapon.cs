/*
 * Unity component that holds NGCDBItemWeapon rows in a serialized list, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBItemWeapon")]
public class ComNGCDBItemWeapon : MonoBehaviour
{
	public List<NGCDBItemWeapon> dataInfoList = new List<NGCDBItemWeapon>();  		//リストで持っている
}
