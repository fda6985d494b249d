/*
 * Keeps the defense tower's HP in a single shared instance. NGCInGameDefenseModeMgr sets the
 * maximum and current HP at game setup, refills it per floor and polls IsDie on each running
 * frame. FindTowerObject binds to the scene object named DefenseTower and registers OnTowerBroken,
 * so each break callback costs one HP, clamped at zero, and updates the HP display when the result
 * panel exists.
 */
using UnityEngine;

public class NGCInGameDefenseTowerMgr
{
	private static volatile NGCInGameDefenseTowerMgr instance;

	private ComBSDefenseTowerObject m_ComTowerObject;
	private GameObject m_TowerObject;

	private int m_MaxTowerHP;
	private int m_CurTowerHP;

	private NGCInGameDefenseTowerMgr()
	{

	}

	//------------------------------------------------------------------
	// 인스턴스
	//------------------------------------------------------------------
	public static NGCInGameDefenseTowerMgr Instance
	{
		get
        {
			if (instance == null)
			{
				instance = new NGCInGameDefenseTowerMgr();
			}
			return instance;
		}
	}



	//------------------------------------------------------------------
	// tower object
	//------------------------------------------------------------------
	public GameObject towerObject
	{
		get 
        {
			return m_TowerObject;
        }
	}

	public int maxTowerHP
	{
		get
		{
			return m_MaxTowerHP;
		}
	}

	public int curTowerHP
	{
		get
		{
			return m_CurTowerHP;
		}
	}


	//------------------------------------------------------------------
	// GameSetting 관련
	//------------------------------------------------------------------
	/// <summary>
	/// 타워 HP 설정
	/// </summary>
	/// <param name="p_maxTowerHP">최대 타워 HP</param>
	/// <param name="p_curTowerHP">현재 타워 HP</param>
	public void GameSetting(int p_maxTowerHP, int p_curTowerHP)
	{
		m_MaxTowerHP = p_maxTowerHP;
		// No range check is made: a current HP of 0 or less makes IsDie true until ResetCurHP
		// refills it.
		m_CurTowerHP = p_curTowerHP;
	}


	///
	/// 현재 타워 hp 대입
	///
	public void ResetCurHP()
	{
		// Called from InitFloor, so every floor starts at the full maximum HP.
		m_CurTowerHP = m_MaxTowerHP;

		// 출력
		if (NGCUIInGamePanelDefenseResult.root != null)
		{
			NGCUIInGamePanelDefenseResult.root.ApplyHP(curTowerHP, maxTowerHP);
		}
	}
	

	//------------------------------------------------------------------
	// 타워
	//------------------------------------------------------------------
	/// <summary>
	/// 타워 찾기
	/// </summary>
	public void FindTowerObject()
	{
		m_TowerObject = GameObject.Find("DefenseTower");

		if (m_TowerObject != null)
		{
			m_ComTowerObject = m_TowerObject.GetComponent<ComBSDefenseTowerObject>();
			
			if (m_ComTowerObject != null)
			{
				// 파괴될때 호출할 함수 등록
				m_ComTowerObject.m_BrokenFunc = new ComBSDefenseTowerObject.DelegateFunc(OnTowerBroken);
			}
		}
	}

	///
	/// 타워 파괴됨
	///
	private void OnTowerBroken()
	{
		m_CurTowerHP--;

		// Clamped at zero, so further breaks keep the display at 0 instead of going negative.
		if (m_CurTowerHP < 0)
		{
			m_CurTowerHP = 0;
		}

		// 출력
		if (NGCUIInGamePanelDefenseResult.root != null)
		{
			NGCUIInGamePanelDefenseResult.root.ApplyHP(curTowerHP, maxTowerHP);
		}
	}

	/// <summary>
	/// 타워가 파괴 되었는지 확인하는 기능
	/// </summary>
	public bool IsDie()
	{
		// Also true when the maximum HP was set to 0.
		return curTowerHP <= 0;
	}

	/// <summary>
	/// 타워 파괴 연출을 하는 기능
	/// </summary>
	public void Die()
	{
		if (m_ComTowerObject != null)
		{
			m_ComTowerObject.Die();
		}
	}
}
