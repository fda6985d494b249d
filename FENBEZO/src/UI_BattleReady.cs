/*
 * Sets up the lobby's pre-battle screen for the chosen map mode and keeps its auto-start countdown
 * current. Start fills the three champion labels once, and uses a localized default nickname when
 * a name is empty. setInfo must run before Process, because it stores the mode that Process
 * checks. setInfo hides every mode panel, then shows and fills only the panel for the given mode.
 * Process is called from outside and refreshes the countdown only while the stored mode is STORY.
 */
using System;
using UnityEngine;
using SolriRel;

public class UI_BattleReady : MonoBehaviour
{
	public UITexture battleModeBG;
	public GameObject m_StoryMode;
	public GameObject m_WorldBossMode;
	public GameObject m_DefenseMode;

	public UILabel Leader_Tower;
	public UILabel Leader_Defence;
	public UILabel Leader_Pvp;
	public UI_PopupDropItem m_DropItemPopup;
	public UISprite[] m_Star;
	public UILabel[] m_MissionTime;
	public UILabel[] m_WorldBossLabels;
	public UILabel[] m_DefenseLabels;
	public GameObject m_objBoss;
	public UILabel m_laNeedTP;
	public UILabel m_laMyTP;
	public UILabel m_laDefenseExplain;

	public UI_ItemInfo m_ItemInfo;

	public UISprite[] m_Difficulty;
	/// <summary>
	/// Holds the mode last passed to setInfo, which Process reads. Until setInfo runs, it keeps the
	/// enum's zero value.
	/// </summary>
	DefineNGCGamePlay.MAP_TYPE m_Mode;

	public GameObject m_AutoStartRemainingTimeRoot;
	public UILabel m_AutoStartRemainingTimeLabel;

	public GameObject m_BtnBuyAutoPlay;
	public GameObject m_BtnBattleStart;

	void Start()
	{
		if( string.IsNullOrEmpty( NGCGameDocument.Instance.ChampionName_PvP ) ){
			Leader_Pvp.text = FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.Ruler_nickname );
		}else{
			Leader_Pvp.text = NGCGameDocument.Instance.ChampionName_PvP;
		}

		if( string.IsNullOrEmpty( NGCGameDocument.Instance.ChampionName_Tower ) ){
			Leader_Tower.text = FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.Ruler_nickname );
		}else{
			Leader_Tower.text = NGCGameDocument.Instance.ChampionName_Tower;
		}

		if( string.IsNullOrEmpty( NGCGameDocument.Instance.ChampionName_Defense ) ){
			Leader_Defence.text = FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.Ruler_nickname );
		}else{
			Leader_Defence.text = NGCGameDocument.Instance.ChampionName_Defense;
		}
	}

	public void Process(){
		if( m_Mode == DefineNGCGamePlay.MAP_TYPE.STORY ){
			int hour;
			int minute;
			int second;
			bool isEnabled = NGCCharacterMgr.Instance.checkAutoStartRemainingTime( out hour, out minute, out second );
			setRemainingTime( isEnabled, hour, minute, second );
		}
	}
	public void setInfo( NGCMap map_, DefineNGCGamePlay.MAP_TYPE mode_ )
	{
		m_StoryMode.SetActive( false );
		m_WorldBossMode.SetActive( false );
		m_DefenseMode.SetActive( false );

		m_Mode = mode_;
		m_BtnBuyAutoPlay.SetActive( false );
		// The default layout centres the start button. Only the STORY branch moves it right to x
		// 96 and shows the buy-auto-play button, so every other mode keeps this reset layout.
		m_BtnBattleStart.transform.localPosition = new Vector3( 0, -227, 0 );
		if( mode_ == DefineNGCGamePlay.MAP_TYPE.STORY )
		{
			m_StoryMode.SetActive( true );
			if( m_Star != null && m_Star.Length == 3 ){
				// Earned stars use star01, the next unearned star uses star02 and any remaining
				// stars use star03; for example, StarCount 1 gives star01, star02, star03. A count
				// outside 0..3 leaves the sprites as they were.
				if( map_.StarCount == 0 )
				{
					m_Star[0].spriteName = "star02@sprite";
					m_Star[1].spriteName = "star03@sprite";
					m_Star[2].spriteName = "star03@sprite";
				}
				else if( map_.StarCount == 1 )
				{
					m_Star[0].spriteName = "star01@sprite";
					m_Star[1].spriteName = "star02@sprite";
					m_Star[2].spriteName = "star03@sprite";
				}
				else if( map_.StarCount == 2 )
				{
					m_Star[0].spriteName = "star01@sprite";
					m_Star[1].spriteName = "star01@sprite";
					m_Star[2].spriteName = "star02@sprite";
				}
				else if( map_.StarCount == 3 )
				{
					m_Star[0].spriteName = "star01@sprite";
					m_Star[1].spriteName = "star01@sprite";
					m_Star[2].spriteName = "star01@sprite";
				}

				// This is reached only when m_Star has exactly three entries, and it expects
				// m_MissionTime and TimeMissions to hold at least three values each.
				m_MissionTime[0].text = convertMinToSec( map_.DBMap.TimeMissions[0] );
				m_MissionTime[1].text = convertMinToSec( map_.DBMap.TimeMissions[1] );
				m_MissionTime[2].text = convertMinToSec( map_.DBMap.TimeMissions[2] );
			}

			LobbyMgr.root.Texture_Loader_BattleReady.SetTexture( map_.DBMap.MapInfoRes, battleModeBG );
			TutorialMgr.Instance.PushLocation( DefineTutorial.DATA_LOCATION.Lobby_StoryMode_BattleReady );

			m_objBoss.SetActive( false );

			
			// MapDesTextID is shown as the required value and compared with the player's total
			// point. The player's value gets the first color prefix only when it is strictly
			// greater, so an equal value gets the second prefix.
			m_laNeedTP.text = map_.DBMap.MapDesTextID.ToString();
			if( map_.DBMap.MapDesTextID < NGCCharacterMgr.Instance.GetTotalPoint() )
			{
				m_laMyTP.text = string.Format( "[00FF00]{0}", NGCCharacterMgr.Instance.GetTotalPoint().ToString() );
			}
			else
			{
				m_laMyTP.text = string.Format( "[FF0000]{0}", NGCCharacterMgr.Instance.GetTotalPoint().ToString() );
			}

			m_BtnBattleStart.transform.localPosition = new Vector3( 96, -227, 0);
			m_BtnBuyAutoPlay.SetActive( true );

		}
		else if( mode_ == DefineNGCGamePlay.MAP_TYPE.SPECAIL )
		{
		}
		else if( mode_ == DefineNGCGamePlay.MAP_TYPE.WORLD )
		{
			m_WorldBossMode.SetActive( true );
			LobbyMgr.root.Texture_Loader_BattleReady.SetTexture( map_.DBMap.MapInfoRes, battleModeBG );
			TutorialMgr.Instance.PushLocation( DefineTutorial.DATA_LOCATION.Lobby_Challenge_WorldBoss_BattleReady );
		}
		else if( mode_ == DefineNGCGamePlay.MAP_TYPE.DEFENSE )
		{
			m_laDefenseExplain.text = FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.Defence_BattleReady_Guide );

			m_DefenseMode.SetActive( true );
			LobbyMgr.root.Texture_Loader_BattleReady.SetTexture( map_.DBMap.MapInfoRes, battleModeBG );

			TutorialMgr.Instance.PushLocation( DefineTutorial.DATA_LOCATION.Lobby_Challenge_Defense_BattleReady );
		}
	}

	string convertMinToSec( int min_ ){

		// Integer division by 60 truncates the result: 185 gives "3" and 59 gives "0".
		return (min_/60).ToString();
	}

	void setRemainingTime( bool isEnabled_, int hour_, int minute_, int second_ ){

		// Without the root object nothing is shown or hidden, and the label is left unchanged as
		// well.
		if( m_AutoStartRemainingTimeRoot == null ){
			return;
		}
		m_AutoStartRemainingTimeRoot.SetActive( isEnabled_ );
		if( m_AutoStartRemainingTimeLabel != null ){
			m_AutoStartRemainingTimeLabel.gameObject.SetActive( isEnabled_ );
			// The label text comes from this TimeSpan, not from the hour, minute and second
			// arguments.
			TimeSpan ts = NGCCharacterMgr.Instance.GetAutoStartRemainingTime();
			m_AutoStartRemainingTimeLabel.text = FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.LeftTime_CountDown_AutoStart, DefineNGCGamePlay.TO_TEXT_TIME( ts ) );
		}
	}

	void dropItemButton(){

		// If no popup is assigned, the button does nothing.
		if( m_DropItemPopup == null ){
			return;
		}
		m_DropItemPopup.show();
	}

	public void CloseProcess()
	{
	}
}
