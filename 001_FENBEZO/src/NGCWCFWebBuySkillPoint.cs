using System.Collections.Generic;

public class NGCWCFWebBuySkillPoint : SolriRel.FLWCFWeb
{
	private int _needCost;

	public NGCWCFWebBuySkillPoint( int needCost)
    { 
		_needCost = needCost;
    }
    
    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
		return true;
    }

    protected override void OnSuccess(string resultText)
    {
    	NGCWCFWebResultBuySkillPoint webResult = null;
    	
    	if(NGCWCFWebResult<NGCWCFWebResultBuySkillPoint>.GetData(resultText, out webResult))
    	{
    		if(webResult.ErrorCode == (int)ZENREROErrorCodeMgr.DB_ERROR_CODE.NONE)
    		{
				ZENREROCharacterMgr.Instance.SetGold((int)webResult.Gold);
				LobbyMgr.root.UI_Main.UpdateMoney();
				ZENREROCharacterMgr.Instance.SetRemainSkillPoint(webResult.RemainSkillPoint);
				ZENREROCharacterMgr.Instance.SetBuySkillPoint(webResult.BuySkillPoint);
				UISkillPanel.root.SetupSkillPoint(webResult.RemainSkillPoint);
				UISkillPanel.root.DiasblePopupBuySkillPoint();
			}
			else
			{
				if(webResult.ErrorCode == (int)ZENREROErrorCodeMgr.DB_ERROR_CODE.GOLD_NEED_CHECK)
				{
					Cost cost = new Cost();
					cost.CostType = DefineZENREROGamePlay.CostType.GOLD;
					cost.NeedCost = _needCost;
					
					DefineZENREROGamePlay.CheckEnoughCostAndShowPopup(cost);
				}
				else
				{
					ZENREROErrorCodeMgr.Instance.Process(webResult.ErrorCode, this);
				}
			}
			UISkillPanel.root.ReleaseSendBuyFlag();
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
