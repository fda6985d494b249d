/*
 * Signals a close when the first touch ends, ignoring touches until one arming call has passed.
 */
using UnityEngine;

public class UICloseProcWholeScreenTouch : IUIProcess
{
    bool isInit = false;
    
    private void Init()
    {
        isInit = true;
    }
    
    public bool Process(GameObject uiRoot, DelegateBaseFunc cbFunc)
    {
        if (!isInit)
        {
            Init();
            // The arming call itself never reports a close, even if a touch ends on that frame.
            return false;
        }
        
        if (Input.touchCount > 0)
        {            
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // 한번만 실행하기 위한 lock
                isInit = false;
                return true;
            }
        }            
        return false;
    }
}
