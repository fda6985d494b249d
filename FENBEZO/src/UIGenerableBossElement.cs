/*
 * Shows one boss the player can create a room for, identified only by map ID, so mapID must be set
 * before Apply. Apply fills the icon, localized name, required fame and difficulty stars from the
 * boss record and the map data. Fame and stars are skipped when the map is not found. A click
 * sends mapID to msgObject and reports the tutorial step when it is playing.
 */
using UnityEngine;

public class UIGenerableBossElement : MonoBehaviour
{
	public Color m_PossibleColor = Color.white;
	public Color m_ImpossibleColor = Color.white;
	
	public UISprite m_BossIcon;
	public UILabel m_BossName;
	public UILabel m_NeedFame;
	public UISprite[] m_Difficulty;
	public string[] m_DifficultyIconName;
	
	GameObject m_MsgObject = null;
	
	int m_MapID = 0;
	
	//================================================================================
	// MsgObject
	//================================================================================
	public GameObject msgObject
	{
		set { m_MsgObject = value;}
		get { return m_MsgObject; }
	}
	
	//================================================================================
	// MapID
	//================================================================================
	public int mapID
	{
		set { m_MapID = value;}
		get { return m_MapID; }
	}
	
	//================================================================================
	// Interface
	//================================================================================
	public void SelectElement()
	{
	}
	
	public void UnselectElement()
	{
	}
	
	public void Apply()
	{
		NGCDBMonsterBoss monsterBoss = UIWorldBossMode.GetBossDB(mapID);
		if(monsterBoss != null)
		{
			ApplyBossIcon(monsterBoss.FACE_UI);
			ApplyBossName(monsterBoss.NAME_TEXT_ID);
		}
		
		NGCMap map = NGCMapMgr.Instance.GetMap(mapID);
		if(map != null)
		{
			// The current character's fame is read at Apply time, so the colour reflects fame only
			// as of the last Apply.
			ApplyNeedFame(NGCCharacterMgr.Instance.ChaInfo.Fame, map.DBMap.ReqFameMin);
			ApplyDifficulty(map.DBMap.MapDesTextID);
		}
	}
	
	void ApplyBossIcon(string iconName)
	{
		if(m_BossIcon != null)
			m_BossIcon.spriteName = string.Format("{0}_S",iconName);
	}
	
	void ApplyBossName(int textID)
	{
		if(m_BossName != null)
			m_BossName.text = SolriRel.FLLocalizeMgr.Instance.Find(textID);
	}
		
	/// <summary>
	/// Shows the required fame and colours it by whether the character meets it. With fame 100 and
	/// a requirement of 120 the label reads "120" in the impossible colour; with fame equal to the
	/// requirement it uses the possible colour.
	/// </summary>
	void ApplyNeedFame(int chaFame,int needFame)
	{
		if(m_NeedFame == null)
			return;
		
		m_NeedFame.text = needFame.ToString();
		
		if(chaFame >= needFame)
		{
			m_NeedFame.color = m_PossibleColor;
		}
		else
		{
			m_NeedFame.color = m_ImpossibleColor;
		}
	}
	
	/// <summary>
	/// Uses the same scheme as the other rows: five slots reset to icon 0, difficulty/2 full icons,
	/// then one half icon when the rating is odd. For example, 4 gives two full stars and three
	/// empty slots.
	/// </summary>
	void ApplyDifficulty(int difficulty)
	{
		for(int i=0; i<5; i++)
		{
			//배경 별 아이콘 세팅
			m_Difficulty[i].spriteName = m_DifficultyIconName[0];
		}
		
		//난이도에 따른 별 아이콘 세팅
		if(difficulty > 0)
		{
			int index = 0;
			
			for(int i=0; i<difficulty/2; i++)
			{
				m_Difficulty[index].spriteName = m_DifficultyIconName[1];
				index ++;
			}
			
			if(difficulty%2 > 0)
			{
				m_Difficulty[index].spriteName = m_DifficultyIconName[2];
			}
		}
	}
	
	//================================================================================
	// Event
	//================================================================================
	public void OnElementClick()
	{
		if(m_MsgObject != null)
		{
			// The receiver gets the map ID, not a character UID as in the enterable list.
			m_MsgObject.SendMessage("OnElementClick",mapID,SendMessageOptions.DontRequireReceiver);
			if(TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE3_BTN_MAKE_WORLDBOSS))
			{
				TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE3_BTN_MAKE_WORLDBOSS, 0);
			}
		}
	}
}
