/*
 * Drives the loading and unloading of one scene's resources and keeps a registry of such sets. A
 * scene set registers its elements; Load then runs them one at a time as coroutines and wraps
 * dependent ones in dependency data. Load also folds their progress into one weighted value and
 * finally calls the scene's post-download hook. Unload drops the set's assets and its text group.
 * NGCResProcSetList owns the sets by id, tracks which one is current, unloads it before loading
 * another and reports the outcome through a result callback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SolriRel;

public abstract class NGCResProcSet
{
    protected float m_Progress;
    protected float m_ProgressTotalWeight;
    protected int m_TextGroudID;
    protected bool m_IsClearCameraWhenUnloading = true;
    protected List<FLAssetBundleInfo> m_AssetList = new List<FLAssetBundleInfo>();
    protected DefineSystem.NGC_SCENE_ID m_SceneID;
    protected DefineSystem.NGC_RESOURCE_LOAD_ID m_LoadID;
    /// <summary>
    /// Keyed by element type, not id, so two ids that map to the same type cannot both be
    /// registered.
    /// </summary>
    protected Dictionary<NGCResMgr.PROC_ELEM_TYPE, NGCResProcElemInfo> m_ProcElemDic = new Dictionary<NGCResMgr.PROC_ELEM_TYPE, NGCResProcElemInfo>();

    public class ProcessWeightInfo
    {
        public NGCResMgr.PROC_ELEM_TYPE m_ElemType;
        public float m_Weight;

        public ProcessWeightInfo(NGCResMgr.PROC_ELEM_TYPE elemType, float weight)
        {
            m_ElemType = elemType;
            m_Weight = weight;
        }
    }

    protected NGCResProcSet()
    {
    }

    public virtual bool OnInitBeforeDownload()
    {
        return true;
    }

    public virtual void OnSetProgressWeight()
    {
    }

    public virtual void OnClear()
    {
    }

    public virtual void OnProcessAfterCompleteDownload()
    {
    }

    public abstract bool OnInitialize();
    public abstract bool OnRegisterProcElem();

    /// <summary>
    /// Any positive progress reads 0.05 higher, e.g. 0.5 is shown as 0.55; exactly zero reads as
    /// zero.
    /// </summary>
    public float Progress
    {
        get
        {
            if (m_Progress > 0.0f)
            {
                return m_Progress + 0.05f;
            }

            return m_Progress;
        }
    }

    public float ProgressTotalWeight
    {
        get
        {
            return m_ProgressTotalWeight;
        }
        set
        {
            m_ProgressTotalWeight = value;
        }
    }

    public bool IsClearCameraWhenUnloading
    {
        get
        {
            return m_IsClearCameraWhenUnloading;
        }
        set
        {
            m_IsClearCameraWhenUnloading = value;
        }
    }

    public int TextGroudID
    {
        get
        {
            return m_TextGroudID;
        }
    }

    public DefineSystem.NGC_SCENE_ID SceneID
    {
        get
        {
            return m_SceneID;
        }
    }

    public DefineSystem.NGC_RESOURCE_LOAD_ID LoadID
    {
        get
        {
            return m_LoadID;
        }
    }

    /// <summary>
    /// Registration runs first; if it fails, OnInitialize is never called.
    /// </summary>
    public bool Initialize()
    {
        if (OnRegisterProcElem() == false)
        {
            return false;
        }

        return OnInitialize();
    }

    /// <summary>
    /// Scales an element's progress change by its share of the total weight. Example: PvP's COM_UI
    /// (0.4 of 1.251) moving from 0 to 0.5 adds 0.5 × 0.4 / 1.251 ≈ 0.16. A negative change never
    /// lowers the value, and the result is capped at 1.
    /// </summary>
    public void AddProgress(float innerProgress, float innerWeight)
    {
        float nextProgress = m_Progress + innerProgress * (innerWeight / m_ProgressTotalWeight);
        if (nextProgress > m_Progress)
        {
            m_Progress = nextProgress;
        }

        if (m_Progress >= 1)
        {
            m_Progress = 1;
        }
    }

    /// <summary>
    /// Duplicate element types are ignored, keeping the first registration and its release flag.
    /// </summary>
    public void AddProcElem(NGCResProcElemInfo elem)
    {
        if (m_ProcElemDic.ContainsKey(elem.m_Elem.ElemType))
        {
            return;
        }

        m_ProcElemDic.Add(elem.m_Elem.ElemType, elem);
    }

    public NGCResProcElem GetProcElem(NGCResMgr.PROC_ELEM_TYPE elemType)
    {
        if (m_ProcElemDic.ContainsKey(elemType))
        {
            return m_ProcElemDic[elemType].m_Elem;
        }
        return null;
    }

    public void AddAsset(FLAssetBundleInfo asset)
    {
        m_AssetList.Add(asset);
    }

    public void DeleteAsset(FLAssetBundleInfo asset)
    {
        m_AssetList.Remove(asset);
    }

    /// <summary>
    /// Order: elements are rebound to this set, every tracked asset is unloaded and the list
    /// emptied, then each element clears its own state, the set's localized text group is removed,
    /// and the subclass hook runs last.
    /// </summary>
    public void Unload()
    {
        m_Progress = 0f;

        // 다운로드 했을 때 보관했던 정보들을 언로드시킨다.
        foreach (NGCResProcElemInfo info in m_ProcElemDic.Values)
        {
            info.m_Elem.SetValueBeforeUnlod(this);
        }

        // 로드한 어셋들을 모두 제거한다.
        foreach (FLAssetBundleInfo assetInfo in m_AssetList)
        {
            FLResourceMgr.Instance.UnLoad(assetInfo, true);
        }
        m_AssetList.Clear();

        // 로드한 어셋에 관련된 각종 정보들을 모두 제거한다.
        foreach (NGCResProcElemInfo elemInfo in m_ProcElemDic.Values)
        {
            elemInfo.m_Elem.Clear();
        }

        SolriRel.FLLocalizeMgr.Instance.Remove(m_TextGroudID);

        OnClear();
    }

    /// <summary>
    /// Only acts when resources come from asset bundles; the assets stay tracked, so Unload can
    /// still unload them.
    /// </summary>
    public void ReleaseMemory()
    {
        if (FLResourceMgr.Instance.ResourceLoadType == FL_RESOURCE_LOAD_TYPE.ASSET_BUNDLE)
        {
            foreach (FLAssetBundleInfo assetInfo in m_AssetList)
            {
                FLResourceMgr.Instance.ReleaseMemory(assetInfo, false);
            }
        }
    }

    /// <summary>
    /// Downloads every registered element in turn. An element with dependencies has them set up
    /// before its download and released after it, and an error during dependency setup ends the
    /// load. After each element, memory is released if its flag is set, and a non-empty error then
    /// ends the load without the post-download hook. On success, memory is released once more, a
    /// full garbage collection runs, and the subclass builds the scene.
    /// </summary>
    public IEnumerator Load(DelegateResourceResultFunc func)
    {
        m_Progress = 0f;

        if (OnInitBeforeDownload() == false)
        {
            NGCResMgr.Instance.error = "fail to OnInitBeforeDownload";
            yield break;
        }

        foreach (NGCResProcElemInfo procInfo in m_ProcElemDic.Values)
        {
            // Must run before SetProgressWeight and the downloads, so the progress each element
            // reports reaches this set.
            procInfo.m_Elem.SetValueBeforeDownload(this);
        }

        SetProgressWeight();

        foreach (NGCResProcElemInfo procInfo in m_ProcElemDic.Values)
        {
            String typeStr = procInfo.m_Elem.ElemType.ToString();

            if (NGCResMgr.Instance.checkNoDependency(procInfo.m_Elem.ElemType))
            {
                yield return NGCResMgr.Instance.Mono.StartCoroutine(procInfo.m_Elem.Download());
            }
            else
            {
                yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.SetDependencyData(procInfo.m_Elem.ElemType));

                if (string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
                {
                    yield break;
                }

                yield return NGCResMgr.Instance.Mono.StartCoroutine(procInfo.m_Elem.Download());

                NGCResMgr.Instance.ReleaseDependencyData();
            }

            if (procInfo.m_IsReleaseMemory == true)
            {
                ReleaseMemory();
            }

            if (string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
            {
                yield break;
            }
        }

        ReleaseMemory();

        System.GC.Collect();

        OnProcessAfterCompleteDownload();
    }

    public void SetProgressWeight()
    {
        m_ProgressTotalWeight = 0f;

        OnSetProgressWeight();
    }
}

public class NGCResProcSetList
{
    NGCResProcSet m_CurProcSet;
    NGCResProcSet m_DownloadingProcSet;

    public NGCResProcSet CurProcSet
    {
        get
        {
            return m_CurProcSet;
        }
    }

    public NGCResProcSet DownloadingProcSet
    {
        get
        {
            return m_DownloadingProcSet;
        }
    }

    Dictionary<int, NGCResProcSet> m_ProcSetList = new Dictionary<int, NGCResProcSet>();

    public NGCResProcSetList()
    {
    }

    public bool Initialize()
    {
        foreach (NGCResProcSet set in m_ProcSetList.Values)
        {
            if (set.Initialize() == false)
            {
                return false;
            }
        }

        return true;
    }

    public void Add(int id, NGCResProcSet procSet)
    {
        if (m_ProcSetList.ContainsKey(id))
        {
            return;
        }

        m_ProcSetList.Add(id, procSet);
    }

    public NGCResProcSet Get(int id)
    {
        if (m_ProcSetList.ContainsKey(id))
        {
            return m_ProcSetList[id];
        }

        return null;
    }

    /// <summary>
    /// An unknown id is reported through the callback without unloading anything. Otherwise, when
    /// isAutoUnload is true, the current set is unloaded first, and the app's cameras are disabled
    /// and cleared unless that set opts out. The callback gets the error, or null on success. With
    /// isRegProSet false the loaded set is not made current, so a later call will not auto-unload
    /// it.
    /// </summary>
    public IEnumerator Load(int id, DelegateResourceResultFunc func, bool isRegProSet = true, bool isAutoUnload = true)
    {
        // ProcSet으로 로딩하지 않는 텍스쳐를 정리한다.
        yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.ResetLoadTextureWithoutProsetIE());

        NGCResMgr.Instance.IsDownloading = true;
        MyUtilUnitySystem.ResumeFuntionWtihUnityTime();

        if (m_ProcSetList.ContainsKey(id) == false)
        {
            NGCResMgr.Instance.CallResultFunc(func, String.Format("not found set id ({0})", id), true);
            yield break;
        }

        // 현재 ProcSet을 언로드하여 메모리를 마련한다
        if (isAutoUnload == true && m_CurProcSet != null)
        {
            if (m_CurProcSet.IsClearCameraWhenUnloading == true)
            {
                ComNGCApp.root.CameraList.Enable(false);
                ComNGCApp.root.CameraList.Clear();
            }

            m_CurProcSet.Unload();
        }

        // Set before loading begins, so DownloadingProcSet already returns the new set while it
        // downloads.
        m_DownloadingProcSet = m_ProcSetList[id];

        yield return NGCResMgr.Instance.Mono.StartCoroutine(m_ProcSetList[id].Load(func));

        if (string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
        {
            NGCResMgr.Instance.CallResultFunc(func, NGCResMgr.Instance.error, true);
            yield break;
        }

        if (isRegProSet == true)
        {
            m_CurProcSet = m_ProcSetList[id];
        }

        NGCResMgr.Instance.CallResultFunc(func, null, true);
    }

    public void Unload()
    {
        if (m_CurProcSet != null)
        {
            m_CurProcSet.Unload();
        }
    }

    public void Unload(int id)
    {
        if (m_ProcSetList.ContainsKey(id) == false)
        {
            return;
        }

        m_ProcSetList[id].Unload();
    }

    /// <summary>
    /// Unloads every set, then empties the registry, so Get and Load fail for every id until sets
    /// are added again.
    /// </summary>
    public void UnloadAll()
    {
        foreach (NGCResProcSet set in m_ProcSetList.Values)
        {
            set.Unload();
        }

        m_ProcSetList.Clear();
    }
}
