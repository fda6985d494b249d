/*
 * Sends a character rename as a cash shop purchase, using the name change product ID, and on
 * success applies the returned jewel count and grade info, renames the character locally,
 * refreshes the lobby and tells the chat server.
 */
using System.Collections.Generic;
using UnityEngine;

public class NGCWCFWebCharacterChangeName : SolriRel.FLWCFWeb
{
	private string m_strName;
	
	public NGCWCFWebCharacterChangeName(string strName)
	{
		m_strName = strName;
	}

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
    	form.Add("CharacterUID",	NGCCharacterMgr.Instance.ChaInfo.UID);
    	form.Add("Name", m_strName);
        // The product ID comes from cash shop data rather than from the caller.
        form.Add("ProductID",		NGCDataMgr.Instance.DataVar.cashShopInfo.UserCharacterNameChangeCashShopID);
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
    	NGCWCFWebResultDefaultAndJewel webResult = null;
    	
    	if(NGCWCFWebResult<NGCWCFWebResultDefaultAndJewel>.GetData(resultText, ref webResult))
    	{
    		if(webResult.ErrorCode == (int)NGCErrorCodeMgr.DB_ERROR_CODE.NONE)
    		{
    			NGCCharacterMgr.Instance.SetJewel(webResult.Jewel);
				// The name is set locally only after the server returns NONE, so a failed rename
				// leaves it unchanged.
				NGCCharacterMgr.Instance.ChaInfo.SetName(m_strName);
				NGCCharacterMgr.Instance.SetGradeInfo(webResult.GradeInfo);
				
				LobbyMgr.root.UI_Main.UpdateMoney();
				LobbyMgr.root.UI_Main.UpdateName();
				
				// The rename popup is closed before the completion dialog opens.
				LobbyMgr.root.UIChangeChaInfo.ClosePopup();
				
				BSModalDlgMgr.root.ShowDlg(
										(int)DefineBuiltInTextID.Character_NickName_Change_Complete,
										BSModalDlgMgr.TYPE.OK, null, null, 
										DefineNGCGamePlay.TEXT_ID_OK,
										DefineNGCGamePlay.TEXT_ID_Cancel);

                // The chat sync is skipped when no lobby chat root exists, so it is not retried
                // later by this request.
                if (ComNGCNetIFLobbyChatRoot.root != null)
                {
                    ComNGCNetIFLobbyChatRoot.root.Send_SyncCharNameReq();
                }
    		}
    		else
    		{
    			NGCErrorCodeMgr.Instance.Process(webResult.ErrorCode, this);
    		}
    	}
    	else
    	{
    		NGCErrorCodeMgr.Instance.Process((int)NGCErrorCodeMgr.DB_ERROR_CODE.PARSE, this);		
    	}
    }

    protected override void OnFail(string err)
    {
    }
}
