/*
 * Shows the details of one world boss map before the player creates a room on it, and asks for
 * confirmation. Apply(mapID) takes boss image, name and HP from the boss record. It takes clear
 * terms, time, key cost, reward, difficulty and fame from the map record, adds the owned key
 * count, and keeps the key cost for the confirm text. OnOK checks the player's unfinished rooms
 * against maxCreateRoom, and OK in the dialog makes SendMakeRoom send OnMakeRoom to msgObject.
 * Opening and closing also move the tutorial location between the make screen and the world boss
 * lobby.
 */
using UnityEngine;
using System;

public class UIWorldBossMakePopup : UI_ActionControl_Popup
{
	public UILabel m_BossName;
	public UILabel m_ClearTerms;
	public UILabel m_TargetDamage;
	public UILabel m_EmergeTime;
	public UILabel m_NeedKeyCount;
	public UILabel m_PossessKeyCount;

	public UITexture m_BossImg;
	public UI_ItemInfo m_ItemInfo;

	public UISprite[] m_Difficulty;
	public string[] m_DifficultyIconName;

	public GameObject m_ButtomObject;
	public GameObject m_FameObject;
	public UILabel m_NeedFame;
	public UILabel m_ChaFame;

	private GameObject m_MsgObject;
	/// <summary>
	/// Key cost saved by the last Apply and shown in the confirm dialog, so Apply must run before
	/// OnOK.
	/// </summary>
	private long needKeyCnt;
	
	public GameObject msgObject
    {
		get { return m_MsgObject; }
		set { m_MsgObject = value; }
    }
	
	//===============================================================================//

	public void OnOK()
	{
		int mapCount = UIWorldBossMode.root.WMMain.MyMapCount(NGCCharacterMgr.Instance.ChaInfo.UID);
		// Below the limit a confirm dialog appears: with maxCreateRoom 3, two open rooms still
		// allow creation, while three show the WorldBoss_Overlap message.
		if(mapCount < NGCDataMgr.Instance.DataVar.inGame.worldBossModeInfo.maxCreateRoom)
		{
			BSModalDlgMgr.root.ShowDlg(SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.WorldBossOpen, new object[] {needKeyCnt}),
				BSModalDlgMgr.TYPE.OKCANCEL, SendMakeRoom, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);

			// Advances the make tutorial step only when that step is the one playing.
			if(TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE3_MAKE_WORLDBOSS) == true)		// 소환하기 버튼
				TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE3_MAKE_WORLDBOSS, 0);
		}
		else
		{
			// 더 이상 맵을 생성할 수 없다는 팝업 출력.
			BSModalDlgMgr.root.ShowDlg(SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.WorldBoss_Overlap),
				BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
		}
	}

	private void SendMakeRoom()
	{
		if(m_MsgObject != null)
		{
			// DontRequireReceiver means no error is raised if msgObject has no OnMakeRoom method.
			m_MsgObject.SendMessage("OnMakeRoom", SendMessageOptions.DontRequireReceiver);

			if(TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE3_MAKE_WORLDBOSS_SUCCESS) == true)		// 네 버튼
				TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE3_MAKE_WORLDBOSS_SUCCESS, 0);
		}
	}

	protected override void Close()
	{
		DisablePopup();
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Challenge_WorldBoss;
	}

	public void EnablePopup()
	{
		gameObject.SetActive(true);
		// Tells the tutorial the make screen is showing; Close sets it back to the world boss
		// lobby.
		TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Challenge_WorldBoss_Make;
	}

	public void DisablePopup()
	{
		gameObject.SetActive(false);
	}

	public void Apply(int mapID)
	{
		// 보스 정보 설정
		NGCDBMonsterBoss dbBoss = UIWorldBossMode.GetBossDB(mapID);
		// Boss fields keep their previous text when no boss record matches.
		if(dbBoss != null)
		{
			ApplyBossImg(dbBoss.FACE_UI);
			ApplyBossName(dbBoss.NAME_TEXT_ID);
			ApplyTargetDamage(dbBoss.HP);
		}
		
		NGCMap map = NGCMapMgr.Instance.GetMap(mapID);
		if(map != null)
		{
			ApplyClearTerms(map.DBMap.WBMissionSuccessCnt);
			ApplyEmergeTime(map.DBMap.WBTotalTime);
			ApplyNeedKeyCount(map.DBMap.UseKeyNumber);
			ApplyRewardItem(map.DBMap.ClearRewardSetID);
			// The map's MapDesTextID value is passed in as the difficulty score.
			ApplyDifficulty(map.DBMap.MapDesTextID);
			ApplyFame(NGCCharacterMgr.Instance.ChaInfo.Fame, map.DBMap.ReqFameMin);
		}
		
		// The owned key count is set even when the map or boss is unknown.
		ApplyPossessKeyCount(NGCCharacterMgr.Instance.WorldBossKey);
	}
	
	private void ApplyBossImg(string imgName)
	{
		// The large boss face texture is loaded by adding _L to FACE_UI.
		LobbyMgr.root.Texture_Loader_WorldBoss.SetTexture(imgName + "_L", m_BossImg);		
	}

	private void ApplyBossName(int textID)
	{
		m_BossName.text = SolriRel.FLLocalizeMgr.Instance.Find(textID);
	}

	private void ApplyClearTerms(int successCount)
	{
		m_ClearTerms.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.WorldBoss_Mission_Success_Count, new object[] {successCount});
	}

	private void ApplyTargetDamage(int targetDamage)
	{
		m_TargetDamage.text = targetDamage.ToString();
	}

	private void ApplyEmergeTime(int time)
	{
		// time is read as minutes: TimeSpan(0, time, 0) turns 90 into 1 hour 30 minutes.
		m_EmergeTime.text = DefineNGCGamePlay.TO_TEXT_TIME(new TimeSpan(0, time, 0));
	}
	
	private void ApplyNeedKeyCount(long needKeyCount)
	{
		needKeyCnt = needKeyCount;
		DefineNGCGamePlay.ShowWealth(m_NeedKeyCount, (float)needKeyCount);
	}

	private void ApplyPossessKeyCount(long possessKeyCount)
	{
		DefineNGCGamePlay.ShowWealth(m_PossessKeyCount, (float)possessKeyCount);
	}
	
	private void ApplyRewardItem(int rewardSetID)
	{
		DBRewardSet rewardSet = NGCDataMgr.Instance.DBNRewardSetDic.Get(rewardSetID);
		if(rewardSet != null)
		{
			// 클리어 보상은 아이템 하나만 존재한다
			if(rewardSet.Items.Count > 0)
			{
				if(m_ItemInfo != null)
				{
					// Only the first reward item is shown, with its Min value as the amount.
					m_ItemInfo.SetItemData(LobbyMgr.root.preUIICon, (DefineNGCGamePlay.E_REWARD_TYPE)rewardSet.Items[0].Type, rewardSet.Items[0].ItemID, rewardSet.Items[0].Min);
				}
			}
		}
	}

	private void ApplyDifficulty(int difficulty)
	{
		// All five icons are first reset to empty, which expects m_Difficulty to hold at least
		// five sprites.
		for(int i = 0; i < 5; i++)
			m_Difficulty[i].spriteName = m_DifficultyIconName[(int)DefineNGCGamePlay.E_DIFFICULTY.NONE];

		if(difficulty > 0)
		{
			int setDif = 0;
			// Each 2 points make a full icon and an odd point adds a half one: difficulty 7 gives
			// three full, one half and one empty icon. Zero or less leaves all five empty.
			for(int i = 0; i < difficulty / 2; i++)
			{
				m_Difficulty[setDif].spriteName = m_DifficultyIconName[(int)DefineNGCGamePlay.E_DIFFICULTY.FULL];
				setDif++;
			}
	
			if((difficulty % 2) > 0)
				m_Difficulty[setDif].spriteName = m_DifficultyIconName[(int)DefineNGCGamePlay.E_DIFFICULTY.HALF];
		}
	}

	
	/// <summary>
	/// 생성을 위한 명성 수치
	/// </summary>
	private void ApplyFame(int chaFame, int needFame)
	{
		if(m_ChaFame != null)
			m_ChaFame.text = chaFame.ToString ();

		if(m_NeedFame != null)
			m_NeedFame.text = needFame.ToString ();

		// Enough fame shows the button group and hides the fame notice; with fame 500 against 800
		// required, the notice shows and the button is hidden.
		if(chaFame >= needFame)
        {
			m_FameObject.SetActive(false);
			m_ButtomObject.SetActive(true);
        }
		else
        {
			m_FameObject.SetActive(true);
			m_ButtomObject.SetActive(false);
        }
	}
}
