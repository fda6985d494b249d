using UnityEngine;

public class ZENREROResPSLobby : ZENREROResProcSet
{
    //Public Interface
    public ZENREROResPSLobby() { }

    //Member Function
    public override bool OnInitialize()
    {
        m_SceneID = DefineSystem.ZENRERO_SCENE_ID.LOBBY;
        m_LoadID = DefineSystem.ZENRERO_RESOURCE_LOAD_ID.SCENE_LOBBY;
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

        ZENREROResProcElem procElem3 = ZENREROResMgr.Instance.ProcElemList.Get((int)ZENREROResMgr.PROC_ELEM_ID.COM_UI);
        if (procElem3 == null)
        {
            return false;
        }

        ZENREROResProcElem procElem4 = ZENREROResMgr.Instance.ProcElemList.Get((int)ZENREROResMgr.PROC_ELEM_ID.LOBBY_DATA);
        if (procElem4 == null)
        {
            return false;
        }

        ZENREROResProcElem procElem5 = ZENREROResMgr.Instance.ProcElemList.Get((int)ZENREROResMgr.PROC_ELEM_ID.LOBBY_UI);
        if (procElem5 == null)
        {
            return false;
        }

        AddProcElem(new ZENREROResProcElemInfo(procElem0, true));
        AddProcElem(new ZENREROResProcElemInfo(procElem1, true));
        AddProcElem(new ZENREROResProcElemInfo(procElem2, true));
        AddProcElem(new ZENREROResProcElemInfo(procElem3, false));
        AddProcElem(new ZENREROResProcElemInfo(procElem4, true));
        AddProcElem(new ZENREROResProcElemInfo(procElem5, true));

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

        ZENREROResPEComUI comUIProCol = (ZENREROResPEComUI)GetProcElem(ZENREROResMgr.PROC_ELEM_TYPE.UI);
        Object.Instantiate(comUIProCol.GetAsset());

        ZENREROResPELobbyEtc lobbyEtcProCol = (ZENREROResPELobbyEtc)GetProcElem(ZENREROResMgr.PROC_ELEM_TYPE.UI_ETC);
        Object.Instantiate(lobbyEtcProCol.chaRoot);
        Object.Instantiate(lobbyEtcProCol.friendRoot);

        //Change the lobby
        ComZENREROSceneLobbyFriendRoot.root.friendRootWithUIGO.OnOff(false);        
        ComZENREROSceneLobbyChaRoot.root.chaRootWithUIGO.resetCharModelCamera();
        ComZENREROSceneLobby.root.SetAfterCompleteDownload();
    }
}
