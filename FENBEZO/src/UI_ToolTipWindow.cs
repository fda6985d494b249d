/*
 * One tooltip window. It places its root panel, slides its arrow sideways and sets its title,
 * subtitle and description labels. show and hide toggle the object and keep m_ActiveState in step.
 */
using UnityEngine;

public class UI_ToolTipWindow : MonoBehaviour {
	
	public GameObject m_TargetArrow;
	public bool m_ActiveState = false;

	public enum LABEL_TYPE
	{
		TITLE,
		SUBTITLE,
		DESCRIPTION
	}
	
	/// <summary>
	/// Labels are indexed by LABEL_TYPE, so the order must be title, subtitle, description.
	/// </summary>
	public UILabel[] m_LabelText;
	
	
	public Transform m_RootPanel;
	
	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public void show()
	{
		m_ActiveState = true;
		this.gameObject.SetActive(true);
	}
	public void hide()
	{
		// hide acts only while the flag is set. An object left active without a prior show stays
		// visible.
		if(!m_ActiveState)
			return;

		m_ActiveState = false;
		this.gameObject.SetActive(false);
	}
	
	public void setPosition(Vector3 position_)
	{
		m_RootPanel.localPosition = position_;
	}

	public void setTargetArrowPosition(Vector3 position_)
	{
		// Only x moves; the arrow keeps its y and z.
		m_TargetArrow.transform.localPosition = new Vector3(position_.x , m_TargetArrow.transform.localPosition.y, m_TargetArrow.transform.localPosition.z);
	}
	
	public void setLabelText(LABEL_TYPE type_, string text_)
	{ 
		m_LabelText[(int)type_].text = text_;
	}
}
