using UnityEngine;

/// <summary>
/// 시스템 다이얼로그 (SystemDialog.showDialog): 다른 모달 UI 보다 위에 뜨는 확인 / 확인-취소 창.
/// 버튼 문구는 호출하는 쪽에서 받은 문자열을 그대로 쓴다.
/// </summary>
public class BSModalSystemDlgMgr : MonoBehaviour
{
	public static BSModalSystemDlgMgr root = null;

	public GameObject objDlg;
	public GameObject obBN_Ok;
	public GameObject obBN_Cancel;

	public UILabel labelOk;
	public UILabel labelCancel;
	public UILabel labelContent;

	private BSModalDlgMgr.TYPE eType = BSModalDlgMgr.TYPE.OK;
	private BSModalDlgMgr.DelegateFunc delFuncOk = null;
	private BSModalDlgMgr.DelegateFunc delFuncCancel = null;

	void Awake()
	{
		root = this;
		DontDestroyOnLoad(gameObject);
		Hide();
	}

	void OnDestroy()
	{
		if (root == this)
			root = null;
	}

	public void ShowDlg(string strContent, BSModalDlgMgr.TYPE type, BSModalDlgMgr.DelegateFunc funcOk, BSModalDlgMgr.DelegateFunc funcCancel, string strOk, string strCancel)
	{
		eType = type;
		delFuncOk = funcOk;
		delFuncCancel = funcCancel;

		labelContent.text = strContent;
		labelOk.text = strOk;
		obBN_Ok.SetActive(true);

		// TYPE.OK        - OK 버튼을 중앙에 배치.
		// TYPE.OKCANCEL  - OK 버튼을 왼쪽에 배치후 Cancel 버튼을 오른쪽에 배치.
		if (type == BSModalDlgMgr.TYPE.OK)
		{
			obBN_Ok.transform.localPosition = new Vector3(0, obBN_Ok.transform.localPosition.y, 0);
			obBN_Cancel.SetActive(false);
		}
		else
		{
			obBN_Ok.transform.localPosition = new Vector3(127, obBN_Ok.transform.localPosition.y, 0);
			labelCancel.text = strCancel;
			obBN_Cancel.SetActive(true);
		}

		objDlg.SetActive(true);
	}

	//안드로이드 폰 백 버튼 처리 루틴
	public void BN_BackBtn()
	{
		if (eType == BSModalDlgMgr.TYPE.OK)
			BN_Ok();
		else
			BN_Cancel();
	}

	public void BN_Ok()
	{
		BSModalDlgMgr.DelegateFunc func = delFuncOk;
		Hide();
		if (func != null)
			func();
	}

	public void BN_Cancel()
	{
		BSModalDlgMgr.DelegateFunc func = delFuncCancel;
		Hide();
		if (func != null)
			func();
	}

	private void Hide()
	{
		delFuncOk = null;
		delFuncCancel = null;
		SystemDialog.openFlag = false;
		if (objDlg != null)
			objDlg.SetActive(false);
	}
}
