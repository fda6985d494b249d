/*
 * One-shot click trigger that sends its message number to TutorialMgr and then removes itself.
 */
using UnityEngine;

public class UITutorialOnClickEvent : MonoBehaviour {
  public int message;
  public bool isPlay;
	
  void OnClick() {
    if(enabled) {
      Play(); 
    }
  }
  
  private void Play() {
    
    // Ignored while a global button lock is set; the component stays, so a later click can still
    // fire.
    if (isPlay  ||  UIButtonMessage.LockAllButtons == true)
      return;
      
    isPlay = true;
    TutorialMgr.Instance.recvEvent(message);
    // Removing the component makes sure the event is sent at most once.
    GameObject.Destroy(this);
  }
}
