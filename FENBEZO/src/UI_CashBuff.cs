using UnityEngine;

/// <summary>
/// 전투 전 버프 선택 창 (스토리 / 월드보스 / 방어전): 모드의 버프 목록을 새로 만들어 버튼에 채우고 전투 준비 정보를 보여준다.
/// 시작 버튼을 누르면 창을 닫고 받은 시작 함수를 부른다.
/// </summary>
public class UI_CashBuff : MonoBehaviour
{
	public UI_BattleReady m_BattleReady;
	public UI_CashBuffButton[] m_BuffButtons;

	private DelegateBaseFunc startFunc = null;

	public void openCashBuffWindow(DelegateBaseFunc startFunc_, DefineNGCGamePlay.MAP_TYPE mode_, NGCMap map_)
	{
		startFunc = startFunc_;

		NGCCharacterMgr.Instance.CashBuff.init(mode_);
		NGCCashBuffData[] buffList = NGCCharacterMgr.Instance.CashBuff.getCashBuffDataList(mode_, false);
		for (int i = 0; i < m_BuffButtons.Length; i++)
		{
			m_BuffButtons[i].reset();
			if (i < buffList.Length)
				m_BuffButtons[i].setData(buffList[i]);
		}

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
