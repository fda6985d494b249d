using UnityEngine;

public class ZENREROResPSLoading : ZENREROResProcSet
{
    //Public Interface
    public ZENREROResPSLoading() { }

    //Member Function
    public override bool OnInitialize()
    {
        m_SceneID = DefineSystem.ZENRERO_SCENE_ID.IN_GAME_LOADING;
        m_LoadID = DefineSystem.ZENRERO_RESOURCE_LOAD_ID.SCENE_IN_GAME_LOADING;
        m_TextGroudID = (int)m_LoadID;

        return true;
    }

    public override bool OnRegisterProcElem()
    {
        ZENREROResProcElem procElem0 = ZENREROResMgr.Instance.ProcElemList.Get((int)ZENREROResMgr.PROC_ELEM_ID.INTRO_IMAGE); 
        if (procElem0 == null)
        {
            return false;
        }

        ZENREROResProcElem procElem1 = ZENREROResMgr.Instance.ProcElemList.Get((int)ZENREROResMgr.PROC_ELEM_ID.IN_GAME_LOADING_IMG);
        if (procElem1 == null)
        {
            return false;
        }

        AddProcElem(new ZENREROResProcElemInfo(procElem1, true));
        AddProcElem(new ZENREROResProcElemInfo(procElem0, true));

        return true;
    }

    public override void OnSetProgressWeight()
    {
       
    }
}
