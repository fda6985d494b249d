using System.Collections.Generic;
using SolriRel;

public class NGCWCFWebResultCollectionBook
{
	public int ErrorCode { get; set; }

	/// <summary>
	/// 컬렉션북에 등록(소유)된 카드 ID 목록
	/// </summary>
	public int[] CollectionBook { get; set; }
}

/// <summary>
/// 컬렉션북(카드 사전)에 열린 카드 목록을 받아 DBCardDictionary에 저장한다.
/// </summary>
public class NGCWCFWebCollectionBook : FLWCFWeb
{
	private DelegateBaseFunc m_cbFunc;

	public NGCWCFWebCollectionBook(DelegateBaseFunc cbFunc)
	{
		m_cbFunc = cbFunc;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		return true;
	}

	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultCollectionBook result = null;
		if (NGCWCFWebResult<NGCWCFWebResultCollectionBook>.GetData(resultText, ref result))
		{
			if (result.ErrorCode == 0)
			{
				DBCardDictionary.Instance.resultServerConnection(result.CollectionBook);

				if (m_cbFunc != null)
					m_cbFunc();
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
