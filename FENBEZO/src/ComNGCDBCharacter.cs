/*
 * Unity component that holds NGCDBCharacter rows in a serialized list, which starts empty.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBCharacter")]
public class ComNGCDBCharacter : MonoBehaviour
{
	public List<NGCDBCharacter> dataInfoList = new List<NGCDBCharacter> ();		//リストで持っている
}
