/*
 * Requests one page of the PvP rank list and passes a successful reply to the lobby rank page.
 * Error codes and unparsable replies go to NGCErrorCodeMgr.
 */
using SolriRel;
using System.Collections.Generic;
using JsonFx.Json;

/// <summary>
/// PvP Emperor 세부 항목 랭킹 리스트
/// </summary>
public class NGCWCFWebDataPvPRankList
{
    public string RankerUID { get; set; }
    public string Comment { get; set; }
    public string Name { get; set; }
    public int Point { get; set; }
    public int Rank { get; set; }
    public int GuildImageVersion { get; set; }
}
/// <summary>
/// PvP Emperor 항목 랭킹 리스트
/// </summary>
public class NGCWCFWebResultPvPRankList
{
    public int ErrorCode { get; set; }
    public NGCWCFWebDataPvPRankList[] RankList { get; set; }
}
/// <summary>
/// PvP Emperor 랭킹 리스트 요청하는 커넥션 핸들러
/// </summary>
public class NGCWCFWebPvPRankList : FLWCFWeb
{
	/// <summary>
	/// The page number is sent as Page.
	/// </summary>
	public NGCWCFWebPvPRankList(int nPage)
	{
		m_nPage = nPage;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("Page", m_nPage);
		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultPvPRankList webdata = null;
		if(NGCWCFWebResult<NGCWCFWebResultPvPRankList>.GetData( resultText, ref webdata ) == true )
		{
			if(webdata.ErrorCode == 0)
			{
				// The whole page result goes to AddRankList on the rank page.
				LobbyMgr.root.selPvPMode.UI_RankPage.AddRankList(webdata);
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process(webdata.ErrorCode, this);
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
	/// <summary>
	/// The page requested by this connection.
	/// </summary>
	int	m_nPage;
}
