using UnityEngine;

public class ZENREROResPSIntro : ZENREROResProcSet
{
    //Public Interface
    public ZENREROResPSIntro() { }

    //Member Function
    public override bool OnInitialize()
    {
        m_SceneID = DefineSystem.ZENRERO_SCENE_ID.INTRO;
        m_LoadID = DefineSystem.ZENRERO_RESOURCE_LOAD_ID.SCENE_INTRO;
        m_TextGroudID = (int)m_LoadID;

        return true;
    }

    public override bool OnRegisterProcElem()
    {
        ZENREROResProcElem procElem = ZENREROResMgr.Instance.ProcElemList.Get((int)ZENREROResMgr.PROC_ELEM_ID.INTRO_IMAGE);
        if (procElem == null)
        {
            return false;
        }
        AddProcElem(new ZENREROResProcElemInfo(procElem, false));

        return true;
    }
    public override void OnSetProgressWeight()
    {

    }
}
