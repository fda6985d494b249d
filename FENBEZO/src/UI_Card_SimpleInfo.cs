/*
 * A selectable jinn row showing icon, level over max level, exp percent and a gauge. Show resets
 * the toggle, hides it for locked jinn and blanks the percent at max level before LobbyMgr updates
 * the gauge. BN_Item flips the toggle and then passes this row to the callback given to Show.
 */
using UnityEngine;
using SolriRel;
public class UI_Card_SimpleInfo :MonoBehaviour {
	
	public delegate void FUNC_END(UI_Card_SimpleInfo jinn);
	
	private NGCItemJinn m_Jinn;
	public NGCItemJinn Item
	{
		get
		{
			return m_Jinn;
		}
	}
	
	public UILabel m_laLv;	
	public UILabel m_laPercent;
	public UISprite m_spGauge;
	public UISprite m_spIcon;
	
	public UIToggle m_Toggle;
	public bool IsSelect
	{
		get
		{
			return m_Toggle.value;
		}
	}
	
	public GameObject m_objLock;
	public GameObject m_objMax;
	
	private FUNC_END m_funcBNItem;
	
	private UISprite uiMaxExpSprite;//max exp 상태에서만 활성화된다
	
	public void Show(NGCItemJinn jinn, FUNC_END funcBNItem = null)
	{
		m_Jinn = jinn;

		m_funcBNItem = funcBNItem;
		
		m_spIcon.spriteName = jinn.IconSpriteName_S;
		m_laLv.text = string.Format("{0}/{1}", jinn.Level, jinn.Max_up_level );
		
		// ExpPercent is a fraction: it is multiplied by 100, rounded with 0 digits and cast to int
		// before the "%" is appended.
		m_laPercent.text = string.Format("{0}%", (int)MyMath.Rounding(jinn.ExpPercent*100f,0) );
		
		if(m_Toggle != null)
		{
			m_Toggle.value = false;
			m_Toggle.gameObject.SetActive(!jinn.IsLock);
		}
		
		if(m_objLock != null)
		{
			m_objLock.SetActive(jinn.IsLock);
		}
		
		m_objMax.SetActive(jinn.Level == jinn.Max_up_level );
		
		if(jinn.Level == jinn.Max_up_level)
		{
			m_laPercent.text = string.Empty;
		}

		// The returned sprite is stored, so the next Show passes the same one back in.
		uiMaxExpSprite = LobbyMgr.ShowAndCreateExpSpriteInJinn(uiMaxExpSprite,m_spGauge,m_laPercent,jinn);
		
		gameObject.SetActive(true);
	}
	public void BN_Item()
	{
		if(m_Toggle != null)
			m_Toggle.value = !m_Toggle.value;
		
		// Without a callback, a tap only flips the toggle.
		if(m_funcBNItem != null)
			m_funcBNItem(this);
	}
	
	public void UnSelect()
	{
		if(m_Toggle != null)
			m_Toggle.value = false;
	}
}
