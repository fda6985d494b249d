/*
 * Configures the load-data scene's resource set, registering only the shared scene element with
 * release-memory on and assigning no progress weights.
 */
using UnityEngine;

public class ZENREROResPSLoadData : NGCResProcSet
{
    //Publice Interface
    public ZENREROResPSLoadData() { }

    //Member Function
    public override bool OnInitialize()
    {
        m_SceneID = DefineSystem.NGC_SCENE_ID.LOAD_DATA;
        m_LoadID = DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_LOAD_DATA;
        m_TextGroudID = (int)m_LoadID;

        // Turns off the camera clearing flag for unloading, which the other scene sets here leave
        // unchanged.
        m_IsClearCameraWhenUnloading = false;
        return true;
    }

    public override bool OnRegisterProcElem()
    {
        NGCResProcElem procElem = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_SCENE);
        if (procElem == null)
        {
            return false;
        }
        AddProcElem(new NGCResProcElemInfo(procElem, true));

        return true;
    }
    public override void OnSetProgressWeight()
    {

    }
}
