/*
 * Scene singleton holding camera target transforms. ChangeTps hands the transform at the given
 * index to BSControlMgr as the third-person camera view.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComNGCTPSLookTarget : MonoBehaviour
{
    public static ComNGCTPSLookTarget root;

    public List<Transform> targetGoList = new List<Transform>();

    // Use this for initialization
    void Awake()
    {
        root = this;
    }

    void OnDestroy()
    {
        root = null;
    }

    public void ChangeTps(int pos)
    {
        // pos must be from 0 to Count-1, or the list indexer throws.
        BSControlMgr.Instance.ChangeTPSCameraView(targetGoList[pos]);
    }
}
