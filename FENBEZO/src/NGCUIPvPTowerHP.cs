/*
 * Shows a tower's HP split into main and back parts. SetValue must run first, measuring the main
 * sprite's scaled width and remembering the bar's starting x. SetHP then fills the sprite and
 * slides the marker bar along that width.
 */
using UnityEngine;

public class NGCUIPvPTowerHP : MonoBehaviour {

    public GameObject m_uiGoBar;
    public UISprite m_uiBarAct;
    public UISprite m_uiSpMain;
    public UISprite m_uiSpBack;

    public UILabel m_uiLabMainHP;
    public UILabel m_uiLabBackHP;

    private float m_BasePos;
    private float m_Dist;
	
	private bool m_IsMainIsLeft;

    public void SetValue(bool isMainIsLeft)
    {
        m_Dist = m_uiSpMain.localCorners[2].x - m_uiSpMain.localCorners[0].x;
        m_Dist *= m_uiSpMain.transform.localScale.x;
		
		m_IsMainIsLeft = isMainIsLeft;

        m_BasePos = m_uiGoBar.transform.localPosition.x;
    }

    public void SetHP(int mainHP, int maxHP)
    {
        // With maxHP 200 and mainHP 50 the fill is 0.25, the labels read 50 and 150, and the bar
        // sits a quarter of m_Dist to the right of m_BasePos.
        float amount = (float)mainHP / (float)maxHP;
        m_uiLabMainHP.text = mainHP.ToString();
        m_uiLabBackHP.text = (maxHP - mainHP).ToString();
        m_uiSpMain.fillAmount = amount;
        m_uiGoBar.transform.localPosition = new Vector3(m_BasePos + m_Dist * m_uiSpMain.fillAmount, m_uiGoBar.transform.localPosition.y, m_uiGoBar.transform.localPosition.z);
    }
    
    public void PlayBar()
    {
        m_uiBarAct.gameObject.SetActive(true);
    }
    
    public void RMAAniEnd()
    {
        m_uiBarAct.gameObject.SetActive(false);
    }
}
