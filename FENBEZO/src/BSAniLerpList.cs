/*
 * Stores per-clip blend (lerp) values keyed by clip idx, with a fallback default; the list is kept
 * sorted by idx so that Find can binary-search it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class BSAniLerpInfo
{
    public int idx = 0;// AnimationClip의 IDX
    public float lerp = 0;
}

[System.Serializable]
public class BSAniLerpList {

    public float defaultLerp = 0.3f;
    public List<BSAniLerpInfo> lerpList = new List<BSAniLerpInfo>();

    public void Sort()
    {
        BSAniLerpInfoComparer lerpComparer = new BSAniLerpInfoComparer();
        lerpList.Sort(lerpComparer);
    }

    public BSAniLerpInfo Find(int aniClipIdx)
    {
        BSAniLerpInfo lerpInfo = new BSAniLerpInfo();
        lerpInfo.idx = aniClipIdx;

        // BinarySearch is only correct after Sort. A probe holding just the idx is compared, and a
        // miss gives a negative index, so null is returned.
        int idx = lerpList.BinarySearch(lerpInfo, new BSAniLerpInfoComparer());

        if (idx >= 0)
        {
            return lerpList[idx];
        }

        return null;
    }
}

public class BSAniLerpInfoComparer : IComparer<BSAniLerpInfo>
{
    public int Compare(BSAniLerpInfo x, BSAniLerpInfo y)
    {
        if (x.idx > y.idx) return 1;
        if (x.idx < y.idx) return -1;
        return 0;
    }
}
