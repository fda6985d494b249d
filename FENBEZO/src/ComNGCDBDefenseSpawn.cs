/*
 * Unity component that holds NGCDBDefenseSpawn rows in a serialized list, which starts empty.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBDefenseSpawn")]
public class ComNGCDBDefenseSpawn : MonoBehaviour
{
    public List<NGCDBDefenseSpawn> dataInfoList = new List<NGCDBDefenseSpawn>();  		//リストで持っている
}
