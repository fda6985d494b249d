/*
 * Drives the lobby character-setup panel. It shows fame, level and experience, total point, ten
 * stat rows split into base value and bonus, equipped-item icons, skill slots and jinn slot-change
 * controls. Show builds the icons once and refreshes each equip slot, which recalculates the stats
 * each time. It then refreshes the skill slots and loads the character model; OnEnable switches
 * the lobby camera and BN_Close restores it. Icon taps send weapons and armor to a wearing-info
 * panel, while jinn use a select-then-confirm flow. The selected jinn, m_jinnSelect, is shared by
 * BN_Icon, BN_Info_Jinn, BN_SlotChange_Jinn and the BN_ChangeJinns handlers, which send equip or
 * slot-swap requests through the web manager.
 */
using UnityEngine;

public class UI_SetUp : MonoBehaviour
{
	/// <summary>
	/// Parallel arrays written by UpdateState: index 0 physical attack, 1 physical defense, 2 HP, 3
	/// to 9 percent stats; each needs at least ten entries, with m_laStatus holding the base value
	/// and m_laStatus_Add the bonus.
	/// </summary>
	public UILabel[]	m_laStatus;
	public UILabel[]	m_laStatus_Add;
	public UILabel		m_laFame;

	public PsdLayerSpriteFont 	m_laLv;
	public UILabel 		m_laLvPer;
	public UISprite		m_spLvPer;

	public GameObject 		m_objSlotChange;

	public GameObject		m_objSlotChange_MAIN;
	public GameObject		m_objSlotChange_SUB_1;
	public GameObject		m_objSlotChange_SUB_2;

	public GameObject		m_objSlotChange_MAIN_Arrow;
	public GameObject		m_objSlotChange_SUB_1_Arrow;
	public GameObject		m_objSlotChange_SUB_2_Arrow;


	public UISprite 		m_spSelect;
	public GameObject 		m_objStatus;

	public UILabel 			m_laChaTotalPoint;
	
	public UISprite[]		m_spSkillActive;
	public UILabel[]		m_laSkillActivePoint;
	
	public UISprite 		m_spSkillBuff;	
	public UILabel 			m_laSkillBuffPoint;	

	/// <summary>
	/// Set by BN_Icon (jinn taps) and BN_SlotChange_Jinn, read by BN_Info_Jinn and the
	/// BN_ChangeJinns handlers; null until one of the setters runs.
	/// </summary>
	NGCItemJinn		m_jinnSelect;		
	public NGCItemJinn 	SelectJinn {get { return m_jinnSelect; }}

	/// <summary>
	/// Indexed by casting an EQUIP_TYPE to int in UpdateWearing, so slot order must match the enum
	/// values; Show leaves index 2 null.
	/// </summary>
	public NGCUIIcon[] 		m_scIcon;

	/// <summary>
	/// m_laTotalPoint is read at the same index as m_scIcon in ShowTotalPoint, so it must be at
	/// least as long as m_scIcon.
	/// </summary>
	public GameObject[]		m_objTotalPoint;
	public PsdLayerSpriteFont[]	m_laTotalPoint;

	/// <summary>
	/// Hides any open slot-change popup left from the last visit before pointing the lobby camera
	/// at the setup view.
	/// </summary>
	void OnEnable()
	{
		if( m_objSlotChange != null )
		{
			m_objSlotChange.SetActive(false);
		}
		
		SetCamera();
	}
	
	
	public void UpdateState()
	{
		m_laFame.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Character_Fame_Now, NGCCharacterMgr.Instance.ChaInfo.Fame.ToString() );

		m_laLv.text = NGCCharacterMgr.Instance.ChaInfo.Level.ToString();
		// The bar fill doubles as the label source, so the text always matches the bar: a fill of
		// 0.4567 shows "45.67%".
		m_spLvPer.fillAmount = NGCCharacterMgr.Instance.ChaInfo.GetExpAmountNextLevelUp();
		m_laLvPer.text = string.Format("{0:F2}%", m_spLvPer.fillAmount * 100.0f );

		m_laChaTotalPoint.text = NGCCharacterMgr.Instance.GetTotalPoint().ToString();
		
		
		// Two snapshots are taken: statusTotal with every bonus applied and statusDefault with
		// base values only; each row shows the base and the difference, e.g. total 130 and base
		// 100 give "100" and "(+30)".
		NGCStatus statusTotal = new NGCStatus();
		NGCCharacterMgr.Instance.ChaInfo.UnitStatus.GetUIStatus( statusTotal );

		NGCStatus statusDefault = new NGCStatus();
		NGCCharacterMgr.Instance.ChaInfo.UnitStatus.GetUIDefaultStatus( statusDefault );
		
		int iPointTotal = System.Convert.ToInt32( statusTotal.GetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_ATTACK) );
		int iPointDefault = System.Convert.ToInt32( statusDefault.GetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_ATTACK) );
		m_laStatus[0].text = iPointDefault.ToString();
		m_laStatus_Add[0].text = "(+"+(iPointTotal-iPointDefault)+")";

		
		iPointTotal = System.Convert.ToInt32( statusTotal.GetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_DEFENSE) );
		iPointDefault = System.Convert.ToInt32( statusDefault.GetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_DEFENSE) );
		m_laStatus[1].text = iPointDefault.ToString();
		m_laStatus_Add[1].text = "(+"+(iPointTotal-iPointDefault)+")";
		
		iPointTotal = statusTotal.GetValue(DefineNGCGamePlay.STATUS_TYPE.HP);
		iPointDefault = statusDefault.GetValue(DefineNGCGamePlay.STATUS_TYPE.HP);
		m_laStatus[2].text = iPointDefault.ToString();
		m_laStatus_Add[2].text = "(+"+(iPointTotal-iPointDefault)+")";

		
		// Percent stats go through GetValueToPercent and are rounded to zero decimals before the
		// int cast, so base and bonus are whole percentages.
		iPointTotal = (int)SolriRel.MyMath.Rounding( statusTotal.GetValueToPercent(DefineNGCGamePlay.STATUS_TYPE.CRITICAL_PROBABILITY_PER), 0 );
		iPointDefault = (int)SolriRel.MyMath.Rounding( statusDefault.GetValueToPercent(DefineNGCGamePlay.STATUS_TYPE.CRITICAL_PROBABILITY_PER), 0 );
		m_laStatus[3].text = iPointDefault.ToString()+"%";
		m_laStatus_Add[3].text = "(+"+(iPointTotal-iPointDefault)+"%)";
		
		
		iPointTotal = (int)SolriRel.MyMath.Rounding( statusTotal.GetValueToPercent( DefineNGCGamePlay.STATUS_TYPE.ATTACK_SPEED_PER), 0 );
		iPointDefault = (int)SolriRel.MyMath.Rounding( statusDefault.GetValueToPercent(DefineNGCGamePlay.STATUS_TYPE.ATTACK_SPEED_PER), 0 );
		m_laStatus[4].text = iPointDefault.ToString()+"%";
		m_laStatus_Add[4].text = "(+"+(iPointTotal-iPointDefault)+"%)";

		
		iPointTotal = (int)SolriRel.MyMath.Rounding( statusTotal.GetValueToPercent( DefineNGCGamePlay.STATUS_TYPE.MOVE_SPEED_PER), 0 );
		iPointDefault = (int)SolriRel.MyMath.Rounding( statusDefault.GetValueToPercent(DefineNGCGamePlay.STATUS_TYPE.MOVE_SPEED_PER), 0 );
		m_laStatus[5].text = iPointDefault.ToString()+"%";
		m_laStatus_Add[5].text = "(+"+(iPointTotal-iPointDefault)+"%)";
		
		iPointTotal = (int)SolriRel.MyMath.Rounding( statusTotal.GetValueToPercent( DefineNGCGamePlay.STATUS_TYPE.DECREASE_SKILL_COOL_TIME_PER), 0 );
		iPointDefault = (int)SolriRel.MyMath.Rounding( statusDefault.GetValueToPercent(DefineNGCGamePlay.STATUS_TYPE.DECREASE_SKILL_COOL_TIME_PER), 0 );
		m_laStatus[6].text = iPointDefault.ToString()+"%";
		m_laStatus_Add[6].text = "(+"+(iPointTotal-iPointDefault)+"%)";

		
		iPointTotal = (int)SolriRel.MyMath.Rounding( statusTotal.GetValueToPercent( DefineNGCGamePlay.STATUS_TYPE.RESTORE_LIFE_PER_SECOND_PER), 0 );
		iPointDefault = (int)SolriRel.MyMath.Rounding( statusDefault.GetValueToPercent(DefineNGCGamePlay.STATUS_TYPE.RESTORE_LIFE_PER_SECOND_PER), 0 );
		m_laStatus[7].text = iPointDefault.ToString()+"%";
		m_laStatus_Add[7].text = "(+"+(iPointTotal-iPointDefault)+"%)";
		
		iPointTotal = (int)SolriRel.MyMath.Rounding( statusTotal.GetValueToPercent( DefineNGCGamePlay.STATUS_TYPE.AWAKE_ADD_ABSORB_RATE_PER), 0 );
		iPointDefault = (int)SolriRel.MyMath.Rounding( statusDefault.GetValueToPercent(DefineNGCGamePlay.STATUS_TYPE.AWAKE_ADD_ABSORB_RATE_PER), 0 );
		m_laStatus[8].text = iPointDefault.ToString()+"%";
		m_laStatus_Add[8].text = "(+"+(iPointTotal-iPointDefault)+"%)";
		
		iPointTotal = (int)SolriRel.MyMath.Rounding( statusTotal.GetValueToPercent( DefineNGCGamePlay.STATUS_TYPE.CRITICAL_ABSORB_LIFE_PER), 0 );
		iPointDefault = (int)SolriRel.MyMath.Rounding( statusDefault.GetValueToPercent(DefineNGCGamePlay.STATUS_TYPE.CRITICAL_ABSORB_LIFE_PER), 0 );
		m_laStatus[9].text = iPointDefault.ToString()+"%";
		m_laStatus_Add[9].text = "(+"+(iPointTotal-iPointDefault)+"%)";
	}
	
	public void Show()
	{
		// Icons are created only on the first Show or if the array is too short; later calls reuse
		// them.
		if( m_scIcon == null || m_scIcon.Length < 6 )
		{
			m_scIcon = new NGCUIIcon[6];

			int iT = 0;
			// Index 2 is skipped and stays null; iT counts only created icons, so i = 0, 1, 3, 4,
			// 5 land at x = -186, -92, 2, 96, 190.
			for( int i=0; i<6; i++)
			{
				if( i == 2 )
					continue;
				
				m_scIcon[i] = LobbyMgr.root.Instantiate_Icon( transform );
				m_scIcon[i].SetDepth( 90 );				
				m_scIcon[i].transform.localScale = new Vector3(0.78f,0.78f);

				m_scIcon[i].transform.localPosition = new Vector3(-186+(iT*94),-282.0f);
				iT++;
			}

			// Swaps the first two positions laid out by the loop, so icon 0 sits at -92 and icon 1
			// at -186.
			m_scIcon[0].transform.localPosition = new Vector3(-92.0f,-282.0f);  //weapon
			m_scIcon[1].transform.localPosition = new Vector3(-186.0f,-282.0f); //amor
		}

		// Must run after the icons exist; each call also reruns UpdateState. None of these five
		// types may map to index 2, which stays null.
		UpdateWearing(DefineNGCGamePlay.EQUIP_TYPE.ARMOR);
		UpdateWearing(DefineNGCGamePlay.EQUIP_TYPE.WEAPON);
		UpdateWearing(DefineNGCGamePlay.EQUIP_TYPE.MAIN);
		UpdateWearing(DefineNGCGamePlay.EQUIP_TYPE.SUB_1);
		UpdateWearing(DefineNGCGamePlay.EQUIP_TYPE.SUB_2);
		UpdateSkillSlot();
		SetModel();
		
		// Each opening starts with point labels and the jinn selection marker hidden.
		ShowTotalPoint(false);
		m_spSelect.gameObject.SetActive( false );
		
		gameObject.SetActive( true );
	}

	/// <summary>
	/// Toggles every point container. Labels are filled only when showing, from each visible icon
	/// that holds an item, using its TotalPoint read as an NGCItemEquip. Labels for hidden or empty
	/// icons are turned off.
	/// </summary>
	public void ShowTotalPoint( bool bShow )
	{
		for( int i=0; i<m_objTotalPoint.Length; ++i )
		{
			if( m_objTotalPoint[i] != null )
			{
				m_objTotalPoint[i].SetActive( bShow );
			}
		}

		if( bShow == true )
		{
			for( int i=0; i<m_scIcon.Length; i++ )
			{
				if( m_scIcon[i] != null && m_scIcon[i].gameObject.activeInHierarchy && m_scIcon[i].ItemData != null )
				{
					m_laTotalPoint[i].gameObject.SetActive( true );
					m_laTotalPoint[i].text = ( m_scIcon[i].ItemData as NGCItemEquip ).TotalPoint.ToString();
				}
				else
				{
					if( m_laTotalPoint[i] != null )
						m_laTotalPoint[i].gameObject.SetActive( false );
				}
			}
		}
	}
	
	/// <summary>
	/// An empty slot hides its icon; an occupied one is initialised with BN_Icon as its tap
	/// handler. Stats are refreshed either way.
	/// </summary>
	public void UpdateWearing( DefineNGCGamePlay.EQUIP_TYPE eType )
	{
		NGCItemEquip ItemWear = NGCCharacterMgr.Instance.ChaEquip.GetEquipItem( eType );
		
		if( ItemWear == null )
		{
			m_scIcon[(int)eType].gameObject.SetActive( false );
		}
		else
 		{
			m_scIcon[(int)eType].gameObject.SetActive( true );
			m_scIcon[(int)eType].init( ItemWear, BN_Icon, false );
		}

		UpdateState();
	}
	
	/// <summary>
	/// Expects at least two selected active skill links and a non-null buff link; shows each
	/// skill's icon sprite and enchant level.
	/// </summary>
	public void UpdateSkillSlot()
	{
		BSSkillLink[]	linkActive = NGCCharacterMgr.Instance.ChaSkillTree.SelectActiveSkillLink;
		BSSkillLink		linkBuff = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectBuffSkillLink();

		m_spSkillActive[0].spriteName = linkActive[0].DBSkillLink.Icon_File_Name;
		m_spSkillActive[1].spriteName = linkActive[1].DBSkillLink.Icon_File_Name;
		
		m_spSkillBuff.spriteName = linkBuff.DBSkillLink.Icon_File_Name;

		m_laSkillActivePoint[0].text = linkActive[0].EnchantLevel.ToString();
		m_laSkillActivePoint[1].text = linkActive[1].EnchantLevel.ToString();
		
		m_laSkillBuffPoint.text = linkBuff.EnchantLevel.ToString();
	}
	
	public void BN_Skill()
	{
		LobbyMgr.root.BN_Skill();
	}
	
	/// <summary>
	/// Closes the slot-change popup too, then hands the camera back.
	/// </summary>
	public void BN_Close()
	{
		if( m_objSlotChange != null )
		{
		    m_objSlotChange.SetActive( false );
		}

		gameObject.SetActive( false );
		ResetCamera();
	}

	/// <summary>
	/// Reparents the marker to the panel. BN_Icon compares the marker's parent with the tapped icon
	/// to detect a second tap, so this resets that state.
	/// </summary>
	public void Off_SelectIcon()
	{
		m_spSelect.transform.parent = transform;
		m_spSelect.gameObject.SetActive( false );
	}

	public void BN_Icon( object obj )
	{
		NGCUIIcon icon = ((GameObject)obj).GetComponent<NGCUIIcon>();
		
		if( icon == null )
		{
			return;
		}

		// Weapon and armor share a flow: show the wearing-info panel if it is loaded, otherwise
		// load its prefab and let the LobbyMgr callback continue.
		if( icon.ItemData.ItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON )
		{
			Off_SelectIcon();
			
			if( null != LobbyMgr.root.UI_Info_Wearing ){
				Show_Info_Weapon();
			}
			else{
				NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Inven_Wearing", LobbyMgr.root.LoadCompleteInven_Show_Info_Weapon );
			}
			
		}
		else if( icon.ItemData.ItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR )
		{
			Off_SelectIcon();
			
			if( null != LobbyMgr.root.UI_Info_Wearing ){
				Show_Info_Armor();
			}
			else{
				NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Inven_Wearing", LobbyMgr.root.LoadCompleteInven_Show_Info_Armor );
			}			
		}
		else
		{
			// Any other item type is treated as a jinn.
			m_jinnSelect = icon.ItemData as NGCItemJinn;

			// The marker's parent equals this icon only when the same jinn was tapped last. A
			// first tap selects it and shows inventory comparison arrows; a second tap opens its
			// info.
			if( m_spSelect.transform.parent != icon.transform )
			{
				ComLobbySound.root.Play_UI_Sound("UI_Jinn_Wear_01");
	
				m_spSelect.gameObject.SetActive( true );
				m_spSelect.transform.parent = icon.transform;
				m_spSelect.transform.localPosition = Vector3.zero;
				m_spSelect.transform.localScale = Vector3.one;
				m_spSelect.width = 120;
				m_spSelect.height = 120;
				
				// Switches the inventory to the jinn filter only when it shows something else.
				if( NGCCharacterMgr.Instance.ChaInven.SelFilter != NGCChaInventory.Filter.JINN )
				{
					LobbyMgr.root.Inventory.Show( NGCChaInventory.Filter.JINN );
				}
				
				LobbyMgr.root.Inventory.Show_CompareArrow();
			}
			else
			{
				// Advances the first-jinn tutorial only when that tutorial step is the one
				// playing.
				if(TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE2_OPEN_INVEN_EQUIPPED_FIRST_JINN))
				{
					TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE2_OPEN_INVEN_EQUIPPED_FIRST_JINN);
				}
				
				Off_SelectIcon();
				BN_Info_Jinn();
				LobbyMgr.root.Inventory.Off_CompareArrow();
			}
		}		
	}

	public void Show_Info_Armor()
	{
		LobbyMgr.root.UI_Info_Wearing.Show( NGCCharacterMgr.Instance.ChaEquip.Armor );
	}

	public void Show_Info_Weapon()
	{
		LobbyMgr.root.UI_Info_Wearing.Show( NGCCharacterMgr.Instance.ChaEquip.Weapon );
		if(TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_INVEN_EQUIPPED_WEAPON))
		{
			TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_INVEN_EQUIPPED_WEAPON);
		}
	}
	
	/// <summary>
	/// If the card panel is not loaded, its prefab is requested with a LobbyMgr callback. Otherwise
	/// the selected jinn is shown and the inventory is refreshed on the jinn filter. Point
	/// visibility is read before the refresh and turned back on with BN_TotalPoint if it was
	/// showing.
	/// </summary>
	public void BN_Info_Jinn()
	{
		if( LobbyMgr.root.UI_Info_Card == null ){
			NGCResMgr.Instance.LoadLobbyPrefabWithProset("UI_Inven_Card", LobbyMgr.root.LoadCompleteInven_Show_Info_Jinn );
		}
		else{
			LobbyMgr.root.UI_Info_Card.Show( m_jinnSelect );
			
			bool bPoint = m_objTotalPoint[0].activeInHierarchy;
			LobbyMgr.root.Inventory.Show( NGCChaInventory.Filter.JINN );
			
			if( bPoint == true )
				LobbyMgr.root.Inventory.BN_TotalPoint();
		}
	}

	/// <summary>
	/// Chooses which target slots the popup offers. A jinn from inventory can go to any of the
	/// three.
	/// </summary>
	public void BN_SlotChange_Jinn( NGCItemJinn jinnSelect )
	{
		m_jinnSelect = jinnSelect;
		
		if( m_jinnSelect.IsWithinInven )
		{
			m_objSlotChange_MAIN.SetActive( true );
			m_objSlotChange_SUB_1.SetActive( true );
			m_objSlotChange_SUB_2.SetActive( true );
			
			m_objSlotChange_MAIN_Arrow.SetActive( true );
			m_objSlotChange_SUB_1_Arrow.SetActive( true );
			m_objSlotChange_SUB_2_Arrow.SetActive( true );
		}
		else
		{
			// itemMain holds the SUB_1 item and itemSub the SUB_2 item.
			NGCChaEquip chaEquip = NGCCharacterMgr.Instance.ChaEquip;

			NGCItemEquip itemMain = chaEquip.GetEquipItem( DefineNGCGamePlay.EQUIP_TYPE.SUB_1 );
			NGCItemEquip itemSub = chaEquip.GetEquipItem( DefineNGCGamePlay.EQUIP_TYPE.SUB_2 );

			// Reads the MAIN item without a null check, so an equipped jinn assumes MAIN is
			// occupied. When the jinn is in MAIN, its own slot is hidden and a sub slot is offered
			// only if something is in it to swap with.
			if( m_jinnSelect.ItemUID == chaEquip.GetEquipItem( DefineNGCGamePlay.EQUIP_TYPE.MAIN ).ItemUID )
			{
				m_objSlotChange_MAIN.SetActive( false );
				m_objSlotChange_SUB_1.SetActive( itemMain == null ? false : true );
				m_objSlotChange_SUB_2.SetActive( itemSub == null ? false : true );
				
				m_objSlotChange_MAIN_Arrow.SetActive( false );
				m_objSlotChange_SUB_1_Arrow.SetActive( itemMain == null ? false : true );
				m_objSlotChange_SUB_2_Arrow.SetActive( itemSub == null ? false : true );
			}
			else
			{
				// When the jinn is in a sub slot, MAIN is always offered and only the slot it
				// already occupies is hidden.
				m_objSlotChange_MAIN.SetActive( true );
				m_objSlotChange_SUB_1.SetActive( (itemMain != null && m_jinnSelect.ItemUID == itemMain.ItemUID) ? false : true );
				m_objSlotChange_SUB_2.SetActive( (itemSub != null && m_jinnSelect.ItemUID == itemSub.ItemUID) ? false : true );
				
				m_objSlotChange_MAIN_Arrow.SetActive( true );
				m_objSlotChange_SUB_1_Arrow.SetActive( ( itemMain != null && m_jinnSelect.ItemUID == itemMain.ItemUID ) ? false : true );
				m_objSlotChange_SUB_2_Arrow.SetActive( ( itemSub != null && m_jinnSelect.ItemUID == itemSub.ItemUID ) ? false : true );
			}
		}
		
		
		if( m_objSlotChange != null )
		{
			m_objSlotChange.SetActive( true );
		}
	}
	
	public void BN_CloseSlotChange()
	{
		if( m_objSlotChange )
		{
			m_objSlotChange.SetActive( false );
		}
	}
	
	/// <summary>
	/// Target is MAIN. An inventory jinn is equipped there directly; an equipped one swaps MAIN
	/// with SUB_1 if it sits there, otherwise with SUB_2.
	/// </summary>
	public void BN_ChangeJinns_0()
	{
		if( m_jinnSelect.IsWithinInven )
		{
			NGCWCFWebMgr.Instance.Process( new NGCWCFWebItemEquip( m_jinnSelect, DefineNGCGamePlay.EQUIP_TYPE.MAIN ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_EQUIP );
		}
		else
		{
			NGCChaEquip chaEquip = NGCCharacterMgr.Instance.ChaEquip;

			if( chaEquip.GetEquipItem( DefineNGCGamePlay.EQUIP_TYPE.SUB_1 ) != null && m_jinnSelect.ItemUID == chaEquip.GetEquipItem( DefineNGCGamePlay.EQUIP_TYPE.SUB_1 ).ItemUID )
			{
				NGCWCFWebMgr.Instance.Process( new NGCWCFWebJinnSlotChange( DefineNGCGamePlay.EQUIP_TYPE.MAIN, DefineNGCGamePlay.EQUIP_TYPE.SUB_1 ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_JINN_SLOT_CHANGE );
			}
			else
			{
				NGCWCFWebMgr.Instance.Process( new NGCWCFWebJinnSlotChange( DefineNGCGamePlay.EQUIP_TYPE.MAIN, DefineNGCGamePlay.EQUIP_TYPE.SUB_2 ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_JINN_SLOT_CHANGE );
			}			
		}
	}
	
	/// <summary>
	/// Target is SUB_1. An equipped jinn swaps with MAIN if it is the main jinn, otherwise with
	/// SUB_2. This relies on the popup hiding SUB_1 when the jinn is already there.
	/// </summary>
	public void BN_ChangeJinns_1()
	{
		if( m_jinnSelect.IsWithinInven )
		{
			NGCWCFWebMgr.Instance.Process( new NGCWCFWebItemEquip( m_jinnSelect, DefineNGCGamePlay.EQUIP_TYPE.SUB_1 ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_EQUIP );
		}
		else
		{
			NGCChaEquip chaEquip = NGCCharacterMgr.Instance.ChaEquip;

			if( m_jinnSelect.ItemUID == chaEquip.GetEquipItem( DefineNGCGamePlay.EQUIP_TYPE.MAIN ).ItemUID )
			{
				NGCWCFWebMgr.Instance.Process( new NGCWCFWebJinnSlotChange( DefineNGCGamePlay.EQUIP_TYPE.SUB_1, DefineNGCGamePlay.EQUIP_TYPE.MAIN ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_JINN_SLOT_CHANGE );
			}
			else
			{
				NGCWCFWebMgr.Instance.Process( new NGCWCFWebJinnSlotChange( DefineNGCGamePlay.EQUIP_TYPE.SUB_1, DefineNGCGamePlay.EQUIP_TYPE.SUB_2 ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_JINN_SLOT_CHANGE );
			}			
		}
	}
	
	/// <summary>
	/// Target is SUB_2. An equipped jinn swaps with MAIN if it is the main jinn, otherwise with
	/// SUB_1.
	/// </summary>
	public void BN_ChangeJinns_2()
	{
		if( m_jinnSelect.IsWithinInven )
		{
			NGCWCFWebMgr.Instance.Process( new NGCWCFWebItemEquip( m_jinnSelect, DefineNGCGamePlay.EQUIP_TYPE.SUB_2 ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_EQUIP );
		}
		else
		{
			NGCChaEquip chaEquip = NGCCharacterMgr.Instance.ChaEquip;

			if( m_jinnSelect.ItemUID == chaEquip.GetEquipItem( DefineNGCGamePlay.EQUIP_TYPE.MAIN ).ItemUID )
			{
				NGCWCFWebMgr.Instance.Process( new NGCWCFWebJinnSlotChange( DefineNGCGamePlay.EQUIP_TYPE.SUB_2, DefineNGCGamePlay.EQUIP_TYPE.MAIN ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_JINN_SLOT_CHANGE );
			}
			else
			{
				NGCWCFWebMgr.Instance.Process( new NGCWCFWebJinnSlotChange( DefineNGCGamePlay.EQUIP_TYPE.SUB_2, DefineNGCGamePlay.EQUIP_TYPE.SUB_1 ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_JINN_SLOT_CHANGE );
			}			
		}
	}

	
	/// <summary>
	/// Pushes a tutorial location that BN_CloseStatus pops, so the two calls must stay paired.
	/// </summary>
	public void BN_ShowStatus()
	{
		m_objStatus.SetActive( true );
		TutorialMgr.Instance.PushLocation( DefineTutorial.DATA_LOCATION.Lobby_Inven_UserInfo );
	}
	
	public void BN_CloseStatus()
	{
		m_objStatus.SetActive( false );
		TutorialMgr.Instance.PopLocation();
	}

	void SetCamera()
	{
		ComNGCSceneLobby.root.chaRootWithUIGO.setCharModelCamera("Setup");
	}

	void ResetCamera()
	{
		ComNGCSceneLobby.root.chaRootWithUIGO.resetCharModelCamera();
	}

	/// <summary>
	/// Assumes both armor and weapon are equipped. The armor resource name is adjusted for quality
	/// while the weapon name is used as is; LoadResultCharacter runs when loading ends.
	/// </summary>
	void SetModel()
	{
		string armorName = NGCResMgr.Instance.GetResStringByQuality(
			NGCCharacterMgr.Instance.ChaEquip.Armor.Res_Name);

		string weaponName = NGCCharacterMgr.Instance.ChaEquip.Weapon.Res_Name;

		ComNGCSceneLobby.root.LobbyResCha.LoadMyArmorWeapon(armorName,weaponName,LoadResultCharacter);
	}
	
	/// <summary>
	/// Only a null or empty error counts as success. The weapon's enchant count is then applied to
	/// the effect component on the loaded model, if present; on error nothing is done.
	/// </summary>
	public void LoadResultCharacter( string error, object args )
	{
		if( string.IsNullOrEmpty(error) )
		{
			ComBSEnchantEffect cbe = ComNGCSceneLobby.root.LobbyResCha.MyResChaBase.BaseGO.GetComponent<ComBSEnchantEffect>();
			if( cbe != null )
			{
				cbe.SetEnchantCnt( NGCCharacterMgr.Instance.ChaEquip.Weapon.Enchant );
				cbe.AttachEnchantEffect();
			}
		}
		
	}
	
	
	
}
