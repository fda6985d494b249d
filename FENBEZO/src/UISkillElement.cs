/*
 * Displays one skill entry inside a tab. It stores the skill's category and order, uses them to
 * look up the matching skill link in the character's skill tree, and shows the name, level, max
 * icon, selection bar and equip mark. SetupLevel compares the level with the data-driven maximum.
 * At or above it, the max icon replaces the level number and its background, and the result is
 * stored in isMax. Button actions do not pass this object to the tab. They send m_SkillIndex to
 * the linked tab through SendMessage, so the tab identifies the row by its index.
 */
using UnityEngine;

public class UISkillElement : MonoBehaviour 
{
//-------------------------------------------------------------------------------------------------
//constant variable
	public enum SKILL_TYPE
	{
		NONE = -1,
		/// <summary>
		/// The numeric values matter outside this enum. UISkillPanel passes them as tab types, and
		/// GetTab subtracts one, so ACTIVE (1) reaches tab list index 0. They are also the
		/// skill-type part of skill point table lookups.
		/// </summary>
		GENERAL = 0,
		ACTIVE  = 1,
		BUFF    = 2,
		PASSIVE = 3,	
	}
//-------------------------------------------------------------------------------------------------
//property value
	public UISkillTab m_LinkedTab;
	
	public SKILL_TYPE m_SkillType = SKILL_TYPE.NONE;
	/// <summary>
	/// Index sent with every click message, so the tab identifies this row by this number.
	/// </summary>
	public int m_SkillIndex       = -1;
	/// <summary>
	/// Position within the skill's own category. GetSkillInfo casts it to that category's enum.
	/// </summary>
	public int m_SkillOrder       = -1; 
	
	/// <summary>
	/// Written only by SetupMax. UISkillPanel.OnEnchantSkill reads it and refuses to open the
	/// enchant popup for a maxed skill.
	/// </summary>
	private bool m_isMax = false;
	
	public SKILL_TYPE skillType
	{ 
		get { return m_SkillType; }
	}
	
	public int skillIndex
	{ 
		get { return m_SkillIndex; } 
	}
	
	public int skillOrder
	{ 
		get { return m_SkillOrder; }
	}
	
	public bool isMax
	{
		get { return m_isMax; }
	}
//-------------------------------------------------------------------------------------------------
//UNGUI value
	public UILabel  m_SkillName;
	public UILabel  m_Level;
	public UILabel  m_EquipMark;
	public UISprite m_SelectBar;
	public UISprite m_MaxIcon;	
	public UISprite m_LevelBg;
	public GameObject m_EffectGo;		
	public Animation m_EffectAni;	
//-------------------------------------------------------------------------------------------------
//manage UIParts	
	public void Initialize()
	{
		DisableSelectBar();
		DisableEquipMark();
		DisableMaxIcon();
	}
//-------------------------------------------------------------------------------------------------	
	public BSSkillLink GetSkillInfo()
	{
		// Stays null for NONE and GENERAL, because no branch below handles them.
		BSSkillLink tSkillInfo = null;
		
		if ( m_SkillType == SKILL_TYPE.ACTIVE )
		{
			// The three branches call the same method name. The enum type of the cast decides
			// which lookup overload is used.
			tSkillInfo = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink ( (DefineNGCGamePlay.SKILL_ACTIVE_TYPE)skillOrder );
		}
		else if ( m_SkillType == SKILL_TYPE.BUFF )
		{
			tSkillInfo = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink ( (DefineNGCGamePlay.SKILL_BUFF_TYPE)skillOrder );
		}
		else if ( m_SkillType == SKILL_TYPE.PASSIVE )
		{
			tSkillInfo = NGCCharacterMgr.Instance.ChaSkillTree.GetActiveSkillLink ( (DefineNGCGamePlay.SKILL_PASSIVE_TYPE)skillOrder );
		}
		return tSkillInfo;
	}
	
	public void SetupSkillInfo()
	{
		// The level is shown as 0 first. Real enchant levels arrive later through SetupLevel, for
		// example from UISkillPanel.SetupEnchantSkill.
		SetupLevel  ( 0 );
		
		BSSkillLink tSkillInfo = GetSkillInfo();
		
		if ( tSkillInfo != null )
		{
			// If no link is found, the name label keeps whatever text it had.
			SetupName ( tSkillInfo.DBSkillLink.Text_Tile_ID );
		}
	}
	
	public void ResetSkill()
	{
		BSSkillLink tSkillInfo = GetSkillInfo();
		
		if ( tSkillInfo != null )
		{
			// The enchant level is cleared on the skill model. The display below drops to 0 even
			// when no link was found.
			tSkillInfo.ResetEnchantLevel();
		}
		
		SetupLevel ( 0 );
	}
	
	public void SelectSkill()
	{
		EnableSelectBar();		
	}
	
	public void UnselectSkill()
	{
		DisableSelectBar();		
	}
	
	private void EnableSelectBar()
	{
		m_SelectBar.enabled = true;	
	}
	
	private void DisableSelectBar()
	{
		m_SelectBar.enabled = false;
	}
	
	public void EnableEquipMark()
	{
		m_EquipMark.enabled = true;	
	}
	
	public void DisableEquipMark()
	{
		m_EquipMark.enabled = false;
	}
	
	private void EnableMaxIcon()
	{
		m_MaxIcon.enabled = true;	
	}
	
	private void DisableMaxIcon()
	{
		m_MaxIcon.enabled = false;
	}
	
	private void EnableLevelBg()
	{
		m_LevelBg.enabled = true;
	}
	
	private void DisableLevelBg()
	{
		m_LevelBg.enabled = false;
	}
	
	private void EnableLevel()
	{
		m_Level.enabled = true;
	}
	
	private void DisableLevel()
	{
		m_Level.enabled = false;
	}
	
	public void PlayEffectAni()
	{
		if ( m_EffectGo != null && m_EffectAni != null )
		{
			m_EffectGo.SetActive(true);
			m_EffectAni.Play();
		}
	}
	
	public void StopEffectAni()
	{
		if ( m_EffectGo != null && m_EffectAni != null )
		{
			m_EffectGo.SetActive(false);
			m_EffectAni.Stop();
		}
	}
	
	public void SetupLevel ( int p_Level )
	{
		m_Level.text = p_Level.ToString();
		
		// Example with a maximum of 10: levels 10 and above show the max icon and hide the number,
		// while level 9 shows "9" on its background.
		if ( p_Level >= NGCDataMgr.Instance.DataVar.skillInfo.maxSkillLevel )
		{
			SetupMax ( true );
		}
		else
		{
			SetupMax ( false );
		}
	}
	
	private void SetupMax ( bool p_isMax )
	{
		if ( p_isMax == true )
		{
			EnableMaxIcon();
			DisableLevel();
			DisableLevelBg();
		}
		else
		{
			DisableMaxIcon();
			EnableLevel();
			EnableLevelBg();
		}
		
		m_isMax = p_isMax;
	}
	
	private void SetupName ( int p_NameID )
	{
		m_SkillName.text = SolriRel.FLLocalizeMgr.Instance.Find ( p_NameID );
	}
//-------------------------------------------------------------------------------------------------
//action interface
	public void OnSkillClick()
	{
		if ( m_LinkedTab != null )
		{
			// DontRequireReceiver suppresses Unity's error when no component on the tab's
			// GameObject has a method with this name.
			m_LinkedTab.SendMessage ( "OnSkillClick", m_SkillIndex, SendMessageOptions.DontRequireReceiver );
		}
	}
	
	public void OnEnchantSkill()
	{
		if ( m_LinkedTab != null )
		{
			m_LinkedTab.SendMessage ( "OnEnchantSkill", m_SkillIndex, SendMessageOptions.DontRequireReceiver );
		}
	}
	
	public void OnRegisterSkill()
	{
		if ( m_LinkedTab != null )
		{
			m_LinkedTab.SendMessage ( "OnRegisterSkill", m_SkillIndex, SendMessageOptions.DontRequireReceiver );


			// The tutorial is notified only when a tab is linked and this particular tutorial step
			// is the one currently playing.
			if(TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE2_WEAR_SKILL))
			{	
			  TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE2_WEAR_SKILL, 0);
			}
		}

	}
}
