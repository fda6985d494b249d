/*
 * Describes the character-screen load: its scene and load IDs, and which shared process elements
 * it downloads and in what order. Registration fails as a whole if any of the five elements is
 * missing from NGCResMgr's list. After the download it instantiates the UI prefab and the
 * character root, then hands control to the character scene root.
 */
using UnityEngine;
using SolriRel;

public class NGCResPSCharacter : NGCResProcSet
{
    //=========================================================================
    public override bool OnInitialize()
    {
        m_SceneID = DefineSystem.NGC_SCENE_ID.CHARACTER;
        m_LoadID = DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_CHARACTER;
        // The text group reuses the numeric value of the load ID.
        m_TextGroudID = (int)m_LoadID;

        return true;
    }

    //=========================================================================
    public override bool OnRegisterProcElem()
    {
        // Every lookup returns false before any AddProcElem call, so a missing element leaves
        // nothing partly registered.
        NGCResProcElem peComSystemData = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA);
        if (null == peComSystemData)
            return false;

        NGCResProcElem peComText = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_TEXT);
        if (null == peComText)
            return false;

        NGCResProcElem peCharacter = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_SCENE);
        if (null == peCharacter)
            return false;

        NGCResProcElem peComUI = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_UI);
        if (null == peComUI)
            return false;

        NGCResProcElem peEtc = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.CHARACTER_ETC);
        if (null == peEtc)
            return false;

        AddProcElem(new NGCResProcElemInfo(peCharacter, true));
        AddProcElem(new NGCResProcElemInfo(peComSystemData, true));
        AddProcElem(new NGCResProcElemInfo(peComText, true));    // FLTextMgr load때문에 반드시 먼저 로드되어야 함
        // The UI element is the only one this set adds with false.
        AddProcElem(new NGCResProcElemInfo(peComUI, false));
        AddProcElem(new NGCResProcElemInfo(peEtc, true));

        return true;
    }
    //=========================================================================
    public override void OnSetProgressWeight()
    {
    }
    //=========================================================================
    public override void OnProcessAfterCompleteDownload()
    {
        // Instantiates the prefab held by the UI element and the chaRoot object of the UI_ETC
        // element, then lets ComNGCSceneCharacter.root continue its setup.
        NGCResPEComUI peUI = GetProcElem(NGCResMgr.PROC_ELEM_TYPE.UI) as NGCResPEComUI;
        GameObject.Instantiate(peUI.GetAsset());

        NGCResPECharacterEtc peETC = GetProcElem(NGCResMgr.PROC_ELEM_TYPE.UI_ETC) as NGCResPECharacterEtc;
        GameObject.Instantiate(peETC.chaRoot);

        ComNGCSceneCharacter.root.SetAfterCompleteDownload();
    }
}
