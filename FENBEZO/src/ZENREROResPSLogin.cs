/*
 * Configures the login scene's resource set: it registers the shared text, system data and scene
 * elements with release-memory on, assigns no progress weights and does nothing once the download
 * completes.
 */
using UnityEngine;

public class ZENREROResPSLogin : NGCResProcSet
{
    //Public Interface
    public ZENREROResPSLogin() { }

    //Member Function
    public override bool OnInitialize()
    {
        m_SceneID = DefineSystem.NGC_SCENE_ID.LOGIN;
        m_LoadID = DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_LOGIN;
        m_TextGroudID = (int)m_LoadID;

        return true;
    }

    public override bool OnRegisterProcElem()
    {
        // The lookups go text, system data, then scene, but registration below puts the scene
        // first. Any missing element returns false before anything is added.
        NGCResProcElem procElem0 = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_TEXT);
        if (procElem0 == null)
        {
            return false;
        }

        NGCResProcElem procElem1 = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA);
        if (procElem1 == null)
        {
            return false;
        }

        NGCResProcElem procElem2 = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_SCENE);
        if (procElem2 == null)
        {
            return false;
        }

        AddProcElem(new NGCResProcElemInfo(procElem2, true));
        AddProcElem(new NGCResProcElemInfo(procElem0, true));
        AddProcElem(new NGCResProcElemInfo(procElem1, true));
        return true;
    }

    public override void OnSetProgressWeight()
    {
        
    }

    /// <summary>
    /// The body is empty, so completing the download triggers no extra step for this scene.
    /// </summary>
    override public void OnProcessAfterCompleteDownload()
    {
        
    }
}
