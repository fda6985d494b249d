using System;
using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebResultClearMapList
{
	public int ErrorCode { get; set; }

	public NGCWCFWebDataClearMapInfo[] ClearMapInfos { get; set; }
}

/// <summary>
/// 클리어한 맵 목록을 받아 맵 정보(별 갯수, 열린 맵)를 갱신한다. (ClearMapInfo)
/// </summary>
public class NGCWCFWebClearMapList : FLWCFWeb
{
	private DefineNGCGamePlay.FUNC_DEFAULT m_cbFuncBefore;
	private DefineNGCGamePlay.FUNC_DEFAULT m_cbFuncAfter;
	private bool m_IsReset;

	/// <param name="isReset">true 이면 맵 정보를 초기화한 뒤에 적용한다.</param>
	public NGCWCFWebClearMapList(DefineNGCGamePlay.FUNC_DEFAULT cbFuncBefore, DefineNGCGamePlay.FUNC_DEFAULT cbFuncAfter, bool isReset)
	{
		m_cbFuncBefore = cbFuncBefore;
		m_cbFuncAfter = cbFuncAfter;
		m_IsReset = isReset;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultClearMapList result = null;
		if (NGCWCFWebResult<NGCWCFWebResultClearMapList>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				if (m_IsReset)
				{
					NGCMapMgr.Instance.Clear();
				}

				NGCMapMgr.Instance.Initialize();

				// 클리어한 맵 등록 및 스타 정보 변경
				if (result.ClearMapInfos != null)
				{
					for (int i = 0; i < result.ClearMapInfos.Length; ++i)
					{
						if (result.ClearMapInfos[i] == null)
							continue;

						NGCMap map = NGCMapMgr.Instance.GetMap(Convert.ToInt32(result.ClearMapInfos[i].Key));
						if (map != null)
						{
							map.SetStarCount(result.ClearMapInfos[i].Value, false);
						}
					}
				}

				NGCMapMgr.Instance.IsReceiveWebClearMapList = true;

				if (m_cbFuncBefore != null)
					m_cbFuncBefore();

				if (m_cbFuncAfter != null)
					m_cbFuncAfter();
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
