using UnityEngine;

public class ZENREROResPSJinnPvP : ZENREROResProcSet
{
    //Public Interface
    public ZENREROResPSJinnPvP() { }

    //Member Function
    public override bool OnInitialize()
    {
        m_SceneID = DefineSystem.ZENRERO_SCENE_ID.JINN_PVP;
        m_LoadID = DefineSystem.ZENRERO_RESOURCE_LOAD_ID.SCENE_JINN_PVP;
        m_TextGroudID = (int)m_LoadID;

        return true;
    }

    public override bool OnRegisterProcElem()
    {
        ZENRERORegisterProcElemInfo[] procInfo = 
        {
            new ZENRERORegisterProcElemInfo((int)ZENREROResMgr.PROC_ELEM_ID.COM_TEXT, true),
            new ZENRERORegisterProcElemInfo((int)ZENREROResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA, true),
            new ZENRERORegisterProcElemInfo((int)ZENREROResMgr.PROC_ELEM_ID.JINN_PVP_TEXTURE, true),
            new ZENRERORegisterProcElemInfo((int)ZENREROResMgr.PROC_ELEM_ID.JINN_PVP_SOUND, true),        
            new ZENRERORegisterProcElemInfo((int)ZENREROResMgr.PROC_ELEM_ID.JINN_PVP_EFFECT, true),
            new ZENRERORegisterProcElemInfo((int)ZENREROResMgr.PROC_ELEM_ID.JINN_PVP_UI, true),
        };

        foreach (var register_info in procInfo)
        {
            ZENREROResProcElem procElem = ZENREROResMgr.Instance.ProcElemList.Get((int)register_info.m_ElemID);
            if (procElem == null)
            {
                return false;
            }

            AddProcElem(new ZENREROResProcElemInfo(procElem, register_info.m_IsReleaseMemory));
        }

        return true;
    }

    public override void OnSetProgressWeight()
    {
        ZENREROResProcSet.ProcessWeightInfo[] weightInfo = 
        {
            new ZENREROResProcSet.ProcessWeightInfo(ZENREROResMgr.GET_ELEM_TYPE_FROM_ID(ZENREROResMgr.PROC_ELEM_ID.COM_TEXT), 0.1f),
            new ZENREROResProcSet.ProcessWeightInfo(ZENREROResMgr.GET_ELEM_TYPE_FROM_ID(ZENREROResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA), 0.1f),
            new ZENREROResProcSet.ProcessWeightInfo(ZENREROResMgr.GET_ELEM_TYPE_FROM_ID(ZENREROResMgr.PROC_ELEM_ID.JINN_PVP_TEXTURE), 0.2f),   
            new ZENREROResProcSet.ProcessWeightInfo(ZENREROResMgr.GET_ELEM_TYPE_FROM_ID(ZENREROResMgr.PROC_ELEM_ID.JINN_PVP_SOUND), 0.2f),
            new ZENREROResProcSet.ProcessWeightInfo(ZENREROResMgr.GET_ELEM_TYPE_FROM_ID(ZENREROResMgr.PROC_ELEM_ID.JINN_PVP_EFFECT), 0.4f),
        };

        ZENREROResProcElem[] procElem = new ZENREROResProcElem[weightInfo.Length];
        for (int i = 0; i < weightInfo.Length; ++i)
        {
            procElem[i] = GetProcElem(weightInfo[i].m_ElemType);
            procElem[i].ProgressWeight = weightInfo[i].m_Weight;
            m_ProgressTotalWeight += procElem[i].ProgressWeight;
        }
    }
}
