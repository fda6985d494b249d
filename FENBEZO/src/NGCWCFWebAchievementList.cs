/*
 * Requests the player's achievement list. On a NONE error code, each returned achievement ID goes
 * to QuestMgr in the order received. Achievements are then shown through NPAccountMgr when
 * useWELVIVIK is set. Server error codes and unreadable replies go to NGCErrorCodeMgr.
 */
using System.Collections.Generic;

public class NGCWCFWebResultAchievementList
{
	public NGCWCFWebResultAchievementList()
	{		
	}
	
	public int ErrorCode { get; set; }
	public int[] AchievementList { get; set; }
}

public class NGCWCFWebAchievementList : SolriRel.FLWCFWeb
{
    public NGCWCFWebAchievementList()
    {
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
    	NGCWCFWebResultAchievementList webResult = null;
    	
    	if(NGCWCFWebResult<NGCWCFWebResultAchievementList>.GetData(resultText, ref webResult))
    	{
    		if(webResult.ErrorCode == (int)NGCErrorCodeMgr.DB_ERROR_CODE.NONE)
    		{
    			
    			// An empty array reports nothing but still reaches the display step below.
    			foreach(int achievementID in webResult.AchievementList)
				{
					QuestMgr.Instance.GoogleAchievement(achievementID);
				}
				
				if(ComNGCApp.root.useWELVIVIK)
        		{
            		NPAccountMgr.Instance.ShowAchievement();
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
