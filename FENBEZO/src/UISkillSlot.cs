/*
 * Displays one equip slot on the skill panel. It shows the slot's icon, level, max icon and
 * selection bar. A click sends m_SlotIndex to the linked panel's GameObject, where
 * UISkillPanel.OnSlotClick uses it both as a list position and as a SLOT_TYPE. SetupLevel applies
 * the same maximum-level rule as UISkillElement, but does not record whether the slot is maxed.
 */
using UnityEngine;

public class UISkillSlot : MonoBehaviour 
{
//-------------------------------------------------------------------------------------------------
//constant
	public enum SLOT_TYPE
	{
		NONE = -1,
		ACTIVE1 = 0,
		ACTIVE2 = 1,
		/// <summary>
		/// These values are also positions in UISkillPanel.m_SlotList, so the enum order must match
		/// the list order.
		/// </summary>
		BUFF    = 2,
	}
//-------------------------------------------------------------------------------------------------
//variable
	public UISkillPanel m_LinkedPanel;
	public SLOT_TYPE m_SlotType = SLOT_TYPE.NONE;
	/// <summary>
	/// The number sent on click. The panel reads it as a list index and a slot type at once.
	/// </summary>
	public int m_SlotIndex = -1;
//-------------------------------------------------------------------------------------------------
//UI	
	public UILabel  m_Level;
	public UISprite m_SelectBar;
	public UISprite m_SlotIcon;
	public UISprite m_MaxIcon;
	public UISprite m_LevelBg;
	public GameObject m_EffectGo;		
	public Animation m_EffectAni;	
//-------------------------------------------------------------------------------------------------
//manage UIParts	
	public void Initialize()
	{
		DisableSelectBar();
		DisableMaxIcon();
	}
//-------------------------------------------------------------------------------------------------	
	public void ActiveSlot()
	{
		EnableSelectBar();
	}
	
	public void InactiveSlot()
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
	
	public void SlotIcon( string iconName )
	{
		m_SlotIcon.spriteName = iconName;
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
//-------------------------------------------------------------------------------------------------
//action interface
	public void OnSlotClick()
	{
		if ( m_LinkedPanel != null )
		{
			// DontRequireReceiver suppresses Unity's error if nothing on the panel's GameObject
			// handles OnSlotClick.
			m_LinkedPanel.SendMessage ( "OnSlotClick", m_SlotIndex, SendMessageOptions.DontRequireReceiver );
		}
	}
//-------------------------------------------------------------------------------------------------
//ungui
	private void EnableLevel()
	{
		m_Level.enabled = true;
	}
	
	private void DisableLevel()
	{
		m_Level.enabled = false;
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
	
	public void SetupLevel ( int p_Level )
	{
		m_Level.text = p_Level.ToString();
		
		// Example with a maximum of 10: level 10 shows only the max icon, while level 7 shows "7"
		// with its background.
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
	}
}
