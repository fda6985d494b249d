/*
 * Holds NGCDBLevel rows in a serialized list; it has no component menu entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class ComNGCDBLevel : MonoBehaviour
{
	public List<NGCDBLevel> dataInfoList = new List<NGCDBLevel> ();	//リストで持っている
}
