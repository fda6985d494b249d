/*
 * Configures the intro scene's resource set: OnInitialize binds the scene and load IDs and reuses
 * the load ID as the text group ID, and OnRegisterProcElem registers only the shared scene
 * element.
 */
using UnityEngine;

public class ZENREROResPSIntro : NGCResProcSet
{
    //Public Interface
    public ZENREROResPSIntro() { }

    //Member Function
    public override bool OnInitialize()
    {
        m_SceneID = DefineSystem.NGC_SCENE_ID.INTRO;
        m_LoadID = DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_INTRO;
        m_TextGroudID = (int)m_LoadID;

        return true;
    }

    public override bool OnRegisterProcElem()
    {
        NGCResProcElem procElem = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_SCENE);
        if (procElem == null)
        {
            return false;
        }
        // The false flag leaves release-memory off for the scene element.
        AddProcElem(new NGCResProcElemInfo(procElem, false));

        return true;
    }
    public override void OnSetProgressWeight()
    {

    }
}
