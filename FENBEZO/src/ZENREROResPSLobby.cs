/*
 * Loads the lobby. Registration collects six shared and lobby elements. OnInitBeforeDownload opens
 * the modal progress dialog before the download starts. OnProcessAfterCompleteDownload closes that
 * dialog and calls SetDataFromDownloadData, which instantiates the downloaded UI, character root
 * and friend root prefabs and then prepares the lobby objects. The two "no.1" calls form the start
 * and end pair for the dialog.
 */
using UnityEngine;

public class ZENREROResPSLobby : NGCResProcSet
{
    //Public Interface
    public ZENREROResPSLobby() { }

    //Member Function
    public override bool OnInitialize()
    {
        m_SceneID = DefineSystem.NGC_SCENE_ID.LOBBY;
        m_LoadID = DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_LOBBY;
        m_TextGroudID = (int)m_LoadID;

        return true;
    }

    public override bool OnRegisterProcElem()
    {
        // All six lookups finish before any AddProcElem, so a failed lookup returns false with
        // nothing registered.
        NGCResProcElem procElem0 = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_TEXT);
        if (procElem0 == null)
        {
            return false;
        }

        NGCResProcElem procElem1 = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_SYSTEM_DATA);
        if (procElem1 == null)
        {
            return false;
        }

        NGCResProcElem procElem2 = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_SCENE);
        if (procElem2 == null)
        {
            return false;
        }

        NGCResProcElem procElem3 = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.COM_UI);
        if (procElem3 == null)
        {
            return false;
        }

        NGCResProcElem procElem4 = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.LOBBY_DATA);
        if (procElem4 == null)
        {
            return false;
        }

        NGCResProcElem procElem5 = NGCResMgr.Instance.ProcElemList.Get((int)NGCResMgr.PROC_ELEM_ID.LOBBY_ETC);
        if (procElem5 == null)
        {
            return false;
        }

        AddProcElem(new NGCResProcElemInfo(procElem0, true));
        AddProcElem(new NGCResProcElemInfo(procElem1, true));
        AddProcElem(new NGCResProcElemInfo(procElem2, true));
        // Only the common UI element is registered with release-memory off.
        AddProcElem(new NGCResProcElemInfo(procElem3, false));
        AddProcElem(new NGCResProcElemInfo(procElem4, true));
        AddProcElem(new NGCResProcElemInfo(procElem5, true));

        return true;
    }

    public override bool OnInitBeforeDownload()
    {
        //no.1
        BSModalDlgMgr.root.StartProgress(true);

        return true;
    }

    public override void OnSetProgressWeight()
    {

    }

    override public void OnProcessAfterCompleteDownload()
    {
        //no.1
        BSModalDlgMgr.root.EndProgress();

        SetDataFromDownloadData();
    }

    public void SetDataFromDownloadData()
    {
        SolriRel.MyUtilUnitySystem.ResumeFuntionWtihUnityTime();

        // Elements are fetched by type and cast. A different element type under UI or UI_ETC would
        // throw InvalidCastException.
        NGCResPEComUI comUIProCol = (NGCResPEComUI)GetProcElem(NGCResMgr.PROC_ELEM_TYPE.UI);
        Object.Instantiate(comUIProCol.GetAsset());

        NGCResPELobbyEtc lobbyEtcProCol = (NGCResPELobbyEtc)GetProcElem(NGCResMgr.PROC_ELEM_TYPE.UI_ETC);
        Object.Instantiate(lobbyEtcProCol.chaRoot);
        Object.Instantiate(lobbyEtcProCol.friendRoot);

        //Change the lobby
        ComNGCSceneLobbyFriendRoot.root.friendRootWithUIGO.OnOff(false);        
        // This runs after the three prefabs are instantiated and after the friend root's UI object
        // is switched off. The next line then hands control to the lobby's
        // SetAfterCompleteDownload.
        ComNGCSceneLobbyChaRoot.root.chaRootWithUIGO.resetCharModelCamera();
        ComNGCSceneLobby.root.SetAfterCompleteDownload();
    }
}
