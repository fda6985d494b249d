/*
 * Sends the current character's new comment to the server and, once accepted, stores the comment
 * locally, sets gold from the reply and shows a completion dialog.
 */
using System.Collections.Generic;
using UnityEngine;

public class NGCWCFWebCharacterChangeComment : SolriRel.FLWCFWeb
{
	private string m_strComment;

	public NGCWCFWebCharacterChangeComment(string strComment)
	{
		m_strComment = strComment;
	}

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
    	// The UID is read when the form is built, so it belongs to whichever character is current
    	// at send time.
    	form.Add("CharacterUID",	NGCCharacterMgr.Instance.ChaInfo.UID);
    	form.Add("Comment", m_strComment);
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
    	NGCWCFWebResultDefaultAndGold webResult = null;
    	
    	if(NGCWCFWebResult<NGCWCFWebResultDefaultAndGold>.GetData(resultText, ref webResult))
    	{
    		if(webResult.ErrorCode == (int)NGCErrorCodeMgr.DB_ERROR_CODE.NONE)
    		{
    			NGCCharacterMgr.Instance.SetGold(webResult.Gold);
				// The local comment changes only after the server returns NONE; on any error it
				// stays as before.
				NGCCharacterMgr.Instance.ChaInfo.SetComment(m_strComment);
				
				LobbyMgr.root.UI_Main.UpdateMoney();
				
				BSModalDlgMgr.root.ShowDlg(
										(int)DefineBuiltInTextID.Character_Comment_Change_Complete,
										BSModalDlgMgr.TYPE.OK, null, null, 
										DefineNGCGamePlay.TEXT_ID_OK,
										DefineNGCGamePlay.TEXT_ID_Cancel);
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
