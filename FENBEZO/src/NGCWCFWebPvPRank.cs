/*
 * Requests the player's PvP rank with an empty form. On error 0 it applies the first PvP leader
 * entry as the PVP leader buff when one exists, shows the ruler, and passes the whole result to
 * the rank page. Other codes and unparsable replies go to NGCErrorCodeMgr.
 */
using SolriRel;
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;

public class NGCWCFWebResultPvPGuildRankInfo
{
	public int WinnerGuildImageVersion { get; set; }
	public string WinnerGuildName { get; set; }
    public string WinnerGuildComment { get; set; }
}

public class NGCWCFWebResultPvPRank
{
    public int ErrorCode { get; set; }	
	public int[] WinPoint { get; set; }
	public int Rank { get; set; }

	//점수
	public int Score { get; set; }
	public int TotalCount { get; set; }
	public int WinCount { get; set; }
	public int LoseCount { get; set; }

	public NGCWCFWebLeaderBuffVo[]   PvpLeader { get; set; }
	public NGCWCFWebResultPvPGuildRankInfo[] Guild { get; set; }
}

public class NGCWCFWebPvPRank : FLWCFWeb
{
    public NGCWCFWebPvPRank()
    {
    }
		
    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        return true;
    }
		
	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultPvPRank webdata_ = null;
		if(NGCWCFWebResult<NGCWCFWebResultPvPRank>.GetData( resultText, ref webdata_ ) == true )
		{
			if(webdata_.ErrorCode == 0)
			{
                // Only element 0 is used. A null or empty array leaves the cash buffs untouched.
                if (webdata_.PvpLeader != null && webdata_.PvpLeader.Length > 0)
                {
                    NGCCharacterMgr.Instance.CashBuff.setBuffInfo(new NGCBuffInfo( (int)NGCDefine.LEADER_BUFF_TYPE.PVP, webdata_.PvpLeader[0]));
                }
                // The ruler is shown before the rank page receives its data.
                LobbyMgr.root.selPvPMode.UI_RankPage.UI_Ruler.show();
				LobbyMgr.root.selPvPMode.UI_RankPage.SetData(webdata_);
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process(webdata_.ErrorCode, this);
			}
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.WEB_API_RESULT_ERROR_CODE.UNKNOWN, this);
		}
	}

    protected override void OnFail(string err)
    {
    }
}
