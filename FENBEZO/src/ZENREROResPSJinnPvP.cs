/*
 * Sets up the Jinn PvP scene's resources. OnInitialize binds the scene, load and text group IDs.
 * OnRegisterProcElem looks up six shared and PvP-specific elements from a table, each with
 * release-memory on. OnSetProgressWeight then gives five of them loading-progress weights,
 * fetching them by type through GetProcElem, so it relies on registration having added them first.
 */
using UnityEngine;

public class ZENREROResPSJinnPvP : NGCResProcSet
{
    //Public Interface
    public ZENREROResPSJinnPvP() { }

    //Member Function
    public override bool OnInitialize()
    {
        m_SceneID = DefineSystem.NGC_SCENE_ID.JINN_PVP;
        m_LoadID = DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_JINN_PVP;
        m_TextGroudID = (int)m_LoadID;

        return true;
    }

    public override bool OnRegisterProcElem()
    {
        NGCRegisterProcElemInfo[] procInfo = 
        {
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.COM_TEXT, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.JINN_PVP_TEXTURE, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.JINN_PVP_SOUND, true),        
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.JINN_PVP_EFFECT, true),
            new NGCRegisterProcElemInfo((int)NGCResMgr.PROC_ELEM_ID.COM_SCENE, true),
        };

        // Each element is looked up and added in table order. A missing one returns false at once,
        // and the elements added before it stay registered.
        foreach (var register_info in procInfo)
        {
            NGCResProcElem procElem = NGCResMgr.Instance.ProcElemList.Get(register_info.m_ElemID);
            if (procElem == null)
            {
                return false;
            }

            AddProcElem(new NGCResProcElemInfo(procElem, register_info.m_IsReleaseMemory));
        }

        return true;
    }

    public override void OnSetProgressWeight()
    {
        // The weights total 1.0 (0.1 + 0.1 + 0.2 + 0.2 + 0.4). COM_SCENE has no entry, so the
        // scene element gets no weight here.
        NGCResProcSet.ProcessWeightInfo[] weightInfo = 
        {
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.COM_TEXT), 0.1f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA), 0.1f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.JINN_PVP_TEXTURE), 0.2f),   
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.JINN_PVP_SOUND), 0.2f),
            new NGCResProcSet.ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.JINN_PVP_EFFECT), 0.4f),
        };

        NGCResProcElem[] procElem = new NGCResProcElem[weightInfo.Length];
        for (int i = 0; i < weightInfo.Length; ++i)
        {
            procElem[i] = GetProcElem(weightInfo[i].m_ElemType);
            procElem[i].ProgressWeight = weightInfo[i].m_Weight;
            // This adds to the existing total rather than resetting it, so a total that starts at
            // zero ends the loop at 1.0.
            m_ProgressTotalWeight += procElem[i].ProgressWeight;
        }
    }
}
