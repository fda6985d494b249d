/*
 * Requests creation of the item whose ID is given at construction, then merges the inventory the
 * server returns into the local character inventory. Nonzero error codes and unparseable responses
 * both go to the error code manager along with this request, and OnFail ignores failures.
 */
using System.Collections.Generic;
using SolriRel;

public class	NGCWCFWebMakeItem : FLWCFWeb
{
	int m_nID = 0;
	public		NGCWCFWebMakeItem( int nID )
	{
		m_nID = nID;
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
		form.Add("ItemId", m_nID);
		return true;
	}
	protected override void OnSuccess(string resultText)
	{
		NGCWCFWebResultInventory result = null;
		if (NGCWCFWebResult<NGCWCFWebResultInventory>.GetData(resultText, ref result) == true)
		{
			if (result.ErrorCode == 0)
			{
				int nCount = 0;
				if (result.Items != null)
				{
					for (int i = 0;i < result.Items.Length ;i++)
					{
						NGCItem refresh = null;
						NGCItem item = NGCItem.CreateItem(result.Items[i]);
						// Items whose UID is already in the inventory are skipped, so only new
						// items are inserted and announced, with one OK dialog each.
						refresh = NGCCharacterMgr.Instance.ChaInven.FindItem_UID(item.ItemUID);
						if (refresh == null)
						{
							NGCCharacterMgr.Instance.InsertItem(item);
							BSModalDlgMgr.root.ShowDlg("Make Item - " + item.Name, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
							nCount++;
						}
					}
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
