
/// <summary>
/// Top-level world boss screen, reachable through the static root set in Awake. BeginMode shows the
/// screen, asks UIWorldBossMain for the joinable room list and opens the create list. EndMode hides
/// them, destroys both lists and turns off the lobby's new-challenge markers. Close ends the mode
/// and returns to the lobby. GetBossDB finds a map's boss record by its WBMonsterPK and WBLevel, or
/// returns null for an unknown map.
/// </summary>
public class UIWorldBossMode : UI_ActionControl_Popup
{
	public UIWorldBossMain m_WBMain;

	public static UIWorldBossMode root = null;
	
	public UIWorldBossMain WMMain { get { return m_WBMain; } }
	
	//===============================================================================//
	
	private void Awake()
	{
		root = this;
	}

	public void BeginMode()
	{
		EnableMode();

		if(WMMain != null)
		{
			WMMain.GatherEnterableRoomList();
			WMMain.WBMake.OpenMake();
		}
		
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Challenge_WorldBoss;
	}

	public void EndMode()
	{
		DisableMode();

		if(WMMain != null)
		{
			WMMain.ClearEnterableRoom();
			WMMain.WBMake.CloseMake();
		}

		LobbyMgr.root.UI_Main.UpdateNewChallenge(false);
		LobbyMgr.root.challengePanel.ShowNewIcon(false);
	}
	
	public void EnableMode()
	{
		gameObject.SetActive(true);
		if(WMMain != null)
			WMMain.EnableMain();
	}
	
	public void DisableMode()
	{
		gameObject.SetActive(false);
		if(WMMain != null)
			WMMain.DisableMain();
	}

	protected override void Close()
	{
		EndMode();
		LobbyMgr.root.UI_BattleMode.BN_BackToLobby();
	}

//===============================================================================//
	public static NGCDBMonsterBoss GetBossDB(int mapID)
	{
		NGCMap map = NGCMapMgr.Instance.GetMap(mapID);
		if(map != null)
		{
			return NGCDataMgr.Instance.DBMonsterListB.Get(new NGCDBMonster(map.DBMap.WBMonsterPK, map.DBMap.WBLevel), new NGCDBMonsterComparer()) as NGCDBMonsterBoss;
		}

		return null;
	}
}
