/*
 * Unity component that holds NGCDBDynamicTrap rows in a serialized list, which starts empty.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBDynamicTrap")]
public class ComNGCDBDynamicTrap : MonoBehaviour
{
    public List<NGCDBDynamicTrap> dataInfoList = new List<NGCDBDynamicTrap>();  		//リストで持っている
}
