/*
 * Defines the unit of downloadable work that scene sets are built from. NGCResProcElem is an
 * abstract element with a download coroutine, optional asset lookups and progress reporting into
 * its owning set. NGCResProcElemList is a registry that maps element ids to shared instances. Two
 * small records pair an element, or its id, with its release-memory flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;

public abstract class NGCResProcElem
{
    protected float m_ProgressWeight;
    protected float m_CurProgress;
    protected NGCResProcSet m_ProcSet;
    protected List<FLAssetBundleInfo> m_AssetList = new List<FLAssetBundleInfo>();
    protected NGCResMgr.PROC_ELEM_TYPE m_ElemType;
    protected object m_Args;

    public NGCResProcElem(NGCResMgr.PROC_ELEM_TYPE elemType)
    {
        m_ElemType = elemType;
    }

    public float ProgressWeight
    {
        get
        {
            return m_ProgressWeight;
        }
        set
        {
            m_ProgressWeight = value;
        }
    }

    public NGCResMgr.PROC_ELEM_TYPE ElemType
    {
        get
        {
            return m_ElemType;
        }
    }

    public NGCResProcSet ProcSet
    {
        get
        {
            return m_ProcSet;
        }
    }

    public void ResetProgress()
    {
        m_CurProgress = 0f;
    }

    public void AddAsset(FLAssetBundleInfo asset)
    {
        m_AssetList.Add(asset);
    }

    /// <summary>
    /// Takes the element's absolute progress and forwards only the change to the owning set.
    /// Example: at 0.3, a call with 0.7 passes 0.4 and stores 0.7. It requires
    /// SetValueBeforeDownload to have set m_ProcSet.
    /// </summary>
    public void SetProgress(float nextProgress)
    {
        float innerProgress = nextProgress - m_CurProgress;
        m_ProcSet.AddProgress(innerProgress, m_ProgressWeight);
        m_CurProgress = nextProgress;
    }

    /// <summary>
    /// Binds the element to the set about to load it and forgets the assets recorded by an earlier
    /// download, since the same element instance is shared by every set that registers its id.
    /// </summary>
    public void SetValueBeforeDownload(NGCResProcSet procSet)
    {
        m_ProcSet = procSet;
        m_AssetList.Clear();
    }

    public void SetValueBeforeUnlod(NGCResProcSet procSet)
    {
        m_ProcSet = procSet;
    }

    public void SetArgsBeforeDownload(object args)
    {
        m_Args = args;
    }

    public virtual void Clear()
    {

    }

    public virtual Object GetAsset(string name)
    {
        return null;
    }

    public virtual Object GetAsset()
    {
        return null;
    }

    public abstract IEnumerator Download();

    public virtual IEnumerator DownloadAdditional()
    {
        yield break;
    }
}

public class NGCResProcElemList
{
    Dictionary<int, NGCResProcElem> procElemList = new Dictionary<int, NGCResProcElem>();

    public NGCResProcElemList()
    {
    }

    /// <summary>
    /// The first element added for an id wins; later adds for that id are ignored.
    /// </summary>
    public void Add(int id, NGCResProcElem elem)
    {
        if (procElemList.ContainsKey(id))
        {
            return;
        }

        procElemList[id] = elem;
    }

    /// <summary>
    /// Returns null for an unknown id; the scene sets treat that as a registration failure.
    /// </summary>
    public NGCResProcElem Get(int id)
    {
        if (procElemList.ContainsKey(id))
        {
            return procElemList[id];
        }

        return null;
    }
}

public class NGCRegisterProcElemInfo
{
    public int m_ElemID;
    public bool m_IsReleaseMemory;

    public NGCRegisterProcElemInfo(int elemID, bool isReleaseMemory)
    {
        m_ElemID = elemID;
        m_IsReleaseMemory = isReleaseMemory;
    }
}

public class NGCResProcElemInfo
{
    public NGCResProcElem m_Elem;
    public bool m_IsReleaseMemory;

    public NGCResProcElemInfo(NGCResProcElem elem, bool isReleaseMemory)
    {
        m_Elem = elem;
        m_IsReleaseMemory = isReleaseMemory;
    }
}
