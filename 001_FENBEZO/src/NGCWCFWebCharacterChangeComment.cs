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
    	form.Add("CharacterUID",	ZENREROCharacterMgr.Instance.ChaInfo.UID);
    	form.Add("Comment", m_strComment);
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
    	NGCWCFWebResultDefaultAndGold webResult = null;
    	
    	if(NGCWCFWebResult<NGCWCFWebResultDefaultAndGold>.GetData(resultText, out webResult))
    	{
    		if(webResult.ErrorCode == (int)ZENREROErrorCodeMgr.DB_ERROR_CODE.NONE)
    		{
    			ZENREROCharacterMgr.Instance.SetGold(webResult.Gold);
				ZENREROCharacterMgr.Instance.ChaInfo.SetComment(m_strComment);
				
				LobbyMgr.root.UI_Main.UpdateMoney();
				
				BSModalDlgMgr.root.ShowDlg(
										211710022,
										BSModalDlgMgr.TYPE.OK, null, null, 
										1005002,
										1005001);
    		}
    		else
    		{
    			ZENREROErrorCodeMgr.Instance.Process(webResult.ErrorCode, this);
    		}
    	}
    	else
    	{
    		ZENREROErrorCodeMgr.Instance.Process((int)ZENREROErrorCodeMgr.DB_ERROR_CODE.PARSE, this);		
    	}
    }

    protected override void OnFail(string err)
    {
    }
}
