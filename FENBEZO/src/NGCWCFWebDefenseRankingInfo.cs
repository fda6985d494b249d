using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebResultDefenseRankingInfo
{
	public int ErrorCode { get; set; }

	public NGCWCFWebAPIDefenseRankingInfoVo RankingInfo { get; set; }

	public int TotalCount { get; set; }

	public NGCWCFWebLeaderBuffVo[] DefenceLeader { get; set; }
}

/// <summary>
/// 디펜스 모드 내 랭킹 정보를 받아 화면에 적용하고, 이어서 랭킹 리스트를 요청한다. (DefenceMapRanking)
/// </summary>
public class NGCWCFWebDefenseRankingInfo : FLWCFWeb
{
	private string _characterUID;

	public NGCWCFWebDefenseRankingInfo(string characterUID)
	{
		_characterUID = characterUID;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("CharacterUID", _characterUID);
		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultDefenseRankingInfo result = null;
		if (NGCWCFWebResult<NGCWCFWebResultDefenseRankingInfo>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				if (result.RankingInfo == null)
				{
					// 기록이 없으면 1층부터
					result.RankingInfo = new NGCWCFWebAPIDefenseRankingInfoVo();
					result.RankingInfo.NextTryFloor = DefineNGCGamePlay.Defense_First_Floor;
				}
				NGCGameDocument.Instance.defenseRankingInfo = result.RankingInfo;

				if (result.DefenceLeader != null && result.DefenceLeader.Length > 0)
				{
					NGCCharacterMgr.Instance.CashBuff.setBuffInfo(new NGCBuffInfo((int)DefineNGCGamePlay.InGameBuffType.LEADER_DEFENSE, result.DefenceLeader[0]));
				}
				LobbyMgr.root.UI_BattleMode.m_RulerInfo.show();

				UIDefenseMain defenseMain = UIDefenseMode.root.defenseMain;
				defenseMain.ApplyChaInfo(result.RankingInfo, result.TotalCount);

				defenseMain.GatherRankingList();
			}
			else
			{
				NGCErrorCodeMgr.Instance.Process(result.ErrorCode, this);
			}
		}
		else
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this);
		}
	}

	protected override void OnFail(string err)
	{
	}
}
