/*
 * Asks the server for a chat TCP endpoint and token, then connects the lobby chat component. The
 * access type is sent as an int under roomType. In the in-game immediate-connect case, a failure
 * opens a dialog that offers Retry or leaving the game. Otherwise a success response with a
 * non-empty IP connects, creating the chat component if needed, and any other outcome sets the
 * component's isConnectTryStart flag. Both success and failure handling clear the component's
 * IsSendGetTcpIp flag when the component exists.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebResultGetTcpIP
{
    public NGCWCFWebResultGetTcpIP() { }

	public string					IP		{get; set;}
	public ushort					Port	{get; set;}
	public string					Token	{get; set;}
	public int						ErrorCode		{get; set;}
}

public class NGCWCFWebGetTcpIP : FLWCFWeb
{

	//파라미터
	// 0 : Lobby 채팅 채널, 1 : 길드 채팅 채널
	int m_nType;
    bool m_IsConnectRightNow;
	/// <summary>
	/// isConnectRightNow selects the in-game path in OnSuccess and defaults to false.
	/// </summary>
	public NGCWCFWebGetTcpIP(elletra.ACCESS_TYPE eType, bool isConnectRightNow = false)
	{
		m_nType = (int)eType;
        m_IsConnectRightNow = isConnectRightNow;
	}

	protected override bool OnProcessFormData( Dictionary<string, object> form )
	{
		form.Add("roomType", m_nType);
		return true;
	}

	protected override void OnSuccess( string resultText )
	{
		NGCWCFWebResultGetTcpIP result = null;
		if( NGCWCFWebResult<NGCWCFWebResultGetTcpIP>.GetData( resultText, ref result ) == true )
		{
            // Taken only for immediate connects while NGCPvPMgr has an InGame. Here the IP is not
            // checked for emptiness, and a missing chat component counts as failure and shows the
            // dialog.
            if (m_IsConnectRightNow && NGCPvPMgr.Instance.InGame != null)
            {
                if (result.ErrorCode == ((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULTCODE__SUCCESS) && ComNGCNetIFLobbyChatRoot.root != null)
                {
                    NGCGameDocument.Instance.Token = result.Token;
                    ComNGCNetIFLobbyChatRoot.root.Access(result.IP, result.Port);
                }
                else
                {
                    BSModalDlgMgr.root.ShowDlg(SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.DisconnectGame_Popup), BSModalDlgMgr.TYPE.OKCANCEL,
                                                new BSModalDlgMgr.DelegateFunc(Retry), new BSModalDlgMgr.DelegateFunc(NGCPvPMgr.Instance.ExitInGmae),
                                                (int)DefineBuiltInTextID.COMMON_OK, (int)DefineBuiltInTextID.COMMON_CANCEL);
                }
            }
            else if (result.ErrorCode == ((int)DefineNGCGamePlay.APIWCFEWB_ERROR_CODE.RESULTCODE__SUCCESS)
				&& string.IsNullOrEmpty(result.IP) == false)
			{
                NGCGameDocument.Instance.Token = result.Token;

				// Created on the app root object when absent, so the Access call below always has
				// a component; the in-game branch never creates one.
				if( ComNGCNetIFLobbyChatRoot.root == null )
				{
					ComNGCApp.root.gameObject.AddComponent<ComNGCNetIFLobbyChatRoot>();
				}

				ComNGCNetIFLobbyChatRoot.root.Access( result.IP, result.Port );
			}
            else if (ComNGCNetIFLobbyChatRoot.root != null)
            {
                ComNGCNetIFLobbyChatRoot.root.isConnectTryStart = true;
            }
		}
		else if (ComNGCNetIFLobbyChatRoot.root != null)
        {
            ComNGCNetIFLobbyChatRoot.root.isConnectTryStart = true;
        }

        // Runs after every branch, including a parse failure.
        if (ComNGCNetIFLobbyChatRoot.root != null)
        {
            ComNGCNetIFLobbyChatRoot.root.IsSendGetTcpIp = false;
        }
    }

	protected override void OnFail( string err )
	{
        // Without a chat component there is no flag to reset, so failure does nothing.
        if (ComNGCNetIFLobbyChatRoot.root == null)
        {
            return;
        }

        ComNGCNetIFLobbyChatRoot.root.IsSendGetTcpIp = false;
        ComNGCNetIFLobbyChatRoot.root.isConnectTryStart = true;
	}	

    /// <summary>
    /// Called from the OK button of the in-game dialog. It recreates the chat component if it is
    /// gone, clears IsSendGetTcpIp and asks the component to request the endpoint again.
    /// </summary>
    void Retry()
    {
        if (ComNGCNetIFLobbyChatRoot.root == null)
        {
            ComNGCApp.root.gameObject.AddComponent<ComNGCNetIFLobbyChatRoot>();
        }

        ComNGCNetIFLobbyChatRoot.root.IsSendGetTcpIp = false;
        ComNGCNetIFLobbyChatRoot.root.GetTcpIP();
    }
}
