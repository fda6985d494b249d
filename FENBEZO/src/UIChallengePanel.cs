using UnityEngine;

/// <summary>
/// 로비의 도전 메뉴: 월드보스 / 특별 시련 / 방어전 / 카드 배틀로 가는 버튼과 새 월드보스 표시.
/// </summary>
public class UIChallengePanel : MonoBehaviour
{
	public GameObject objNewWorldBoss;

	private bool isShow = false;

	public void Show()
	{
		isShow = true;
		gameObject.SetActive(true);
		TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Challenge, false);
	}

	public void hide()
	{
		if (!isShow)
			return;

		isShow = false;
		gameObject.SetActive(false);
		TutorialMgr.Instance.PopLocation();
	}

	public void ShowNewIcon(bool isNew_)
	{
		if (objNewWorldBoss != null)
			objNewWorldBoss.SetActive(isNew_);
	}

	public void BN_WorldBoss()
	{
		LobbyMgr.root.BN_BattleModeWorldBoss();
	}

	public void BN_Special()
	{
		LobbyMgr.root.BN_BattleModeSpecial();
	}

	public void BN_Defense()
	{
		LobbyMgr.root.BN_BattleModeDefense();
	}

	public void BN_CardBattle()
	{
		LobbyMgr.root.BN_BattleMode_CardBT();
	}

	public void BN_Close()
	{
		hide();
	}
}
