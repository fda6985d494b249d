/*
 * Radio-style selectable button. Selecting it disables its image button, passes the new state to
 * each selection process and deselects every linked button. A click can also send a message, with
 * an optional string argument, to a receiver.
 */
using UnityEngine;

[AddComponentMenu("UI utility/UI_SelectButton/UI_SelectButton")]
public class UI_SelectButton : MonoBehaviour {
	
	public bool m_Selection = false;
	
	public UIImageButton m_ImageButton;
	
	public UI_SelectionProcess[] m_Process;
	public UI_SelectButton[] m_OtherButtons;
	
	public bool m_OnClickMessage = false;
	public GameObject m_MessageReceiver;
	public string m_RecvFunction;
	public string m_MessageArgument;
	// Use this for initialization
	void Start () {
		// Only a button that starts selected applies its state at startup. Unselected buttons keep
		// their scene appearance.
		if(m_Selection)
			updateUI();
	}


	void updateUI()
	{



		if(m_ImageButton != null)
		{
			// A selected button cannot be clicked again.
			m_ImageButton.isEnabled = !m_Selection;
		}

		if(m_Process != null && m_Process.Length > 0)
		{
			foreach (UI_SelectionProcess process in m_Process)
			{
				if(process == null)
					continue;

				process.process(m_Selection);
			}

		}
		
		// Only a selection cascades. Deselecting does not touch the other buttons, which also
		// stops them calling back into each other.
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
	
	public void setSelectedState(bool selection_)
	{
		// Re-selecting an already selected button returns early, so neither the processes nor the
		// deselect cascade run again. A deselect always re-applies the UI.
		if(m_Selection && selection_)
			return;

		m_Selection = selection_;
		updateUI();
	}

	public void buttonSelection()
	{
		setSelectedState(true);

		// DontRequireReceiver keeps a missing method from raising an error.
		if(m_MessageReceiver != null && !string.IsNullOrEmpty(m_RecvFunction))
		{
			if(string.IsNullOrEmpty(m_MessageArgument))
				m_MessageReceiver.SendMessage(m_RecvFunction, SendMessageOptions.DontRequireReceiver);
			else
				m_MessageReceiver.SendMessage(m_RecvFunction, m_MessageArgument,SendMessageOptions.DontRequireReceiver);
		}
	}

	
	void OnClick()
	{
		// Acts only when the component is enabled and click messages are switched on.
		if(enabled && m_OnClickMessage)
		{
			buttonSelection();
		}
	}
}
