/*
 * Tutorial speech window that shows or hides itself, shows an end-of-speech arrow on request, and
 * grows its background to fit the label.
 */
using UnityEngine;

public class UI_TextWindow : MonoBehaviour {
  public GameObject m_SpeechEndArrow;
  public UILabel m_Label;
  public UISprite m_Window;
  
  
  private void init() {
    if(m_SpeechEndArrow != null) {
      m_SpeechEndArrow.SetActive(false);
    }
  }
  
  /// <summary>
  /// Showing the window hides the end arrow, so each new line starts without it.
  /// </summary>
  public void visible(bool isActive_) {
    if(isActive_) {
      init();
    }
    
    if (gameObject != null)
      gameObject.SetActive(isActive_);
  }
  
  public void speechEnd() {
    
    if(m_SpeechEndArrow != null) {
      m_SpeechEndArrow.SetActive(true);
    }
  }
  
	void Update () {
    if(m_Label == null)
      return;
    
    // The window only ever grows: its height is kept at least 40 above the label's height, and the
    // arrow is placed 20 below the label's height.
    if(m_Window.height < m_Label.height + 40) {
      m_Window.height = m_Label.height + 40;
      m_SpeechEndArrow.transform.localPosition = new Vector3(m_SpeechEndArrow.transform.localPosition.x, -(m_Label.height +20), 0);
    }
	}
}
