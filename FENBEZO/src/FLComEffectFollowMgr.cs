/*
 * Keeps effect objects pinned to anchor objects. Add registers a follower under its instance ID,
 * and every frame Update places each follower at its anchor's position plus the offset turned into
 * the anchor's local frame. Delete, Clear and ClearAllForScene only drop entries and never destroy
 * objects.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;

public class FLComEffectFollowMgr : MonoBehaviour
{


    //----------------------------------------------------------------------------
    Dictionary<int, EffectFollowInfo> followList = new Dictionary<int, EffectFollowInfo>();


    //----------------------------------------------------------------------------

    public bool Add(GameObject pivotGO, GameObject srcGO, Vector3 pivotOffset)
    {
        // An object can follow only one anchor: a second Add for the same follower returns false
        // and the first anchor stays.
        if (followList.ContainsKey(srcGO.GetInstanceID()) == true)
        {
            return false;
        }
        else
        {
            EffectFollowInfo followInfo = new EffectFollowInfo(pivotGO, srcGO, pivotOffset);
            followList.Add(srcGO.GetInstanceID(), followInfo);
            return true;
        }

    }


    //----------------------------------------------------------------------------

    void Update()
    {
        foreach (KeyValuePair<int, EffectFollowInfo> kvp in followList)
        {
            // TransformDirection turns the offset by the anchor's rotation but not its scale. For
            // example, an offset of (0,0,1) on an anchor turned 90 degrees about Y lands one unit
            // along world X.
            kvp.Value.srcGO.transform.position = kvp.Value.pivotGO.transform.position + kvp.Value.pivotGO.transform.TransformDirection(kvp.Value.pivotOffset);
        }
    }


    //----------------------------------------------------------------------------

    public void Delete(GameObject srcGO)
    {
        if (null != srcGO && followList.ContainsKey(srcGO.GetInstanceID()) == true)
        {
            followList.Remove(srcGO.GetInstanceID());
        }
    }


    //----------------------------------------------------------------------------
    //
    //! @brief	씬단위 리소스 해제
    //

    public void ClearAllForScene()
    {
        followList.Clear();
    }

    public void Clear()
    {
        followList.Clear();
    }

}
