using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebResultDefenseRankingList
{
	public int ErrorCode { get; set; }

	public NGCWCFWebAPIDefenseRankingVo[] RankingList { get; set; }
}

/// <summary>
/// 디펜스 모드 랭킹 리스트를 페이지 단위로 받아 스크롤 뷰에 추가한다. (DefenceMapRankingList)
/// </summary>
public class NGCWCFWebDefenseRankingList : FLWCFWeb
{
	private string _characterUID;
	private int _page;

	public NGCWCFWebDefenseRankingList(string characterUID, int page)
	{
		_characterUID = characterUID;
		_page = page;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("CharacterUID", _characterUID);
		form.Add("Page", _page);
		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultDefenseRankingList result = null;
		if (NGCWCFWebResult<NGCWCFWebResultDefenseRankingList>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				UIDefenseMain defenseMain = UIDefenseMode.root.defenseMain;

				if (_page <= 1)
				{
					defenseMain.dataMgr.ClearData();
				}

				int addCount = 0;
				if (result.RankingList != null)
				{
					foreach (NGCWCFWebAPIDefenseRankingVo ranking in result.RankingList)
					{
						if (ranking != null)
						{
							defenseMain.dataMgr.AddData(ranking);
							++addCount;
						}
					}
				}

				defenseMain.CreateScrollView();

				if (addCount > 0)
				{
					defenseMain.NextPage();
				}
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
