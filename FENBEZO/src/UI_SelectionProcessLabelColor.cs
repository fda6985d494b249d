/*
 * Recolours the UILabel on the same object: the enabled colour while selected and the disabled
 * colour otherwise.
 */
using UnityEngine;

[AddComponentMenu("UI utility/UI_SelectButton/LabelColor")]
public class UI_SelectionProcessLabelColor : UI_SelectionProcess {

	public Color m_DisabledColor;
	public Color m_EnabledColor;

	UILabel m_Label;
	
	public override void process(bool selection_) 
	{
		base.process(selection_);
		
		// The label is looked up on first use and cached after that.
		if(m_Label == null)
			m_Label = GetComponent<UILabel>();
		
		m_Label.color = selection_? m_EnabledColor : m_DisabledColor;
	}
}
