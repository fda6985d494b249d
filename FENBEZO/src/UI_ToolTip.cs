/*
 * Two tooltip windows are indexed by POSITIONING, with TOP at 0 and BOTTOM at 1. The text-based
 * showToolTip fills one window, hides the other and shows the chosen one, so at most one window is
 * visible after it. hideToolTip hides both. ToolTipSetting groups the position, placement and text
 * values a tooltip needs.
 */
using UnityEngine;

[System.Serializable]
public class ToolTipSetting
{
	public bool isUsed = false;
	public Vector3 arrowPosition = Vector3.zero;
	public Vector3 windowPosition = Vector3.zero;
	public UI_ToolTip.POSITIONING positioning = UI_ToolTip.POSITIONING.TOP;		
	public string title = "";
	public string subTitle = "";
	public string description = "";
}

public class UI_ToolTip : MonoBehaviour {
	/// <summary>
	/// Array order must follow POSITIONING: element 0 is the TOP window and element 1 the BOTTOM
	/// window.
	/// </summary>
	public UI_ToolTipWindow[] m_ToolTipType;
	
	public enum POSITIONING
	{
		TOP,
		BOTTOM,
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void hideToolTip()
	{
		m_ToolTipType[(int)POSITIONING.BOTTOM].hide();
		m_ToolTipType[(int)POSITIONING.TOP].hide();
	}

	
	public Vector3 m_TestTargetPosition = Vector3.zero;
	public Vector3 m_TestPosition = Vector3.zero;
	public POSITIONING m_TestPositioning = POSITIONING.TOP;
	public bool m_TestShowPanel = false;

	public void showToolTip(POSITIONING positioning_, int titleID_, int  subTitleID_, int desID_)
	{

	}
	
	public void showToolTip(POSITIONING positioning_, Vector3 targetUILocalPosition_ , Vector3 toolTipPosition_, string titleText_, string  subTitleText_, string desText_)
	{	
		// The arrow offset is the target minus the tooltip position. For a target at (120,50,0)
		// and a tooltip at (100,80,0) the offset is (20,-30,0), and the window uses only x, 20.
		m_ToolTipType[(int)positioning_].setTargetArrowPosition(targetUILocalPosition_ - toolTipPosition_);
		m_ToolTipType[(int)positioning_].setPosition(toolTipPosition_);
		m_ToolTipType[(int)positioning_].setLabelText(UI_ToolTipWindow.LABEL_TYPE.TITLE, titleText_);
		m_ToolTipType[(int)positioning_].setLabelText(UI_ToolTipWindow.LABEL_TYPE.SUBTITLE, subTitleText_);
		m_ToolTipType[(int)positioning_].setLabelText(UI_ToolTipWindow.LABEL_TYPE.DESCRIPTION, desText_);


		// Only the opposite window is hidden, and the chosen one is shown afterwards.
		if(positioning_ == POSITIONING.TOP)
			m_ToolTipType[(int)POSITIONING.BOTTOM].hide();
		else
			m_ToolTipType[(int)POSITIONING.TOP].hide();

		m_ToolTipType[(int)positioning_].show();

	}
}
