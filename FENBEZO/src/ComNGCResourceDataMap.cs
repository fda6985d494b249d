/*
 * Component wrapping one serialized map resource description with its scene, theme and map.
 */
using UnityEngine;


[AddComponentMenu("BS/SystemData/Resource/MapEnv")]
public class ComNGCResourceDataMap : MonoBehaviour
{
    public NGCResourceDataMap mpaDataInfo;

}
