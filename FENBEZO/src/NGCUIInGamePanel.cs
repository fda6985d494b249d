/*
 * Base for in-game panels. Initialize records the GameObject, calls the before hook, activates the
 * panel, calls the after hook, and then leaves it on or off as isOnWhenAwake says. If either hook
 * returns false, setup stops at that point. The alpha variants also switch a shared overlay panel
 * from NGCUIInGameMgr.
 */
using UnityEngine;

public class NGCUIInGamePanel : MonoBehaviour
{
	public bool isOnWhenAwake = false;
	protected GameObject	panelGO;
	/// <summary>
	/// This remembers which overlay was shown so that hiding turns off the same one. A depth other
	/// than 1 or 2 leaves it unchanged.
	/// </summary>
	private int				alphaDepth;

	public bool				m_TestMode = false;

	public GameObject PanelGO
	{
		get { return panelGO; }
	}

	public virtual bool OnInitializeBeforeActive()
	{
		return true;
	}

	public virtual bool OnInitializeAfterActive()
	{
		return true;
	}

	public virtual void SetActive( bool isActive )
	{
		panelGO.SetActive( isActive );
	}

	public void SetActiveWithAlphaPanel()
	{
		// The current active state is toggled, with overlay depth 1.
		SetActiveWithAlphaPanel( !panelGO.activeSelf );
	}

	public void SetActiveWithAlphaPanel( bool isActive )
	{
		SetActive( isActive );
		SetActiveWithAlphaPanel( isActive, 1 );
	}

	public void SetActiveWithAlphaPanel( bool isActive, int depth )
	{
		SetActive( isActive );

		if( isActive == true )
		{
			if( depth == 1 )
			{
				alphaDepth = 1;
				NGCUIInGameMgr.root.panelList[ (int)NGCUIInGameMgr.PANEL.ALPHA ].SetActive( true );
			}
			else if( depth == 2 )
			{
				alphaDepth = 2;
				NGCUIInGameMgr.root.panelList[ (int)NGCUIInGameMgr.PANEL.ALPHA2 ].SetActive( true );
			}
		}
		else
		{
			if( alphaDepth == 1 )
			{
				NGCUIInGameMgr.root.panelList[ (int)NGCUIInGameMgr.PANEL.ALPHA ].SetActive( false );
			}
			else if( alphaDepth == 2 )
			{
				NGCUIInGameMgr.root.panelList[ (int)NGCUIInGameMgr.PANEL.ALPHA2 ].SetActive( false );
			}
		}
	}

	public void SetActive()
	{
		SetActive( !panelGO.activeSelf );
	}

	public bool Initialize()
	{
		panelGO = gameObject;

		// A false return leaves panelGO set but the panel not yet activated.
		if( OnInitializeBeforeActive() == false )
		{
			return false;
		}

		SetActive( true );

		if( OnInitializeAfterActive() == false )
		{
			return false;
		}

		// Panels are activated first so the after hook can work on active objects, and are then
		// set to their configured start state.
		SetActive( isOnWhenAwake );

		return true;
	}
}
