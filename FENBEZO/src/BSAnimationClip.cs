/*
 * Describes one entry registered with the legacy Animation component: its idx, playback name,
 * default speed, wrap mode, layer and type group, an optional root-motion clip and per-clip blend
 * data. It also defines an ascending-idx comparer used to sort the inspector list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static DefineGamePlay;

[System.Serializable]
public class BSAnimationClip
{
    public int idx;
    public string name;
    public float defaultSpeed = 1;
    public AnimationClip clip;
    public WrapMode wrapMode = WrapMode.Once;
    public int layer = 0;
    public ANIMATION_TYPE type = DefineGamePlay.ANIMATION_TYPE.ETC;

    public AnimationClip rootMoveClip;
    public BSAniLerpList lerp;

    private float curLerp = 0.3f;
    public float CurLerp
    {
        get
        {
            return curLerp;
        }
        set
        {
            curLerp = value;
        }
    }

    // 빈 기본 정보면 true
    public bool IsEmpty()
    {
        // An entry counts as empty, and is skipped when clips are registered, if it has no clip,
        // no name or a negative idx.
        if (clip == null || name == null || name == string.Empty || idx < 0)
        {
            return true;
        }

        return false;
    }
}

public class CompareBSAnimationClip : IComparer<BSAnimationClip>
{
    public int Compare(BSAnimationClip x, BSAnimationClip y)
    {
        if (x.idx == y.idx) return 0;

        if (x.idx > y.idx) return 1;

        return -1;
    }
}
