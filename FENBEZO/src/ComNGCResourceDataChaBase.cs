/*
 * Component with an inspector-editable array of asset names, which starts as one null entry.
 */
using UnityEngine;


public class ComNGCResourceDataChaBase : MonoBehaviour 
{
    public string[] assetNameList = new string[1];
}
