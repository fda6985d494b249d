/*
 * Configures the PvP loading scene's resources: the scene and PvP loading texture elements, both
 * with release-memory on, and no progress weights.
 */
using UnityEngine;

public class ZENREROResPSLoadingPvP : NGCResProcSet
{
    //Public Interface
    public ZENREROResPSLoadingPvP() { }

    //Member Function
    public override bool OnInitialize()
    {
        m_SceneID = DefineSystem.NGC_SCENE_ID.PVP_LOADING;
        m_LoadID = DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_PVP_LOADING;
        m_TextGroudID = (int)m_LoadID;

        return true;
    }

    public override bool OnRegisterProcElem()
    {
        // Both lookups run before any AddProcElem, so a missing element returns false with nothing
        // registered.
        NGCResProcElem procElem0 = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_SCENE);
        if (procElem0 == null)
        {
            return false;
        }

        NGCResProcElem procElem1 = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.LOADING_TEXTURE_PVP);
        if (procElem1 == null)
        {
            return false;
        }

        // The PvP texture is added before the scene element even though it was looked up second.
        AddProcElem(new NGCResProcElemInfo(procElem1, true));
        AddProcElem(new NGCResProcElemInfo(procElem0, true));

        return true;
    }

    public override void OnSetProgressWeight()
    {

    }
}
