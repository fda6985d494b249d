using UnityEngine;

public class ZENREROResPSLogin : ZENREROResProcSet
{
    //Public Interface
    public ZENREROResPSLogin() { }

    //Member Function
    public override bool OnInitialize()
    {
        m_SceneID = DefineSystem.ZENRERO_SCENE_ID.LOGIN;
        m_LoadID = DefineSystem.ZENRERO_RESOURCE_LOAD_ID.SCENE_LOGIN;
        m_TextGroudID = (int)m_LoadID;

        return true;
    }

    public override bool OnRegisterProcElem()
    {
        ZENREROResProcElem procElem0 = ZENREROResMgr.Instance.ProcElemList.Get((int)ZENREROResMgr.PROC_ELEM_ID.COM_TEXT);
        if (procElem0 == null)
        {
            return false;
        }

        ZENREROResProcElem procElem1 = ZENREROResMgr.Instance.ProcElemList.Get((int)ZENREROResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA);
        if (procElem1 == null)
        {
            return false;
        }

        ZENREROResProcElem procElem2 = ZENREROResMgr.Instance.ProcElemList.Get((int)ZENREROResMgr.PROC_ELEM_ID.INTRO_IMAGE);
        if (procElem2 == null)
        {
            return false;
        }

        AddProcElem(new ZENREROResProcElemInfo(procElem2, true));
        AddProcElem(new ZENREROResProcElemInfo(procElem0, true));
        AddProcElem(new ZENREROResProcElemInfo(procElem1, true));
        return true;
    }

    public override void OnSetProgressWeight()
    {
        
    }

    override public void OnProcessAfterCompleteDownload()
    {
        
    }
}
