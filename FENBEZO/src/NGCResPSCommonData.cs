/*
 * Describes the shared startup load, which belongs to no scene: shaders, dependency data, system
 * data, text, tutorial and common UI. All six elements must exist in NGCResMgr's list, or
 * registration returns false. It gives each element a progress weight, adds those weights to
 * m_ProgressTotalWeight, and asks for the camera to be cleared when the set unloads.
 */
using UnityEngine;
using SolriRel;
using static DefineSystem;

public class NGCResPSCommonData : NGCResProcSet
{
    //=========================================================================
    public override bool OnInitialize()
    {
        m_SceneID = NGC_SCENE_ID.NONE;
        m_LoadID = NGC_RESOURCE_LOAD_ID.COMMON_DATA;
        m_TextGroudID = (int)m_LoadID;

        // Unlike the character set, this set turns on camera clearing for unloading.
        m_IsClearCameraWhenUnloading = true;

        return true;
    }

    //=========================================================================
    public override bool OnRegisterProcElem()
    {
        // Each lookup returns false before anything is registered, so a missing element leaves the
        // set empty.
        NGCResProcElem peComShader = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_SHADER);
        if (null == peComShader)
            return false;

        NGCResProcElem peComDependencyEtc = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_DEPENDENCY_ETC);
        if (null == peComDependencyEtc)
            return false;

        NGCResProcElem peComSystemData = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA);
        if (null == peComSystemData)
            return false;

        NGCResProcElem peComText = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_TEXT);
        if (null == peComText)
            return false;

        NGCResProcElem peComTutorial = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_TUTORIAL);
        if (null == peComTutorial)
            return false;

        NGCResProcElem comUI = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_UI);
        if (null == comUI)
            return false;

        // All six elements are added with true, in this order: shaders, dependency data, system
        // data, text, tutorial, UI.
        AddProcElem(new NGCResProcElemInfo(peComShader, true));
        AddProcElem(new NGCResProcElemInfo(peComDependencyEtc, true));
        AddProcElem(new NGCResProcElemInfo(peComSystemData, true));
        AddProcElem(new NGCResProcElemInfo(peComText, true));    // FLTextMgr load때문에 반드시 먼저 로드되어야 함
        AddProcElem(new NGCResProcElemInfo(peComTutorial, true));
        AddProcElem(new NGCResProcElemInfo(comUI, true));

        return true;
    }

    //=========================================================================
    public override void OnSetProgressWeight()
    {
        // 각 프로세스 Element의 가중치를 설정해준다.
        // Element의 가중치는 상수로 해도 된다.
        // 다운로드 속도, 데이터 사이즈를 고려하여 가중치를 잘 조절해 주자.
        ProcessWeightInfo[] elemInfo = new ProcessWeightInfo[]
		{
            new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.COM_SHADER), 0.05f),
            new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.COM_DEPENDENCY_ETC), 0.15f),
            new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.COM_TEXT), 0.1f),
			new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA), 0.1f),
            new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.COM_TUTORIAL), 0.1f),
			new ProcessWeightInfo(NGCResMgr.GET_ELEM_TYPE_FROM_ID(NGCResMgr.PROC_ELEM_ID.COM_UI), 0.3f),
		};

        // Each entry's type comes from GET_ELEM_TYPE_FROM_ID. GetProcElem must find a registered
        // element for that type, or setting ProgressWeight throws a NullReferenceException.
        NGCResProcElem[] elem = new NGCResProcElem[elemInfo.Length];
        for (int i = 0; i < elemInfo.Length; i++)
        {
            elem[i] = GetProcElem(elemInfo[i].m_ElemType);
            elem[i].ProgressWeight = elemInfo[i].m_Weight;
            // The weights add 0.05 + 0.15 + 0.1 + 0.1 + 0.1 + 0.3 = 0.8 onto the running total, so
            // UI at 0.3 counts six times as much as the shader step.
            m_ProgressTotalWeight += elem[i].ProgressWeight;
        }
    }
}
