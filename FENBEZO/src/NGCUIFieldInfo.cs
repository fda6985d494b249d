/*
 * Caches every child UI widget once at Awake, so IncDepth can shift all of their draw depths by
 * the same offset.
 */
using UnityEngine;

public class NGCUIFieldInfo : MonoBehaviour {

	public UILabel m_uiLabNickName;
	public UISprite m_uiSpHPMyTeam;
	public UISprite m_uiSpHPEnemy;
	public UISprite m_uiSpHPMine;

    UIWidget[] m_Widgets;
	
	void Awake()
	{
		m_Widgets = gameObject.GetComponentsInChildren<UIWidget>();
	}
	
	public void IncDepth(int inc)
	{
		foreach (UIWidget widget in m_Widgets)
		{
			widget.depth += inc;
		}
	}
}
