/*
 * Requests last week's PvP tournament history with an empty form. A zero error code takes no
 * further action in this handler. Any other code, or a reply that cannot be parsed, is passed to
 * NGCErrorCodeMgr.
 */
using SolriRel;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// PvP Emperor 주간랭킹 결과 클래스 : 랭킹 정보만 받기, 결과에서 패배는 클라이언트에서  전부 패배로 처리
/// </summary>
public class NGCWCFWebResultPvPTournamentLastWeekHistoryPlayerInfo
{
	public string GuildName { get; set; }
	public int GuildSymbol { get; set; }
}
public class NGCWCFWebResultPvPTournamentLastWeekHistoryInfo
{
	public int ClassName { get; set; }
	public NGCWCFWebResultPvPTournamentLastWeekHistoryPlayerInfo[] Players { get; set; }
}
/// <summary>
/// The reply holds an error code and one entry per class, each with a class value and its players'
/// guild names and symbols.
/// </summary>
public class NGCWCFWebResultPvPTournamentLastWeekHistory
{
	public int ErrorCode { get; set; }
	public NGCWCFWebResultPvPTournamentLastWeekHistoryInfo[] Class { get; set; }
}
/// <summary>
/// PvP Emperor 지난주 명예의 전당 정보
/// </summary>
public class NGCWCFWebPvPTournamentLastWeekHistory : FLWCFWeb
{
	public NGCWCFWebPvPTournamentLastWeekHistory()
	{
	}
		
	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		return true;
	}
		
	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultPvPTournamentLastWeekHistory webData = null;
		if(NGCWCFWebResult<NGCWCFWebResultPvPTournamentLastWeekHistory>.GetData( resultText, ref webData ) == true )
		{
			if(webData.ErrorCode == 0)
			{
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process(webData.ErrorCode, this);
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
