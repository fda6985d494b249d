using UnityEngine;

/// <summary>
/// 전투 전 버프 선택 창 (월드보스 / 방어전): 모드의 버프 목록을 새로 만들고 전투 준비 정보를 보여준다.
/// 시작 버튼을 누르면 창을 닫고 받은 시작 함수를 부른다.
/// </summary>
public class UI_CashBuff : MonoBehaviour
{
	public UI_BattleReady m_BattleReady;

	private DelegateBaseFunc startFunc = null;

	public void openCashBuffWindow(DelegateBaseFunc startFunc_, DefineNGCGamePlay.MAP_TYPE mode_, NGCMap map_)
	{
		startFunc = startFunc_;

		NGCCharacterMgr.Instance.CashBuff.init(mode_);

		gameObject.SetActive(true);
		if (m_BattleReady != null)
		{
			m_BattleReady.gameObject.SetActive(true);
			m_BattleReady.setInfo(map_, mode_);
		}
	}

	public void BN_BattleStart()
	{
		DelegateBaseFunc func = startFunc;
		startFunc = null;
		gameObject.SetActive(false);

		if (func != null)
			func();
	}

	public void BN_Close()
	{
		startFunc = null;
		gameObject.SetActive(false);
	}
}
