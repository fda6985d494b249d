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
    	form.Add("CharacterUID",	ZENREROCharacterMgr.Instance.ChaInfo.UID);
    	form.Add("Name", m_strName);
        form.Add("ProductID",		ZENRERODataMgr.Instance.DataVar.cashShopInfo.UserCharacterNameChangeCashShopID);
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
    	NGCWCFWebResultDefaultAndJewel webResult = null;
    	
    	if(NGCWCFWebResult<NGCWCFWebResultDefaultAndJewel>.GetData(resultText, out webResult))
    	{
    		if(webResult.ErrorCode == (int)ZENREROErrorCodeMgr.DB_ERROR_CODE.NONE)
    		{
    			ZENREROCharacterMgr.Instance.SetJewel(webResult.Jewel);
				ZENREROCharacterMgr.Instance.ChaInfo.SetName(m_strName);
				ZENREROCharacterMgr.Instance.SetGradeInfo(webResult.GradeInfo);
				
				LobbyMgr.root.UI_Main.UpdateMoney();
				LobbyMgr.root.UI_Main.UpdateName();
				
				LobbyMgr.root.UIChangeChaInfo.ClosePopup();
				
				BSModalDlgMgr.root.ShowDlg(
										211710021,
										BSModalDlgMgr.TYPE.OK, null, null, 
										1005002,
										1005001);

                if (ComZENRERONetIFLobbyChatRoot.root != null)
                {
                    ComZENRERONetIFLobbyChatRoot.root.Send_SyncCharNameReq();
                }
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
