/*
 * Requests a skill point purchase with no form fields, then applies the returned gold, remaining
 * and bought skill point counts to the character and the skill panel.
 */
using System.Collections.Generic;

public class NGCWCFWebBuySkillPoint : SolriRel.FLWCFWeb
{
	/// <summary>
	/// Used only to build the gold shortage popup when the server answers GOLD_NEED_CHECK.
	/// </summary>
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
    	
    	if(NGCWCFWebResult<NGCWCFWebResultBuySkillPoint>.GetData(resultText, ref webResult))
    	{
    		if(webResult.ErrorCode == (int)NGCErrorCodeMgr.DB_ERROR_CODE.NONE)
    		{
				NGCCharacterMgr.Instance.SetGold((int)webResult.Gold);
				LobbyMgr.root.UI_Main.UpdateMoney();
				NGCCharacterMgr.Instance.SetRemainSkillPoint(webResult.RemainSkillPoint);
				NGCCharacterMgr.Instance.SetBuySkillPoint(webResult.BuySkillPoint);
				// The panel is set from the reply's remaining count, the same value just stored on
				// the character.
				UISkillPanel.root.SetupSkillPoint(webResult.RemainSkillPoint);
				UISkillPanel.root.DiasblePopupBuySkillPoint();
			}
			else
			{
				if(webResult.ErrorCode == (int)NGCErrorCodeMgr.DB_ERROR_CODE.GOLD_NEED_CHECK)
				{
					Cost cost = new Cost();
					cost.CostType = DefineNGCGamePlay.CostType.GOLD;
					cost.NeedCost = _needCost;
					
					DefineNGCGamePlay.CheckEnoughCostAndShowPopup(cost);
				}
				else
				{
					NGCErrorCodeMgr.Instance.Process(webResult.ErrorCode, this);
				}
			}
			// Released after any parsed reply, success or error, but not when parsing fails.
			UISkillPanel.root.ReleaseSendBuyFlag();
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
