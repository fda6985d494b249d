using UnityEngine;

public class ZENREROResPSLoadData : ZENREROResProcSet
{
    //Publice Interface
    public ZENREROResPSLoadData() { }

    //Member Function
    public override bool OnInitialize()
    {
        m_SceneID = DefineSystem.ZENRERO_SCENE_ID.LOAD_DATA;
        m_LoadID = DefineSystem.ZENRERO_RESOURCE_LOAD_ID.SCENE_LOAD_DATA;
        m_TextGroudID = (int)m_LoadID;

        m_IsClearCameraWhenUnloading = false;
        return true;
    }

    public override bool OnRegisterProcElem()
    {
        ZENREROResProcElem procElem = ZENREROResMgr.Instance.ProcElemList.Get((int)ZENREROResMgr.PROC_ELEM_ID.LOAD_DATA_IMAGE);
        if (procElem == null)
        {
            return false;
        }
        AddProcElem(new ZENREROResProcElemInfo(procElem, true));

        return true;
    }
    public override void OnSetProgressWeight()
    {

    }
}
