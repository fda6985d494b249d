/*
 * Shows the level-up result, with previous and new level, attack, HP and total point side by side.
 * The card stays hidden until the first effect has played. Show schedules ShowUI after the
 * duration returned by the effect generator. Close cancels that, clears both effects, and either
 * closes the level-up popup when the jinn reached max level or reopens it on the same jinn.
 */
using UnityEngine;

public class UI_Card_LvUp_Result : UI_ActionControl_Popup
{
	/// <summary>
	/// In each of these arrays, index 0 holds the previous value and index 1 the new one.
	/// </summary>
	public UILabel[] m_laLv;
	public UILabel[] m_laAttack;
	public UILabel[] m_laHp;
	public UILabel[] m_laTotalPoint;
    public Transform trIconParent;
	public UIEffectGenerator m_UIEffectGenerator;
	public UIEffectGenerator m_UIEffectGenerator_Card;
	public GameObject m_objLvMax;
	
	private Card_Image m_Card;
	
	private NGCItemJinn m_Jinn;
	
	public void Show(NGCItemJinn jinn, int nPrevLv, int nPrevAttack, int nPrevHP, int nPrevTotalPoint)
	{
		m_Jinn = jinn;
		
		// The card is created on the first call and reused after that.
		if(m_Card == null)
        {
			m_Card = LobbyMgr.root.Instantiate_Card(trIconParent);
			m_Card.transform.localScale = Vector3.one * 0.78f;
			m_Card.transform.localPosition = new Vector3(-270, 13.5f);
			m_Card.SetDepth(105);
        }
		
		m_laLv[0].text = nPrevLv.ToString();
		m_laAttack[0].text = nPrevAttack.ToString();
		m_laHp[0].text = nPrevHP.ToString();
		m_laTotalPoint[0].text = nPrevTotalPoint.ToString();
		
		m_laLv[1].text = jinn.Level.ToString();
		m_laAttack[1].text = jinn.PAttack.ToString();
		m_laHp[1].text = jinn.HP.ToString();
		m_laTotalPoint[1].text =  jinn.TotalPoint.ToString();
		
		m_objLvMax.SetActive(jinn.Level ==  jinn.Max_up_level);
		
		m_Card.Show(jinn, false);
		trIconParent.gameObject.SetActive(false);
		
		float fSpline = PlayEffect();
		Invoke("ShowUI", fSpline);	
		gameObject.SetActive(true);
	}
	
	public float PlayEffect()
	{
		float fSpline = m_UIEffectGenerator.Generator();
		return fSpline;
	}
	
	public void ShowUI()
	{
		m_UIEffectGenerator_Card.Generator(m_UIEffectGenerator_Card.effectPivot.transform);
		trIconParent.gameObject.SetActive(true);
	}
	
	protected override void Close()
	{
		CancelInvoke("ShowUI");
		m_UIEffectGenerator_Card.Destory();
		m_UIEffectGenerator.Destory();
		// m_Jinn is read here, so Close must follow a Show call.
		if(m_Jinn.Level == m_Jinn.Max_up_level)
		{
			LobbyMgr.root.UI_Card_LvUp.BN_Close();
		}
		else
		{
			LobbyMgr.root.UI_Card_LvUp.Show(m_Jinn);
			LobbyMgr.root.UI_Card_LvUp.ShowEffect(true);
		}
		
		m_Jinn = null;
		
		gameObject.SetActive(false);
	}
}
