using UnityEngine;

/// <summary>
/// 입장 전 인벤토리 공간 경고: 그래도 들어가면 (확인) 받은 함수를 부르고, 취소하면 닫기만 한다.
/// </summary>
public class UICheckInvenPanel : MonoBehaviour
{
	private DelegateBaseFunc okFunc = null;

	public void Show(DelegateBaseFunc okFunc_)
	{
		okFunc = okFunc_;
		gameObject.SetActive(true);
	}

	public void BN_Ok()
	{
		DelegateBaseFunc func = okFunc;
		okFunc = null;
		gameObject.SetActive(false);

		if (func != null)
			func();
	}

	public void BN_Cancel()
	{
		okFunc = null;
		gameObject.SetActive(false);
	}
}
