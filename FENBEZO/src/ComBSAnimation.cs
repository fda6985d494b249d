/*
 * Wraps a legacy Animation component on animationGameObject so that callers drive clips by integer
 * idx instead of by name. Awake strips every clip already on that component and registers the
 * inspector list comAniClipList into a dictionary and onto the component. It then applies layer,
 * wrap mode and speed, and groups the clips by ANIMATION_TYPE for the speed-change calls. While
 * awake mode is on, each idx-based method first swaps the requested idx for idx +
 * AWAKE_ANI_INTERVAL when that variant is registered. Lookups use the dictionary indexer, so an
 * unregistered idx throws KeyNotFoundException.
 */
using static DefineGamePlay;
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BS/Animation/ComBSAnimation")]
public class ComBSAnimation : MonoBehaviour {

    /// <summary>
    /// Offset between a normal clip idx and its awake-mode variant: for idx 12, the variant is
    /// looked up as 1000012.
    /// </summary>
    public const int AWAKE_ANI_INTERVAL = 1000000;

    public GameObject animationGameObject;
    public List<BSAnimationClip> comAniClipList = new List<BSAnimationClip>();

    private Dictionary<int, BSAnimationClip> aniClipList = new Dictionary<int, BSAnimationClip>();
    public Dictionary<int, BSAnimationClip> AniClipList { get { return aniClipList; } }

    private BSAnimationClip curAniClip;
    public BSAnimationClip CurAniClip { get { return curAniClip; } }

    /// <summary>
    /// Holds one list per ANIMATION_TYPE, indexed by the enum's integer value. It is filled by
    /// DivideAniByState, and with three slots, a type whose value is outside 0 to 2 throws
    /// IndexOutOfRangeException there.
    /// </summary>
    private List<BSAnimationClip>[] divideClipByStateList = new List<BSAnimationClip>[3];

    public BSAnimationClip GetAniClipInfo(int aniClipIdx)
    {
        if (aniClipList.ContainsKey(aniClipIdx))
        {
            return aniClipList[aniClipIdx];
        }

        return null;
    }

    public bool IsAniIDExist(int aniClipIdx)
    {
        if (aniClipList.ContainsKey(aniClipIdx)) return true;
        return false;
    }

    // 각성 처리 추가
    private bool isCharAwake = false;

    public void OnCharAwake()
    {
        isCharAwake = true;        
    }

    public void OffCharAwake()
    {
        // The flag is cleared first so that the CrossFadeClip call below does not map the base idx
        // back to the awake variant.
        isCharAwake = false;
        if (curAniClip != null)
        {
            // 교체된 각성 Ani 를 적용 중이었다면
            int oldAniClipIdx = curAniClip.idx - AWAKE_ANI_INTERVAL;
            // If clip 1000012 is current and still playing, this crossfades to clip 12. For a base
            // clip such as 12, the subtraction gives -999988, which matches only if such an idx is
            // registered.
            if (IsAniIDExist(oldAniClipIdx) && IsPlaying())
            {
                // Crossfade중 OffCharAwake -> 각성모드 Ani 캔슬 ( 팅김 버그 수정 )
                CrossFadeClip(oldAniClipIdx);
            }
        }
    }

 

    private void Awake()
    {
        // Without a target object nothing is registered, and every later idx lookup fails.
        if (animationGameObject == null) return;

        // ClearAnimation runs first, so clips already on the component, including ones not in
        // comAniClipList, are removed before registration.
        ClearAnimation();

        // 애니메이션 정보 초기화
        if (!AddAniClip()) return;

        // Reached only if AddAniClip succeeded. On failure, modes, speeds and type groups are
        // never set, and the divideClipByStateList slots stay null.
        SetAniMode();

        SetAniSpeedAll();

        DivideAniByState();
    }

    // 애니메이션 추가
    private bool AddAniClip()
    {
        //등록하려는 Dictionary 정보와 mapping 시키기
        foreach (BSAnimationClip aniClip in comAniClipList)
        {
            // A duplicate idx or a null clip aborts the whole registration, and entries added to
            // the dictionary before that point remain.
            if (aniClipList.ContainsKey(aniClip.idx)) return false;
            if (aniClip.clip == null) return false;
            aniClipList.Add(aniClip.idx, aniClip);
        }

        foreach (BSAnimationClip aniClip in aniClipList.Values)
        {
            if (aniClip.IsEmpty()) continue;

            // Clips are added under their name, which is the key every later animation[...] lookup
            // uses to reach the AnimationState.
            animationGameObject.animation.AddClip(aniClip.clip, aniClip.name);
            // Sorting here lets BSAniLerpList.Find binary-search the blend list.
            aniClip.lerp.Sort();
        }

        return true;
    }

    private void ClearAnimation()
    {
        List<string> aniClipNameList = new List<string>();

        // 미리 정보를 다 끌어온다
        foreach (AnimationState ani in animationGameObject.animation)
        {
            if (this.name == null) continue;
            // Names are gathered first and removed in a second loop, so the component's collection
            // is not changed while it is being enumerated.
            if (!aniClipNameList.Contains(ani.name))
            {
                aniClipNameList.Add(ani.name);
            }
        }

        foreach (string aniName in aniClipNameList)
        {
            animationGameObject.animation.RemoveClip(aniName);
        }
    }

    // 각 애니메이션 mode 설정
    private void SetAniMode()
    {
        foreach (BSAnimationClip aniClip in aniClipList.Values)
        {
            if (aniClip.IsEmpty()) continue;

            animationGameObject.animation[aniClip.name].layer = aniClip.layer;
            animationGameObject.animation[aniClip.name].wrapMode = aniClip.wrapMode;
        }
    }

    public void SetAniSpeedAll()
    {
        foreach (BSAnimationClip aniClip in aniClipList.Values)
        {
            if (aniClip.IsEmpty()) continue;

            animationGameObject.animation[aniClip.name].speed = aniClip.defaultSpeed;
        }
    }

    /// <summary>
    /// Restores speed, layer and wrap mode from each entry's settings and resets CurLerp to the
    /// entry's default blend. This undoes ChangeAniSpeed, ChangeLayer and similar runtime changes.
    /// </summary>
    public void SetAniModeAll()
    {
        foreach (BSAnimationClip aniClip in aniClipList.Values)
        {
            if (aniClip.IsEmpty()) continue;

            animationGameObject.animation[aniClip.name].speed = aniClip.defaultSpeed;
            animationGameObject.animation[aniClip.name].layer = aniClip.layer;
            animationGameObject.animation[aniClip.name].wrapMode = aniClip.wrapMode;
            aniClip.CurLerp = aniClip.lerp.defaultLerp;
        }
    }

    // 애니메이션을 타입별로 분류
    private void DivideAniByState()
    {
        for (int i = 0; i < 3; i++)
        {
            List<BSAnimationClip> clipList = new List<BSAnimationClip>();
            divideClipByStateList[i] = clipList;
        }

        foreach (BSAnimationClip aniClip in aniClipList.Values)
        {
            divideClipByStateList[(int)aniClip.type].Add(aniClip);
        }
    }

    public void PlayClip(int clipIdx)
    {
        //각성 모드
        if (isCharAwake)
        {
            //변경 모션이 있으면 변경 모션으로 플레이 or 기본
            clipIdx = IsAniIDExist(clipIdx + AWAKE_ANI_INTERVAL) ? (clipIdx + AWAKE_ANI_INTERVAL) : clipIdx;

        }

        // Plays immediately with no blending. curAniClip is updated so that the no-argument
        // IsPlaying, Normalize and IsFullNormalize follow this clip.
        curAniClip = aniClipList[clipIdx];

        animationGameObject.animation.Play(curAniClip.name);
    }

    public void CrossFadeClip(int clipIdx)
    {
        //각성 모드
        if (isCharAwake)
        {
            //변경 모션이 있으면 변경 모션으로 플레이 or 기본
            clipIdx = IsAniIDExist(clipIdx + AWAKE_ANI_INTERVAL) ? (clipIdx + AWAKE_ANI_INTERVAL) : clipIdx;

        }
        curAniClip = aniClipList[clipIdx];

        // The crossfade duration in seconds comes from the entry's lerp.defaultLerp, which is 0.3
        // unless set.
        float lerp = curAniClip.lerp.defaultLerp;
        animationGameObject.animation.CrossFade(curAniClip.name, lerp);

        if (curAniClip.rootMoveClip != null)
        {
            // The optional root-motion clip is played by name on the parent transform's own
            // Animation component, so that parent needs one with the clip added.
            transform.parent.animation.Play(curAniClip.rootMoveClip.name);
        }

    }

    public void Rewind(int clipIdx)
    {
        //각성 모드
        if (isCharAwake)
        {
            //변경 모션이 있으면 변경 모션으로 플레이 or 기본
            clipIdx = IsAniIDExist(clipIdx + AWAKE_ANI_INTERVAL) ? (clipIdx + AWAKE_ANI_INTERVAL) : clipIdx;

        }
        curAniClip = aniClipList[clipIdx];

        animationGameObject.animation.Rewind(curAniClip.name);
    }

    public float GetAniTime(int clipIdx)
    {
        //각성 모드
        if (isCharAwake)
        {
            //변경 모션이 있으면 변경 모션으로 플레이 or 기본
            clipIdx = IsAniIDExist(clipIdx + AWAKE_ANI_INTERVAL) ? (clipIdx + AWAKE_ANI_INTERVAL) : clipIdx;

        }
        BSAnimationClip aniclip = aniClipList[clipIdx];

        // Returns the clip asset's length in seconds, independent of the current playback speed.
        return aniclip.clip.length;

    }

    public void StopClip()
    {
        animationGameObject.animation.Stop();
    }

    public float Normalize()
    {
        // Requires a clip to have been played or crossfaded first; curAniClip is null before that.
        return animationGameObject.animation[curAniClip.name].normalizedTime;
    }

    public float Normalize(int clipIdx)
    {
        //각성 모드
        if (isCharAwake)
        {
            //변경 모션이 있으면 변경 모션으로 플레이 or 기본
            clipIdx = IsAniIDExist(clipIdx + AWAKE_ANI_INTERVAL) ? (clipIdx + AWAKE_ANI_INTERVAL) : clipIdx;

        }
        BSAnimationClip aniclip = aniClipList[clipIdx];

        return animationGameObject.animation[aniclip.name].normalizedTime;
    }

    public void SetNormalize(int clipIdx, float normalizedTime)
    {
        //각성 모드
        if (isCharAwake)
        {
            //변경 모션이 있으면 변경 모션으로 플레이 or 기본
            clipIdx = IsAniIDExist(clipIdx + AWAKE_ANI_INTERVAL) ? (clipIdx + AWAKE_ANI_INTERVAL) : clipIdx;

        }
        BSAnimationClip aniclip = aniClipList[clipIdx];

        animationGameObject.animation[aniclip.name].normalizedTime = normalizedTime;
    }

    public AnimationState GetAnimationState(int clipIdx)
    {
        //각성 모드
        if (isCharAwake)
        {
            //변경 모션이 있으면 변경 모션으로 플레이 or 기본
            clipIdx = IsAniIDExist(clipIdx + AWAKE_ANI_INTERVAL) ? (clipIdx + AWAKE_ANI_INTERVAL) : clipIdx;

        }
        BSAnimationClip aniclip = aniClipList[clipIdx];

        return animationGameObject.animation[aniclip.name];
    }

    public void SampleAnimation(int clipIdx, float elapedTime)
    {
        //각성 모드
        if (isCharAwake)
        {
            //변경 모션이 있으면 변경 모션으로 플레이 or 기본
            clipIdx = IsAniIDExist(clipIdx + AWAKE_ANI_INTERVAL) ? (clipIdx + AWAKE_ANI_INTERVAL) : clipIdx;

        }
        BSAnimationClip aniclip = aniClipList[clipIdx];

        animationGameObject.SampleAnimation(aniclip.clip, elapedTime);
    }

    public bool IsPlaying(int clipIdx)
    {
        //각성 모드
        if (isCharAwake)
        {
            //변경 모션이 있으면 변경 모션으로 플레이 or 기본
            clipIdx = IsAniIDExist(clipIdx + AWAKE_ANI_INTERVAL) ? (clipIdx + AWAKE_ANI_INTERVAL) : clipIdx;

        }
        BSAnimationClip aniclip = aniClipList[clipIdx];
        
        return animationGameObject.animation.IsPlaying(aniclip.name);
    }

    public bool IsPlaying()
    {
        if (curAniClip != null)
        {
            return animationGameObject.animation.IsPlaying(curAniClip.name);
        }

        return false;
    }

    public bool IsFullNormalize()
    {
        if (curAniClip != null)
        {
            // Counts both a time at or past the end (1) and a negative time as finished, while the
            // idx overload below checks only >= 1.
            return animationGameObject.animation[curAniClip.name].normalizedTime >= 1 ||
                animationGameObject.animation[curAniClip.name].normalizedTime < 0;
        }
        return false;
    }

    public bool IsFullNormalize(int clipIdx)
    {
        //각성 모드
        if (isCharAwake)
        {
            //변경 모션이 있으면 변경 모션으로 플레이 or 기본
            clipIdx = IsAniIDExist(clipIdx + AWAKE_ANI_INTERVAL) ? (clipIdx + AWAKE_ANI_INTERVAL) : clipIdx;

        }
        BSAnimationClip aniclip = aniClipList[clipIdx];

        return animationGameObject.animation[aniclip.name].normalizedTime >= 1;
    }

    public void ChangeAniSpeed(ANIMATION_TYPE type, float speed)
    {
        ChangeAniSpeed(type, speed, false);
    }

    public void ChangeAniSpeed(ANIMATION_TYPE type, float speed, bool isLerp)
    {
        // Only clips grouped by DivideAniByState are touched, and no awake-mode remapping is
        // applied here.
        foreach (BSAnimationClip aniClip in divideClipByStateList[(int)type])
        {
            // Speed is a multiplier on the entry's default: defaultSpeed 1.2 with speed 0.5 gives
            // 0.6, and speed 1 restores the default.
            animationGameObject.animation[aniClip.name].speed = aniClip.defaultSpeed * speed;
        }
    }

    public void ChangeAniSpeedAll( float speed, bool isLerp)
    {
        foreach (List<BSAnimationClip> listAniClip in divideClipByStateList)
        {
            foreach (BSAnimationClip aniClip in listAniClip)
            {
                animationGameObject.animation[aniClip.name].speed = aniClip.defaultSpeed * speed;
            }
        }
    }

    public void ChangeLayer(int clipIdx, int layer)
    {
        //각성 모드
        if (isCharAwake)
        {
            //변경 모션이 있으면 변경 모션으로 플레이 or 기본
            clipIdx = IsAniIDExist(clipIdx + AWAKE_ANI_INTERVAL) ? (clipIdx + AWAKE_ANI_INTERVAL) : clipIdx;

        }
        BSAnimationClip aniClip = aniClipList[clipIdx];

        // The layer stays changed until RevertLayer, SetAniModeAll or another ChangeLayer for the
        // same idx.
        animationGameObject.animation[aniClip.name].layer = layer;
    }

    public void RevertLayer(int clipIdx)
    {
        //각성 모드
        if (isCharAwake)
        {
            //변경 모션이 있으면 변경 모션으로 플레이 or 기본
            clipIdx = IsAniIDExist(clipIdx + AWAKE_ANI_INTERVAL) ? (clipIdx + AWAKE_ANI_INTERVAL) : clipIdx;

        }
        BSAnimationClip aniClip = aniClipList[clipIdx];

        animationGameObject.animation[aniClip.name].layer = aniClip.layer;
    }

    public void Sort()
    {
        // Sorts the inspector list by ascending idx; the runtime dictionary built in Awake is
        // unaffected.
        comAniClipList.Sort(new CompareBSAnimationClip());
    }

    public void DeleteInvaildIdx()
    {
        // Walks backwards so that RemoveAt does not shift entries that are still to be checked.
        for (int i = comAniClipList.Count - 1; i >= 0; i--)
        {
            if (comAniClipList[i].idx < 0 || comAniClipList[i].name == string.Empty)
            {
                comAniClipList.RemoveAt(i);
            }
        }
    }
}
