/*
 * Variant that leaves the button clickable and toggles a selection image instead. Asking an
 * already selected button to select flips it off, so repeated clicks toggle it.
 */
using UnityEngine;

[AddComponentMenu("UI utility/UI_SelectButton/UI_SelectButtonWithoutDisable")]
public class UI_SelectButtonWithoutDisable : MonoBehaviour {
	
	public bool m_Selection = false;
	
	public GameObject		m_SelectionImage;
	
	public UI_SelectionProcess[] m_Process;
	public UI_SelectButton[] m_OtherButtons;
	
	public bool m_OnClickMessage = false;
	
	public void setSelectedState(bool selection_)
	{
		
		// Example: m_Selection true and selection_ true gives false, so the button deselects.
		if(m_Selection && selection_)
			selection_ = false;
		
		m_Selection = selection_;
		selectionImageAction(m_Selection);
		
		if(m_Process != null && m_Process.Length > 0)
		{
			foreach (UI_SelectionProcess process in m_Process)
			{
				if(process == null)
					continue;
				
				// Processes receive the adjusted value, which matches m_Selection.
				process.process(selection_);
			}	
		}
		
		// Linked buttons are UI_SelectButton instances and are only cleared when this one becomes
		// selected.
		if(m_Selection == true && m_OtherButtons != null && m_OtherButtons.Length > 0)
		{
			foreach(UI_SelectButton button in m_OtherButtons)
			{
				if(button == null)
					continue;
				button.setSelectedState(false);
			}
		}
	}
	
	public void buttonSelection()
	{
		setSelectedState(true);
	}
	
	void selectionImageAction(bool isAction_)
	{
		m_SelectionImage.SetActive(isAction_);
	}
	
	void OnClick()
	{
		if(enabled && m_OnClickMessage)
		{
			buttonSelection();
		}
	}
}
