using SolriRel;
using System.Collections.Generic;
using JsonFx.Json;

/// <summary>
/// PvP Emperor 랭킹 결과 클래스
/// </summary>
public class NGCWCFWebResultPvPTournamentHistoryInfo
{
	public int ClassNum { get; set; }							// pvp tournament 최상단에서 내려온 클래스 넘버 : 결과에서는 사용되지 않음.
	public NGCWCFWebResultPvPTournamentRankGuildInfo[] Player { get; set; }	// 명예의전당 기록(0~3위)
}
public class NGCWCFWebResultPvPTournamentHistory
{
	public int ErrorCode { get; set; }
	public NGCWCFWebResultPvPTournamentHistoryInfo[] History { get; set; }
}
/// <summary>
/// PvP Emperor 명예의전당 정보 요청
/// </summary>
public class NGCWCFWebPvPTournamentHistory : FLWCFWeb
{
	public NGCWCFWebPvPTournamentHistory(string uid)
	{
		m_strUID = uid;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("GuildUID", m_strUID);
		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultPvPTournamentHistory webData = null;
		if(NGCWCFWebResult<NGCWCFWebResultPvPTournamentHistory>.GetData( resultText, ref webData ) == true )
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
	string	m_strUID;
}
