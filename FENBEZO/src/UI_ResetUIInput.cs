/// <summary>
/// Resets the UIInput on the same GameObject to m_ResetValue on request, and does nothing until
/// Start has found that component.
/// </summary>
public class UI_ResetUIInput : UnityEngine.MonoBehaviour {
	public string m_ResetValue;
	
	private UIInput m_UIInput;
	// Use this for initialization
	private void Start() {
		m_UIInput = GetComponent<UIInput>();
	}
	public void ResetInputValue() {
		if( m_UIInput == null ) {
			return;
		}
		
		m_UIInput.value = m_ResetValue;
	}
}
