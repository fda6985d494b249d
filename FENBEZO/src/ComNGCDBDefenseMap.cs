/*
 * Unity component that holds NGCDBDefenseMap rows in a serialized, initially empty list.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBDefenseMap")]
public class ComNGCDBDefenseMap : MonoBehaviour
{
    public List<NGCDBDefenseMap> dataInfoList = new List<NGCDBDefenseMap>();
}
