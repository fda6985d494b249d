/*
 * Component tagging an object with a resource group and a path string.
 */
using UnityEngine;

public class NGCComResPathInfo : MonoBehaviour {

    public NGCResMgr.NGC_RESOURCE_TYPE groupID;

    public string resPath;
}
