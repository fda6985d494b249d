/*
 * Describes the patch scene's load: a single COM_SCENE element, registered without per-element memory
 * release, with no progress weights and no post-download work.
 */
using UnityEngine;
using SolriRel;

public class NGCResPSPatch : NGCResProcSet
{
    public NGCResPSPatch()
    {
    }

    public override bool OnInitialize()
    {
        m_SceneID = DefineSystem.NGC_SCENE_ID.PATCH;
        m_LoadID = DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_PATCH;
        m_TextGroudID = (int)m_LoadID;
        // Unloading this set leaves the app's camera list enabled and uncleared.
        m_IsClearCameraWhenUnloading = false;
        return true;
    }

    public override bool OnRegisterProcElem()
    {
        NGCResProcElem elem = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_SCENE);
        if (elem == null)
        {
            return false;
        }
        AddProcElem(new NGCResProcElemInfo(elem, false));
        return true;
    }

    public override void OnSetProgressWeight()
    {
    }

    public override void OnProcessAfterCompleteDownload()
    {
    }
}
